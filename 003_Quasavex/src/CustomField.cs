using System;
using System.Xml.Serialization;

namespace Quasavex
{
    /// <summary>
    /// A custom field of a profile. MatchPattern picks the field's value out of a typed task name
    /// and FormatPattern rewrites it (see Profile.ParseAdvancedDataEntry). The TaskForce values
    /// are the copies last synced with the team service; comparing the two sets tells whether the
    /// field has changed since then.
    /// </summary>
    [Serializable]
    [XmlType("customField")]
    public class CustomField : IDuplicatable<CustomField>
    {
        [XmlIgnore]
        public string Description;
        [XmlIgnore]
        public string FormatPattern;
        [XmlIgnore]
        public string LocalDefault;
        [XmlIgnore]
        public string MatchPattern;
        [XmlIgnore]
        public string Name;
        [XmlIgnore]
        public bool RemoveMatch;
        [XmlIgnore]
        public long? TaskForceId;
        [XmlIgnore]
        public string TaskForceDescription;
        [XmlIgnore]
        public string TaskForceFormatPattern;
        [XmlIgnore]
        public string TaskForceMatchPattern;
        [XmlIgnore]
        public string TaskForceName;
        [XmlIgnore]
        public bool? TaskForceRemoveMatch;

        [XmlText]
        public string DescriptionXml { get { return Description; } set { Description = value; } }
        [XmlAttribute("format")]
        public string FormatPatternXml { get { return FormatPattern; } set { FormatPattern = value; } }
        [XmlAttribute("default")]
        public string LocalDefaultXml { get { return LocalDefault; } set { LocalDefault = value; } }
        [XmlAttribute("match")]
        public string MatchPatternXml { get { return MatchPattern; } set { MatchPattern = value; } }
        [XmlAttribute("name")]
        public string NameXml { get { return Name; } set { Name = value; } }
        [XmlAttribute("removeMatch")]
        public bool RemoveMatchXml { get { return RemoveMatch; } set { RemoveMatch = value; } }
        [XmlAttribute("taskForceId")]
        public string TaskForceIdXml { get { return Lib.XmlSerializeLong(TaskForceId); } set { TaskForceId = Lib.XmlDeserializeLong(value); } }
        [XmlElement("taskForceDescription")]
        public string TaskForceDescriptionXml { get { return TaskForceDescription; } set { TaskForceDescription = value; } }
        [XmlAttribute("taskForceFormat")]
        public string TaskForceFormatPatternXml { get { return TaskForceFormatPattern; } set { TaskForceFormatPattern = value; } }
        [XmlAttribute("taskForceMatch")]
        public string TaskForceMatchPatternXml { get { return TaskForceMatchPattern; } set { TaskForceMatchPattern = value; } }
        [XmlAttribute("taskForceName")]
        public string TaskForceNameXml { get { return TaskForceName; } set { TaskForceName = value; } }
        [XmlAttribute("taskForceRemoveMatch")]
        public string TaskForceRemoveMatchXml
        {
            get { return TaskForceRemoveMatch.HasValue ? TaskForceRemoveMatch.Value.ToString() : null; }
            set { if (!string.IsNullOrEmpty(value)) TaskForceRemoveMatch = bool.Parse(value); }
        }

        /// <summary>
        /// A field never synced (null TaskForce values) always reports a difference.
        /// </summary>
        [XmlIgnore]
        public bool IsDifferentFromTaskForce
        {
            get
            {
                return TaskForceName != Name
                    || TaskForceDescription != Description
                    || TaskForceFormatPattern != FormatPattern
                    || TaskForceMatchPattern != MatchPattern
                    || TaskForceRemoveMatch != RemoveMatch;
            }
        }

        /// <summary>
        /// The copy keeps the local values but drops every TaskForce link, like Time.Duplicate;
        /// an editor working on an existing field takes the links back with GetTaskForceValues.
        /// </summary>
        public CustomField Duplicate()
        {
            var customField = (CustomField)MemberwiseClone();
            customField.TaskForceId = null;
            customField.TaskForceDescription = null;
            customField.TaskForceFormatPattern = null;
            customField.TaskForceMatchPattern = null;
            customField.TaskForceName = null;
            customField.TaskForceRemoveMatch = null;
            return customField;
        }

        /// <summary>
        /// Takes over the TaskForce id and synced values of the given field.
        /// </summary>
        public void GetTaskForceValues(CustomField customField)
        {
            TaskForceId = customField.TaskForceId;
            TaskForceDescription = customField.TaskForceDescription;
            TaskForceFormatPattern = customField.TaskForceFormatPattern;
            TaskForceMatchPattern = customField.TaskForceMatchPattern;
            TaskForceName = customField.TaskForceName;
            TaskForceRemoveMatch = customField.TaskForceRemoveMatch;
        }

        /// <summary>
        /// Records the current local values as the synced state.
        /// </summary>
        public void ResetTaskForceValues()
        {
            TaskForceDescription = Description;
            TaskForceFormatPattern = FormatPattern;
            TaskForceMatchPattern = MatchPattern;
            TaskForceName = Name;
            TaskForceRemoveMatch = RemoveMatch;
        }

        public override string ToString() => Name;
    }
}
