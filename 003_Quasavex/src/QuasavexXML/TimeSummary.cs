using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Quasavex.QuasavexXML.TimeSummary
{
    /// <summary>
    /// The file that the Task List's Export XML writes: the chosen tasks with the parts of their
    /// time entries that fall between Start and End.
    /// </summary>
    [XmlRoot("timeSummary")]
    public class TimeSummary
    {
        [XmlIgnore]
        public DateTime Start;
        [XmlIgnore]
        public DateTime End;
        [XmlElement("task")]
        public Task[] Tasks;

        /// <summary>
        /// Start itself is ignored, so Lib's serializer decides the attribute's text format.
        /// </summary>
        [XmlAttribute("start")]
        public string StartXml { get { return Lib.XmlSerializeDateTime(Start); } set { Start = Lib.XmlDeserializeDateTime(value); } }
        [XmlAttribute("end")]
        public string EndXml { get { return Lib.XmlSerializeDateTime(End); } set { End = Lib.XmlDeserializeDateTime(value); } }

        public void Save(string filename) => Lib.SaveObject(filename, this, false);
    }

    [XmlType("task")]
    public class Task
    {
        [XmlAttribute("name")]
        public string Name;
        [XmlIgnore]
        public DateTime? Complete;
        [XmlIgnore]
        public DateTime? Due;
        [XmlIgnore]
        public TimeSpan? Estimate;
        [XmlElement("notes")]
        public string Notes;
        /// <summary>
        /// XmlSerializer cannot handle dictionaries, so the custom fields travel as customField
        /// elements through CustomFieldsXml.
        /// </summary>
        [XmlIgnore]
        public SortedList<string, string> CustomFields = new SortedList<string, string>();
        [XmlElement("time")]
        public Time[] Times;

        [XmlAttribute("complete")]
        public string CompleteXml { get { return Lib.XmlSerializeDateTime(Complete); } set { Complete = Lib.XmlDeserializeDateTime(value); } }
        [XmlAttribute("due")]
        public string DueXml { get { return Lib.XmlSerializeDateTime(Due); } set { Due = Lib.XmlDeserializeDateTime(value); } }
        [XmlAttribute("estimate")]
        public string EstimateXml { get { return Lib.XmlSerializeTimeSpan(Estimate); } set { Estimate = Lib.XmlDeserializeTimeSpan(value); } }
        [XmlElement("customField")]
        public CustomValue[] CustomFieldsXml
        {
            get { return CustomFields.Select(cf => new CustomValue { Name = cf.Key, Value = cf.Value }).ToArray(); }
            // Two entries with the same name make ToDictionary throw. A missing array leaves the
            // existing list as it is.
            set { if (value != null) CustomFields = new SortedList<string, string>(value.ToDictionary(cv => cv.Name, cv => cv.Value)); }
        }
    }

    [XmlType("time")]
    public class Time
    {
        [XmlIgnore]
        public DateTime Start;
        [XmlIgnore]
        public DateTime End;
        /// <summary>
        /// The notes are written as the element's text, not as a child element.
        /// </summary>
        [XmlText]
        public string Notes;

        [XmlAttribute("start")]
        public string StartXml { get { return Lib.XmlSerializeDateTime(Start); } set { Start = Lib.XmlDeserializeDateTime(value); } }
        [XmlAttribute("end")]
        public string EndXml { get { return Lib.XmlSerializeDateTime(End); } set { End = Lib.XmlDeserializeDateTime(value); } }
    }
}
