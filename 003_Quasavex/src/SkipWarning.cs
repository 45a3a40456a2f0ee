using System;
using System.Xml.Serialization;

namespace Quasavex
{
    /// <summary>
    /// A warning the user chose not to see again; WarningDialog matches it by title and text.
    /// </summary>
    [Serializable]
    [XmlType("skipWarning")]
    public class SkipWarning
    {
        [XmlAttribute("title")]
        public string Title;
        [XmlText]
        public string Text;
    }
}
