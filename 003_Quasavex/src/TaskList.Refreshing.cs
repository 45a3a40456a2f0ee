using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Web;
using Caltevan.Client;
using Caltevan.Client.Synchronization;

namespace Quasavex
{
    partial class TaskList
    {
        private void QuicklyAddTime()
        {
            if (taskListView.SelectedItems.Count == 0)
            {
                InfoDialog.ShowDialog(this, "There Are No Tasks Selected", "Please select one or many tasks and then add time to them.");
                return;
            }
            TimeSpan? duration = TimeSpanDialog.ShowDialog(this, "Quickly Add Time", "Enter the duration of time you'd like to add.");
            if (duration != null)
            {
                DateTime end = DateTime.Now;
                DateTime start = end.Subtract(duration.Value);
                List<Task> selectedTasks = new List<Task>();
                // Tasks are copied into a list first so the reverse index loop can walk them in
                // selection order.
                foreach (Task task in taskListView.SelectedItems.Cast<ListViewItem>().Select(item => (Task)item.Tag))
                    selectedTasks.Add(task);
                // Entries are stacked backwards from now, so the last selected task gets the most
                // recent block and each earlier task ends where the next one starts, with no
                // overlap. With 30 minutes, now 12:00 and three tasks: third gets 11:30–12:00,
                // second 11:00–11:30, first 10:30–11:00.
                for (int i = selectedTasks.Count - 1; i >= 0; i--)
                {
                    Task task = selectedTasks[i];
                    task.Time.Add(new Time { StartTime = start, EndTime = end });
                    start = start.Subtract(duration.Value);
                    end = end.Subtract(duration.Value);
                }
                // Change notifications go out only after every task has its entry, so listeners
                // see the whole batch.
                foreach (Task task in selectedTasks)
                    task.PromptTimeChanged();
                RefreshTime();
                RefreshTemporalColumns(selectedTasks.ToArray());
            }
        }

        private void quicklyAddTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            QuicklyAddTime();
        }

