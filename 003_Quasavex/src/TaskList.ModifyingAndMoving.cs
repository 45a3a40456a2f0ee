/*
 * Groups the task list by a chosen column, builds list view rows for tasks, and handles the menu
 * and toolbar commands that modify tasks or time entries and move them between tasks and profiles.
 * GroupTasks keeps the matching entries of two menus checked, rebuilds the taskListView groups for
 * the column, records the choice on the active profile and then calls GroupTaskItems. Commands act
 * on the selected rows of taskListView and timeListView, whose Tags hold Task and TaskTimePair
 * objects, and refresh the affected rows or columns afterwards. Bulk list changes sit between
 * Begin and End update calls inside try/finally, so the end call runs even when an exception is
 * thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

// This is the Task List, the main window in Grindstone. 

namespace Quasavex
{
    public partial class TaskList : Form
    {
        #region Group/Sort/Temporal Group

        /// <summary>
        /// Rebuilds grouping for columnName, where null or empty means not grouped. The column is
        /// matched case-insensitively after trimming, both against menu item Tags and against the
        /// fixed names below. GroupTaskItems is called only after EndTaskListUpdate, and only when
        /// the method has not returned early.
        /// </summary>
        private void GroupTasks(string columnName)
        {
            // We need to get both the specified column's ToolStripMenuItems to
            // check.
            BeginTaskListUpdate();
            try {
                Profile profile = Core.Config.GetActiveProfile();
                DateTimeFormatInfo dtf = Lib.Culture.DateTimeFormat;
                int firstDayOfTheWeek = (int)Core.Config.TaskListGroupFirstDayOfTheWeek;

                if ((columnName != null) && (columnName != ""))
                {
                    // I'm not using SingleOrDefault, because I can't test what might happen with multiple
                    // equivalence. The DropDownItems should be exclusive of equivalent items for that very reason.
                    try
                    {
                        // Both groupDropDown and groupTasksToolStripMenuItem are searched. An item
                        // matches only when its Tag is a string equal to columnName once both
                        // sides are trimmed and lowercased.
                        var itemsA = from ToolStripItem item in groupDropDown.DropDownItems
                                    where ((item is ToolStripMenuItem) && ((ToolStripMenuItem)item).Tag != null
                                        && (((ToolStripMenuItem)item).Tag is string)
                                        && ((string)((ToolStripMenuItem)item).Tag).Trim().ToLower() == columnName.Trim().ToLower())
                                    select (ToolStripMenuItem)item;
                        // Take(1) keeps at most one match, so several equal Tags do not throw.
                        // Single on an empty result throws InvalidOperationException, and that
                        // sends an unknown column to the catch below.
                        ToolStripMenuItem checkItemA = itemsA.Take(1).Single();
                        var itemsB = from ToolStripItem item in groupTasksToolStripMenuItem.DropDownItems
                                    where ((item is ToolStripMenuItem) && ((ToolStripMenuItem)item).Tag != null
                                        && (((ToolStripMenuItem)item).Tag is string)
                                        && ((string)((ToolStripMenuItem)item).Tag).Trim().ToLower() == columnName.Trim().ToLower())
                                    select (ToolStripMenuItem)item;
                        ToolStripMenuItem checkItemB = itemsB.Take(1).Single();
                        // Clear both drop downs of checks.

                        notGroupedToolStripMenuItem.Checked = false;
                        // Clearing starts only after both lookups have succeeded, so an unknown
                        // column leaves every check as it was.
                        notGroupedToolStripMenuItem1.Checked = false;

                        foreach (object toolStripItem in groupDropDown.DropDownItems)
                        {
                            if (toolStripItem is ToolStripMenuItem)
                            {
                                ((ToolStripMenuItem)toolStripItem).Checked = false;
                            }
                        }
                        foreach (object toolStripItem in groupTasksToolStripMenuItem.DropDownItems)
                        {
                            if (toolStripItem is ToolStripMenuItem)
                            {
                                ((ToolStripMenuItem)toolStripItem).Checked = false;
                            }
                        }
                        // The loops above uncheck every ToolStripMenuItem, including the two found
                        // ones, so setting these last leaves only the chosen column checked in
                        // each menu.
                        checkItemA.Checked = true;
                        checkItemB.Checked = true;
                    }
                    catch (InvalidOperationException)
                    {
                        // Returning here still runs the finally block, so EndTaskListUpdate is
                        // called. The existing groups, profile.GroupColumn and item placement stay
                        // unchanged, and GroupTaskItems is not called.
                        return;
                        // The InvalidOperationException should
                        // only arise given an option not found
                        // in the configured columns.
                    }
                }
                else
                {
                    // Clear both drop downs of checks.
                    foreach (object toolStripItem in groupDropDown.DropDownItems)
                    {
                        if (toolStripItem is ToolStripMenuItem)
                        {
                            ((ToolStripMenuItem)toolStripItem).Checked = false;
                        }
                    }
                    foreach (object toolStripItem in groupTasksToolStripMenuItem.DropDownItems)
                    {
                        if (toolStripItem is ToolStripMenuItem)
                        {
                            ((ToolStripMenuItem)toolStripItem).Checked = false;
                        }
                    }
                    // When ungrouping, every menu item in both drop-downs is unchecked first, and
                    // then only the two not-grouped entries are checked.
                    notGroupedToolStripMenuItem.Checked = true;
                    notGroupedToolStripMenuItem1.Checked = true;
                }

                // temporalGroups is stopped on every rebuild and started again only in the "when
                // completed" and "when due" branches, so it runs only while one of those groupings
                // is active.
                temporalGroups.Stop();

                // Initially, we want to clear out all of the Group data
                // in the items themselves, so none of them point to
                // invalid groups, new or old.
                foreach (ListViewItem item in taskListView.Items)
                {
                    // Items are detached from their groups before the Groups collection is
                    // cleared, so no item keeps a reference to a removed group while the new set
                    // is built.
                    item.Group = null;
                }
                taskListView.Groups.Clear();

                // LastGroupsMade stays null when ungrouping. Otherwise it is set to the normalised
                // column name only after the new groups have been added.
                LastGroupsMade = null;
                if ((columnName != null) && (columnName != ""))
                    {
                    // Groups are gathered in a list and added with a single AddRange, so the order
                    // of the Add calls below becomes the order of the Groups collection.
                    List<ListViewGroup> ListViewGroups = new List<ListViewGroup>();
                    // Only the column names handled below get predefined groups. Any other
                    // non-empty name reaches AddRange with an empty list, and LastGroupsMade is
                    // still set for it.
                    if (columnName.Trim().ToLower() == "complete")
                    {
                        // The one-argument constructor sets only the header text, so these groups
                        // get no key. The rate and custom-field groups below use the
                        // key-and-header constructor instead.
                        ListViewGroups.Add(new ListViewGroup("Incomplete"));
                        ListViewGroups.Add(new ListViewGroup("Completed"));
                    }
                    else if ((columnName.Trim().ToLower() == "when completed"))
                    {
                        // Incomplete comes first, then the completed buckets from the most recent
                        // completion to the oldest, ending with a catch-all.
                        ListViewGroups.Add(new ListViewGroup("Incomplete"));
                        ListViewGroups.Add(new ListViewGroup("Completed: With A Heavily Modified DeLorean"));
                        ListViewGroups.Add(new ListViewGroup("Completed: Less Than 5 Minutes Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 5 Minutes Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 10 Minutes Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 15 Minutes Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 20 Minutes Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 30 Minutes Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 45 Minutes Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 1 Hour Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 2 Hours Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 3 Hours Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 4 Hours Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 5 Hours Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 6 Hours Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: Today"));
                        ListViewGroups.Add(new ListViewGroup("Completed: Yesterday"));
                        // Weekday headers come from the culture's DayNames, starting at the
                        // configured first day and wrapping with % 7. For example,
                        // firstDayOfTheWeek 3 gives indexes 3, 4, 5, 6, 0 and 1 for these six
                        // lines.
                        ListViewGroups.Add(new ListViewGroup("Completed: " + dtf.DayNames[(firstDayOfTheWeek + 0) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Completed: " + dtf.DayNames[(firstDayOfTheWeek + 1) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Completed: " + dtf.DayNames[(firstDayOfTheWeek + 2) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Completed: " + dtf.DayNames[(firstDayOfTheWeek + 3) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Completed: " + dtf.DayNames[(firstDayOfTheWeek + 4) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Completed: " + dtf.DayNames[(firstDayOfTheWeek + 5) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Completed: Last Week"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 2 Weeks Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 3 Weeks Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: Last Month"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 2 Months Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 3 Months Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 4 Months Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 5 Months Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: 6 Months Ago"));
                        ListViewGroups.Add(new ListViewGroup("Completed: This Year"));
                        ListViewGroups.Add(new ListViewGroup("Completed: Last Year"));
                        ListViewGroups.Add(new ListViewGroup("Completed: A Long Time Ago, In A Galaxy Far Away"));
                        temporalGroups.Start();
                    }
                    else if ((columnName.Trim().ToLower() == "due"))
                    {
                        // Grouping by "due" only separates tasks that have a due date from tasks
                        // that do not.
                        ListViewGroups.Add(new ListViewGroup("Due Date"));
                        ListViewGroups.Add(new ListViewGroup("No Due Date"));
                    }
                    else if ((columnName.Trim().ToLower() == "when due"))
                    {
                        // Past Due comes first, then the due buckets from the nearest future to
                        // the distant future, with No Due Date last.
                        ListViewGroups.Add(new ListViewGroup("Past Due"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 5 Minutes"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 10 Minutes"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 15 Minutes"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 20 Minutes"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 30 Minutes"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 45 Minutes"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 1 Hour"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 2 Hours"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 3 Hours"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 4 Hours"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 5 Hours"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 6 Hours"));
                        ListViewGroups.Add(new ListViewGroup("Due: Today"));
                        ListViewGroups.Add(new ListViewGroup("Due: Tomorrow"));
                        // Here the offsets run from 1 to 6. With firstDayOfTheWeek 0 the headers
                        // use DayNames[1] through DayNames[6]; with 5 they use indexes 6, 0, 1, 2,
                        // 3 and 4.
                        ListViewGroups.Add(new ListViewGroup("Due: " + dtf.DayNames[(firstDayOfTheWeek + 1) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Due: " + dtf.DayNames[(firstDayOfTheWeek + 2) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Due: " + dtf.DayNames[(firstDayOfTheWeek + 3) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Due: " + dtf.DayNames[(firstDayOfTheWeek + 4) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Due: " + dtf.DayNames[(firstDayOfTheWeek + 5) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Due: " + dtf.DayNames[(firstDayOfTheWeek + 6) % 7]));
                        ListViewGroups.Add(new ListViewGroup("Due: Next Week"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 2 Weeks"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 3 Weeks"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 4 Weeks"));
                        ListViewGroups.Add(new ListViewGroup("Due: Next Month"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 2 Months"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 3 Months"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 4 Months"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 5 Months"));
                        ListViewGroups.Add(new ListViewGroup("Due: In 6 Months"));
                        ListViewGroups.Add(new ListViewGroup("Due: This Year"));
                        ListViewGroups.Add(new ListViewGroup("Due: Next Year"));
                        ListViewGroups.Add(new ListViewGroup("Due: In The Distant Future"));
                        ListViewGroups.Add(new ListViewGroup("No Due Date"));
                        temporalGroups.Start();
                    }
                    else if (columnName.Trim().ToLower() == "rate")
                    {
                        // There is one group per rate of the active profile. The key is the
                        // trimmed, lowercased rate name, while the header keeps the name as
                        // entered; a rate named " Consulting " gets the key "consulting" and a
                        // header with the untrimmed name after "Rate: ".
                        foreach (Rate rate in profile.Rates)
                        {
                            ListViewGroups.Add(new ListViewGroup(rate.Name.Trim().ToLower(), "Rate: " + rate.Name));
                        }
                        // A last group with the empty string as its key is headed No Rate.
                        ListViewGroups.Add(new ListViewGroup("", "No Rate"));
                    }
                    else if (
                        (columnName.Trim().ToLower() == "computer")
                        || (columnName.Trim().ToLower() == "process")
                        || (columnName.Trim().ToLower() == "window")
                        || (profile.CustomFields.GetNames().Trim().ToLower().Contains(columnName.Trim().ToLower()))
                    )
                    {
                        // Computer, process, window and custom-field columns get a single
                        // predefined group, keyed and tagged with the empty string and headed
                        // Other. The custom-field test looks for the lowercased column name within
                        // the trimmed, lowercased result of GetNames.
                        ListViewGroup group = new ListViewGroup("", "Other");
                        group.Tag = "";
                        ListViewGroups.Add(group);
                    }
                    // AddRange also runs for an empty list, which leaves the view with no groups
                    // for columns not named above.
                    taskListView.Groups.AddRange(ListViewGroups.ToArray());
                    LastGroupsMade = columnName.Trim().ToLower();
                }
                // The raw columnName is stored on the profile, untrimmed and in its original case,
                // and null is stored when ungrouping.
                profile.GroupColumn = columnName;
            }
            finally { EndTaskListUpdate(); }
            // This call sits outside the try, after EndTaskListUpdate has closed the batch, so an
            // exception during the rebuild skips it.
            GroupTaskItems();
        }

        #endregion

        #region Task List Items

        /// <summary>
        /// Works as a toggle. The menu item's Tag is the column name: choosing the column already
        /// stored on the profile ungroups, while a different column is stored and applied through
        /// RefreshTaskPerspective. For example, with GroupColumn "Rate", clicking the Rate item
        /// calls GroupTasks(null).
        /// </summary>
        private void groupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Profile profile = Core.Config.GetActiveProfile();
            string columnName = (string)((ToolStripMenuItem)sender).Tag;
            // This comparison is exact and case-sensitive, unlike the trimmed, lowercased matching
            // inside GroupTasks.
            if (profile.GroupColumn != columnName)
            {
                // Set the Profile Property
                profile.GroupColumn = columnName;

                RefreshTaskPerspective();
            }
            else
            {
                GroupTasks(null);
            }
        }

        private void notGroupedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GroupTasks(null);
        }

        private void HighlightTimedTask()
        {
            try
            {
                // Colours the row whose Tag is the task being timed. When no row matches,
                // Take(1).Single throws InvalidOperationException; the catch swallows it, so
                // nothing is highlighted.
                taskListView.Items.Cast<ListViewItem>().Where(
                    i => (Task)i.Tag == Core.Timing.Task
                ).Take(1).Single().ForeColor = SystemColors.Highlight;
            }
            catch (InvalidOperationException)
            {
                // We just want to get back to normal execution if
                // the item task equality expression fails.
            }
        }

        /// <summary>Finds the list view item that points to the given task or creates a list view item for it and adds it to the task list.</summary>
        /// <param name="task">The task for which the list view item is sought or created.</param>
        /// <returns>Returns the matching list view item.</returns>
        private ListViewItem InductTask(Task task)
        {
            // ClearSearch runs before every lookup, whether the task is found or a new row is
            // created.
            ClearSearch();

            ListViewItem taskItem;
            try
            {
                // First throws InvalidOperationException when no row has this task as its Tag. The
                // catch is the path that creates the row; a found row is returned straight from
                // here.
                return taskListView.Items.Cast<ListViewItem>().Where(
                    i => (Task)i.Tag == task
                ).First();
            }
            catch (InvalidOperationException)
            {
                Profile profile = Core.Config.GetActiveProfile();
                // The task is added to the focused set only when an entry for the active profile
                // already exists; no entry is created here.
                if (Core.Config.FocusedTasks.ContainsKey(profile))
                    Core.Config.FocusedTasks[profile].Add(task);
                String[] taskDisplayNames = GetColumnDisplayNames();
                // Cell values come from the task in the order of the current column display names,
                // so the row lines up with the visible columns.
                taskItem = new ListViewItem(task.GetDisplayValuesByNames(taskDisplayNames));
                // The assignment inside the condition sets Checked to whether Complete is
                // non-null. That same value, together with TaskCompleteStrikethrough, decides the
                // strike-through, so an incomplete task is unchecked and never struck through.
                if ((taskItem.Checked = task.Complete != null) && Core.Config.TaskCompleteStrikethrough)
                    taskItem.Font = new Font(taskItem.Font, FontStyle.Strikeout);
                // The Tag holds the Task itself, and every lookup by Tag in this class compares
                // against it.
                taskItem.Tag = task;
                taskItem.ImageKey = "Task";
                taskListView.Items.Add(taskItem);
            }
            // Reached only from the catch path, because a found row has already been returned
            // inside the try.
            return taskItem;
        }

        #endregion

        #region Menu

        #region File

        private void invoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Core.ShowInvoice();
        }

        #endregion

        #region Options

        private void keepTaskListOnTopOfOtherWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The stored setting is flipped first. The chained assignment then gives both the menu
            // check and the form's TopMost the new value, so all three stay in step.
            Core.Config.TaskListOnTop = !Core.Config.TaskListOnTop;
            keepTaskListOnTopOfOtherWindowsToolStripMenuItem.Checked = TopMost = Core.Config.TaskListOnTop;
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDialog.ShowOptionsDialog(this);
            // The task perspective is refreshed only when the options dialog has not set
            // Core.ReinitializeInstance.
            if (!Core.ReinitializeInstance)
                RefreshTaskPerspective();
        }

        #endregion

        #region Time

        private void lastWeekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTime(SetTimeRange.LastWeek);
        }

        private void lastWeekToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Both Last Week menu entries call SetTime with the same range.
            SetTime(SetTimeRange.LastWeek);
        }

        #endregion

        #endregion

		#region ToolStrip

        private void middleToolStrip_Resize(object sender, EventArgs e)
        {
            // Both boxes share what is left after subtracting 136 from the strip width. For a
            // width of 536, each gets (536 - 136) / 2 = 200; integer division drops an odd
            // remainder.
            taskName.Width = (middleToolStrip.Width - 136) / 2;
            search.Width = (middleToolStrip.Width - 136) / 2;
        }

        #endregion

        #region Profile

        private void profile_KeyUp(object sender, KeyEventArgs e)
        {
            // In Windows Forms, Keys.Return and Keys.Enter share one value, so either test matches
            // the same key. The typed text is passed to SetProfile as a profile name.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
                SetProfile(profile.ComboBox.Text);
        }

        private void profile_Leave(object sender, EventArgs e)
        {
            // Losing focus does not apply typed text; only the Return key in profile_KeyUp or a
            // selection change passes a profile on.
            ResetProfileDropDownText();
        }

        private void profile_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetProfileFromDropDown();
        }

        private void profileConfigure_Click(object sender, EventArgs e)
        {
            ConfigureProfile();
        }

        #endregion

        #region Modify

        /// <summary>Displays the modify tasks dialog for the selected tasks.</summary>
        /// <remarks>Triggered by Edit > Modify Tasks</remarks>
        private void ModifyTasks()
        {
            // An explicit request, so an empty selection shows the info dialog.
            ModifyTasks(false);
        }

        /// <summary>Displays the modify tasks dialog for the selected tasks.</summary>
        /// <param name="implied">Whether the operation in question was explicitly requested.</param>
        /// <remarks>Triggered by Edit > Modify Tasks</remarks>
        private void ModifyTasks(bool implied)
        {
            Profile profile = Core.Config.GetActiveProfile();
            // When implied is true, an empty selection returns silently; otherwise the user is
            // told to select tasks first.
            if (taskListView.SelectedItems.Count == 0)
            {
                if (!implied)
                    InfoDialog.ShowDialog(this, "There Are No Tasks Selected", "Please select one or many tasks and then modify them.");
                return;
            }
            // The selected rows' Tags are collected into one array, so the dialog edits every
            // selected task at once. The rows are refreshed only when the dialog returns true.
            List<Task> tasks = new List<Task>();
            foreach (ListViewItem item in taskListView.SelectedItems)
                tasks.Add((Task)item.Tag);
            if (TaskDialog.ShowModifyDialog(this, profile, tasks.ToArray()))
                RefreshSelectedTasks();
        }

        #endregion

        #region Tasks

        #region Modify Tasks

        /// <summary>Handles the Click event of the modifyTasksToolStripMenuItem control.</summary>
        /// <remarks>Refer to the ModifyTasks() method.</remarks>
        private void modifyTasksToolStripMenuItem_Click(object sender, EventArgs e)
		{
            ModifyTasks();
		}

        /// <summary>
        /// A second menu entry for the same command; both go through ModifyTasks().
        /// </summary>
        private void modifyTasksToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ModifyTasks();
        }

        #endregion

        #region Copy/Paste Tasks

        private void PasteTasksFromClipboard()
        {
            // With no predefined field, pasted text creates tasks without a preset custom value.
            PasteTasksFromClipboard(null, null);
        }

        private void PasteTasksFromClipboard(string preDefinedCustomField, string preDefinedCustomValue)
        {
            // Nothing happens when the clipboard holds no text. Otherwise the whole text goes to
            // CreateMultipleTasks, along with the optional field and value.
            if (Clipboard.ContainsText())
                CreateMultipleTasks(Clipboard.GetText(), preDefinedCustomField, preDefinedCustomValue);
        }

        private void pasteTasksFromClipboardToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Profile profile = Core.Config.GetActiveProfile();

			// When tasks are selected and the list is grouped by a custom field, pasted tasks get
			// the first selected task's display value for that field. For example, grouped by a
			// custom field "Client" with the selected task showing "North", the paste receives
			// ("Client", "North").
			if (taskListView.SelectedItems.Count > 0 && !string.IsNullOrEmpty(profile.GroupColumn))
			{
                // The name test is an exact, case-sensitive Contains over the custom field names,
                // so a group column stored in a different case falls through to a plain paste.
                if ((from CustomField cv in profile.CustomFields select cv.Name).Contains(profile.GroupColumn))
                {
                    PasteTasksFromClipboard(
                        profile.GroupColumn,
                        ((Task)taskListView.SelectedItems[0].Tag).GetDisplayValuesByNames(new[] {profile.GroupColumn})[0]
                    );
                    return;
                }
			}
            // Reached when nothing is selected, the list is ungrouped, or the group column is not
            // a custom field name.
            PasteTasksFromClipboard();
		}

        private void pasteTasksFromClipboardToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same logic as the handler above, for the second menu entry.
            Profile profile = Core.Config.GetActiveProfile();

			if (taskListView.SelectedItems.Count > 0 && !string.IsNullOrEmpty(profile.GroupColumn))
			{
                if ((from CustomField cv in profile.CustomFields select cv.Name).Contains(profile.GroupColumn))
                {
                    PasteTasksFromClipboard(
                        profile.GroupColumn,
                        ((Task)taskListView.SelectedItems[0].Tag).GetDisplayValuesByNames(new[] { profile.GroupColumn })[0]
                    );
                    return;
                }
			}
            PasteTasksFromClipboard();
        }

        #endregion

        #region Move Tasks to Profile

        private void MoveTasksToProfile(Profile profile)
        {
            // dropFields holds what GetIncompatibleCustomFields returns for the current and the
            // target profile.
            Profile currentProfile = Core.Config.GetActiveProfile();
            IEnumerable<string> dropFields = Profile.GetIncompatibleCustomFields(currentProfile, profile);
            // Counts, across all selected tasks, the custom value keys that appear in dropFields;
            // the warning shows when the total is above zero. For example, two selected tasks that
            // each hold one dropped key give 1 + 1 = 2.
            if ((from ListViewItem item in taskListView.SelectedItems
                 select (from string key in ((Task)item.Tag).CustomValues.Keys
                        where dropFields.Contains(key)
                        select 1).Sum()
                ).Sum() > 0
                )
            {
                // The message lists the fields with VerbalJoin and says "field" for exactly one
                // name, "fields" otherwise. Answering no aborts before anything is moved.
                if (!WarningDialog.ShowDialog(
                        this, "Some Custom Values Will Be Lost",
                        "The values for the " + Lib.VerbalJoin(new List<string>(dropFields)) + " custom field" + (dropFields.Count() == 1 ? "" : "s")
                            + " contained within the selected tasks will be lost. Are you sure you wish to continue?",
                        WarningDialog.WarningType.YesNo, true
                    )
                )
                    return;
            }

            // A separate confirmation follows when any selected task has a non-empty Rate.
            // Declining it also aborts before the move.
            if (
                (from ListViewItem item in taskListView.SelectedItems
                 where !string.IsNullOrEmpty(((Task)item.Tag).Rate)
                 select 1).Count() > 0
            )
            {
                if (!WarningDialog.ShowDialog(
                        this, "Some Rate Specifications Will Be Lost",
                        "Some of the tasks you have selected have rates directly associated with them. These assoications will be disconnected if you move the tasks to a new profile. Are you sure you wish to continue?",
                        WarningDialog.WarningType.YesNo, true
                    )
                )
                    return;
            }
            // The tasks are moved between the profiles first; their rows are taken out of the view
            // afterwards.
            Profile.MoveTasks((from ListViewItem item in taskListView.SelectedItems select (Task)item.Tag), currentProfile, profile);
            BeginTaskListUpdate();
            try
            {
                // Removing SelectedItems[0] until none are left avoids enumerating the selection
                // while it shrinks, since each removal also drops the row from SelectedItems.
                while (taskListView.SelectedItems.Count > 0)
                {
                    taskListView.Items.Remove(taskListView.SelectedItems[0]);
                }
            }
            finally
            {
                EndTaskListUpdate();
            }
            // RefreshTime runs once, after all the moved rows are gone and the update batch has
            // ended.
            RefreshTime();
        }

        private void moveTasksToProfileProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's Tag holds the target profile's name, which Profiles.GetByName
            // resolves.
            MoveTasksToProfile(Core.Config.Profiles.GetByName((string)((ToolStripMenuItem)sender).Tag));
        }

        #endregion
        #endregion

        #region Time

        #region Modify Time

        /// <summary>Handles the Click event of the modifyTimeToolStripMenuItem control.</summary>
        /// <remarks>Refer to the ModifyTime() method.</remarks>
        private void modifyTimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
            ModifyTime();
		}

        private void modifyTimeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ModifyTime();
        }

        /// <summary>Displays the modify time dialog for the selected time entry.</summary>
        /// <remarks>Triggered by Edit > Modify Time</remarks>
        private void ModifyTime()
        {
            // An explicit request, so an empty selection shows a message.
            ModifyTime(false);
        }

        /// <summary>Displays the modify time dialog for the selected time entry.</summary>
        /// <param name="implied">Whether the operation in question was explicitly requested.</param>
        /// <remarks>Triggered by Edit > Modify Time</remarks>
        private void ModifyTime(bool implied)
        {
            // While Core.Config.ShowTime is false, the call only runs ToggleTime and returns
            // without opening a dialog.
            if (!Core.Config.ShowTime)
            {
                ToggleTime();
                return;
            }
            if (timeListView.SelectedItems.Count == 0)
            {
                // implied suppresses the hint about an empty selection; either way nothing is
                // edited.
                if (!implied)
                    InfoDialog.ShowDialog(this, "There Is No Time Selected",
                        "Please select one of the time entries listed on the bottom of the window and then modify it. " +
                        "If you can't see the entry you're trying to modify, try Showing All Time for Selected Tasks.");
            }
            else
            {
                // No multi-modify yet. This would require it's own dialog form (not a subform).
                while (timeListView.SelectedItems.Count > 1)
                {
                    // Deselecting index 1 until one entry is left keeps only the first selected
                    // entry, because the dialog edits a single Time.
                    timeListView.SelectedItems[1].Selected = false;
                }
                TaskTimePair ttp = (TaskTimePair)timeListView.SelectedItems[0].Tag;
                // The row's start and duration cells are rewritten in place only when the dialog
                // returns true; the row is not rebuilt.
                if (TimeDialog.ShowModifyDialog(this, ttp.Time))
                {
                    DateTimeFormatInfo dt = Lib.Culture.DateTimeFormat;
                    // The start cell uses the culture's short date pattern and long time pattern,
                    // joined by a space.
                    timeListView.SelectedItems[0].SubItems[1].Text = 
                        ttp.Time.StartTime.ToString(dt.ShortDatePattern + " " + dt.LongTimePattern);
                    // Whole days are folded into hours, so the hours part can exceed 23. A
                    // duration of 1 day, 2 hours, 5 minutes and 7 seconds becomes 26, 05 and 07
                    // joined by the culture's TimeSeparator, for example 26:05:07.
                    timeListView.SelectedItems[0].SubItems[2].Text = (ttp.Time.Duration.Days * 24 + ttp.Time.Duration.Hours).ToString()
                        + dt.TimeSeparator + ttp.Time.Duration.Minutes.ToString("00") + dt.TimeSeparator + ttp.Time.Duration.Seconds.ToString("00");
                    // The owning task's time-derived columns are recomputed before
                    // PromptTimeChanged is called on it.
                    RefreshTemporalColumns(new Task[] { ttp.Task });
                    ttp.Task.PromptTimeChanged();
                }
            }
        }

        #endregion

        #region Move Time

        private void moveTimeIntoThisTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This entry calls DragTimeMove rather than MoveTime, so MoveTime's destination dialog
            // is not shown from here.
            DragTimeMove();
        }

        private void moveTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveTime();
        }

        private void moveTimeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MoveTime();
        }

        private void MoveTime()
        {
            // Unlike ModifyTime, there is no implied mode: an empty selection always shows a
            // message.
            if (timeListView.SelectedItems.Count == 0)
            {
                InfoDialog.ShowDialog(this, "Move Time", "You must select one or more time segments in the time pane.");
                return;
            }
            // The dialog is given the task of the first selected entry. When it returns null,
            // nothing is moved, because all the work sits inside the null check below.
            Task destinationTask = SelectTaskDialog.ShowSelectDialog(this, ((TaskTimePair)timeListView.SelectedItems[0].Tag).Task);
            // Collect the list of tasks that are afected so we can later update the subtask count, totaltime time
            // and calendar for all of them. This is separate from the times that are actually moved because for each
            // time moved initially both the source and destination tasks are affected.
            List<Task> affectedTasks = new List<Task>();
            List<Time> affectedTimes = new List<Time>();
            affectedTasks.Add(destinationTask);
            if (destinationTask != null)
            {
                // This check runs before any time is moved. If any selected entry has a
                // TaskForceId and the destination's profile is not the active one, the whole move
                // is refused.
                if ((timeListView.SelectedItems.Cast<ListViewItem>()
                    .Where(item => ((TaskTimePair)item.Tag).Time.TaskForceId != null).Count() > 0)
                    && (destinationTask.GetProfile() != Core.Config.GetActiveProfile()))
                {
                    // Catch stoppage if one of the selected times' TaskForceIds != null && destinationTask.Profile != activeProfile.
                    ErrorDialog.ShowDialog(this, "Move Time", "You cannot move time that you have already submitted to Task Force to another profile.");
                    return;
                }
                // Keep track of which time we had begun to time, if any, so that we can start it back up and point
                // it at the right real times once the initial move is made.
                Time previousTimingTime = null;
                foreach (ListViewItem item in timeListView.SelectedItems)
                {
                    TaskTimePair ttp = (TaskTimePair)item.Tag;
                    // The moved Time is recorded so that its row can be found and reselected after
                    // the list is rebuilt.
                    affectedTimes.Add(ttp.Time);
                    // Make sure that we add the task to the affected tasks list so that later
                    // we can update the subtask count, totaltime time and calendar for all of them.
                    if (!affectedTasks.Contains(ttp.Task))
                    {
                        affectedTasks.Add(ttp.Task);
                    }
                    // See if the current timing time is being moved, store it, stop it now
                    // and start timing after we actually complete the move.
                    if ((Core.Timing != null) && Core.Timing.IsTiming && (Core.Timing.Time == ttp.Time))
                    {
                        // Timing is stopped before the Time leaves its task. StartTiming later
                        // receives the active profile, the destination task and this same Time
                        // object.
                        previousTimingTime = ttp.Time;
                        Core.Timing.StopTiming();
                    }
                    // The same Time object is taken out of its task's Time collection and added to
                    // the destination's, so references to it, such as those in affectedTimes, stay
                    // valid.
                    ttp.Task.Time.Remove(ttp.Time);
                    destinationTask.Time.Add(ttp.Time);
                }
                BeginTimeListUpdate();
                try
                {
                    // The time list is cleared and rebuilt by RefreshTime. Rows whose Tag holds
                    // one of the moved Time objects are then selected again, so the moved entries
                    // stay selected in their new place.
                    timeListView.Items.Clear();
                    RefreshTime();
                    foreach (ListViewItem item in timeListView.Items.Cast<ListViewItem>().Where(i => affectedTimes.Contains(((TaskTimePair)i.Tag).Time)))
                    {
                        item.Selected = true;
                    }
                }
                finally
                {
                    EndTimeListUpdate();
                }
                // Temporal columns are recomputed for every affected task once, after the time
                // list has been rebuilt and before timing resumes.
                RefreshTemporalColumns(affectedTasks.ToArray());
                // Start timing again if we moved the thing we were already timing.
                if (previousTimingTime != null)
                    Core.Timing.StartTiming(Core.Config.GetActiveProfile(), destinationTask, previousTimingTime);
                // Now tell all the tasks affected by the time move that their time changed.
                foreach (Task task in affectedTasks)
                {
                    // These calls come after timing has been restarted on the destination, and
                    // they include the destination task itself.
                    task.PromptTimeChanged();
                }
            }
        }

        #endregion

        #endregion
    }
}
