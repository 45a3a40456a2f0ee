/*
 * Holds one user profile (its tasks, custom fields, rates, saved views and list settings) as an
 * XML-serializable object, and keeps that data in step with a Task Force server. Each data member
 * is a plain field marked XmlIgnore with a matching *Xml property that XmlSerializer reads and
 * writes, so lists travel as arrays and some default or empty values are left out of the output. A
 * profile counts as paired only when both ClientAccessKey and TaskForceUrl are set, and every
 * server method checks this first. New local items go up through the Submit* methods and changed
 * or deleted ones through UpdateTaskForce, while GetTaskForceUpdates pulls server changes. Both
 * directions feed incoming server records into the ApplyTaskForce*Update methods, which match
 * local items by TaskForceId and create, rename, move or remove them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using System.Data;
using System.Xml.Serialization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Scaffold.Client;
using Caltevan.Client;
using Caltevan.Client.Synchronization;

namespace Quasavex
{
    /// <summary>
    /// The element is named "profile"; the class declares no constructor, so it has the public
    /// parameterless one that XmlSerializer requires.
    /// </summary>
    [Serializable]
    [XmlType("profile")]
    public class Profile
    {
        /// <summary>
        /// Passed with every Task Force request; null means the profile is unpaired, and the server
        /// methods then return early or report an error. It reaches XML only through
        /// ClientAccessKeyXml.
        /// </summary>
        [XmlIgnore]
        public Guid? ClientAccessKey = null;
        /// <summary>
        /// Written only when the flag is true: a null getter result makes XmlSerializer omit the
        /// attribute. On read, text that bool.TryParse rejects leaves the flag at its current
        /// value, so a malformed attribute keeps the default false.
        /// </summary>
        [XmlAttribute("rdCustomFields")]
        public string TaskForceRemoteDeleteCustomFieldsXml
        {
            get
            {
                if (TaskForceRemoteDeleteCustomFields)
                    return "true";
                else
                    return null;
            }
            set
            {
                bool trd;
                if (bool.TryParse(value, out trd))
                    TaskForceRemoteDeleteCustomFields = trd;
            }
        }
        /// <summary>
        /// Same true-or-omitted mapping as TaskForceRemoteDeleteCustomFieldsXml, here for
        /// TaskForceRemoteDeleteTasks.
        /// </summary>
        [XmlAttribute("rdTasks")]
        public string TaskForceRemoteDeleteTasksXml
        {
            get
            {
                if (TaskForceRemoteDeleteTasks)
                    return "true";
                else
                    return null;
            }
            set
            {
                bool trd;
                if (bool.TryParse(value, out trd))
                    TaskForceRemoteDeleteTasks = trd;
            }
        }
        /// <summary>
        /// Same true-or-omitted mapping, here for TaskForceRemoteDeleteTimeSegments.
        /// </summary>
        [XmlAttribute("rdTimeSegments")]
        public string TaskForceRemoteDeleteTimeSegmentsXml
        {
            get
            {
                if (TaskForceRemoteDeleteTimeSegments)
                    return "true";
                else
                    return null;
            }
            set
            {
                bool trd;
                if (bool.TryParse(value, out trd))
                    TaskForceRemoteDeleteTimeSegments = trd;
            }
        }
        /// <summary>
        /// Written as Guid.ToString() text and omitted when there is no key. On read, an empty
        /// attribute leaves the key null, but text that is not a valid Guid makes the Guid
        /// constructor throw, which fails deserialization of the whole profile.
        /// </summary>
        [XmlAttribute("clientAccessKey")]
        public string ClientAccessKeyXml
        {
            get
            {
                if (ClientAccessKey.HasValue)
                    return ClientAccessKey.Value.ToString();
                else
                    return null;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    ClientAccessKey = new Guid(value);
            }
        }
        [XmlIgnore]
        public List<Column> Columns = new List<Column>();
        /// <summary>
        /// The serializer sees the list as an array: the getter returns a new array each time, and
        /// the setter replaces the list but ignores null, so Columns is never set to null through
        /// XML. The other list/array pairs below follow the same pattern.
        /// </summary>
        [XmlElement("column")]
        public Column[] ColumnsXml
        {
            get { return Columns.ToArray(); }
            set { if (value != null) Columns = new List<Column>(value); }
        }
        [XmlIgnore]
        public List<CustomField> CustomFields = new List<CustomField>();
        [XmlElement("customField")]
        public CustomField[] CustomFieldsXml
        {
            get { return CustomFields.ToArray(); }
            set { if (value != null) CustomFields = new List<CustomField>(value); }
        }
        /// <summary>
        /// Ids that UpdateTaskForce sends to the server as deleted custom fields, appended after
        /// the changed fields in the same request.
        /// </summary>
        [XmlIgnore]
        public List<long> DeletedTaskForceCustomFields = new List<long>();
        [XmlElement("deletedTaskForceCustomField")]
        public long[] DeletedTaskForceCustomFieldsXml
        {
            get { return DeletedTaskForceCustomFields.ToArray(); }
            set { if (value != null) DeletedTaskForceCustomFields = new List<long>(value); }
        }
        /// <summary>
        /// Ids that UpdateTaskForce sends as deleted tasks; the list is cleared only after the
        /// UpdateTasks request is accepted.
        /// </summary>
        [XmlIgnore]
        public List<long> DeletedTaskForceTasks = new List<long>();
        [XmlElement("deletedTaskForceTask")]
        public long[] DeletedTaskForceTasksXml
        {
            get { return DeletedTaskForceTasks.ToArray(); }
            set { if (value != null) DeletedTaskForceTasks = new List<long>(value); }
        }
        /// <summary>
        /// Ids that UpdateTaskForce sends as deleted time segments; the list is cleared only after
        /// the UpdateTimes request is accepted.
        /// </summary>
        [XmlIgnore]
        public List<long> DeletedTaskForceTimes = new List<long>();
        [XmlElement("deletedTaskForceTime")]
        public long[] DeletedTaskForceTimesXml
        {
            get { return DeletedTaskForceTimes.ToArray(); }
            set { if (value != null) DeletedTaskForceTimes = new List<long>(value); }
        }
        /// <summary>
        /// ApplyTaskForceCustomFieldUpdate renames or clears this when the custom field it names is
        /// renamed or deleted, comparing trimmed, lowercase names.
        /// </summary>
        [XmlIgnore]
        public string GroupColumn;
        [XmlAttribute("groupColumn")]
        public string GroupColumnXml
        {
            get { return GroupColumn; }
            set { GroupColumn = value; }
        }
        [XmlIgnore]
        public string Name;
        [XmlAttribute("name")]
        public string NameXml
        {
            get { return Name; }
            set { Name = value; }
        }
        [XmlIgnore]
        public string Notes;
        /// <summary>
        /// Notes is stored as the element's text content rather than as an attribute.
        /// </summary>
        [XmlText]
        public string NotesXml
        {
            get { return Notes; }
            set { Notes = value; }
        }
        [XmlIgnore]
        public List<Rate> Rates = new List<Rate>();
        [XmlElement("rate")]
        public Rate[] RatesXml
        {
            get { return Rates.ToArray(); }
            set { if (value != null) Rates = new List<Rate>(value); }
        }
        /// <summary>
        /// Name of the selected entry in Rates; GetRate resolves it with a trimmed,
        /// case-insensitive comparison.
        /// </summary>
        [XmlIgnore]
        public string Rate;
        [XmlAttribute("rate")]
        public string RateXml
        {
            get { return Rate; }
            set { Rate = value; }
        }
        [XmlIgnore]
        public string SearchTerm;
        [XmlAttribute("searchTerm")]
        public string SearchTermXml
        {
            get { return SearchTerm; }
            set { SearchTerm = value; }
        }
        /// <summary>
        /// Defaults to "Name", which CreateWithDefaults also sets. It is set to null when Task
        /// Force deletes the custom field it names.
        /// </summary>
        [XmlIgnore]
        public string SortColumn = "Name";
        [XmlAttribute("sortColumn")]
        public string SortColumnXml
        {
            get { return SortColumn; }
            set { SortColumn = value; }
        }
        [XmlIgnore]
        public SortOrder SortOrder = SortOrder.Ascending;
        /// <summary>
        /// SortOrder.None is omitted from the XML, so a profile saved with None reloads with the
        /// field's Ascending initializer. Enum.Parse here is case-sensitive and throws on a name
        /// that is not a SortOrder member.
        /// </summary>
        [XmlAttribute("sortOrder")]
        public string SortOrderXml
        {
            get
            {
                if (SortOrder == SortOrder.None)
                    return null;
                else
                    return SortOrder.ToString();
            }
            set
            {
                if (value != null)
                    SortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), value);
            }
        }
        /// <summary>
        /// These three flags are serialized only through the string *Xml properties above.
        /// </summary>
        [XmlIgnore]
        public bool TaskForceRemoteDeleteCustomFields;
        [XmlIgnore]
        public bool TaskForceRemoteDeleteTasks;
        [XmlIgnore]
        public bool TaskForceRemoteDeleteTimeSegments;
        [XmlIgnore]
        public string TaskForceUrl;
        /// <summary>
        /// An empty attribute is ignored, so TaskForceUrl stays null and the profile reads as
        /// unpaired rather than holding an empty address.
        /// </summary>
        [XmlAttribute("taskForceUrl")]
        public string TaskForceUrlXml
        {
            get { return TaskForceUrl; }
            set { if (!string.IsNullOrEmpty(value)) TaskForceUrl = value; }
        }
        [XmlIgnore]
        public List<Task> Tasks = new List<Task>();
        [XmlElement("task")]
        public Task[] TasksXml
        {
            get { return Tasks.ToArray(); }
            set { if (value != null) Tasks = new List<Task>(value); }
        }
        /// <summary>
        /// Defaults to "Start", which CreateWithDefaults also sets.
        /// </summary>
        [XmlIgnore]
        public string TimeSortColumn = "Start";
        [XmlAttribute("timeSortColumn")]
        public string TimeSortColumnXml
        {
            get { return TimeSortColumn; }
            set { TimeSortColumn = value; }
        }
        [XmlIgnore]
        public SortOrder TimeSortOrder = SortOrder.Ascending;
        /// <summary>
        /// Same mapping as SortOrderXml: None is omitted and reloads as Ascending.
        /// </summary>
        [XmlAttribute("timeSortOrder")]
        public string TimeSortOrderXml
        {
            get
            {
                if (TimeSortOrder == SortOrder.None)
                    return null;
                else
                    return TimeSortOrder.ToString();
            }
            set
            {
                if (value != null)
                    TimeSortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), value);
            }
        }
        /// <summary>
        /// This field has no initializer, so an omitted attribute leaves it at the enum's default
        /// value.
        /// </summary>
        [XmlIgnore]
        public TimeTotalField TimeTotalField;
        /// <summary>
        /// None is omitted from the XML; any other value is written by name and parsed back
        /// case-sensitively with Enum.Parse.
        /// </summary>
        [XmlAttribute("timeTotalField")]
        public string TimeTotalFieldXml
        {
            get
            {
                if (TimeTotalField == Quasavex.TimeTotalField.None)
                    return null;
                else
                    return TimeTotalField.ToString();
            }
            set
            {
                if (value != null)
                    TimeTotalField = (TimeTotalField)Enum.Parse(typeof(TimeTotalField), value);
            }
        }
        [XmlIgnore]
        public string TwitterAccessTokenSecret;
        [XmlAttribute("twitterAccessTokenSecret")]
        public string TwitterAccessTokenSecretXml
        {
            get { return TwitterAccessTokenSecret; }
            set { TwitterAccessTokenSecret = value; }
        }
        [XmlIgnore]
        public string TwitterAccessToken;
        [XmlAttribute("twitterAccessToken")]
        public string TwitterAccessTokenXml
        {
            get { return TwitterAccessToken; }
            set { TwitterAccessToken = value; }
        }
        /// <summary>
        /// The template is kept as text; the {task}, {date} and {time} placeholders are not filled
        /// in anywhere in this class.
        /// </summary>
        [XmlIgnore]
        public string TwitterFormat = "Started timing {task} on {date} at {time}";
        [XmlAttribute("twitterFormat")]
        public string TwitterFormatXml
        {
            get { return TwitterFormat; }
            set { TwitterFormat = value; }
        }
        /// <summary>
        /// Saved view settings, created or overwritten by SaveView and applied by SetView.
        /// </summary>
        [XmlIgnore]
        public List<View> Views = new List<View>();
        [XmlElement("view")]
        public View[] ViewsXml
        {
            get { return Views.ToArray(); }
            set { if (value != null) Views = new List<View>(value); }
        }

        /// <summary>
        /// Repeats the sort defaults that the field initializers already give and fills Columns
        /// from Column.GetDefaultColumns, which a plain new Profile() leaves empty.
        /// </summary>
        public static Profile CreateWithDefaults(string name)
        {
            return new Profile()
            {
                Name = name,
                SortColumn = "Name",
                SortOrder = SortOrder.Ascending,
                TimeSortColumn = "Start",
                TimeSortOrder = SortOrder.Ascending,
                Columns = Column.GetDefaultColumns()
            };
        }

        /// <summary>
        /// Names of custom fields that exist in both profiles, compared exactly, so case and
        /// surrounding spaces matter. Intersect returns each name once, in the order of the first
        /// sequence, so the result is sorted by name; sorting the second sequence does not change
        /// the result.
        /// </summary>
        public static IEnumerable<string> GetCompatibleCustomFields(Profile fromProfile, Profile toProfile)
        {
            return (from fromCf in fromProfile.CustomFields.OrderBy(fromCf => fromCf.Name)
                    select fromCf.Name)
                .Intersect(from toCf in toProfile.CustomFields.OrderBy(toCf => toCf.Name)
                           select toCf.Name);
        }

        /// <summary>
        /// Maps each field's trimmed name to the distinct values tasks hold for it. SortedList.Add
        /// throws ArgumentException for a key that is already present, so fields whose names differ
        /// only by surrounding spaces, such as "Client" and "Client ", share one entry. The catch
        /// appends the second field's values to that entry, skipping values already listed.
        /// </summary>
        public SortedList<string, List<string>> GetDistinctCustomValues()
        {
            var distinctValues = new SortedList<string, List<string>>();
            foreach (var cf in CustomFields.OrderBy(cv => cv.Name))
            {
                var values = GetDistinctCustomValues(cf.Name);
                try
                {
                    distinctValues.Add(cf.Name.Trim(), values);
                }
                catch (ArgumentException)
                {
                    var existing = distinctValues[cf.Name.Trim()];
                    foreach (var value in values)
                        if (!existing.Contains(value))
                            existing.Add(value);
                }
            }
            return distinctValues;
        }

        /// <summary>
        /// Only tasks that have this exact key with a non-null value are read. The values are
        /// ordered by their raw text, trimmed, and then Distinct keeps the first of equal values,
        /// so " a" and "a" both become a single "a".
        /// </summary>
        public List<string> GetDistinctCustomValues(string customValueName)
        {
            return new List<string>(
                (from task in Tasks.Where(task => task.CustomValues.Keys.Contains(customValueName) && task.CustomValues[customValueName] != null).OrderBy(task => task.CustomValues[customValueName])
                 select task.CustomValues[customValueName].Trim()).Distinct());
        }

        /// <summary>
        /// Names of fromProfile fields with no exactly equal name in toProfile, sorted. The result
        /// is evaluated lazily each time it is enumerated, and MoveTasks enumerates it once per
        /// task.
        /// </summary>
        public static IEnumerable<string> GetIncompatibleCustomFields(Profile fromProfile, Profile toProfile)
        {
            return from fromCf in fromProfile.CustomFields.Where(fromCf => !(from toCf in toProfile.CustomFields
                                                                             select toCf.Name).Contains(fromCf.Name)).OrderBy(fromCf => fromCf.Name)
                   select fromCf.Name;
        }

        /// <summary>
        /// Returns null when Rate is empty or when no entry matches. Take(1) yields at most one
        /// rate, so Single throws InvalidOperationException only on an empty result, and that
        /// exception is mapped to null. When several names match, the first in list order wins.
        /// </summary>
        public Rate GetRate()
        {
            if (string.IsNullOrEmpty(Rate))
                return null;
            try
            {
                return Rates.Where(r => r.Name.Trim().ToLower() == Rate.Trim().ToLower()).Take(1).Single();
            }
            catch (InvalidOperationException)       // means we've found no ducks
            {
                return null;
            }
        }

        /// <summary>
        /// Pulls server-side changes and applies them in the order custom fields, tasks, times.
        /// Tasks map custom value ids to local field names, and times look up their tasks by id, so
        /// this order lets each step see what the earlier steps in the same batch added or renamed.
        /// An unpaired profile returns with no error and no changes.
        /// </summary>
        public void GetTaskForceUpdates(out string error, out bool changesMade)
        {
            error = null;
            changesMade = false;
            if (!ClientAccessKey.HasValue || TaskForceUrl == null)
                return;
            // The endpoint is the Task Force URL with the synchronization path appended.
            var svc = new ServiceClient<ISynchronization>(TaskForceUrl.UnixCombinePath("API/Synchronization.aspx"));
            try
            {
                var updates = svc.Invoke(x => x.GetUpdates(ClientAccessKey.Value));
                // A null result is treated as a refused request. A reply whose arrays are all
                // empty is a successful call with nothing to apply.
                if (updates == null)
                {
                    error = "Could not get updates for " + Name + ": Task Force denied the request; check your account, user, and client access grant status";
                    return;
                }
                if (updates.CustomFields.Length > 0)
                    foreach (var updatedcf in updates.CustomFields)
                        ApplyTaskForceCustomFieldUpdate(updatedcf);
                if (updates.Tasks.Length > 0)
                {
                    // Collected after the custom-field updates above, so a field that was just
                    // added or renamed appears under its new name.
                    var knownCustomFieldNames = (from cf in CustomFields
                                                 where cf.TaskForceId.HasValue
                                                 select cf.Name).ToArray();
                    foreach (var updatedTask in updates.Tasks)
                        ApplyTaskForceTaskUpdate(knownCustomFieldNames, updatedTask);
                }
                if (updates.Times.Length > 0)
                    foreach (var updatedtime in updates.Times)
                        ApplyTaskForceTimeUpdate(updatedtime);
                // changesMade reports only whether the server sent any records, not whether
                // applying them altered local data.
                changesMade = updates.CustomFields.Length > 0 || updates.Tasks.Length > 0 || updates.Times.Length > 0;
            }
            catch (Exception ex)
            {
                // Any exception is turned into error text, including one thrown while applying an
                // update. Updates applied before it stay applied.
                error = "Could not get updates for " + Name + ": " + ex.Message;
                return;
            }
        }

        /// <summary>
        /// Merges one server custom field into the profile. The local field is found by
        /// TaskForceId; if none matches, First throws InvalidOperationException and the catch adds
        /// a new field, unless the server record is a deletion.
        /// </summary>
        void ApplyTaskForceCustomFieldUpdate(Caltevan.Client.Synchronization.CustomField tfCustomField)
        {
            try
            {
                // Taken before any change, so on deletion the list still includes the deleted
                // field's name when it is passed to each task.
                var knownCustomFieldNames = (from cf in CustomFields.Where(cf => cf.TaskForceId.HasValue)
                                             select cf.Name).ToArray();
                var customField = CustomFields.Where(cf => cf.TaskForceId == tfCustomField.Id).First();
                // A deletion strips every reference to the field, matched by trimmed, lowercase
                // name: profile columns, the group and sort columns, the same three in each saved
                // view, task values, and finally the field itself.
                if (tfCustomField.Deleted)
                {
                    // ToArray takes a snapshot of the matches, so Columns can be modified while
                    // looping over them; removing from the live query would break the enumeration.
                    var columnsToRemove = Columns.Where(c => c.Name.Trim().ToLower() == customField.Name.Trim().ToLower()).ToArray();
                    foreach (var columnToRemove in columnsToRemove)
                        Columns.Remove(columnToRemove);
                    if (GroupColumn != null && GroupColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                        GroupColumn = null;
                    if (SortColumn != null && SortColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                        SortColumn = null;
                    foreach (var view in Views)
                    {
                        var viewColumnsToRemove = view.Columns.Where(c => c.Name.Trim().ToLower() == customField.Name.Trim().ToLower()).ToArray();
                        foreach (var viewColumnToRemove in viewColumnsToRemove)
                            view.Columns.Remove(viewColumnToRemove);
                        if (view.GroupColumn != null && view.GroupColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                            view.GroupColumn = null;
                        if (view.SortColumn != null && view.SortColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                            view.SortColumn = null;
                    }
                    foreach (var task in Tasks)
                    {
                        if (task.CustomValues.ContainsKey(tfCustomField.Name))
                        {
                            task.CustomValues.Remove(tfCustomField.Name);
                            task.ResetTaskForceValues(knownCustomFieldNames);
                        }
                    }
                    CustomFields.Remove(customField);
                }
                else
                {
                    // References are renamed while customField.Name still holds the old name,
                    // because every match depends on it; the field's own Name is overwritten only
                    // afterwards. Example: local "client" renamed by the server to "Client Name"
                    // turns a column named "Client " into "Client Name".
                    foreach (var columnToRename in Columns.Where(c => c.Name.Trim().ToLower() == customField.Name.Trim().ToLower()))
                        columnToRename.Name = tfCustomField.Name;
                    if (GroupColumn != null && GroupColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                        GroupColumn = tfCustomField.Name;
                    if (SortColumn != null && SortColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                        SortColumn = tfCustomField.Name;
                    foreach (var view in Views)
                    {
                        foreach (var viewColumnToRename in view.Columns.Where(c => c.Name.Trim().ToLower() == customField.Name.Trim().ToLower()))
                            viewColumnToRename.Name = tfCustomField.Name;
                        if (view.GroupColumn != null && view.GroupColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                            view.GroupColumn = tfCustomField.Name;
                        if (view.SortColumn != null && view.SortColumn.Trim().ToLower() == customField.Name.Trim().ToLower())
                            view.SortColumn = tfCustomField.Name;
                    }
                    // Both the live values and the Task Force snapshot values are moved to the new
                    // key with their text unchanged. For example, {"client": "Acme"} becomes
                    // {"Client Name": "Acme"}.
                    foreach (var task in Tasks)
                    {
                        if (task.CustomValues.ContainsKey(customField.Name))
                        {
                            var value1 = task.CustomValues[customField.Name];
                            task.CustomValues.Remove(customField.Name);
                            task.CustomValues.Add(tfCustomField.Name, value1);
                        }
                        if (task.TaskForceCustomValues.ContainsKey(customField.Name))
                        {
                            var value2 = task.TaskForceCustomValues[customField.Name];
                            task.TaskForceCustomValues.Remove(customField.Name);
                            task.TaskForceCustomValues.Add(tfCustomField.Name, value2);
                        }
                    }
                    // Server values overwrite the local ones: Notes goes into Description and
                    // RemoveMatchFromName into RemoveMatch.
                    customField.Description = tfCustomField.Notes;
                    customField.FormatPattern = tfCustomField.FormatPattern;
                    customField.MatchPattern = tfCustomField.MatchPattern;
                    customField.Name = tfCustomField.Name;
                    customField.RemoveMatch = tfCustomField.RemoveMatchFromName;
                    // Called after the server values are copied, the same step used for a new
                    // field below and after a successful submit or update.
                    customField.ResetTaskForceValues();
                }
            }
            catch (InvalidOperationException)
            {
                // A deletion for a field this profile does not hold needs no action.
                if (tfCustomField.Deleted)
                    return;
                var newCustomField = new CustomField()
                {
                    Description = tfCustomField.Notes,
                    FormatPattern = tfCustomField.FormatPattern,
                    MatchPattern = tfCustomField.MatchPattern,
                    Name = tfCustomField.Name,
                    RemoveMatch = tfCustomField.RemoveMatchFromName,
                    TaskForceId = tfCustomField.Id
                };
                newCustomField.ResetTaskForceValues();
                CustomFields.Add(newCustomField);
            }
        }

        /// <summary>
        /// Merges one server task. As with custom fields, an unknown id makes First throw
        /// InvalidOperationException, and the catch creates the task unless the record is a
        /// deletion. tfKnownCustomFieldNames lists the local fields that carry a Task Force id.
        /// </summary>
        void ApplyTaskForceTaskUpdate(string[] tfKnownCustomFieldNames, Caltevan.Client.Synchronization.Task tfTask)
        {
            try
            {
                var task = Tasks.Where(t => t.TaskForceId == tfTask.Id).First();
                if (tfTask.Deleted)
                {
                    // When the task being deleted is the one being timed, timing is stopped before
                    // the task leaves Tasks.
                    if (Core.Timing != null && Core.Timing.Task == task)
                    {
                        // stop timing this task
                        Core.Timing.StopTiming();
                        // Thread.Start returns at once, so this method carries on without waiting
                        // for the dialog call to finish.
                        var thread = new Thread(new ThreadStart(delegate
                        {
                            InfoDialog.ShowDialog("Timing Conflict", "The task you're currently timing was deleted via Task Force. Timing has stopped.");
                        }));
                        thread.Start();
                    }
                    Tasks.Remove(task);
                }
                else
                {
                    // Complete is set before the checks below, so a task the server marks complete
                    // raises no due-date or estimate notices.
                    task.Complete = TimeTranslation.GetDateTime(tfTask.Complete);
                    var newDue = TimeTranslation.GetDateTime(tfTask.Due);
                    var newEstimate = TimeTranslation.GetTimeSpan(tfTask.Estimate);
                    if (!task.Complete.HasValue)
                    {
                        // A revoked or newly issued due date gets its own notice. A changed date
                        // reports its direction and the gap rounded to a tenth of a day. Example:
                        // a new date 2.5 days earlier than the old one gives "pushed up", "about
                        // 2.5 fewer day(s)" and High priority; a later date gives "back", "more"
                        // and Normal.
                        if (task.Due.HasValue && !newDue.HasValue)
                            Notification.ShowNotification("Task Force Change: Due Date revoked for " + task.Name, "The task's due date has been revoked.\r\n\r\n" + task.GetDescriptiveText());
                        else if (!task.Due.HasValue && newDue.HasValue)
                            Notification.ShowNotification("Task Force Change: Due Date issued for " + task.Name, "This task is now due " + newDue.Value.ToString(Lib.Culture.DateTimeFormat.ShortDatePattern + "' at '" + Lib.Culture.DateTimeFormat.ShortTimePattern) + ". I didn't previously have a due date for it, so it must have been set since your last sync.\r\n\r\n" + task.GetDescriptiveText(), NotificationType.Warning);
                        else if (task.Due.HasValue && newDue.HasValue && task.Due.Value != newDue.Value)
                            Notification.ShowNotification("Task Force Change: Due Date pushed " + ((newDue.Value < task.Due.Value) ? "up" : "back") + " for " + task.Name, "This task is now due " + newDue.Value.ToString(Lib.Culture.DateTimeFormat.ShortDatePattern + "' at '" + Lib.Culture.DateTimeFormat.ShortTimePattern) + ". This means you have about " + Math.Round(Math.Abs(newDue.Value.Subtract(task.Due.Value).TotalDays), 1).ToString() + " " + ((newDue.Value < task.Due.Value) ? "fewer" : "more") + " day(s) to complete it.\r\n\r\n" + task.GetDescriptiveText(), (newDue.Value < task.Due.Value) ? NotificationType.High : NotificationType.Normal);
                    }
                    // Assigned only after the comparison above, which needs the old value.
                    task.Due = newDue;
                    if (!task.Complete.HasValue)
                    {
                        // Same pattern for the estimate. Example: an old 4 h estimate replaced by
                        // 6.5 h gives "increased", "about 6.5 hour(s)" and "2.5 more hour(s)" with
                        // Normal priority; a smaller estimate gives "decreased", "fewer" and High.
                        if (task.Estimate.HasValue && !newEstimate.HasValue)
                            Notification.ShowNotification("Task Force Change: Estimate cleared for " + task.Name, "This task no longer has an estimate.\r\n\r\n" + task.GetDescriptiveText());
                        else if (!task.Estimate.HasValue && newEstimate.HasValue)
                            Notification.ShowNotification("Task Force Change: Estimate set for " + task.Name, "This task's estimate is now about " + Math.Round(newEstimate.Value.TotalHours, 1).ToString() + " hour(s). I didn't previously have an estimate for it, so it must have been set since your last sync.\r\n\r\n" + task.GetDescriptiveText(), NotificationType.Warning);
                        else if (task.Estimate.HasValue && newEstimate.HasValue && task.Estimate.Value != newEstimate.Value)
                            Notification.ShowNotification("Task Force Change: Estimate " + ((newEstimate.Value < task.Estimate.Value) ? "decreased" : "increased") + " for " + task.Name, "This task's estimate is now about " + Math.Round(newEstimate.Value.TotalHours, 1).ToString() + " hour(s). This means you have about " + Math.Round(Math.Abs(task.Estimate.Value.TotalHours - newEstimate.Value.TotalHours), 1).ToString() + " " + ((newEstimate.Value < task.Estimate.Value) ? "fewer" : "more") + " hour(s) to complete it.\r\n\r\n" + task.GetDescriptiveText(), (newEstimate.Value < task.Estimate.Value) ? NotificationType.High : NotificationType.Normal);
                    }
                    task.Estimate = newEstimate;
                    // Name and notes are taken from the server without any notice.
                    task.Name = tfTask.Name;
                    task.Notes = tfTask.Notes;
                    // Values of every synced field are removed first and rebuilt from the server,
                    // so a value the server leaves out disappears. Values of fields with no Task
                    // Force id are kept.
                    foreach (var cv in tfKnownCustomFieldNames)
                        if (task.CustomValues.ContainsKey(cv))
                            task.CustomValues.Remove(cv);
                    // The server names fields by id. Each value is mapped to the local field name,
                    // and a value whose id matches no local field is skipped by the empty catch.
                    foreach (var customValue in tfTask.CustomValues)
                        try
                        {
                            string name = CustomFields.Where(cf => cf.TaskForceId == customValue.CustomFieldId).Select(cf => cf.Name).First();
                            task.CustomValues.Add(name, customValue.Value);
                        }
                        catch (InvalidOperationException) { }
                    // Called only after the server's values are in place, matching the step taken
                    // after a successful submit.
                    task.ResetTaskForceValues(tfKnownCustomFieldNames);
                    // The timed task's name may have just changed, so the stopwatch is asked to
                    // update its task name.
                    if (Core.Timing != null && Core.Timing.Task == task && Core.Stopwatch != null)
                        Core.Stopwatch.UpdateTaskName();
                }
            }
            catch (InvalidOperationException)
            {
                if (tfTask.Deleted)
                    return;
                // A new task takes every server property. After it is added, due and estimate
                // notices are raised as for a newly assigned task.
                var task = new Task()
                {
                    Complete = TimeTranslation.GetDateTime(tfTask.Complete),
                    Due = TimeTranslation.GetDateTime(tfTask.Due),
                    Estimate = TimeTranslation.GetTimeSpan(tfTask.Estimate),
                    Name = tfTask.Name,
                    Notes = tfTask.Notes,
                    TaskForceId = tfTask.Id
                };
                // Same id-to-name mapping as in the update branch; values for unknown field ids
                // are skipped.
                foreach (var customValue in tfTask.CustomValues)
                    try
                    {
                        var name = CustomFields.Where(cf => cf.TaskForceId == customValue.CustomFieldId).Select(cf => cf.Name).First();
                        task.CustomValues.Add(name, customValue.Value);
                    }
                    catch (InvalidOperationException) { }
                task.ResetTaskForceValues(tfKnownCustomFieldNames);
                Tasks.Add(task);
                if (task.Due.HasValue)
                    Notification.ShowNotification("Task Force Change: Due Date issued for " + task.Name, "This task is due " + task.Due.Value.ToString(Lib.Culture.DateTimeFormat.ShortDatePattern + "' at '" + Lib.Culture.DateTimeFormat.ShortTimePattern) + ".\r\n\r\n" + task.GetDescriptiveText(), NotificationType.Warning);
                if (task.Estimate.HasValue)
                    Notification.ShowNotification("Task Force Change: Estimate set for " + task.Name, "This task's estimate is about " + Math.Round(task.Estimate.Value.TotalHours, 1).ToString() + " hour(s). This task is new and was assigned to you since your last sync.\r\n\r\n" + task.GetDescriptiveText(), NotificationType.Warning);
            }
        }

        /// <summary>
        /// True when a synced task differs from its Task Force snapshot in its own data or in any
        /// synced time segment. UpdateTaskForce uses it to choose which tasks to visit.
        /// </summary>
        bool IsDifferentFromTaskForce(Task task)
        {
            return task.TaskForceId.HasValue && (task.IsDifferentFromTaskForce(this) || task.Time.Where(ti => ti.TaskForceId.HasValue && ti.IsDifferentFromTaskForce(task.TaskForceId)).Any());
        }

        /// <summary>
        /// Finds the segment by scanning every task's Time list for the server id, then handles
        /// four cases. An unknown, live segment is created under the task whose TaskForceId equals
        /// tfTime.TaskId. An unknown deletion does nothing. A known deletion is removed. A known,
        /// live segment is updated, and moved if its task changed.
        /// </summary>
        void ApplyTaskForceTimeUpdate(Caltevan.Client.Synchronization.Time tfTime)
        {
            Task taskThatOwnsTime = null;
            Time time = null;
            // The loop stops at the first task that holds the id. When a task has no match, First
            // throws and time stays null for the next task.
            foreach (var task in Tasks)
            {
                try
                {
                    time = task.Time.Where(t => t.TaskForceId == tfTime.Id).First();
                    taskThatOwnsTime = task;
                }
                catch (InvalidOperationException) { }
                if (time != null)
                    break;
            }
            // The segment is not added if no local task has tfTime.TaskId, or if GetDateTime
            // yields no value so that .Value throws; both raise InvalidOperationException, which
            // is caught.
            if (time == null && !tfTime.Deleted)
                try
                {
                    taskThatOwnsTime = Tasks.Where(t => t.TaskForceId == tfTime.TaskId).First();
                    time = new Time()
                    {
                        EndTime = TimeTranslation.GetDateTime(tfTime.End).Value,
                        Notes = tfTime.Notes,
                        StartTime = TimeTranslation.GetDateTime(tfTime.Start).Value,
                        TaskForceId = tfTime.Id
                    };
                    time.ResetTaskForceValues(tfTime.TaskId);
                    taskThatOwnsTime.Time.Add(time);
                }
                catch (InvalidOperationException) { }
            else if (tfTime.Deleted)
            {
                // Only a segment found locally can be removed; for an unknown id taskThatOwnsTime
                // is still null.
                if (taskThatOwnsTime != null)
                    taskThatOwnsTime.Time.Remove(time);
            }
            else
            {
                time.EndTime = TimeTranslation.GetDateTime(tfTime.End).Value;
                time.Notes = tfTime.Notes;
                time.StartTime = TimeTranslation.GetDateTime(tfTime.Start).Value;
                // The server moved the segment to another task, so it is taken off its current
                // task and added to the local task whose TaskForceId matches.
                if (taskThatOwnsTime.TaskForceId != tfTime.TaskId)
                {
                    taskThatOwnsTime.Time.Remove(time);
                    try
                    {
                        var tfTask = Tasks.Where(t => t.TaskForceId == tfTime.TaskId).First();
                        tfTask.Time.Add(time);
                    }
                    catch (InvalidOperationException) { }
                }
                // Called with the segment's new task id after its values and owner are updated.
                time.ResetTaskForceValues(tfTime.TaskId);
            }
        }

        /// <summary>
        /// Moves tasks between profiles, clears each task's Rate, and removes values for fields
        /// whose exact names are missing from toProfile; values whose names match are kept. tasks
        /// must not be an enumeration over fromProfile.Tasks, because removing from a List while
        /// enumerating it throws.
        /// </summary>
        public static void MoveTasks(IEnumerable<Task> tasks, Profile fromProfile, Profile toProfile)
        {
            var incompatibleCustomFields = GetIncompatibleCustomFields(fromProfile, toProfile);
            foreach (var task in tasks)
            {
                task.Rate = null;
                fromProfile.Tasks.Remove(task);
                toProfile.Tasks.Add(task);
                foreach (var incompatibleCustomField in incompatibleCustomFields)
                    if (task.CustomValues.ContainsKey(incompatibleCustomField))
                        task.CustomValues.Remove(incompatibleCustomField);
            }
        }

        /// <summary>
        /// Extracts custom values from free text, one field at a time in CustomFields order. Fields
        /// with RemoveMatch cut matched text out of text, and later fields see the shortened text.
        /// Each field starts from LocalDefault, and a value left null or blank is not added.
        /// </summary>
        public SortedList<string, string> ParseAdvancedDataEntry(ref string text)
        {
            var customValues = new SortedList<string, string>();
            foreach (var cf in CustomFields)
            {
                string value = cf.LocalDefault;
                if (cf.MatchPattern != null && cf.MatchPattern.Trim() != string.Empty)
                {
                    // Group 1 wraps the whole user pattern so that the value excludes the
                    // surrounding whitespace; the removal below leaves one space, none at the ends.
                    var cm = Regex.Match(text, @"\s*(" + cf.MatchPattern + @")\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (cm.Success)
                    {
                        // Example: MatchPattern "#(\w+)", FormatPattern "$1", text "Fix login #web
                        // today". Group 1 is "#web". The format replace runs with the bare
                        // MatchPattern, so $1 refers to the pattern's own first group and gives
                        // "web".
                        value = cm.Groups[1].Value;
                        if (cf.FormatPattern != null && cf.FormatPattern.Trim().Length > 0)
                            value = Regex.Replace(value, cf.MatchPattern, cf.FormatPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        // Regex.Replace removes every occurrence, even though only the first match
                        // supplied the value. In the example above, the text becomes "Fix login
                        // today".
                        if (cf.RemoveMatch)
                            text = Regex.Replace(text, @"\s*(" + cf.MatchPattern + @")\s*", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline).Trim();
                    }
                }
                if (value != null && value.Trim() != string.Empty)
                    customValues.Add(cf.Name, value);
            }
            return customValues;
        }

        /// <summary>
        /// text is passed by reference, so the task name is what remains after fields with
        /// RemoveMatch have cut out their matches.
        /// </summary>
        public Task ProduceTaskFromText(string text)
        {
            return new Task() { CustomValues = ParseAdvancedDataEntry(ref text), Name = text };
        }

        public void PurgeEmptyTime()
        {
            // The loop runs over a copy of Tasks, so the enumeration is not broken if Tasks
            // changes during the loop.
            foreach (var task in Tasks.ToArray())
                task.PurgeEmptyTime();
        }

        /// <summary>
        /// Saves without task list sizes; those three settings are stored as null.
        /// </summary>
        public View SaveView(string name, bool showTime)
        {
            return SaveView(name, showTime, null, null, null);
        }

        /// <summary>
        /// Overwrites the view whose trimmed name matches case-insensitively, or adds a new view
        /// under the trimmed name. Single on Take(1) throws only when nothing matches. Every
        /// setting is then copied from the profile, and each column is passed through Clone before
        /// it is added.
        /// </summary>
        public View SaveView(string name, bool showTime, int? taskListWidth, int? taskListSplitterDistance, int? taskListHeight)
        {
            View view;
            try
            {
                view = Views.Where(v => v.Name.Trim().ToLower() == name.Trim().ToLower()).Take(1).Single();
            }
            catch (InvalidOperationException)
            {
                view = new View() { Name = name.Trim() };
                Views.Add(view);
            }
            view.Columns.Clear();
            view.Columns.AddRange(Columns.Select(c => c.Clone()));
            view.GroupColumn = GroupColumn;
            view.SearchTerm = SearchTerm;
            view.ShowTime = showTime;
            view.SortColumn = SortColumn;
            view.SortOrder = SortOrder;
            view.TaskListWidth = taskListWidth;
            view.TaskListSplitterDistance = taskListSplitterDistance;
            view.TaskListHeight = taskListHeight;
            view.TimeSortColumn = TimeSortColumn;
            view.TimeSortOrder = TimeSortOrder;
            return view;
        }

        /// <summary>
        /// Returns the first view whose group, search, sort and time-sort settings equal the
        /// profile's exactly, and whose columns match in the same order by Name,
        /// HorizontalAlignment and Width. ShowTime and the task list sizes are not compared.
        /// Returns null when no view matches.
        /// </summary>
        public View GetAppliedView()
        {
            foreach (View view in Views)
            {
                if ((view.GroupColumn == GroupColumn) &&
                    (view.SearchTerm == SearchTerm) &&
                    (view.SortColumn == SortColumn) &&
                    (view.SortOrder == SortOrder) &&
                    (view.TimeSortColumn == TimeSortColumn) &&
                    (view.TimeSortOrder == TimeSortOrder) &&
                    Columns.Count == view.Columns.Count)
                {
                    bool colmatch = true;
                    for (var i = 0; i < Columns.Count; i++)
                        if (Columns[i].Name != view.Columns[i].Name ||
                            Columns[i].HorizontalAlignment != view.Columns[i].HorizontalAlignment ||
                            Columns[i].Width != view.Columns[i].Width)
                        {
                            colmatch = false;
                            break;
                        }
                    if (colmatch)
                        return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks the view up with the GetByName extension on Views.
        /// </summary>
        public void SetView(string name)
        {
            SetView(Views.GetByName(name));
        }

        /// <summary>
        /// Replaces the profile's columns and list settings with the view's. ShowTime and the task
        /// list sizes stored by SaveView are not applied here.
        /// </summary>
        public void SetView(View view)
        {
            Columns.Clear();
            Columns.AddRange(view.Columns.Select(c => c.Clone()));
            GroupColumn = view.GroupColumn;
            SearchTerm = view.SearchTerm;
            SortColumn = view.SortColumn;
            SortOrder = view.SortOrder;
            TimeSortColumn = view.TimeSortColumn;
            TimeSortOrder = view.TimeSortOrder;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Sends new custom fields and stores the ids the server assigns. The reply is read index
        /// by index against customFields, so entry i answers field i. A null entry marks a rejected
        /// field, whose name goes into the error, while accepted fields keep their new ids.
        /// </summary>
        public void SubmitCustomFieldsToTaskForce(out string error, CustomField[] customFields)
        {
            error = null;
            if (!ClientAccessKey.HasValue || TaskForceUrl == null)
            {
                error = "Profile is not paired";
                return;
            }
            var customFieldCount = customFields.Length;
            var newCustomFields = new NewCustomField[customFieldCount];
            for (var i = 0; i < customFieldCount; i++)
            {
                var customField = customFields[i];
                newCustomFields[i] = new NewCustomField()
                {
                    FormatPattern = customField.FormatPattern,
                    MatchPattern = customField.MatchPattern,
                    Name = customField.Name,
                    Notes = customField.Description,
                    RemoveMatchFromName = customField.RemoveMatch
                };
            }
            try
            {
                var svc = new ServiceClient<ISynchronization>(TaskForceUrl.UnixCombinePath("API/Synchronization.aspx"));
                var newCustomFieldIDs = svc.Invoke(x => x.SubmitCustomFields(ClientAccessKey.Value, newCustomFields));
                // A null array means the whole request was refused and no field received an id.
                if (newCustomFieldIDs == null)
                {
                    error = "Could not submit custom fields for " + Name + ": Task Force denied the request; check your account, user, and client access grant status";
                    return;
                }
                var deniedCustomFieldNames = new List<string>();
                for (var i = 0; i < customFieldCount; i++)
                {
                    var newCustomFieldID = newCustomFieldIDs[i];
                    var customField = customFields[i];
                    if (newCustomFieldID.HasValue)
                    {
                        customField.TaskForceId = newCustomFieldID.Value;
                        customField.ResetTaskForceValues();
                    }
                    else
                        deniedCustomFieldNames.Add(customField.Name);
                }
                if (deniedCustomFieldNames.Count > 0)
                    error = "Task Force rejected the following custom fields: " + string.Join(", ", deniedCustomFieldNames.ToArray()) + ". Make sure your user in Task Force has permission to submit custom fields.";
            }
            catch (Exception ex)
            {
                error = "Could not submit custom fields for " + Name + ": " + ex.Message;
                return;
            }
        }

        /// <summary>
        /// Sends new tasks, each carrying one value per synced custom field. A field gets "" when
        /// the task has no non-blank value under a key equal to its name after trimming and
        /// lowercasing. Example: field "Client" and task key " client " holding " Acme " sends
        /// "Acme". The ids in the reply are matched to tasks by index.
        /// </summary>
        public void SubmitTasksToTaskForce(out string error, Task[] tasks)
        {
            error = null;
            if (!ClientAccessKey.HasValue || TaskForceUrl == null)
            {
                error = "Task is not paired";
                return;
            }
            // Keys are trimmed, lowercase names; they are what ResetTaskForceValues receives for
            // accepted tasks.
            var localCustomFieldNamesWithTFIDs = new SortedList<string, long>();
            foreach (var customField in CustomFields)
                if (customField.TaskForceId.HasValue)
                    localCustomFieldNamesWithTFIDs.Add(customField.Name.Trim().ToLower(), customField.TaskForceId.Value);
            var taskCount = tasks.Length;
            var newTasks = new NewTask[taskCount];
            for (var i = 0; i < taskCount; i++)
            {
                var task = tasks[i];
                var customValues = new List<Caltevan.Client.Synchronization.CustomValue>();
                foreach (var customField in CustomFields.Where(cf => cf.TaskForceId.HasValue))
                {
                    customValues.Add(new Caltevan.Client.Synchronization.CustomValue()
                    {
                        CustomFieldId = customField.TaskForceId.Value,
                        Value = task.CustomValues.Any(cv => cv.Key.Trim().ToLower() == customField.Name.Trim().ToLower()) && !task.CustomValues.First(cv => cv.Key.Trim().ToLower() == customField.Name.Trim().ToLower()).Value.IsNullOrWhitespace() ? task.CustomValues.First(cv => cv.Key.Trim().ToLower() == customField.Name.Trim().ToLower()).Value.Trim() : ""
                    });
                }
                newTasks[i] = new NewTask()
                {
                    Complete = TimeTranslation.GetDateTimeString(task.Complete),
                    CustomValues = customValues.ToArray(),
                    Due = TimeTranslation.GetDateTimeString(task.Due),
                    Estimate = TimeTranslation.GetTimeSpanLong(task.Estimate),
                    Name = task.Name,
                    Notes = task.Notes
                };
            }
            try
            {
                var svc = new ServiceClient<ISynchronization>(TaskForceUrl.UnixCombinePath("API/Synchronization.aspx"));
                var newIDs = svc.Invoke(x => x.SubmitTasks(ClientAccessKey.Value, newTasks));
                if (newIDs == null)
                {
                    error = "Could not submit tasks for " + Name + ": Task Force denied the request; check your account, user, and client access grant status";
                    return;
                }
                var deniedTaskNames = new List<string>();
                for (var i = 0; i < taskCount; i++)
                {
                    var newID = newIDs[i];
                    var task = tasks[i];
                    if (newID.HasValue)
                    {
                        task.TaskForceId = newID.Value;
                        task.ResetTaskForceValues(localCustomFieldNamesWithTFIDs.Keys.ToArray());
                    }
                    else
                        deniedTaskNames.Add(task.Name);
                }
                if (deniedTaskNames.Count > 0)
                    error = "Task Force rejected the following tasks: " + string.Join(", ", deniedTaskNames.ToArray()) + ". Make sure your user in Task Force has permission to submit tasks.";
            }
            catch (Exception ex)
            {
                error = "Could not submit tasks for " + Name + ": " + ex.Message;
                return;
            }

        }

        /// <summary>
        /// Every segment's task must already have a Task Force id. The check throws a plain
        /// Exception before any request is made and outside the try, so the caller gets the
        /// exception and none of the batch is sent.
        /// </summary>
        public void SubmitTimesToTaskForce(out string error, TaskTimePair[] taskTimes)
        {
            error = null;
            if (!ClientAccessKey.HasValue || TaskForceUrl == null)
            {
                error = "Task is not paired";
                return;
            }
            var taskTimeCount = taskTimes.Length;
            var newTimes = new NewTime[taskTimeCount];
            for (var i = 0; i < taskTimeCount; i++)
            {
                var taskTime = taskTimes[i];
                var task = taskTime.Task;
                var time = taskTime.Time;
                if (!task.TaskForceId.HasValue)
                    throw new Exception("Cannot submit time for task that has no ID");
                newTimes[i] = new NewTime()
                {
                    End = TimeTranslation.GetDateTimeString(time.EndTime),
                    Notes = time.Notes,
                    Start = TimeTranslation.GetDateTimeString(time.StartTime),
                    TaskId = task.TaskForceId.Value
                };
            }
            try
            {
                var svc = new ServiceClient<ISynchronization>(TaskForceUrl.UnixCombinePath("API/Synchronization.aspx"));
                var newIDs = svc.Invoke(x => x.SubmitTimes(ClientAccessKey.Value, newTimes));
                if (newIDs == null)
                {
                    error = "Could not submit time for " + Name + ": Task Force denied the request; check your account, user, and client access grant status";
                    return;
                }
                // Only a flag is kept, so the error does not say which segments were rejected;
                // accepted segments still keep their new ids.
                var deniedTaskTime = false;
                for (var i = 0; i < taskTimeCount; i++)
                {
                    var newID = newIDs[i];
                    if (newID.HasValue)
                    {
                        var taskTime = taskTimes[i];
                        var task = taskTime.Task;
                        var time = taskTime.Time;
                        time.TaskForceId = newID.Value;
                        time.ResetTaskForceValues(task.TaskForceId.Value);
                    }
                    else
                        deniedTaskTime = true;
                }
                if (deniedTaskTime)
                    error = "Task Force rejected a portion of the time segments you attempted to submit. Speak with your account's administrator.";

            }
            catch (Exception ex)
            {
                error = "Could not submit time segments for " + Name + ": " + ex.Message;
                return;
            }
        }

        /// <summary>
        /// Pushes local changes in up to three requests: custom fields, then tasks, then times.
        /// Each request is skipped when it has nothing to send. A refused or failed request sets
        /// error and returns, so later requests are not made and their pending changes remain for
        /// the next call. Each reply lists server records, which are merged back through the
        /// ApplyTaskForce*Update methods.
        /// </summary>
        public void UpdateTaskForce(out string error, out bool changesMade)
        {
            error = null;
            changesMade = false;
            if (!ClientAccessKey.HasValue || TaskForceUrl == null)
                return;
            // One client is reused for all three requests.
            var svc = new ServiceClient<ISynchronization>(TaskForceUrl.UnixCombinePath("API/Synchronization.aspx"));
            var customFields = new List<Caltevan.Client.Synchronization.CustomField>();
            var sentCustomFields = new List<CustomField>();
            // Only fields that are synced and changed since their Task Force snapshot are sent.
            foreach (var customField in CustomFields.Where(cf => cf.TaskForceId.HasValue && cf.IsDifferentFromTaskForce))
            {
                // The Task Force snapshot is reset only once the request is accepted, so a failed
                // request leaves the field to be sent again.
                sentCustomFields.Add(customField);
                customFields.Add(new Caltevan.Client.Synchronization.CustomField()
                {
                    Deleted = false,
                    FormatPattern = customField.FormatPattern,
                    Id = customField.TaskForceId.Value,
                    MatchPattern = customField.MatchPattern,
                    Name = customField.Name,
                    Notes = customField.Description,
                    RemoveMatchFromName = customField.RemoveMatch
                });
            }
            // Deletions are sent as bare records holding only the id and Deleted set to true.
            foreach (var id in DeletedTaskForceCustomFields)
                customFields.Add(new Caltevan.Client.Synchronization.CustomField()
                {
                    Id = id,
                    Deleted = true
                });
            if (customFields.Count > 0)
                try
                {
                    var result = svc.Invoke(x => x.UpdateCustomFields(ClientAccessKey.Value, customFields.ToArray()));
                    if (result == null)
                    {
                        error = "Could not send updates for " + Name + ": Task Force denied the request; check your account, user, and client access grant status";
                        return;
                    }
                    foreach (var sentCustomField in sentCustomFields)
                        sentCustomField.ResetTaskForceValues();
                    // A non-empty reply is merged as server changes; this, like the matching
                    // checks for tasks and times, is the only place that sets changesMade.
                    if (result.Length > 0)
                    {
                        changesMade = true;
                        foreach (var updatedCustomField in result)
                            ApplyTaskForceCustomFieldUpdate(updatedCustomField);
                    }
                }
                catch (Exception ex)
                {
                    error = "Could not send updates for " + Name + ": " + ex.Message;
                    return;
                }
            // Built after the custom-field request, so the names reflect any rename or addition it
            // merged.
            var knownCustomFieldNames = (from cf in CustomFields
                                         where cf.TaskForceId.HasValue
                                         select cf.Name).ToArray();
            var tasks = new List<Caltevan.Client.Synchronization.Task>();
            var times = new List<Caltevan.Client.Synchronization.Time>();
            var sentTasks = new List<Task>();
            var sentTimes = new List<TaskTimePair>();
            // The private IsDifferentFromTaskForce picks tasks where the task or any synced
            // segment differs. The inner check then decides whether the task record itself is
            // sent, so a task whose only changes are in its segments contributes segments alone.
            foreach (var task in Tasks.Where(t => t.TaskForceId.HasValue && IsDifferentFromTaskForce(t)))
            {
                if (task.IsDifferentFromTaskForce(this))
                {
                    var tfTask = new Caltevan.Client.Synchronization.Task()
                    {
                        Complete = TimeTranslation.GetDateTimeString(task.Complete),
                        Deleted = false,
                        Due = TimeTranslation.GetDateTimeString(task.Due),
                        Estimate = TimeTranslation.GetTimeSpanLong(task.Estimate),
                        Id = task.TaskForceId.Value,
                        Name = task.Name,
                        Notes = task.Notes
                    };
                    // Every synced field is sent with a value, "" when the task has none, using
                    // the same trimmed, case-insensitive key match as SubmitTasksToTaskForce.
                    var customValues = new List<Caltevan.Client.Synchronization.CustomValue>();
                    foreach (var customField in CustomFields.Where(cf => cf.TaskForceId.HasValue))
                    {
                        customValues.Add(new Caltevan.Client.Synchronization.CustomValue()
                        {
                            CustomFieldId = customField.TaskForceId.Value,
                            Value = task.CustomValues.Any(cv => cv.Key.Trim().ToLower() == customField.Name.Trim().ToLower()) && !task.CustomValues.First(cv => cv.Key.Trim().ToLower() == customField.Name.Trim().ToLower()).Value.IsNullOrWhitespace() ? task.CustomValues.First(cv => cv.Key.Trim().ToLower() == customField.Name.Trim().ToLower()).Value.Trim() : ""
                        });
                    }
                    tfTask.CustomValues = customValues.ToArray();
                    // The task's snapshot is reset once UpdateTasks is accepted, so after a failed
                    // call the task is still seen as changed.
                    sentTasks.Add(task);
                    tasks.Add(tfTask);
                }
                // Only segments that already have a Task Force id and differ from their snapshot
                // are sent; unsynced segments go through SubmitTimesToTaskForce instead.
                foreach (var time in task.Time.Where(t => t.TaskForceId.HasValue && t.IsDifferentFromTaskForce(task.TaskForceId)))
                {
                    // The time's snapshot is also reset once UpdateTimes is accepted.
                    sentTimes.Add(new TaskTimePair { Task = task, Time = time });
                    times.Add(new Caltevan.Client.Synchronization.Time()
                    {
                        Deleted = false,
                        End = TimeTranslation.GetDateTimeString(time.EndTime),
                        Id = time.TaskForceId.Value,
                        Notes = time.Notes,
                        Start = TimeTranslation.GetDateTimeString(time.StartTime),
                        TaskId = task.TaskForceId.Value
                    });
                }
            }
            foreach (var id in DeletedTaskForceTasks)
                tasks.Add(new Caltevan.Client.Synchronization.Task()
                {
                    Id = id,
                    Deleted = true
                });
            // The deleted-task ids are cleared once UpdateTasks is accepted, so if that call
            // throws or is denied the pending deletions are sent again.
            foreach (var id in DeletedTaskForceTimes)
                times.Add(new Caltevan.Client.Synchronization.Time()
                {
                    Id = id,
                    Deleted = true,
                    Start = null,
                    End = null
                });
            // The same holds for deleted time ids and UpdateTimes.
            if (tasks.Count > 0)
                try
                {
                    // The reply lists server task records, which are applied with the field names
                    // gathered above.
                    var result = svc.Invoke(x => x.UpdateTasks(ClientAccessKey.Value, tasks.ToArray()));
                    if (result == null)
                    {
                        error = "Could not send updates for " + Name + ": Task Force denied the request; check your account, user, and client access grant status";
                        return;
                    }
                    foreach (var sentTask in sentTasks)
                        sentTask.ResetTaskForceValues(knownCustomFieldNames);
                    DeletedTaskForceTasks.Clear();
                    if (result.Length > 0)
                    {
                        changesMade = true;
                        foreach (var updatedTask in result)
                            ApplyTaskForceTaskUpdate(knownCustomFieldNames, updatedTask);
                    }
                }
                catch (Exception ex)
                {
                    error = "Could not send updates for " + Name + ": " + ex.Message;
                    return;
                }
            // This is reached only when the task request succeeded or was skipped, since a failure
            // above returns first.
            if (times.Count > 0)
                try
                {
                    var result = svc.Invoke(x => x.UpdateTimes(ClientAccessKey.Value, times.ToArray()));
                    if (result == null)
                    {
                        error = "Could not send updates for " + Name + ": Task Force denied the request; check your account, user, and client access grant status";
                        return;
                    }
                    foreach (var sentTime in sentTimes)
                        sentTime.Time.ResetTaskForceValues(sentTime.Task.TaskForceId);
                    DeletedTaskForceTimes.Clear();
                    if (result.Length > 0)
                    {
                        changesMade = true;
                        foreach (var updatedTime in result)
                            ApplyTaskForceTimeUpdate(updatedTime);
                    }
                }
                catch (Exception ex)
                {
                    error = "Could not send updates for " + Name + ": " + ex.Message;
                    return;
                }
        }

        /// <summary>
        /// True when the profile is paired and some segment has no Task Force id, leaving out the
        /// segment being timed right now. Example: a single unsynced segment that is
        /// Core.Timing.Time while IsTiming is true gives false, and gives true once timing stops.
        /// An unpaired profile always gives false.
        /// </summary>
        public bool ContainsTimeUnsubmittedToTaskForce()
        {
            if (ClientAccessKey.HasValue && TaskForceUrl != null)
                return Tasks.Any(ta => ta.Time.Any(ti => !ti.TaskForceId.HasValue && (Core.Timing == null || !Core.Timing.IsTiming || Core.Timing.Time != ti)));
            else
                return false;
        }
    }
}
