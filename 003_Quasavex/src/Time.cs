/*
 * Represents one recorded time span (start, end, notes) and serializes it to XML through
 * string-typed properties that convert values with Lib helpers. It also keeps a second set of
 * nullable TaskForce values holding a snapshot of the current ones. ResetTaskForceValues copies
 * the current values into that snapshot, IsDifferentFromTaskForce compares against it, and
 * Duplicate makes a copy with the snapshot cleared. GetDuration and GetWeekdayDuration clip the
 * span to a query window, and the weekday variant also removes Saturday and Sunday time.
 */
using System;
using System.Xml.Serialization;

namespace Quasavex
{
    [Serializable]
    [XmlType("time")]
    public class Time : IDuplicatable<Time>
    {
        public static readonly string[] ColumnNames = new string[] { "task", "start", "end", "length" };

        /// <summary>
        /// The plain fields are skipped by the XmlSerializer and reach XML only through the
        /// matching string properties below.
        /// </summary>
        [XmlIgnore]
        public DateTime EndTime;
        [XmlIgnore]
        public string Notes;
        [XmlIgnore]
        public DateTime StartTime;
        [XmlIgnore]
        public long? TaskForceId;
        [XmlIgnore]
        public long? TaskForceTaskId;
        [XmlIgnore]
        public DateTime? TaskForceEndTime;
        [XmlIgnore]
        public string TaskForceNotes;
        [XmlIgnore]
        public DateTime? TaskForceStartTime;

        [XmlAttribute("taskForceTimeId")]
        public string TaskForceTaskIdXml
        {
            get { return Lib.XmlSerializeLong(TaskForceTaskId); }
            // An empty or missing attribute skips the deserializer, so TaskForceTaskId keeps its
            // current value, which is null on a fresh instance. The other TaskForce setters follow
            // the same pattern.
            set { if (!String.IsNullOrEmpty(value)) TaskForceTaskId = Lib.XmlDeserializeLong(value); }
        }
        [XmlIgnore]
        public TimeSpan Duration
        {
            // This is negative when EndTime is earlier than StartTime.
            get { return EndTime.Subtract(StartTime); }
        }
        [XmlAttribute("end")]
        public string EndTimeXml
        {
            get { return Lib.XmlSerializeDateTime(EndTime); }
            set { EndTime = Lib.XmlDeserializeDateTime(value); }
        }
        [XmlAttribute("taskForceEnd")]
        public string TaskForceEndTimeXml
        {
            get { return Lib.XmlSerializeDateTime(TaskForceEndTime); }
            set { if (!String.IsNullOrEmpty(value)) TaskForceEndTime = Lib.XmlDeserializeDateTime(value); }
        }
        [XmlText]
        public string NotesXml
        {
            get { return Notes; }
            set { Notes = value; }
        }
        [XmlElement("taskForceNotes")]
        public string TaskForceNotesXml
        {
            get { return TaskForceNotes; }
            set { if (!String.IsNullOrEmpty(value)) TaskForceNotes = value; }
        }
        [XmlAttribute("start")]
        public string StartTimeXml
        {
            get { return Lib.XmlSerializeDateTime(StartTime); }
            set { StartTime = Lib.XmlDeserializeDateTime(value); }
        }
        [XmlAttribute("taskForceStart")]
        public string TaskForceStartTimeXml
        {
            get { return Lib.XmlSerializeDateTime(TaskForceStartTime); }
            set { if (!String.IsNullOrEmpty(value)) TaskForceStartTime = Lib.XmlDeserializeDateTime(value); }
        }
        [XmlAttribute("taskForceId")]
        public string TaskForceIdXml
        {
            get { return Lib.XmlSerializeLong(TaskForceId); }
            // Unlike the TaskForce setters above, this one calls the deserializer even for an
            // empty value.
            set { TaskForceId = Lib.XmlDeserializeLong(value); }
        }

        /// <summary>
        /// This is true if any of end, notes, start or task id differs from the snapshot. A record
        /// that was never snapshotted has null TaskForce times, and a lifted != against a non-null
        /// DateTime is true, so such a record always counts as different.
        /// </summary>
        public bool IsDifferentFromTaskForce(long? taskForceTaskId)
        {
            return TaskForceEndTime != EndTime
            || TaskForceNotes != Notes
            || TaskForceStartTime != StartTime
            || TaskForceTaskId != taskForceTaskId;
        }
        public Time Duplicate()
        {
            // MemberwiseClone copies every field. The snapshot is then cleared, so the copy
            // compares as different until it is reset.
            var time = (Time)MemberwiseClone();
            time.TaskForceEndTime = null;
            time.TaskForceId = null;
            time.TaskForceNotes = null;
            time.TaskForceStartTime = null;
            time.TaskForceTaskId = null;
            return time;
        }
        public TimeSpan GetDuration(DateTime fromTime, DateTime toTime)
        {
            // An empty or reversed window, or one that lies wholly outside the span, gives zero. A
            // window that only touches a boundary passes this test but still subtracts to zero.
            if (toTime <= fromTime
                || fromTime > EndTime
                || toTime < StartTime)
                return TimeSpan.Zero;
            // Take the overlap of the span and the window. For example, a span of 09:00–17:00 with
            // a window of 12:00–20:00 gives 12:00–17:00, which is 5h.
            DateTime intersectStart = fromTime > StartTime ? fromTime : StartTime;
            DateTime intersectEnd = toTime < EndTime ? toTime : EndTime;

            TimeSpan duration = intersectEnd.Subtract(intersectStart);

            return duration;
        }
        public TimeSpan GetWeekdayDuration(DateTime fromTime, DateTime toTime)
        {
            if (toTime <= fromTime
                || fromTime > EndTime
                || toTime < StartTime)
                return TimeSpan.Zero;
            DateTime intersectStart = fromTime > StartTime ? fromTime : StartTime;
            DateTime intersectEnd = toTime < EndTime ? toTime : EndTime;

            TimeSpan duration = intersectEnd.Subtract(intersectStart);
            // If the overlap starts on a weekend, the rest of that day is removed: a start of
            // Saturday 22:00 removes 2h.
            if (intersectStart.DayOfWeek == DayOfWeek.Saturday || intersectStart.DayOfWeek == DayOfWeek.Sunday)
                duration = duration.Subtract(TimeSpan.FromDays(1).Subtract(intersectStart.TimeOfDay));
            // If the overlap ends on a weekend, the time already elapsed that day is removed: an
            // end of Sunday 03:00 removes 3h.
            if (intersectEnd.DayOfWeek == DayOfWeek.Saturday || intersectEnd.DayOfWeek == DayOfWeek.Sunday)
                duration = duration.Subtract(intersectEnd.TimeOfDay);
            // Each weekend day strictly between the start date and the end date removes a full
            // 24h.
            for (DateTime day = intersectStart.Date.AddDays(1); day < intersectEnd.Date; day = day.AddDays(1))
                if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                    duration = duration.Subtract(TimeSpan.FromDays(1));
            // When both ends fall on the same weekend day, both subtractions apply. For Saturday
            // 10:00–12:00 this gives 2h − 14h − 12h = −24h, which is clamped to zero.
            if (duration < TimeSpan.Zero)
                return TimeSpan.Zero;
            return duration;
        }
        /// <summary>
        /// Captures the current end, notes and start, plus the given task id, as the new snapshot.
        /// </summary>
        public void ResetTaskForceValues(long? taskForceTaskId)
        {
            TaskForceEndTime = EndTime;
            TaskForceNotes = Notes;
            TaskForceStartTime = StartTime;
            TaskForceTaskId = taskForceTaskId;
        }
    }
}
