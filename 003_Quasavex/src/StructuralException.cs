using System;

namespace Quasavex
{
    /// <summary>
    /// A saved file that cannot be read back into its object, for example a configuration file
    /// cut short by an interrupted save.
    /// </summary>
    [Serializable]
    public class StructuralException : Exception
    {
        public StructuralException() : base("The file is structurally damaged.") { }
        public StructuralException(string message, Exception innerException) : base(message, innerException) { }
    }
}