        private void quicklyAddTimeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            QuicklyAddTime();
        }

        private void ratesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureProfile(ProfileDialog.StartingTab.Rates);
        }

        private void RefreshEggTimerPresets()
        {
            // Both menus are cleared first so repeated refreshes do not pile up duplicate presets.
            startEggTimerPresetToolStripMenuItem.DropDownItems.Clear();
            eggTimerShow.DropDownItems.Clear();
            foreach (EggTimerPreset preset in Core.Config.EggTimerPresets.OrderBy(e => e.Name))
            {
                // A single "&" would be read as a mnemonic marker and hidden, so it is doubled to
                // show a literal ampersand.
                ToolStripMenuItem dropDownItem = new ToolStripMenuItem(preset.Name.Trim().Replace("&", "&&"));
                dropDownItem.Tag = preset;
                dropDownItem.Click += eggTimerStart_Click;
                startEggTimerPresetToolStripMenuItem.DropDownItems.Add(dropDownItem);
                // A separate item is built for the second menu because a ToolStripItem can belong
                // to only one drop-down at a time.
                dropDownItem = new ToolStripMenuItem(preset.Name.Trim().Replace("&", "&&"));
                dropDownItem.Tag = preset;
                dropDownItem.Click += eggTimerStart_Click;
                eggTimerShow.DropDownItems.Add(dropDownItem);
            }
            // The assignment inside the condition sets the preset menu's visibility and tests it
            // in one step. The disabled placeholder goes only into eggTimerShow, because the other
            // menu is hidden when empty.
            if (!(startEggTimerPresetToolStripMenuItem.Visible = startEggTimerPresetToolStripMenuItem.DropDownItems.Count > 0))
            {
                ToolStripMenuItem dropDownItem = new ToolStripMenuItem("(No presets defined)");
                dropDownItem.Enabled = false;
                eggTimerShow.DropDownItems.Add(dropDownItem);
            }
        }

        private void RefreshSelectedTasks()
        {
            RefreshTasks(taskListView.SelectedItems.Cast<ListViewItem>().Select(item => item).ToArray());
        }

        private void RefreshTaskPaneInfo()
        {
            if (Core.Config.FocusedTasks.ContainsKey(Core.Config.GetActiveProfile()))
            {
                taskPaneInfoStrip.Visible = true;
                taskInfoFocus.Visible = true;
            }
            else
            {
                taskPaneInfoStrip.Visible = false;
                taskInfoFocus.Visible = false;
            }
            // The menu strip and tool strip are pinned at the top after the info strip's
            // visibility changes.
            menuStrip.Top = 0;
            topToolStrip.Top = menuStrip.Height;
        }

        private void RefreshTaskPerspective()
        {
            BeginTaskListUpdate();
            try
            {
                Profile profile = Core.Config.GetActiveProfile();
                taskListView.Items.Clear();
                taskListView.Columns.Clear();
                // A sort column that is neither reserved nor among the profile's custom fields
                // falls back to ascending by Name, so sorting never refers to a column that no
                // longer exists.
                if (profile.SortColumn != null && !Column.IsNameReserved(profile.SortColumn) && !profile.CustomFields.GetNames().Trim().ToLower().Contains(profile.SortColumn.Trim().ToLower()))
                {
                    profile.SortColumn = "Name";
                    profile.SortOrder = SortOrder.Ascending;
                }
                List<string> columnNames = new List<string>();
                // Every column check mark is cleared first; only columns in the profile are
                // checked again below.
                foreach (ToolStripItem item in columnsDropDown.DropDownItems)
                    if (item is ToolStripMenuItem)
                        (item as ToolStripMenuItem).Checked = false;
                foreach (ToolStripItem item in columnsToolStripMenuItem.DropDownItems)
                    if (item is ToolStripMenuItem)
                        (item as ToolStripMenuItem).Checked = false;
                foreach (Column column in profile.Columns)
                {
                    ColumnHeader columnHeader = taskListView.Columns.Add(column.Name, column.Width, column.HorizontalAlignment);
                    columnHeader.Tag = column.Name;
                    columnNames.Add(column.Name);
                    try
                    {
                        // Take(1).Single() throws InvalidOperationException when no menu item
                        // carries this column's name; that is caught so such columns are left
                        // without a check mark.
                        columnsDropDown.DropDownItems.Cast<ToolStripItem>().Where(item => item is ToolStripMenuItem && item.Tag != null && item.Tag is string && (string)item.Tag == column.Name).Select(item => (ToolStripMenuItem)item).Take(1).Single().Checked = true;
                    }
                    catch (InvalidOperationException) { }
                    try
                    {
                        columnsToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Where(item => item is ToolStripMenuItem && item.Tag != null && item.Tag is string && (string)item.Tag == column.Name).Select(item => (ToolStripMenuItem)item).Take(1).Single().Checked = true;
                    }
                    catch (InvalidOperationException) { }
                }
                string[] columnDisplayNames = columnNames.ToArray();
                List<ListViewItem> taskItems = new List<ListViewItem>();
                // With automatic hiding on, a completed task stays listed only while its
                // completion time plus the hide time is later than the selected start date at the
                // current time of day. Incomplete tasks are always listed.
                foreach (Task task in profile.Tasks.Where(t => { if (Core.Config.AutomaticTaskHiding) if (t.Complete != null) return (t.Complete.Value + Core.Config.AutomaticTaskHideTime) > timeFrom.Value.Date.Add(DateTime.Now.TimeOfDay); return true; }))
                {
                    ListViewItem taskItem = new ListViewItem(task.GetDisplayValuesByNames(columnDisplayNames));
                    taskItem.Checked = task.Complete != null;
                    taskItem.Tag = task;
                    taskItem.ImageKey = "Task";
                    if (Core.Timing != null && Core.Timing.IsTiming && Core.Timing.Task == task)
                        taskItem.ForeColor = SystemColors.Highlight;
                    taskItems.Add(taskItem);
                }
                SortTaskItems(true);
                SortTimeItems(true);
                taskListView.Items.AddRange(taskItems.ToArray());
                if (Core.Config.TaskCompleteStrikethrough)
                    foreach (ListViewItem taskItem in taskItems)
                        if (taskItem.Checked)
                            taskItem.Font = new Font(taskItem.Font, FontStyle.Strikeout);
                GroupTasks(profile.GroupColumn);
                if (!String.IsNullOrEmpty(profile.SearchTerm) && !Core.Config.FocusedTasks.ContainsKey(profile))
                    SetSearch(profile.SearchTerm);
                else
                    ClearSearch();
                Search();
                RefreshTaskPaneInfo();
                // Selection reporting is switched off while the shared task selection is restored,
                // so restoring it is not reported back as a user change.
                ReportTaskSelectionChanges = false;
                foreach (ListViewItem item in taskListView.Items)
                    if (Core.SelectionExchange.SelectedTasks.Contains((Task)item.Tag))
                        item.Selected = true;
                ReportTaskSelectionChanges = true;
                RefreshTaskForceUnsubmittedTimeWarning();
            }
            finally
            {
                EndTaskListUpdate();
            }
            // The combo box may be missing or hold no text; either error is ignored because
            // clearing the selection is cosmetic.
            try
            {
                profile.ComboBox.SelectionLength = 0;
            }
            catch (NullReferenceException) { }
            catch (ArgumentOutOfRangeException) { }
        }

        private void RefreshTasks(ListViewItem[] taskItems)
        {
            string[] columnDisplayNames = GetColumnDisplayNames();
            BeginTaskListUpdate();
            try
            {
                foreach (ListViewItem item in taskItems)
                {
                    Task task = (Task)item.Tag;
                    string[] values = task.GetDisplayValuesByNames(columnDisplayNames);
                    // Matching time rows are found by the task's old text, so they must be renamed
                    // before item.Text is overwritten below.
                    foreach (ListViewItem parallelItem in timeListView.Items.Cast<ListViewItem>().Where(i => i.Text == item.Text))
                        parallelItem.Text = values[0];
                    item.Text = values[0];
                    // Index 0 is the item text itself, so sub-items start at 1.
                    for (int i = 1; i < values.Length; i++)
                        item.SubItems[i].Text = values[i];
                    bool itemChecked = item.Checked;
                    // The check mark is synchronised with completion in both directions, and
                    // strikethrough follows it.
                    if (!itemChecked && task.Complete != null)
                        item.Checked = true;
                    else if (itemChecked && task.Complete == null)
                        item.Checked = false;
                    if (item.Checked && !item.Font.Strikeout && Core.Config.TaskCompleteStrikethrough)
                        item.Font = new Font(item.Font, FontStyle.Strikeout);
                    else if (!item.Checked && item.Font.Strikeout)
                        item.Font = new Font(item.Font, FontStyle.Regular);
                }
                GroupTaskItems(taskItems);
                SortTaskItems();
            }
            finally
            {
                EndTaskListUpdate();
            }
            RefreshTime();
        }

        private void RefreshTemporalColumns(params Task[] tasks)
        {
            BeginTaskListUpdate();
            try
            {
                ColumnHeader timeColumn = null, chargeColumn = null;
                try
                {
                    // Columns are found by header text, ignoring case and surrounding spaces; a
                    // missing column stays null and its value is skipped.
                    timeColumn = taskListView.Columns.Cast<ColumnHeader>().Where(c => c.Text.Trim().ToLower() == "time").Take(1).Single();
                }
                catch (InvalidOperationException) { }
                try
                {
                    chargeColumn = taskListView.Columns.Cast<ColumnHeader>().Where(c => c.Text.Trim().ToLower() == "charge").Take(1).Single();
                }
                catch (InvalidOperationException) { }
                foreach (Task task in tasks)
                {
                    if (task != null)
                    {
                        ListViewItem taskItem = null;
                        try
                        {
                            // Tasks not currently in the list, for example filtered out, are
                            // skipped.
                            taskItem = taskListView.Items.Cast<ListViewItem>().Where(i => (Task)i.Tag == task).Take(1).Single();
                        }
                        catch (InvalidOperationException)
                        {
                            continue;
                        }
                        // values[0] is the time text and values[1] the charge text, in the order
                        // of the names passed.
                        string[] values = task.GetDisplayValuesByNames("time", "charge");
                        try
                        {
                            if (timeColumn != null)
                                taskItem.SubItems[timeColumn.Index].Text = values[0];
                        }
                        catch (InvalidOperationException) { }
                        try
                        {
                            if (chargeColumn != null)
                                taskItem.SubItems[chargeColumn.Index].Text = values[1];
                        }
                        catch (InvalidOperationException) { }
                    }
                }
            }
            catch (NullReferenceException) { }
            finally
            {
                EndTaskListUpdate();
            }
        }

        private void RefreshTime()
        {
            BeginTimeListUpdate();
            try
            {
                List<Task> selectedTasks = new List<Task>();
                // With nothing selected, time entries for every listed task are shown.
                if (taskListView.SelectedItems.Count == 0)
                    selectedTasks.AddRange(taskListView.Items.Cast<ListViewItem>().Select(item => (Task)item.Tag).ToArray());
                else
                    selectedTasks.AddRange(taskListView.SelectedItems.Cast<ListViewItem>().Select(item => (Task)item.Tag).ToArray());
                List<ListViewItem> timeItems = new List<ListViewItem>();
                List<Time> selectedTimes = new List<Time>();
                DateTimeFormatInfo format = Lib.Culture.DateTimeFormat;
                Dictionary<Time, ListViewItem> existingItems = new Dictionary<Time, ListViewItem>();
                // Existing rows are indexed by their Time so they can be reused. A second row for
                // the same Time is skipped.
                foreach (var t in timeListView.Items.Cast<ListViewItem>().Select(item => new { Time = ((TaskTimePair)item.Tag).Time, ListViewItem = item }))
                    try { existingItems.Add(t.Time, t.ListViewItem); }
                    catch (ArgumentException) { }
                foreach (Task task in selectedTasks)
                    foreach (Time time in task.Time.Where(t => t.GetDuration(timeFrom.Value.Date, timeTo.Value.Date.AddDays(1)) > TimeSpan.Zero || (Core.Timing != null && Core.Timing.IsTiming && Core.Timing.Time == t && Core.Timing.Time.StartTime < timeTo.Value.Date.AddDays(1) && Core.Timing.Time.EndTime >= timeFrom.Value.Date)))
                    {
                        selectedTimes.Add(time);
                        if (existingItems.ContainsKey(time))
                        {
                            ListViewItem existingItem = existingItems[time];
                            if (existingItem.Text != task.Name)
                                existingItem.Text = task.Name;
                            // Reused rows are taken out of the dictionary, so whatever is left
                            // afterwards is a row whose entry left the range or selection.
                            existingItems.Remove(time);
                            continue;
                        }
                        string start = time.StartTime.ToString(format.ShortDatePattern + " " + format.LongTimePattern);
                        // Days are folded into hours so long entries do not wrap. 1 day, 2 h, 5
                        // min, 3 s gives "26:05:03" with ":" as the separator.
                        string duration = time.Duration.Days * 24 + time.Duration.Hours + format.TimeSeparator + time.Duration.Minutes.ToString("00") + format.TimeSeparator + time.Duration.Seconds.ToString("00");
                        ListViewItem timeItem = new ListViewItem(new string[] { task.Name.Trim(), start, duration });
                        timeItem.Tag = new TaskTimePair { Task = task, Time = time };
                        timeItem.ImageKey = "Time";
                        if (Core.Timing != null && Core.Timing.IsTiming && Core.Timing.Time == time)
                            timeItem.ForeColor = SystemColors.Highlight;
                        timeItems.Add(timeItem);
                    }
                // Stale rows are removed before new rows are added, so reused rows keep their
                // place and selection.
                foreach (ListViewItem existingItem in existingItems.Values)
                    timeListView.Items.Remove(existingItem);
                timeListView.Items.AddRange(timeItems.ToArray());
                RefreshTimeTotal();
                // The shared selection is told the range as whole dates, matching the filter
                // above.
                Core.SelectionExchange.ChangeTimeSelection(timeFrom.Value.Date, timeTo.Value.Date);
            }
            finally
            {
                EndTimeListUpdate();
            }
        }

        private void RefreshTimeControls()
        {
            // The time pane and its total strip are shown or hidden together with the timeShow
            // toggle.
            splitContainer.Panel2Collapsed = !timeShow.Checked;
            timeTotalStrip.Visible = timeShow.Checked;
        }
    }
}
