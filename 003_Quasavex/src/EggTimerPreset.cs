/*
 * An egg timer preset as stored in the configuration file. The name, alert and length are XML
 * attributes, and the length is written through LengthXml.
 */
using System;
using System.Xml.Serialization;

namespace Quasavex
{
    [Serializable]
    [XmlType("eggTimerPreset")]
    public class EggTimerPreset
    {
        [XmlAttribute("name")]
        public string Name;
        [XmlAttribute("alert")]
        public string Alert;
        [XmlIgnore]
        public TimeSpan Length;
        [XmlAttribute("length")]
        public string LengthXml
        {
            get { return Lib.XmlSerializeTimeSpan(Length); }
            // When the text gives no length, the preset counts down zero.
            set { Length = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; }
        }

        /// <summary>
        /// The Options dialog's preset list shows the name.
        /// </summary>
        public override string ToString() => Name;
    }
}
