/*
 * Provides a drop-down panel for picking a task: a combo box chooses the profile, a details list
 * view shows that profile's tasks, and a text box filters them. Changing the profile rebuilds the
 * columns and items. GroupTasks then creates the list's groups for the profile's group column, and
 * GroupTaskItems places each item in one of them. Search adds and removes items to match the
 * search text or the profile's focused tasks. Grouping, sorting and searching all work on the one
 * list view and nest BeginUpdate/EndUpdate through a shared depth counter. Results leave through
 * the DisplayRequested, TaskSelected and WidthChangeRequested events, and a one-minute timer
 * regroups items under the relative-time groupings.
 */
namespace Quasavex
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public class TaskSelectorDropDown : UserControl
    {
        /// <summary>
        /// Trimmed, lower-cased group column that the current list view groups were built for, or
        /// null when no groups exist. GroupTaskItems compares it with the profile's GroupColumn to
        /// decide whether the existing groups can be reused or must be rebuilt.
        /// </summary>
        private string LastGroupsMade;
        /// <summary>
        /// Lock object held by GroupTaskItems while it assigns groups. Monitor is reentrant, so a
        /// nested call on the same thread (for example through Application.DoEvents) does not
        /// block.
        /// </summary>
        private object GroupingOperation = new object();
        /// <summary>
        /// Last task chosen or synced from the list. It is set by OnTaskSelected, EnsureVisible and
        /// Reset, and it can differ from the list view's current selection between those calls.
        /// </summary>
        public Task SelectedTask;
        /// <summary>
        /// Nesting depth of BeginTaskListUpdate/EndTaskListUpdate. Only the transition from 0 to 1
        /// and back to 0 touches the list view, so inner calls can bracket their own work freely.
        /// </summary>
        private int TaskListUpdateLevel;
        /// <summary>
        /// When true, the next key typed into the list first empties the search box, so the typed
        /// text replaces its contents instead of being appended. Reset sets it, and the first
        /// keystroke clears it.
        /// </summary>
        private bool ToxicSearch = true;
        /// <summary>
        /// Window passed as owner to the new-profile and new-task dialogs opened from this control.
        /// </summary>
        public Form TrueOwner;

        private IContainer components;
        private ComboBox profile;
        private Label label1;
        private ModifiedListView taskListView;
        private ImageList smallImageList;
        private System.Windows.Forms.Timer temporalGroups;
        private Button newProfile;
        private TextBox search;
        private Button newTask;
        private Button searchClear;

        /// <summary>
        /// Raised after a modal dialog closes, whether or not the user created anything.
        /// </summary>
        public event DisplayRequestedEventHandler DisplayRequested;
        /// <summary>
        /// Raised when the user clicks a task or creates a new one. The args carry the task.
        /// </summary>
        public event TaskSelectedEventHandler TaskSelected;
        /// <summary>
        /// Raised asynchronously after a profile switch when the column widths call for a different
        /// control width.
        /// </summary>
        public event WidthChangeRequestedEventHandler WidthChangeRequested;

        public TaskSelectorDropDown()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registers the small images under the keys used elsewhere: "Task" for every item and
        /// "Ascending"/"Descending" for the sort header. These last two match SortOrder.ToString()
        /// in SortTaskItems. If Images.Add throws InvalidOperationException, the global
        /// ResourceDamage flag is set instead of letting the error propagate.
        /// </summary>
        public void LoadResources()
        {
            try
            {
                this.smallImageList.Images.Add("", GraphicsCache.BlankSmallTaskImage);
                this.smallImageList.Images.Add("Task", GraphicsCache.Task);
                this.smallImageList.Images.Add("Time", GraphicsCache.Time);
                this.smallImageList.Images.Add("Ascending", GraphicsCache.SortAscending);
                this.smallImageList.Images.Add("Descending", GraphicsCache.SortDescending);
            }
            catch (InvalidOperationException)
            {
                Core.ResourceDamage = true;
            }
        }

        /// <summary>
        /// Copies the first selected item's task into SelectedTask and scrolls it into view. Does
        /// nothing when no item is selected.
        /// </summary>
        public void EnsureVisible()
        {
            if (this.taskListView.SelectedItems.Count > 0)
            {
                this.SelectedTask = (Task) this.taskListView.SelectedItems[0].Tag;
                this.taskListView.SelectedItems[0].EnsureVisible();
            }
        }

        public void Reset()
        {
            this.Reset(null);
        }

        public void Reset(Profile toProfile)
        {
            this.Reset(toProfile, null);
        }

        /// <summary>
        /// Repopulates the profile combo with profiles sorted by name and selects a profile. With
        /// no profile given, it picks the profile being timed when timing is active, or else the
        /// configured active profile. Assigning SelectedItem is what drives
        /// profile_SelectedIndexChanged to rebuild the list. Only after that rebuild can the
        /// requested task be found among the items.
        /// </summary>
        public void Reset(Profile toProfile, Task toTask)
        {
            // Rearm replace-on-first-keystroke for the search box.
            this.ToxicSearch = true;
            this.profile.Items.Clear();
            this.profile.Items.AddRange(Enumerable.OrderBy(Core.Config.Profiles, (Profile p) => p.Name).ToArray());
            if (toProfile == null)
            {
                toProfile = ((Core.Timing != null) && Core.Timing.IsTiming) ? Core.Timing.Profile : Core.Config.GetActiveProfile();
            }
            this.profile.SelectedItem = toProfile;
            if (toTask != null)
            {
                this.taskListView.SelectedItems.Clear();
                try
                {
                    // Single throws InvalidOperationException when no item, or more than one item,
                    // carries this task, for example when the task is hidden by automatic hiding
                    // or by the current search. The empty catch ignores that case and leaves
                    // nothing selected.
                    ListViewItem match = Enumerable.Single<ListViewItem>(Enumerable.Where<ListViewItem>(Enumerable.Cast<ListViewItem>(this.taskListView.Items), (ListViewItem item) => ((object) item.Tag) == ((object) toTask)));
                    match.Selected = true;
                    match.EnsureVisible();
                }
                catch (InvalidOperationException)
                {
                }
                // SelectedTask becomes the requested task even if no list item for it was found.
                this.SelectedTask = toTask;
            }
            else if (this.taskListView.SelectedItems.Count > 0)
            {
                this.SelectedTask = (Task) this.taskListView.SelectedItems[0].Tag;
            }
        }

        protected void OnDisplayRequested(EventArgs e)
        {
            if (this.DisplayRequested != null)
            {
                this.DisplayRequested(this, e);
            }
        }

        /// <summary>
        /// Updates SelectedTask before notifying, so handlers that read SelectedTask see the new
        /// value.
        /// </summary>
        protected void OnTaskSelected(TaskSelectedEventArgs e)
        {
            this.SelectedTask = e.Task;
            if (this.TaskSelected != null)
            {
                this.TaskSelected(this, e);
            }
        }

        protected void OnWidthChangeRequested(WidthChangeRequestedEventArgs e)
        {
            if (this.WidthChangeRequested != null)
            {
                this.WidthChangeRequested(this, e);
            }
        }

        /// <summary>
        /// Only the outermost call starts BeginUpdate. For example, Search (depth 0→1) calling
        /// GroupTaskItems (1→2) suspends painting once, and it resumes only when Search's own
        /// EndTaskListUpdate brings the depth back to 0.
        /// </summary>
        private void BeginTaskListUpdate()
        {
            int taskListUpdateLevel = this.TaskListUpdateLevel;
            this.TaskListUpdateLevel = taskListUpdateLevel + 1;
            if (taskListUpdateLevel == 0)
            {
                this.taskListView.BeginUpdate();
            }
        }

        /// <summary>
        /// Puts the search box back into its placeholder state. ForeColor turns grey before Text
        /// changes, and the Text assignment fires TextChanged and thus Search. Because of that
        /// order, Search already sees the grey colour and runs in its show-all mode rather than
        /// searching for the literal placeholder text.
        /// </summary>
        private void ClearSearch()
        {
            try
            {
                this.search.ForeColor = SystemColors.GrayText;
                this.search.Text = "Search Tasks";
                this.search.Font = new Font(this.search.Font, FontStyle.Italic);
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Must be paired with BeginTaskListUpdate. Each call sits in a finally block, so an
        /// exception cannot leave painting suspended. On runtimes whose major version is 5 or
        /// lower, Update is also called to repaint the list at once after EndUpdate.
        /// </summary>
        private void EndTaskListUpdate()
        {
            if (--this.TaskListUpdateLevel == 0)
            {
                this.taskListView.EndUpdate();
                if (Environment.Version.Major <= 5)
                {
                    this.taskListView.Update();
                }
            }
        }

        /// <summary>
        /// Returns the column names stored in each header's Tag, in column index order. For
        /// example, columns added as Name then Due yield { "Name", "Due" }. These names are passed
        /// to Task.GetDisplayValuesByNames to build item text in the same column order.
        /// </summary>
        private string[] GetColumnDisplayNames()
        {
            return Enumerable.Cast<string>(Enumerable.Select(Enumerable.OrderBy(Enumerable.Cast<ColumnHeader>(this.taskListView.Columns), (ColumnHeader header) => header.Index), (ColumnHeader header) => header.Tag)).ToArray();
        }

        private void GroupTaskItems()
        {
            this.GroupTaskItems(this.taskListView.Items);
        }

        /// <summary>
        /// The overloads below copy the various item collections into an array and end in
        /// GroupTaskItems(ListViewItem[], bool) with doEvents false.
        /// </summary>
        private void GroupTaskItems(ListView.ListViewItemCollection items)
        {
            List<ListViewItem> list = new List<ListViewItem>();
            foreach (ListViewItem item in items)
            {
                list.Add(item);
            }
            this.GroupTaskItems(list.ToArray());
        }

        private void GroupTaskItems(ListView.SelectedListViewItemCollection items)
        {
            List<ListViewItem> list = new List<ListViewItem>();
            foreach (ListViewItem item in items)
            {
                list.Add(item);
            }
            this.GroupTaskItems(list.ToArray());
        }

        private void GroupTaskItems(ListViewItem item)
        {
            this.GroupTaskItems(new ListViewItem[] { item });
        }

        private void GroupTaskItems(ListViewItem[] items)
        {
            this.GroupTaskItems(items, false);
        }

        /// <summary>
        /// Moves the given items into the groups that already exist for the profile's group column.
        /// If the column differs from LastGroupsMade, GroupTasks rebuilds the groups instead.
        /// GroupTasks regroups every item and calls back here. When doEvents is true,
        /// Application.DoEvents runs before each item in most branches, which lets other UI
        /// messages be handled during long runs.
        /// </summary>
        private void GroupTaskItems(ListViewItem[] items, bool doEvents)
        {
            Profile selectedItem = (Profile) this.profile.SelectedItem;
            string toGroupBy = ((Profile) this.profile.SelectedItem).GroupColumn;
            // Existing groups are reusable when no groups were made and no grouping is wanted, or
            // when both names match after trimming and lower-casing. For example, LastGroupsMade
            // "due" and GroupColumn " Due " match; "due" against "when due" does not, so
            // GroupTasks is called.
            if (((this.LastGroupsMade == null) && string.IsNullOrEmpty(toGroupBy)) || (((this.LastGroupsMade != null) && (toGroupBy != null)) && (this.LastGroupsMade.Trim().ToLower() == toGroupBy.Trim().ToLower())))
            {
                int dayOffset;
                DateTime time;
                DateTime time2;
                Monitor.Enter(this.GroupingOperation);
                try
                {
                    this.BeginTaskListUpdate();
                    try
                    {
                        // An empty group collection means no grouping, or a column GroupTasks does
                        // not recognise, so there is nothing to assign. The return still passes
                        // through both finally blocks, so the update depth and the lock are
                        // released.
                        if (this.taskListView.Groups.Count == 0)
                        {
                            return;
                        }
                        DateTimeFormatInfo dateTimeFormat = Lib.Culture.DateTimeFormat;
                        // Setting for the first day of the week, used as an int to rotate the
                        // weekday group indexes. It must agree with the rotation GroupTasks used
                        // to name the day groups.
                        dayOffset = (int) Core.Config.TaskListGroupFirstDayOfTheWeek;
                        if (!string.IsNullOrEmpty(toGroupBy))
                        {
                            // Groups[0] is "Incomplete" and Groups[1] is "Completed", in the order
                            // GroupTasks added them. Any task with a Complete value counts as
                            // completed.
                            if (toGroupBy.Trim().ToLower() == "complete")
                            {
                                foreach (ListViewItem item in items)
                                {
                                    if (doEvents)
                                    {
                                        Application.DoEvents();
                                    }
                                    Task tag = (Task) item.Tag;
                                    ListViewGroup group = null;
                                    if (tag.Complete.HasValue)
                                    {
                                        group = this.taskListView.Groups[1];
                                    }
                                    else
                                    {
                                        group = this.taskListView.Groups[0];
                                    }
                                    // Group is assigned only when it differs, which avoids
                                    // needless list view updates.
                                    if (item.Group != group)
                                    {
                                        item.Group = group;
                                    }
                                }
                            }
                            else
                            {
                                ListViewGroup group2;
                                // Buckets by time elapsed since completion. Each index points into
                                // the 35 groups GroupTasks creates for this mode, so the two lists
                                // must be changed together. A completion time in the future goes
                                // to Groups[1]. The checks run from the shortest interval up, so
                                // the first interval that still exceeds now wins.
                                if (toGroupBy.Trim().ToLower() == "when completed")
                                {
                                    foreach (ListViewItem item2 in items)
                                    {
                                        if (doEvents)
                                        {
                                            Application.DoEvents();
                                        }
                                        Task task2 = (Task) item2.Tag;
                                        group2 = null;
                                        if (task2.Complete.HasValue)
                                        {
                                            time = task2.Complete.Value;
                                            if (time > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[1];
                                            }
                                            else if (time.AddMinutes(5.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[2];
                                            }
                                            else if (time.AddMinutes(10.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[3];
                                            }
                                            else if (time.AddMinutes(15.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[4];
                                            }
                                            else if (time.AddMinutes(20.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[5];
                                            }
                                            else if (time.AddMinutes(30.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[6];
                                            }
                                            else if (time.AddMinutes(45.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[7];
                                            }
                                            else if (time.AddHours(1.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[8];
                                            }
                                            else if (time.AddHours(2.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[9];
                                            }
                                            else if (time.AddHours(3.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[10];
                                            }
                                            else if (time.AddHours(4.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[11];
                                            }
                                            else if (time.AddHours(5.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[12];
                                            }
                                            else if (time.AddHours(6.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[13];
                                            }
                                            else if (time.AddHours(7.0) > DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[14];
                                            }
                                            else if (time.Date == DateTime.Now.Date)
                                            {
                                                group2 = this.taskListView.Groups[15];
                                            }
                                            else if (time.AddDays(1.0).Date == DateTime.Now.Date)
                                            {
                                                group2 = this.taskListView.Groups[0x10];
                                            }
                                            else
                                            {
                                                // time3 is the Sunday that starts the completion's
                                                // week, because DayOfWeek counts Sunday as 0. For
                                                // example, a Wednesday completion steps back 3 days.
                                                // If today is no later than seven days after that
                                                // Sunday, the weekday group 17 + ((dayOfWeek + 7 −
                                                // dayOffset) % 7) is used; with dayOffset 0,
                                                // Wednesday gives 17 + 3 = 20.
                                                DateTime time3 = time.Date.AddDays((double) (((int) time.DayOfWeek) * -1));
                                                if (time3.AddDays(7.0) >= DateTime.Now.Date)
                                                {
                                                    group2 = this.taskListView.Groups[0x11 + ((((((int) time.DayOfWeek) + 7) - dayOffset) % 7))];
                                                }
                                                else if (time3.AddDays(14.0) >= DateTime.Now.Date)
                                                {
                                                    group2 = this.taskListView.Groups[0x17];
                                                }
                                                else if (time3.AddDays(21.0) >= DateTime.Now.Date)
                                                {
                                                    group2 = this.taskListView.Groups[0x18];
                                                }
                                                else if (time3.AddDays(28.0) >= DateTime.Now.Date)
                                                {
                                                    group2 = this.taskListView.Groups[0x19];
                                                }
                                                else
                                                {
                                                    // Past four weeks, age is measured from the first of
                                                    // the completion's month. If adding 2 months to that
                                                    // date reaches today, the task goes to "Last Month"
                                                    // (26). Each further month moves one group along, up
                                                    // to 6 months (31). After that the task goes to this
                                                    // year, last year or "A Long Time Ago" (34).
                                                    time2 = new DateTime(time.Year, time.Month, 1);
                                                    if (time2.AddMonths(2) >= DateTime.Now.Date)
                                                    {
                                                        group2 = this.taskListView.Groups[0x1a];
                                                    }
                                                    else if (time2.AddMonths(3) >= DateTime.Now.Date)
                                                    {
                                                        group2 = this.taskListView.Groups[0x1b];
                                                    }
                                                    else if (time2.AddMonths(4) >= DateTime.Now.Date)
                                                    {
                                                        group2 = this.taskListView.Groups[0x1c];
                                                    }
                                                    else if (time2.AddMonths(5) >= DateTime.Now.Date)
                                                    {
                                                        group2 = this.taskListView.Groups[0x1d];
                                                    }
                                                    else if (time2.AddMonths(6) >= DateTime.Now.Date)
                                                    {
                                                        group2 = this.taskListView.Groups[30];
                                                    }
                                                    else if (time2.AddMonths(7) >= DateTime.Now.Date)
                                                    {
                                                        group2 = this.taskListView.Groups[0x1f];
                                                    }
                                                    else if (time.Year == DateTime.Now.Year)
                                                    {
                                                        group2 = this.taskListView.Groups[0x20];
                                                    }
                                                    else if ((time.Year + 1) == DateTime.Now.Year)
                                                    {
                                                        group2 = this.taskListView.Groups[0x21];
                                                    }
                                                    else
                                                    {
                                                        group2 = this.taskListView.Groups[0x22];
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Tasks with no Complete value go to "Incomplete".
                                            group2 = this.taskListView.Groups[0];
                                        }
                                        if (item2.Group != group2)
                                        {
                                            item2.Group = group2;
                                        }
                                    }
                                }
                                else if (toGroupBy.Trim().ToLower() == "due")
                                {
                                    foreach (ListViewItem item3 in items)
                                    {
                                        if (doEvents)
                                        {
                                            Application.DoEvents();
                                        }
                                        Task task3 = (Task) item3.Tag;
                                        group2 = null;
                                        if (task3.Due.HasValue && task3.Due.HasValue)
                                        {
                                            group2 = this.taskListView.Groups[0];
                                        }
                                        else
                                        {
                                            group2 = this.taskListView.Groups[1];
                                        }
                                        if (item3.Group != group2)
                                        {
                                            item3.Group = group2;
                                        }
                                    }
                                }
                                else if (toGroupBy.Trim().ToLower() == "when due")
                                {
                                    foreach (ListViewItem item4 in items)
                                    {
                                        if (doEvents)
                                        {
                                            Application.DoEvents();
                                        }
                                        Task task4 = (Task) item4.Tag;
                                        group2 = null;
                                        if (task4.Due.HasValue && task4.Due.HasValue)
                                        {
                                            time = task4.Due.Value;
                                            if (time < DateTime.Now)
                                            {
                                                group2 = this.taskListView.Groups[0];
                                            }
                                            else if (time < DateTime.Now.AddMinutes(5.0))
                                            {
                                                group2 = this.taskListView.Groups[1];
                                            }
                                            else if (time < DateTime.Now.AddMinutes(10.0))
                                            {
                                                group2 = this.taskListView.Groups[2];
                                            }
                                            else if (time < DateTime.Now.AddMinutes(15.0))
                                            {
                                                group2 = this.taskListView.Groups[3];
                                            }
                                            else if (time < DateTime.Now.AddMinutes(20.0))
                                            {
                                                group2 = this.taskListView.Groups[4];
                                            }
                                            else if (time < DateTime.Now.AddMinutes(30.0))
                                            {
                                                group2 = this.taskListView.Groups[5];
                                            }
                                            else if (time < DateTime.Now.AddMinutes(45.0))
                                            {
                                                group2 = this.taskListView.Groups[6];
                                            }
                                            else if (time < DateTime.Now.AddHours(1.0))
                                            {
                                                group2 = this.taskListView.Groups[7];
                                            }
                                            else if (time < DateTime.Now.AddHours(2.0))
                                            {
                                                group2 = this.taskListView.Groups[8];
                                            }
                                            else if (time < DateTime.Now.AddHours(3.0))
                                            {
                                                group2 = this.taskListView.Groups[9];
                                            }
                                            else if (time < DateTime.Now.AddHours(4.0))
                                            {
                                                group2 = this.taskListView.Groups[10];
                                            }
                                            else if (time < DateTime.Now.AddHours(5.0))
                                            {
                                                group2 = this.taskListView.Groups[11];
                                            }
                                            else if (time < DateTime.Now.AddHours(6.0))
                                            {
                                                group2 = this.taskListView.Groups[12];
                                            }
                                            else if (time.Date == DateTime.Now.Date)
                                            {
                                                group2 = this.taskListView.Groups[13];
                                            }
                                            else if (time.Date == DateTime.Now.AddDays(1.0).Date)
                                            {
                                                group2 = this.taskListView.Groups[14];
                                            }
                                            else
                                            {
                                                // time2 is the Sunday that starts the due date's
                                                // week. If that Sunday is not after today, the task
                                                // falls in the current Sunday-based week and takes a
                                                // weekday group 15 + ((dayOfWeek + 6 − dayOffset) %
                                                // 7). With dayOffset 0, a Thursday (4) gives 15 + 3
                                                // = 18, whose label is DayNames[4]. A due day equal
                                                // to dayOffset gives offset 6, which is Groups[21],
                                                // "Next Week".
                                                time2 = time.Date.AddDays((double) (((int) time.DayOfWeek) * -1));
                                                if (time2 <= DateTime.Now.Date)
                                                {
                                                    group2 = this.taskListView.Groups[0x0f + ((((((int) time.DayOfWeek) + 6) - dayOffset) % 7))];
                                                }
                                                else if (time2 < DateTime.Now.Date.AddDays(7.0))
                                                {
                                                    group2 = this.taskListView.Groups[0x15];
                                                }
                                                else if (time2 < DateTime.Now.Date.AddDays(14.0))
                                                {
                                                    group2 = this.taskListView.Groups[0x16];
                                                }
                                                else if (time2 < DateTime.Now.Date.AddDays(21.0))
                                                {
                                                    group2 = this.taskListView.Groups[0x17];
                                                }
                                                else if (time2 < DateTime.Now.Date.AddDays(28.0))
                                                {
                                                    group2 = this.taskListView.Groups[0x18];
                                                }
                                                else
                                                {
                                                    // Further out, the first of the due month is
                                                    // compared with today plus 1 to 6 months (groups
                                                    // 25–30), then by calendar year. The far end is "In
                                                    // The Distant Future" (33).
                                                    DateTime time5 = new DateTime(time.Year, time.Month, 1);
                                                    if (time5 < DateTime.Now.Date.AddMonths(1))
                                                    {
                                                        group2 = this.taskListView.Groups[0x19];
                                                    }
                                                    else if (time5 < DateTime.Now.Date.AddMonths(2))
                                                    {
                                                        group2 = this.taskListView.Groups[0x1a];
                                                    }
                                                    else if (time5 < DateTime.Now.Date.AddMonths(3))
                                                    {
                                                        group2 = this.taskListView.Groups[0x1b];
                                                    }
                                                    else if (time5 < DateTime.Now.Date.AddMonths(4))
                                                    {
                                                        group2 = this.taskListView.Groups[0x1c];
                                                    }
                                                    else if (time5 < DateTime.Now.Date.AddMonths(5))
                                                    {
                                                        group2 = this.taskListView.Groups[0x1d];
                                                    }
                                                    else if (time5 < DateTime.Now.Date.AddMonths(6))
                                                    {
                                                        group2 = this.taskListView.Groups[30];
                                                    }
                                                    else if (time.Year == DateTime.Now.Year)
                                                    {
                                                        group2 = this.taskListView.Groups[0x1f];
                                                    }
                                                    else if (time.Year == (DateTime.Now.Year + 1))
                                                    {
                                                        group2 = this.taskListView.Groups[0x20];
                                                    }
                                                    else
                                                    {
                                                        group2 = this.taskListView.Groups[0x21];
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A task without a due date goes to the final "No Due
                                            // Date" group (34).
                                            group2 = this.taskListView.Groups[0x22];
                                        }
                                        if (item4.Group != group2)
                                        {
                                            item4.Group = group2;
                                        }
                                    }
                                }
                                else if (toGroupBy.Trim().ToLower() == "rate")
                                {
                                    // Rate groups are keyed by the trimmed, lower-cased rate name.
                                    // A null rate becomes "" and finds the "No Rate" group that
                                    // GroupTasks created. A rate name with no group yet gets a new
                                    // group on the spot, headed "Rate: " plus the untrimmed name.
                                    // This branch never calls DoEvents and always reassigns the
                                    // group.
                                    foreach (ListViewItem item5 in items)
                                    {
                                        string str = ((Task) item5.Tag).Rate ?? "";
                                        ListViewGroup group3 = this.taskListView.Groups[str.Trim().ToLower()];
                                        if (group3 == null)
                                        {
                                            group3 = new ListViewGroup(str.Trim().ToLower(), "Rate: " + str);
                                            this.taskListView.Groups.Add(group3);
                                        }
                                        item5.Group = group3;
                                    }
                                }
                                else if ((toGroupBy.Trim().ToLower() == "computer") || (toGroupBy.Trim().ToLower() == "process") || (toGroupBy.Trim().ToLower() == "window") || Enumerable.Contains<string>(Extensions.ToLower(Extensions.Trim(Extensions.GetNames(selectedItem.CustomFields))), toGroupBy.Trim().ToLower()))
                                {
                                    List<string> source = null;
                                    if (toGroupBy.Trim().ToLower() == "computer")
                                    {
                                        source = new List<string>(Enumerable.Distinct<string>(Enumerable.Select(Enumerable.OrderBy(Enumerable.Where(selectedItem.Tasks, (Task task) => task.Computer != null), (Task task) => task.Computer), (Task task) => task.Computer)));
                                    }
                                    else if (toGroupBy.Trim().ToLower() == "process")
                                    {
                                        source = new List<string>(Enumerable.Distinct<string>(Enumerable.Select(Enumerable.OrderBy(Enumerable.Where(selectedItem.Tasks, (Task task) => task.Process != null), (Task task) => task.Process), (Task task) => task.Process)));
                                    }
                                    else if (toGroupBy.Trim().ToLower() == "window")
                                    {
                                        source = new List<string>(Enumerable.Distinct<string>(Enumerable.Select(Enumerable.OrderBy(Enumerable.Where(selectedItem.Tasks, (Task task) => task.Window != null), (Task task) => task.Window), (Task task) => task.Window)));
                                    }
                                    else
                                    {
                                        source = selectedItem.GetDistinctCustomValues(toGroupBy);
                                    }
                                    // "" is always kept in the value list. That is the Tag of the
                                    // "Other" group from GroupTasks, so the pruning below never
                                    // removes it, and items with an empty value have somewhere to
                                    // go.
                                    if (!source.Contains(""))
                                    {
                                        source.Add("");
                                    }
                                    int index = 0;
                                    // Removes any group whose Tag is not a current value. The
                                    // index is not advanced after a removal because the next group
                                    // shifts into the same slot.
                                    while (index < this.taskListView.Groups.Count)
                                    {
                                        if (!source.Contains((string) this.taskListView.Groups[index].Tag))
                                        {
                                            this.taskListView.Groups.RemoveAt(index);
                                            continue;
                                        }
                                        index++;
                                    }
                                    // Adds a group for each value that lacks one, inserted at that
                                    // value's position in the list. The group is named with the
                                    // trimmed value and keeps the raw value in Tag, which the
                                    // pruning loop compares against.
                                    for (int i = 0; i < source.Count; i++)
                                    {
                                        string key = source[i];
                                        if (this.taskListView.Groups[key.Trim()] == null)
                                        {
                                            ListViewGroup group4 = new ListViewGroup(key.Trim(), toGroupBy + ": " + key);
                                            group4.Tag = key;
                                            this.taskListView.Groups.Insert(i, group4);
                                        }
                                    }
                                    foreach (ListViewItem item6 in items)
                                    {
                                        if (doEvents)
                                        {
                                            Application.DoEvents();
                                        }
                                        Task task5 = (Task) item6.Tag;
                                        // The task's display text for the grouping column, trimmed
                                        // and used as the group name to look up. Its trimmed form
                                        // must equal one of the group names created above for the
                                        // item to join a group.
                                        string text1 = task5.GetDisplayValuesByNames(false, new string[] { toGroupBy })[0];
                                        if (item6.Group != this.taskListView.Groups[text1.Trim()])
                                        {
                                            item6.Group = this.taskListView.Groups[text1.Trim()];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.EndTaskListUpdate();
                    }
                }
                finally
                {
                    Monitor.Exit(this.GroupingOperation);
                }
            }
            else
            {
                this.GroupTasks();
            }
        }

        private void GroupTasks()
        {
            this.GroupTasks(((Profile) this.profile.SelectedItem).GroupColumn);
        }

        /// <summary>
        /// Discards all groups and builds the set for the given column, then records the column
        /// both in LastGroupsMade and as the profile's GroupColumn. It finishes with
        /// GroupTaskItems, which regroups every item. It stops the regrouping timer first and
        /// restarts it only for the two relative-time groupings. Empty or unrecognised columns
        /// leave the list ungrouped.
        /// </summary>
        private void GroupTasks(string columnName)
        {
            this.BeginTaskListUpdate();
            try
            {
                Profile p = (Profile) this.profile.SelectedItem;
                DateTimeFormatInfo dateTimeFormat = Lib.Culture.DateTimeFormat;
                int dayOffset = (int) Core.Config.TaskListGroupFirstDayOfTheWeek;
                this.temporalGroups.Stop();
                // Items are detached from their groups before Groups.Clear, so no item is left
                // pointing at a removed group.
                foreach (ListViewItem item in this.taskListView.Items)
                {
                    item.Group = null;
                }
                this.taskListView.Groups.Clear();
                this.LastGroupsMade = null;
                if (!string.IsNullOrEmpty(columnName))
                {
                    List<ListViewGroup> list = new List<ListViewGroup>();
                    if (columnName.Trim().ToLower() == "complete")
                    {
                        list.Add(new ListViewGroup("Incomplete"));
                        list.Add(new ListViewGroup("Completed"));
                    }
                    else if (columnName.Trim().ToLower() == "when completed")
                    {
                        list.Add(new ListViewGroup("Incomplete"));
                        list.Add(new ListViewGroup("Completed: With A Heavily Modified DeLorean"));
                        list.Add(new ListViewGroup("Completed: Less Than 5 Minutes Ago"));
                        list.Add(new ListViewGroup("Completed: 5 Minutes Ago"));
                        list.Add(new ListViewGroup("Completed: 10 Minutes Ago"));
                        list.Add(new ListViewGroup("Completed: 15 Minutes Ago"));
                        list.Add(new ListViewGroup("Completed: 20 Minutes Ago"));
                        list.Add(new ListViewGroup("Completed: 30 Minutes Ago"));
                        list.Add(new ListViewGroup("Completed: 45 Minutes Ago"));
                        list.Add(new ListViewGroup("Completed: 1 Hour Ago"));
                        list.Add(new ListViewGroup("Completed: 2 Hours Ago"));
                        list.Add(new ListViewGroup("Completed: 3 Hours Ago"));
                        list.Add(new ListViewGroup("Completed: 4 Hours Ago"));
                        list.Add(new ListViewGroup("Completed: 5 Hours Ago"));
                        list.Add(new ListViewGroup("Completed: 6 Hours Ago"));
                        list.Add(new ListViewGroup("Completed: Today"));
                        list.Add(new ListViewGroup("Completed: Yesterday"));
                        // Six weekday groups start at the configured first day. For example,
                        // dayOffset 1 yields DayNames[1] through DayNames[6]. Their positions
                        // (17–22) are what the weekday formula in GroupTaskItems indexes.
                        list.Add(new ListViewGroup("Completed: " + dateTimeFormat.DayNames[dayOffset % 7]));
                        list.Add(new ListViewGroup("Completed: " + dateTimeFormat.DayNames[(1 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Completed: " + dateTimeFormat.DayNames[(2 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Completed: " + dateTimeFormat.DayNames[(3 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Completed: " + dateTimeFormat.DayNames[(4 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Completed: " + dateTimeFormat.DayNames[(5 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Completed: Last Week"));
                        list.Add(new ListViewGroup("Completed: 2 Weeks Ago"));
                        list.Add(new ListViewGroup("Completed: 3 Weeks Ago"));
                        list.Add(new ListViewGroup("Completed: Last Month"));
                        list.Add(new ListViewGroup("Completed: 2 Months Ago"));
                        list.Add(new ListViewGroup("Completed: 3 Months Ago"));
                        list.Add(new ListViewGroup("Completed: 4 Months Ago"));
                        list.Add(new ListViewGroup("Completed: 5 Months Ago"));
                        list.Add(new ListViewGroup("Completed: 6 Months Ago"));
                        list.Add(new ListViewGroup("Completed: This Year"));
                        list.Add(new ListViewGroup("Completed: Last Year"));
                        list.Add(new ListViewGroup("Completed: A Long Time Ago"));
                        // Relative-time groups go stale as the clock moves, so the timer regroups
                        // items once a minute (its Interval is 60000 ms).
                        this.temporalGroups.Start();
                    }
                    else if (columnName.Trim().ToLower() == "due")
                    {
                        list.Add(new ListViewGroup("Due Date"));
                        list.Add(new ListViewGroup("No Due Date"));
                    }
                    else if (columnName.Trim().ToLower() == "when due")
                    {
                        list.Add(new ListViewGroup("Past Due"));
                        list.Add(new ListViewGroup("Due: In 5 Minutes"));
                        list.Add(new ListViewGroup("Due: In 10 Minutes"));
                        list.Add(new ListViewGroup("Due: In 15 Minutes"));
                        list.Add(new ListViewGroup("Due: In 20 Minutes"));
                        list.Add(new ListViewGroup("Due: In 30 Minutes"));
                        list.Add(new ListViewGroup("Due: In 45 Minutes"));
                        list.Add(new ListViewGroup("Due: In 1 Hour"));
                        list.Add(new ListViewGroup("Due: In 2 Hours"));
                        list.Add(new ListViewGroup("Due: In 3 Hours"));
                        list.Add(new ListViewGroup("Due: In 4 Hours"));
                        list.Add(new ListViewGroup("Due: In 5 Hours"));
                        list.Add(new ListViewGroup("Due: In 6 Hours"));
                        list.Add(new ListViewGroup("Due: Today"));
                        list.Add(new ListViewGroup("Due: Tomorrow"));
                        // The due weekday groups start one day after the configured first day, at
                        // indexes 15–20, matching the (dayOfWeek + 6 − dayOffset) % 7 formula in
                        // GroupTaskItems.
                        list.Add(new ListViewGroup("Due: " + dateTimeFormat.DayNames[(1 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Due: " + dateTimeFormat.DayNames[(2 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Due: " + dateTimeFormat.DayNames[(3 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Due: " + dateTimeFormat.DayNames[(4 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Due: " + dateTimeFormat.DayNames[(5 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Due: " + dateTimeFormat.DayNames[(6 + dayOffset) % 7]));
                        list.Add(new ListViewGroup("Due: Next Week"));
                        list.Add(new ListViewGroup("Due: In 2 Weeks"));
                        list.Add(new ListViewGroup("Due: In 3 Weeks"));
                        list.Add(new ListViewGroup("Due: In 4 Weeks"));
                        list.Add(new ListViewGroup("Due: Next Month"));
                        list.Add(new ListViewGroup("Due: In 2 Months"));
                        list.Add(new ListViewGroup("Due: In 3 Months"));
                        list.Add(new ListViewGroup("Due: In 4 Months"));
                        list.Add(new ListViewGroup("Due: In 5 Months"));
                        list.Add(new ListViewGroup("Due: In 6 Months"));
                        list.Add(new ListViewGroup("Due: This Year"));
                        list.Add(new ListViewGroup("Due: Next Year"));
                        list.Add(new ListViewGroup("Due: In The Distant Future"));
                        list.Add(new ListViewGroup("No Due Date"));
                        this.temporalGroups.Start();
                    }
                    else if (columnName.Trim().ToLower() == "rate")
                    {
                        // One group per rate defined on the profile, keyed by the trimmed,
                        // lower-cased name so GroupTaskItems can find it from a task's rate. The
                        // "" key catches tasks with no rate.
                        foreach (Rate rate in p.Rates)
                        {
                            list.Add(new ListViewGroup(rate.Name.Trim().ToLower(), "Rate: " + rate.Name));
                        }
                        list.Add(new ListViewGroup("", "No Rate"));
                    }
                    else if ((columnName.Trim().ToLower() == "computer") || (columnName.Trim().ToLower() == "process") || ((columnName.Trim().ToLower() == "window") || Enumerable.Contains<string>(Extensions.ToLower(Extensions.Trim(Extensions.GetNames(p.CustomFields))), columnName.Trim().ToLower())))
                    {
                        // Only the "Other" group is created here. GroupTaskItems adds one group
                        // per distinct value when it runs at the end of this method.
                        ListViewGroup group = new ListViewGroup("", "Other");
                        group.Tag = "";
                        list.Add(group);
                    }
                    this.taskListView.Groups.AddRange(list.ToArray());
                    // Recorded even for a column no branch recognised, which leaves the group list
                    // empty. GroupTaskItems then sees a match and returns early on the empty list
                    // instead of rebuilding again.
                    this.LastGroupsMade = columnName.Trim().ToLower();
                }
                p.GroupColumn = columnName;
            }
            finally
            {
                this.EndTaskListUpdate();
            }
            // Runs after EndTaskListUpdate has brought the depth back down, and it opens its own
            // update bracket.
            this.GroupTaskItems();
        }

        /// <summary>
        /// Opens the new-profile dialog. DisplayRequested is raised whether or not a profile came
        /// back. A new profile gets the default columns and is added to the configuration, the main
        /// task list is told to refresh its profile list, and Reset selects the new profile here.
        /// </summary>
        private void newProfile_Click(object sender, EventArgs e)
        {
            Profile p = ProfileDialog.ShowNewDialog(this.TrueOwner);
            this.OnDisplayRequested(new EventArgs());
            if (p != null)
            {
                p.Columns.AddRange(Column.GetDefaultColumns());
                Core.Config.Profiles.Add(p);
                if (Core.TaskList != null)
                {
                    Core.TaskList.UpdateProfileList();
                }
                this.Reset(p);
            }
        }

        /// <summary>
        /// Opens the new-task dialog for the selected profile. A created task is added to the
        /// profile, reported to the main task list, and raised as the selected task. The items
        /// shown here are not rebuilt by this method.
        /// </summary>
        private void newTask_Click(object sender, EventArgs e)
        {
            Profile p = (Profile) this.profile.SelectedItem;
            Task t = TaskDialog.ShowNewDialog(this.TrueOwner, p);
            this.OnDisplayRequested(new EventArgs());
            if (t != null)
            {
                p.Tasks.Add(t);
                if (Core.TaskList != null)
                {
                    Core.TaskList.NotifyTaskCreated(p, t);
                }
                this.OnTaskSelected(new TaskSelectedEventArgs { Task = t });
            }
        }

        /// <summary>
        /// Rebuilds the list for the newly selected profile. Clear removes both columns and items.
        /// Columns come from the profile, items from its tasks minus the automatically hidden ones.
        /// Sorting, grouping and the search filter are then applied in turn, and a width change may
        /// be requested.
        /// </summary>
        private void profile_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.taskListView.Clear();
            Profile p = (Profile) this.profile.SelectedItem;
            List<string> list = new List<string>();
            // Width needed is the control's chrome outside the list, plus 21 pixels, plus every
            // column width. For example, a 410-wide control with a 404-wide list and columns of
            // 200 and 100 gives 6 + 21 + 300 = 327.
            int newWidth = (this.Width - this.taskListView.Width) + 0x15;
            foreach (Column column in p.Columns)
            {
                ColumnHeader header = this.taskListView.Columns.Add(column.Name, column.Width, column.HorizontalAlignment);
                newWidth += column.Width;
                header.Tag = column.Name;
                list.Add(column.Name);
            }
            string[] columnDisplayNames = list.ToArray();
            List<ListViewItem> toAdd = new List<ListViewItem>();
            // With automatic hiding on, a completed task stays listed only while its completion
            // time plus the hide time is later than the exchange start date. For example, with a
            // one-day hide time, a task completed Monday noon disappears once StartDate reaches
            // Tuesday noon.
            foreach (Task task in Enumerable.Where(p.Tasks, t => !Core.Config.AutomaticTaskHiding || (t.Complete == null) || (t.Complete.Value.Add(Core.Config.AutomaticTaskHideTime) > Core.SelectionExchange.StartDate)))
            {
                ListViewItem item = new ListViewItem(task.GetDisplayValuesByNames(columnDisplayNames))
                {
                    Checked = task.Complete.HasValue,
                    Tag = task,
                    ImageKey = "Task"
                };
                // The task being timed starts out selected. EnsureVisible below scrolls to it.
                if ((Core.Timing.IsTiming && (Core.Timing.Task == task)))
                {
                    item.Selected = true;
                }
                toAdd.Add(item);
            }
            // The sorter and order from the profile are installed before the items are added.
            this.SortTaskItems(true);
            this.taskListView.Items.AddRange(toAdd.ToArray());
            if (Core.Config.TaskCompleteStrikethrough)
            {
                foreach (ListViewItem item2 in toAdd)
                {
                    if (item2.Checked)
                    {
                        item2.Font = new Font(item2.Font, FontStyle.Strikeout);
                    }
                }
            }
            // Grouping runs before Search, so items that Search later adds are grouped by the
            // existing groups.
            this.GroupTasks(p.GroupColumn);
            this.Search();
            if (this.taskListView.SelectedItems.Count > 0)
            {
                this.taskListView.SelectedItems[0].EnsureVisible();
            }
            // Reading Handle forces the window handle to exist, which BeginInvoke requires. The
            // delegate runs after the current message finishes and compares the computed width
            // with the control's width at that moment.
            IntPtr handle = this.Handle;
            this.BeginInvoke(new MethodInvoker(delegate
            {
                if (newWidth != this.Width)
                {
                    this.OnWidthChangeRequested(new WidthChangeRequestedEventArgs { NewWidth = newWidth });
                }
            }));
            this.taskListView.Focus();
        }

        /// <summary>
        /// Makes the list match one of three modes. If the profile has focused tasks, only those
        /// are shown and the box is disabled. If the box is grey (placeholder), all unhidden tasks
        /// are shown. Otherwise tasks matching the text are shown, and the box is tinted yellow.
        /// Items for tasks outside the match are removed, and only missing ones are added, so
        /// existing items keep their selection and group.
        /// </summary>
        private void Search()
        {
            this.BeginTaskListUpdate();
            try
            {
                Profile activeProfile = (Profile) this.profile.SelectedItem;
                if (activeProfile == null)
                {
                    MessageBox.Show("An error was encountered while trying to read profile data. Please close Grindstone and re-open it.", "Grindstone Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    List<Task> matchingTasks = new List<Task>();
                    string searchFor = "";
                    try
                    {
                        searchFor = this.search.Text.Trim().ToLower();
                    }
                    catch (NullReferenceException)
                    {
                    }
                    // Focus mode overrides any search. The button's text becomes "Dismiss Focus",
                    // which searchClear_Click checks for to choose its action.
                    if (Core.Config.FocusedTasks.ContainsKey(activeProfile))
                    {
                        try
                        {
                            this.search.Enabled = false;
                            // The handler is detached while the text is set so the assignment does
                            // not call Search again from inside Search.
                            this.search.TextChanged -= new EventHandler(this.search_TextChanged);
                            this.search.Text = "Dismiss Focus to Search or See More Tasks";
                            this.search.TextChanged += new EventHandler(this.search_TextChanged);
                        }
                        catch (NullReferenceException)
                        {
                        }
                        try
                        {
                            this.searchClear.Text = "Dismiss Focus";
                            this.searchClear.Enabled = true;
                        }
                        catch (NullReferenceException)
                        {
                        }
                        try
                        {
                            this.search.BackColor = SystemColors.Window;
                        }
                        catch (NullReferenceException)
                        {
                        }
                        matchingTasks.AddRange(Core.Config.FocusedTasks[activeProfile]);
                    }
                    else if (this.search.ForeColor == SystemColors.GrayText)
                    {
                        try
                        {
                            this.search.Enabled = true;
                            this.search.TextChanged -= new EventHandler(this.search_TextChanged);
                            this.search.Text = "Search Tasks";
                            this.search.TextChanged += new EventHandler(this.search_TextChanged);
                        }
                        catch (NullReferenceException)
                        {
                        }
                        try
                        {
                            this.searchClear.Text = "Clear Search";
                            this.searchClear.Enabled = false;
                        }
                        catch (NullReferenceException)
                        {
                        }
                        try
                        {
                            this.search.BackColor = SystemColors.Window;
                        }
                        catch (NullReferenceException)
                        {
                        }
                        activeProfile.SearchTerm = "";
                        matchingTasks.AddRange(Enumerable.Where(activeProfile.Tasks, (Task t) => !Core.Config.AutomaticTaskHiding || (t.Complete == null) || (t.Complete.Value.Add(Core.Config.AutomaticTaskHideTime) > Core.SelectionExchange.StartDate)));
                    }
                    else
                    {
                        try
                        {
                            this.search.Enabled = true;
                        }
                        catch (NullReferenceException)
                        {
                        }
                        try
                        {
                            this.searchClear.Text = "Clear Search";
                            this.searchClear.Enabled = true;
                        }
                        catch (NullReferenceException)
                        {
                        }
                        try
                        {
                            this.search.BackColor = Lib.Tint(SystemColors.Window, Color.Yellow, 0.3);
                        }
                        catch (NullReferenceException)
                        {
                        }
                        activeProfile.SearchTerm = this.search.Text;
                        // A task matches if the lower-cased term occurs in its name or notes, its
                        // due date string, its total logged time as formatted by
                        // Lib.TimeSpanString, or any custom field display value. The name and
                        // notes are compared lower-cased; the due string and time string are
                        // compared as they are. An empty term matches every task, since any string
                        // contains "".
                        matchingTasks.AddRange(Enumerable.Where(activeProfile.Tasks, delegate (Task task)
                        {
                            if (((task.Name != null) && task.Name.Trim().ToLower().Contains(searchFor)) || ((task.Notes != null) && task.Notes.Trim().ToLower().Contains(searchFor)))
                            {
                                return true;
                            }
                            if (((task.Due == null) || !task.Due.ToString().Contains(searchFor)) && !Lib.TimeSpanString(Extensions.Sum(task.Time)).Contains(searchFor))
                            {
                                return Enumerable.Count<string>(Enumerable.Where<string>(task.GetDisplayValuesByNames(Enumerable.ToArray<string>(Enumerable.Select(activeProfile.CustomFields, (CustomField customValue) => customValue.Name))), (string value) => value.Trim().ToLower().Contains(searchFor))) > 0;
                            }
                            return true;
                        }));
                    }
                    // This query is deferred: it reads the list's items when it is enumerated in
                    // the add loop below, after non-matching items have been removed.
                    IEnumerable<Task> currentTasks = Enumerable.Cast<Task>(Enumerable.Select<ListViewItem, object>(Enumerable.Cast<ListViewItem>(this.taskListView.Items), item => item.Tag));
                    bool ex(ListViewItem item) => !matchingTasks.Contains((Task)item.Tag);
                    foreach (ListViewItem item in Enumerable.Where<ListViewItem>(Enumerable.Cast<ListViewItem>(this.taskListView.Items), ex))
                    {
                        this.taskListView.Items.Remove(item);
                    }
                    List<ListViewItem> toAdd = new List<ListViewItem>();
                    string[] columnDisplayNames = this.GetColumnDisplayNames();
                    // Walks the profile's tasks in their own order and creates items only for
                    // matches not already listed. A new item is preselected when the task is in
                    // the shared selection, and the task being timed is drawn in the highlight
                    // colour.
                    foreach (Task found in Enumerable.Where(activeProfile.Tasks, (Task task) => matchingTasks.Contains(task) && !Enumerable.Contains<Task>(currentTasks, task)))
                    {
                        ListViewItem item2 = new ListViewItem(found.GetDisplayValuesByNames(columnDisplayNames))
                        {
                            Checked = found.Complete.HasValue,
                            Tag = found,
                            ImageKey = "Task",
                            Selected = Enumerable.Contains<Task>(Core.SelectionExchange.SelectedTasks, found)
                        };
                        if ((Core.Timing.IsTiming && (Core.Timing.Task == found)))
                        {
                            item2.ForeColor = SystemColors.Highlight;
                        }
                        toAdd.Add(item2);
                    }
                    this.taskListView.Items.AddRange(toAdd.ToArray());
                    if (Core.Config.TaskCompleteStrikethrough)
                    {
                        foreach (ListViewItem item3 in toAdd)
                        {
                            if (item3.Checked && !item3.Font.Strikeout)
                            {
                                item3.Font = new Font(item3.Font, FontStyle.Strikeout);
                            }
                        }
                    }
                    // Only the newly added items are grouped. The list is then re-sorted with
                    // whatever sorter is installed.
                    this.GroupTaskItems(toAdd.ToArray());
                    this.SortTaskItems();
                }
            }
            finally
            {
                this.EndTaskListUpdate();
            }
        }

        /// <summary>
        /// On entering the placeholder box, the text is emptied and normal colour and font are
        /// restored. TextChanged is detached so the emptying does not trigger a search.
        /// </summary>
        private void search_Enter(object sender, EventArgs e)
        {
            if (this.search.ForeColor == SystemColors.GrayText)
            {
                this.search.TextChanged -= new EventHandler(this.search_TextChanged);
                this.search.ForeColor = SystemColors.WindowText;
                this.search.Text = "";
                this.search.Font = new Font(this.search.Font, FontStyle.Regular);
                this.search.TextChanged += new EventHandler(this.search_TextChanged);
            }
        }

        /// <summary>
        /// On leaving with blank text, the grey italic placeholder comes back without triggering a
        /// search. The list keeps whatever filter the last search applied.
        /// </summary>
        private void search_Leave(object sender, EventArgs e)
        {
            if (this.search.Text.Trim() == "")
            {
                this.search.TextChanged -= new EventHandler(this.search_TextChanged);
                this.search.ForeColor = SystemColors.GrayText;
                this.search.Text = "Search Tasks";
                this.search.Font = new Font(this.search.Font, FontStyle.Italic);
                this.search.TextChanged += new EventHandler(this.search_TextChanged);
            }
        }

        private void search_TextChanged(object sender, EventArgs e)
        {
            this.Search();
        }

        /// <summary>
        /// The same button serves two roles, chosen by its current text. "Dismiss Focus" removes
        /// focus through the main task list when this is the active profile, or directly from the
        /// configuration otherwise, then restores the placeholder and reruns Search. "Clear Search"
        /// just restores the placeholder, which triggers Search itself.
        /// </summary>
        private void searchClear_Click(object sender, EventArgs e)
        {
            if (this.searchClear.Text == "Dismiss Focus")
            {
                Profile activeProfile = (Profile) this.profile.SelectedItem;
                if ((Core.TaskList != null) && (activeProfile == Core.Config.GetActiveProfile()))
                {
                    Core.TaskList.UnfocusTasks();
                }
                else
                {
                    Core.Config.FocusedTasks.Remove(activeProfile);
                }
                this.ClearSearch();
                this.Search();
            }
            else
            {
                this.ClearSearch();
            }
        }

        private void SortTaskItems()
        {
            this.SortTaskItems(false);
        }

        /// <summary>
        /// With fromProfile true, the profile's sort column and order are installed on the list
        /// view, and the matching header gets the "Ascending" or "Descending" image while the
        /// others are cleared. Headers are matched by Text against SortColumn. If the profile has
        /// no sort column, nothing changes. With false, the list is re-sorted with the current
        /// sorter.
        /// </summary>
        private void SortTaskItems(bool fromProfile)
        {
            if (fromProfile)
            {
                Profile selectedItem = (Profile) this.profile.SelectedItem;
                if (!string.IsNullOrEmpty(selectedItem.SortColumn))
                {
                    this.taskListView.Sorting = selectedItem.SortOrder;
                    this.taskListView.ListViewItemSorter = new TaskSorter { Column = selectedItem.SortColumn };
                    if (this.taskListView.Columns.Count > 0)
                    {
                        foreach (ColumnHeader header in this.taskListView.Columns)
                        {
                            if (header.Text == selectedItem.SortColumn)
                            {
                                header.ImageKey = selectedItem.SortOrder.ToString();
                            }
                            else
                            {
                                header.ImageKey = "";
                            }
                        }
                    }
                }
            }
            else
            {
                this.taskListView.Sort();
            }
        }

        /// <summary>
        /// Clicking the column already sorted ascending flips it to descending. Any other click,
        /// including on a descending column or a different column, sorts ascending. For example,
        /// clicking "Name" twice gives Ascending, then Descending, and a third click gives
        /// Ascending again.
        /// </summary>
        private void TaskColumnSort(int columnIndex)
        {
            ColumnHeader header = this.taskListView.Columns[columnIndex];
            Profile selectedItem = (Profile) this.profile.SelectedItem;
            selectedItem.SortOrder = ((selectedItem.SortColumn == header.Text) && (selectedItem.SortOrder == SortOrder.Ascending)) ? SortOrder.Descending : SortOrder.Ascending;
            selectedItem.SortColumn = header.Text;
            this.SortTaskItems(true);
        }

        /// <summary>
        /// Click carries no coordinates, so the cursor position is converted to list coordinates
        /// and hit-tested. Clicks on empty space raise nothing.
        /// </summary>
        private void taskListView_Click(object sender, EventArgs e)
        {
            ListViewHitTestInfo info = this.taskListView.HitTest(this.taskListView.PointToClient(Cursor.Position));
            if (info.Item != null)
            {
                this.OnTaskSelected(new TaskSelectedEventArgs { Task = (Task) info.Item.Tag });
            }
        }

        private void taskListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.TaskColumnSort(e.Column);
        }

        /// <summary>
        /// Routes typing from the list and the other buttons into the search box when it is
        /// enabled. The keystroke is consumed here and replayed into the box with SendKeys. The
        /// characters + ^ % ~ ( ) { } have special meaning to SendKeys, so they are wrapped in
        /// braces to be sent literally.
        /// </summary>
        private void taskListView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.search.Enabled)
            {
                e.Handled = true;
                this.search.Focus();
                // The first keystroke after Reset replaces the box's contents. Later keystrokes
                // move the caret to the end so the typed character is appended.
                if (this.ToxicSearch)
                {
                    this.search.Clear();
                    this.ToxicSearch = false;
                }
                else
                {
                    this.search.Select(this.search.Text.Length, 0);
                }
                bool flag = e.KeyChar == '+';
                bool flag2 = e.KeyChar == '^';
                bool flag3 = e.KeyChar == '%';
                bool flag4 = e.KeyChar == '~';
                bool flag5 = e.KeyChar == '(';
                bool flag6 = e.KeyChar == ')';
                bool flag7 = e.KeyChar == '{';
                SendKeys.Send(((flag || flag2) || (flag3 || flag4)) || ((flag5 || flag6) || (flag7 || (e.KeyChar == '}'))) ? ("{" + e.KeyChar.ToString() + "}") : e.KeyChar.ToString());
            }
        }

        /// <summary>
        /// Hovering over the list moves keyboard focus to it, so typing then goes through
        /// taskListView_KeyPress.
        /// </summary>
        private void taskListView_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.ActiveControl != this.taskListView)
            {
                this.taskListView.Focus();
            }
        }

        /// <summary>
        /// Puts the placeholder in the box at load. The text change also fires Search.
        /// </summary>
        private void TaskSelectorDropDown_Load(object sender, EventArgs e)
        {
            this.ClearSearch();
        }

        /// <summary>
        /// Fires every minute while a relative-time grouping is active, moving items between groups
        /// such as "5 Minutes Ago" and "10 Minutes Ago" as time passes.
        /// </summary>
        private void temporalGroups_Tick(object sender, EventArgs e)
        {
            this.GroupTaskItems();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls and wires their events. KeyPress on the profile
        /// combo and on each button goes to taskListView_KeyPress, so typing there also lands in
        /// the search box. The regrouping timer is created with a 60000 ms interval but is not
        /// started here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.profile = new ComboBox();
            this.label1 = new Label();
            this.taskListView = new ModifiedListView();
            this.smallImageList = new ImageList(this.components);
            this.temporalGroups = new System.Windows.Forms.Timer(this.components);
            this.newProfile = new Button();
            this.search = new TextBox();
            this.newTask = new Button();
            this.searchClear = new Button();
            this.SuspendLayout();
            this.profile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.profile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.profile.FormattingEnabled = true;
            this.profile.Location = new Point(50, 3);
            this.profile.Name = "profile";
            this.profile.Size = new Size(266, 21);
            this.profile.TabIndex = 1;
            this.profile.SelectedIndexChanged += new EventHandler(this.profile_SelectedIndexChanged);
            this.profile.KeyPress += new KeyPressEventHandler(this.taskListView_KeyPress);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Profile:";
            this.taskListView.Activation = ItemActivation.OneClick;
            this.taskListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.taskListView.Cursor = Cursors.Hand;
            this.taskListView.FullRowSelect = true;
            this.taskListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.taskListView.HideSelection = false;
            this.taskListView.Location = new Point(3, 30);
            this.taskListView.Name = "taskListView";
            this.taskListView.Size = new Size(404, 333);
            this.taskListView.SmallImageList = this.smallImageList;
            this.taskListView.TabIndex = 0;
            this.taskListView.UseCompatibleStateImageBehavior = false;
            this.taskListView.View = System.Windows.Forms.View.Details;
            this.taskListView.ColumnClick += new ColumnClickEventHandler(this.taskListView_ColumnClick);
            this.taskListView.MouseMove += new MouseEventHandler(this.taskListView_MouseMove);
            this.taskListView.KeyPress += new KeyPressEventHandler(this.taskListView_KeyPress);
            this.taskListView.Click += new EventHandler(this.taskListView_Click);
            this.smallImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.smallImageList.ImageSize = new Size(16, 16);
            this.smallImageList.TransparentColor = Color.Transparent;
            this.temporalGroups.Interval = 60000;
            this.temporalGroups.Tick += new EventHandler(this.temporalGroups_Tick);
            this.newProfile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.newProfile.Location = new Point(322, 3);
            this.newProfile.Name = "newProfile";
            this.newProfile.Size = new Size(85, 21);
            this.newProfile.TabIndex = 2;
            this.newProfile.Text = "New Profile...";
            this.newProfile.UseVisualStyleBackColor = true;
            this.newProfile.Click += new EventHandler(this.newProfile_Click);
            this.newProfile.KeyPress += new KeyPressEventHandler(this.taskListView_KeyPress);
            this.search.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.search.Location = new Point(3, 369);
            this.search.Name = "search";
            this.search.Size = new Size(229, 21);
            this.search.TabIndex = 3;
            this.search.TextChanged += new EventHandler(this.search_TextChanged);
            this.search.Leave += new EventHandler(this.search_Leave);
            this.search.Enter += new EventHandler(this.search_Enter);
            this.newTask.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.newTask.Location = new Point(331, 368);
            this.newTask.Name = "newTask";
            this.newTask.Size = new Size(76, 21);
            this.newTask.TabIndex = 5;
            this.newTask.Text = "New Task...";
            this.newTask.UseVisualStyleBackColor = true;
            this.newTask.Click += new EventHandler(this.newTask_Click);
            this.newTask.KeyPress += new KeyPressEventHandler(this.taskListView_KeyPress);
            this.searchClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.searchClear.Location = new Point(238, 368);
            this.searchClear.Name = "searchClear";
            this.searchClear.Size = new Size(87, 21);
            this.searchClear.TabIndex = 4;
            this.searchClear.Text = "Clear Search";
            this.searchClear.UseVisualStyleBackColor = true;
            this.searchClear.Click += new EventHandler(this.searchClear_Click);
            this.searchClear.KeyPress += new KeyPressEventHandler(this.taskListView_KeyPress);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.searchClear);
            this.Controls.Add(this.newTask);
            this.Controls.Add(this.search);
            this.Controls.Add(this.newProfile);
            this.Controls.Add(this.taskListView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.profile);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "TaskSelectorDropDown";
            this.Size = new Size(410, 393);
            this.Load += new EventHandler(this.TaskSelectorDropDown_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Carries the task a TaskSelected event reports.
        /// </summary>
        public class TaskSelectedEventArgs : EventArgs
        {
            public Task Task;
        }

        /// <summary>
        /// Carries the width, in pixels, computed from the profile's columns in
        /// profile_SelectedIndexChanged.
        /// </summary>
        public class WidthChangeRequestedEventArgs : EventArgs
        {
            public int NewWidth;
        }

        public delegate void DisplayRequestedEventHandler(object sender, EventArgs e);

        public delegate void TaskSelectedEventHandler(object sender, TaskSelectorDropDown.TaskSelectedEventArgs e);

        public delegate void WidthChangeRequestedEventHandler(object sender, TaskSelectorDropDown.WidthChangeRequestedEventArgs e);
    }
}
