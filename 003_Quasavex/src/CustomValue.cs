using System;
using System.Xml.Serialization;

namespace Quasavex
{
    /// <summary>
    /// One custom value of a task as written to the configuration file.
    /// </summary>
    [Serializable]
    public class CustomValue
    {
        [XmlAttribute("name")]
        public string Name;
        [XmlText]
        public string Value;
    }
}
