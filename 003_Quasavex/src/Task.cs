/*
 * Holds one tracked task: its name, notes, due and completion dates, estimate, rate name, custom
 * field values and a list of Time entries, all saved to XML through twin string or array
 * properties. Each public setter on a tracked field raises the static FieldChanged event before
 * storing the new value, but only while the static RaiseFieldChangedEvent flag is on. The Xml
 * twins other than TaskForceIdXml write backing fields directly, so they raise nothing during
 * deserialization. The owning profile is found by scanning Core.Config.Profiles, and rates and
 * charges are resolved through that profile. A separate TaskForce snapshot of the editable values
 * lets IsDifferentFromTaskForce detect edits made since ResetTaskForceValues last ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Quasavex
{
    [Serializable]
    [XmlType("task")]
    public class Task
    {
        /// <summary>
        /// Names the property reported in a FieldChangedEventArgs. Time is raised only by
        /// PromptTimeChanged, because Time entries change on the list directly rather than through
        /// a setter.
        /// </summary>
        public enum Field
        { TaskForceId, Name, Rate, Due, Complete, Estimate, Computer, Process, Window, Notes, Time }
        /// <summary>
        /// OriginalValue and NewValue hold the boxed before and after values; for Field.Time both
        /// stay null.
        /// </summary>
        public class FieldChangedEventArgs : EventArgs
        {
            public Field Field;
            public object NewValue;
            public object OriginalValue;
            public Task Task;
        }
        public delegate void FieldChangedEventHandler(object sender, FieldChangedEventArgs e);
        /// <summary>
        /// Static, so one subscription hears changes from every task. The sender passed is
        /// typeof(Task), and the changed instance travels in FieldChangedEventArgs.Task.
        /// </summary>
        public static event FieldChangedEventHandler FieldChanged;
        /// <summary>
        /// Global switch, off by default. Any assignment made while it is false goes unreported,
        /// for every task at once.
        /// </summary>
        public static bool RaiseFieldChangedEvent = false;
        /// <summary>
        /// Passes the widest DateTime range, MinValue to MaxValue, as the bounds.
        /// </summary>
        public double GetCharge() => GetCharge(DateTime.MinValue, DateTime.MaxValue);
        /// <summary>
        /// Uses only the task's own rate from GetRate, not the profile fallback of
        /// GetGuaranteedRate, so a task without a matching rate name charges 0.0 here.
        /// </summary>
        public double GetCharge(DateTime fromTime, DateTime toTime)
        {
            var rate = GetRate();
            if (rate == null) return 0.0;
            return rate.ChargeFor(Time.Sum(fromTime, toTime));
        }

        /// <summary>
        /// Builds a one-line label such as "Profile: Work / Task: Fix bug (Client: Acme)". It
        /// appends one parenthesised pair per profile custom field, in profile order, and skips
        /// fields whose value is empty or only whitespace.
        /// </summary>
        public string GetDescriptiveText()
        {
            var profile = GetProfile();
            string text = "Profile: " + profile.Name.Trim() + " / Task: " + Name.Trim();
            foreach (string cfName in profile.CustomFields.Select(cf => cf.Name))
                {
                // Uses the throwing overload, but each name comes from the profile's own custom
                // fields, so a missing value comes back as "" rather than as an exception.
                string cfValue = GetDisplayValuesByNames(cfName)[0];
                if (!string.IsNullOrEmpty(cfValue) && cfValue.Trim().Length > 0) text += " (" + cfName.Trim() + ": " + cfValue.Trim() + ")";
            }
            return text;
        }

        public string[] GetDisplayValuesByNames(params string[] names) => GetDisplayValuesByNames(true, names);
        /// <summary>
        /// Returns one string per requested name, in the same order, so callers can index the
        /// result against their names array. An unknown name either throws
        /// ArgumentOutOfRangeException or yields "", depending on throwOutOfRangeExceptions.
        /// </summary>
        public string[] GetDisplayValuesByNames(bool throwOutOfRangeExceptions, params string[] names)
        {
            var values = new List<string>();
            // Looked up once for the whole loop because GetProfile scans every configured profile.
            // It may be null when no profile holds this task.
            var profile = GetProfile();
            foreach (string name in names)
            {
                // Matching is case-insensitive and ignores surrounding spaces, so " Due " and
                // "due" both select the due date, and built-in names win over custom fields of the
                // same name. Dates use the "g" format, and notes have each Lib.WhitespaceRegex
                // match replaced by one space.
                var lName = name.Trim().ToLower();
                if (lName == "name") values.Add(Name == null ? "" : Name);
                else if (lName == "notes") values.Add(Notes == null ? "" : Lib.WhitespaceRegex.Replace(Notes, " "));
                else if (lName == "estimate") values.Add(Estimate != null ? Lib.TimeSpanString((TimeSpan)Estimate) : "");
                else if (lName == "complete") values.Add(Complete != null ? ((DateTime)Complete).ToString("g") : "");
                else if (lName == "due") values.Add(Due != null ? ((DateTime)Due).ToString("g") : "");
                else if (lName == "time")
                {
                    // Totals every Time entry through the Sum extension with no date range, then
                    // formats the total with Lib.TimeSpanString.
                    var total = Time.Sum();
                    values.Add(Lib.TimeSpanString(total));
                }
                else if (lName == "rate") values.Add(_Rate ?? "");
                else if (lName == "charge")
                {
                    // Unlike GetRate, this looks the rate up with profile.Rates.GetByName and
                    // falls back to the profile's default rate name when the task's rate is not
                    // found. If both lookups throw ArgumentOutOfRangeException, the rate stays
                    // null.
                    Rate rate = null;
                    if (profile != null)
                        try { rate = profile.Rates.GetByName(Rate); }
                        catch (ArgumentOutOfRangeException) { try { rate = profile.Rates.GetByName(profile.Rate); } catch (ArgumentOutOfRangeException) { } }
                    // With no rate, the charge shows as zero after Lib.Culture's currency symbol,
                    // for example "$0.00" under a US culture. Otherwise the rate's own symbol
                    // precedes the charge for the summed durations, formatted with two decimals.
                    if (rate == null) values.Add(Lib.Culture.NumberFormat.CurrencySymbol + 0.0.ToString("n2"));
                    else values.Add(rate.Symbol + rate.ChargeFor(Time.Select(time => time.Duration).Sum()).ToString("n2"));
                }
                else if (lName == "computer") values.Add(Computer == null ? "" : Computer);
                else if (lName == "process") values.Add(Process == null ? "" : Process);
                else if (lName == "window") values.Add(Window == null ? "" : Window);
                else
                {
                    // First throws InvalidOperationException when no key matches, and that is how
                    // a missing custom value reaches the fallback below. Stored keys are trimmed
                    // and lowercased before comparing, like the requested name.
                    try { values.Add(CustomValues.Where(cv => cv.Key.Trim().ToLower() == lName).First().Value); }
                    catch (InvalidOperationException x)
                    {
                        // A field the profile defines but this task has no value for reads as "".
                        // Only names unknown to both the task and its profile count as out of
                        // range.
                        if (profile != null && profile.CustomFields.Where(cv => cv.Name.Trim().ToLower() == lName).Count() > 0) values.Add("");
                        else { if (throwOutOfRangeExceptions) throw new ArgumentOutOfRangeException("No task value could be found with the name: " + name, x); else values.Add(""); }
                    }
                }
            }
            return values.ToArray();
        }

        /// <summary>
        /// Resolves in order: the task's named rate, then the profile's rate from Profile.GetRate,
        /// then Quasavex.Rate.Blank, so a task with no profile or no rate name still gets a value.
        /// </summary>
        public Rate GetGuaranteedRate()
        {
            var profile = GetProfile();
            var rate = GetRate();
            if (rate == null && profile != null) rate = profile.GetRate();
            // Quasavex.Rate qualifies the type because this class's Rate property would otherwise
            // take the name.
            if (rate == null) rate = Quasavex.Rate.Blank;
            return rate;
        }

        /// <summary>
        /// Finds the profile whose Tasks list holds this exact instance. Task does not override
        /// Equals, so Contains compares references and does not find an equal-looking copy.
        /// </summary>
        public Profile GetProfile()
        {
            Profile profile;
            try
            {
                // Take(1).Single() picks the first matching profile. With no match, Single throws
                // InvalidOperationException, which becomes null below, as does a
                // NullReferenceException from a null anywhere along the lookup.
                profile = Core.Config.Profiles.Where(p => p.Tasks.Contains(this)).Take(1).Single();
            }
            catch (InvalidOperationException) { return null; }
            catch (NullReferenceException) { return null; }
            return profile;
        }

        /// <summary>
        /// Returns null rather than throwing when there is no profile, no rate name, or no profile
        /// rate whose trimmed, lowercased name equals the task's. For example, a task rate "
        /// Standard " matches a profile rate "standard".
        /// </summary>
        public Rate GetRate()
        {
            Rate rate;
            Profile profile;
            try
            {
                profile = GetProfile();
                if (profile == null) return null;
                if (string.IsNullOrEmpty(_Rate)) return null;
                rate = profile.Rates.Where(r => r.Name.Trim().ToLower() == _Rate.Trim().ToLower()).Take(1).Single();
            }
            catch (InvalidOperationException) { return null; }
            return rate;
        }

        /// <summary>
        /// True when any tracked value differs from the TaskForce snapshot taken by
        /// ResetTaskForceValues. Dates and the estimate compare as nullables, so null against a
        /// value counts as a difference; name and notes go through
        /// Extensions.EssentiallyEquivalent.
        /// </summary>
        public bool IsDifferentFromTaskForce(Profile p)
        {
            if (TaskForceComplete != Complete) return true;
            if (TaskForceDue != Due) return true;
            if (TaskForceEstimate != Estimate) return true;
            if (Extensions.EssentiallyEquivalent(TaskForceName, Name) == false) return true;
            if (Extensions.EssentiallyEquivalent(TaskForceNotes, Notes) == false) return true;
            // Checks only the custom fields that p marks with a TaskForceId. A value present on
            // one side only is a difference, and when both sides hold it the strings are compared
            // by value. p must not be null.
            if (p.CustomFields.Where(cf => cf.TaskForceId.HasValue == true).Select(cf => cf.Name).Any(cfName =>
            {
                var thisContains = CustomValues.ContainsKey(cfName);
                var tfContains = TaskForceCustomValues.ContainsKey(cfName);
                if (thisContains != tfContains) return true;
                if (thisContains) if (tfContains) if (CustomValues[cfName] != TaskForceCustomValues[cfName]) return true;
                return false;
            })) return true;
            return false;
        }

        /// <summary>
        /// Time entries are edited on the list itself, so callers invoke this afterwards to report
        /// the change. The event it raises carries no old or new value.
        /// </summary>
        public void PromptTimeChanged() { if (RaiseFieldChangedEvent) OnFieldChanged(new FieldChangedEventArgs { Field = Field.Time, Task = this }); }

        /// <summary>
        /// Removes entries lasting under one second, including any whose end precedes the start.
        /// Looping over a ToArray copy lets Remove run during the loop. For example, start 10:00:00
        /// with end 10:00:00.5 is removed, while end 10:00:01 is kept because start plus one second
        /// is not later than it.
        /// </summary>
        public void PurgeEmptyTime() { foreach (var tm in Time.ToArray().Where(t => t.StartTime.AddSeconds(1) > t.EndTime)) Time.Remove(tm); }

        /// <summary>
        /// Copies the current values into the snapshot that IsDifferentFromTaskForce compares
        /// against. Custom values are kept only for names in tfKnownCustomFieldNames, matched
        /// case-sensitively, and the previous snapshot list is replaced, not merged.
        /// </summary>
        public void ResetTaskForceValues(string[] tfKnownCustomFieldNames)
        {
            TaskForceComplete = Complete;
            TaskForceDue = Due;
            TaskForceEstimate = Estimate;
            TaskForceName = Name;
            TaskForceNotes = Notes;
            TaskForceCustomValues = new SortedList<string, string>();
            foreach (string cfName in CustomValues.Keys) if (tfKnownCustomFieldNames.Contains(cfName)) TaskForceCustomValues.Add(cfName, CustomValues[cfName]);
        }

        public override string ToString() { return Name; }

        /// <summary>
        /// The tracked properties below share this setter pattern. The event fires before the
        /// backing field changes, so a handler reading the property still sees the original value,
        /// and assigning an equal value raises nothing.
        /// </summary>
        [XmlIgnore]
        public DateTime? Complete
        {
            get { return _Complete; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Complete != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Complete, OriginalValue = _Complete, NewValue = value });
                _Complete = value;
            }
        }
        /// <summary>
        /// Writes _Complete directly, so deserializing never raises FieldChanged.
        /// Lib.XmlSerializeDateTime sets the text format.
        /// </summary>
        [XmlAttribute("complete")]
        public string CompleteXml
        {
            get { return Lib.XmlSerializeDateTime(_Complete); }
            set { _Complete = Lib.XmlDeserializeDateTime(value); }
        }

        [XmlAttribute("taskForceComplete")]
        public string TaskForceCompleteXml
        {
            get { return Lib.XmlSerializeDateTime(TaskForceComplete); }
            set { TaskForceComplete = Lib.XmlDeserializeDateTime(value); }
        }

        [XmlIgnore]
        public string Computer
        {
            get { return _Computer; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Computer != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Computer, OriginalValue = _Computer, NewValue = value });
                _Computer = value;
            }
        }
        [XmlAttribute("computer")]
        public string ComputerXml
        {
            get { return _Computer; }
            set { _Computer = value; }
        }

        /// <summary>
        /// Flattens CustomValues into customValue elements in the SortedList's key order. On read,
        /// a null array leaves the current values alone, and a duplicate name makes SortedList.Add
        /// throw ArgumentException.
        /// </summary>
        [XmlElement("customValue")]
        public CustomValue[] CustomValueXml
        {
            get
            {
                List<CustomValue> result = new List<CustomValue>();
                foreach (string cfName in CustomValues.Keys) result.Add(new CustomValue { Name = cfName, Value = CustomValues[cfName] });
                return result.ToArray();
            }
            set
            {
                if (value != null)
                {
                    CustomValues = new SortedList<string, string>();
                    foreach (CustomValue cv in value) CustomValues.Add(cv.Name, cv.Value);
                }
            }
        }

        /// <summary>
        /// Same mapping for the TaskForce snapshot, under tfCustomValue elements.
        /// </summary>
        [XmlElement("tfCustomValue")]
        public CustomValue[] TaskForceCustomValueXml
        {
            get
            {
                List<CustomValue> result = new List<CustomValue>();
                foreach (string cfName in TaskForceCustomValues.Keys) result.Add(new CustomValue { Name = cfName, Value = TaskForceCustomValues[cfName] });
                return result.ToArray();
            }
            set
            {
                if (value != null)
                {
                    TaskForceCustomValues = new SortedList<string, string>();
                    foreach (CustomValue cv in value) TaskForceCustomValues.Add(cv.Name, cv.Value);
                }
            }
        }

        [XmlIgnore]
        public DateTime? Due
        {
            get { return _Due; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Due != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Due, OriginalValue = _Due, NewValue = value });
                _Due = value;
            }
        }
        /// <summary>
        /// Written with bool.ToString as "True" or "False". An empty attribute keeps the current
        /// flag, and bool.Parse accepts either casing.
        /// </summary>
        [XmlAttribute("dueAlerted")]
        public string DueAlertedXml
        {
            get { return DueAlerted.ToString(); }
            set { if (!string.IsNullOrEmpty(value)) DueAlerted = bool.Parse(value); }
        }
        [XmlAttribute("due")]
        public string DueXml
        {
            get { return Lib.XmlSerializeDateTime(_Due); }
            set { _Due = Lib.XmlDeserializeDateTime(value); }
        }

        [XmlAttribute("taskForceDue")]
        public string TaskForceDueXml
        {
            get { return Lib.XmlSerializeDateTime(TaskForceDue); }
            set { TaskForceDue = Lib.XmlDeserializeDateTime(value); }
        }


        [XmlIgnore]
        public TimeSpan? Estimate
        {
            get { return _Estimate; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Estimate != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Estimate, OriginalValue = _Estimate, NewValue = value });
                _Estimate = value;
            }
        }
        [XmlAttribute("estimateAlerted")]
        public string EstimateAlertedXml
        {
            get { return EstimateAlerted.ToString(); }
            set { if (!string.IsNullOrEmpty(value)) EstimateAlerted = bool.Parse(value); }
        }
        [XmlAttribute("estimate")]
        public string EstimateXml
        {
            get { return Lib.XmlSerializeTimeSpan(_Estimate); }
            set { _Estimate = Lib.XmlDeserializeTimeSpan(value); }
        }

        [XmlAttribute("taskForceEstimate")]
        public string TaskForceEstimateXml
        {
            get { return Lib.XmlSerializeTimeSpan(TaskForceEstimate); }
            set { TaskForceEstimate = Lib.XmlDeserializeTimeSpan(value); }
        }

        /// <summary>
        /// Returns null when the task is not focused, so XmlSerializer omits the attribute and only
        /// a focused task carries focused="true".
        /// </summary>
        [XmlAttribute("focused")]
        public string FocusedXml
        {
            get { return Focused ? "true" : null; }
            set { if (!string.IsNullOrEmpty(value)) Focused = bool.Parse(value); }
        }

        [XmlIgnore]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Name != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Name, OriginalValue = _Name, NewValue = value });
                _Name = value;
            }
        }
        [XmlAttribute("name")]
        public string NameXml
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [XmlAttribute("taskForceName")]
        public string TaskForceNameXml
        {
            get { return TaskForceName; }
            set { TaskForceName = value; }
        }

        [XmlIgnore]
        public string Notes
        {
            get { return _Notes; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Notes != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Notes, OriginalValue = _Notes, NewValue = value });
                _Notes = value;
            }
        }
        /// <summary>
        /// Notes are stored as the task element's own text content rather than as an attribute.
        /// </summary>
        [XmlText]
        public string NotesXml
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        [XmlElement("taskForceNotes")]
        public string TaskForceNotesXml
        {
            get { return TaskForceNotes; }
            set { TaskForceNotes = value; }
        }

        [XmlIgnore]
        public string Process
        {
            get { return _Process; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Process != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Process, OriginalValue = _Process, NewValue = value });
                _Process = value;
            }
        }
        [XmlAttribute("process")]
        public string ProcessXml
        {
            get { return _Process; }
            set { _Process = value; }
        }

        [XmlIgnore]
        public string Rate
        {
            get { return _Rate; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Rate != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Rate, OriginalValue = _Rate, NewValue = value });
                _Rate = value;
            }
        }
        [XmlAttribute("rate")]
        public string RateXml
        {
            get { return _Rate; }
            set { _Rate = value; }
        }

        [XmlIgnore]
        public long? TaskForceId
        {
            get { return _TaskForceId; }
            set
            {
                if (RaiseFieldChangedEvent) if (_TaskForceId != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.TaskForceId, OriginalValue = _TaskForceId, NewValue = value });
                _TaskForceId = value;
            }
        }
        /// <summary>
        /// Unlike the other twins, this setter goes through TaskForceId, so it raises FieldChanged
        /// if the flag is on during loading. When the attribute is absent, XmlSerializer never
        /// calls the setter and the id stays null.
        /// </summary>
        [XmlAttribute("taskForceId")]
        public string TaskForceIdXml
        {
            get { return TaskForceId == null ? null : TaskForceId.Value.ToString(); }
            set { TaskForceId = long.Parse(value); }
        }

        /// <summary>
        /// The getter hands out an array copy, so adding to that array does not change Time. The
        /// setter replaces the list with a new one holding the deserialized entries.
        /// </summary>
        [XmlElement("time")]
        public Time[] TimeXml
        {
            get { return Time.ToArray(); }
            set { if (value != null) Time = new List<Time>(value); }
        }

        [XmlIgnore]
        public string Window
        {
            get { return _Window; }
            set
            {
                if (RaiseFieldChangedEvent) if (_Window != value) OnFieldChanged(new FieldChangedEventArgs { Task = this, Field = Field.Window, OriginalValue = _Window, NewValue = value });
                _Window = value;
            }
        }
        [XmlAttribute("window")]
        public string WindowXml
        {
            get { return _Window; }
            set { _Window = value; }
        }

        /// <summary>
        /// Starts as "" rather than null, so Name.Trim in GetDescriptiveText works on a freshly
        /// created task.
        /// </summary>
        private string _Name = "";
        private string _Computer;
        private DateTime? _Complete;
        private DateTime? _Due;
        private TimeSpan? _Estimate = null;
        private string _Notes;
        private string _Process;
        private string _Rate;
        private long? _TaskForceId = null;
        private string _Window;
        /// <summary>
        /// Plain flags with no change events. DueAlerted and EstimateAlerted persist through their
        /// Xml twins, and Focused through FocusedXml.
        /// </summary>
        [XmlIgnore]
        public bool DueAlerted = false;
        [XmlIgnore]
        public bool EstimateAlerted = false;
        [XmlIgnore]
        public bool Focused = false;
        /// <summary>
        /// Snapshot values recorded by ResetTaskForceValues and read by IsDifferentFromTaskForce.
        /// As plain fields, they never raise FieldChanged.
        /// </summary>
        [XmlIgnore]
        public SortedList<string, string> TaskForceCustomValues = new SortedList<string, string>();
        [XmlIgnore]
        public DateTime? TaskForceComplete;
        [XmlIgnore]
        public DateTime? TaskForceDue;
        [XmlIgnore]
        public TimeSpan? TaskForceEstimate;
        [XmlIgnore]
        public string TaskForceName;
        [XmlIgnore]
        public string TaskForceNotes;
        /// <summary>
        /// Keyed by custom field name. SortedList keeps keys ordered and unique, so CustomValueXml
        /// emits them sorted.
        /// </summary>
        [XmlIgnore]
        public SortedList<string, string> CustomValues = new SortedList<string, string>();
        /// <summary>
        /// Changes to this list are not reported automatically; PromptTimeChanged does that.
        /// </summary>
        [XmlIgnore]
        public List<Time> Time = new List<Time>();
        /// <summary>
        /// The null check lets a raise with no subscribers pass without error. The sender is
        /// typeof(Task) because this static method has no instance at hand.
        /// </summary>
        protected static void OnFieldChanged(FieldChangedEventArgs e)
        {
            if (FieldChanged != null) FieldChanged(typeof(Task), e);
        }
    }
}
