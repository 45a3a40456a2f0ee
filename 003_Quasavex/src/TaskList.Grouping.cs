/*
 * Reassigns task list rows to the list view's groups according to the active profile's group
 * column. When the groups already built (LastGroupsMade) match the current column, each row is
 * placed into an existing group chosen by position, so the indices used here must match the order
 * in which those groups were created. If the column has changed, the work passes to GroupTasks,
 * which rebuilds the groups. Regrouping runs under a lock on GroupingOperation and inside
 * BeginTaskListUpdate and EndTaskListUpdate, so the list repaints once at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;


using F = System.Windows.Forms.Design;

using LinqTask = Quasavex.Task;

namespace Quasavex
{
    public partial class TaskList : Form
    {
        /// <summary>
        /// When doEvents is true, pending window messages are pumped before each row so the list
        /// stays responsive during long regroupings.
        /// </summary>
        private void GroupTaskItems(ListViewItem[] items, bool doEvents)
        {
            var activeProfile = Core.Config.GetActiveProfile();
            var groupColumn = Core.Config.GetActiveProfile().GroupColumn;

            // Rows are only reassigned when there is no group column and no groups have been made,
            // or when LastGroupsMade names the current column after trimming and lowercasing; any
            // other state falls through to GroupTasks.
            if ((LastGroupsMade == null && string.IsNullOrEmpty(groupColumn)) || (LastGroupsMade != null && groupColumn != null && LastGroupsMade.Trim().ToLower() == groupColumn.Trim().ToLower()))
            {
                lock (GroupingOperation)
                {
                    BeginTaskListUpdate();
                    try
                    {
                        // Returning here still runs the finally block, so the update counter stays
                        // balanced when there are no groups.
                        if (taskListView.Groups.Count == 0)
                            return;

                        DateTimeFormatInfo fmtInfo = Lib.Culture.DateTimeFormat;
                        // The configured first day of the week is used as an integer and offsets
                        // the weekday groups below.
                        int firstDayOfWeek = (int)Core.Config.TaskListGroupFirstDayOfTheWeek;

                        if (!String.IsNullOrEmpty(groupColumn))
                        {
                            if (groupColumn.Trim().ToLower() == "complete")
                            {
                                foreach (ListViewItem item in items)
                                {
                                    if (doEvents)
                                        Application.DoEvents(); // without this, we will not receive messages while the list view is being updated, causing user interaction (via list view) to freeze

                                    var t = (LinqTask)item.Tag;
                                    ListViewGroup group = null;
                                    // Rows with no completion time, or with DateTime.MinValue, go
                                    // to group 0 and every other row goes to group 1.
                                    if (t.Complete == null || t.Complete == DateTime.MinValue)
                                        group = taskListView.Groups[0];
                                    else
                                        group = taskListView.Groups[1];

                                    // The group is assigned only when it differs, so unchanged
                                    // rows aren't touched.
                                    if (item.Group != group)
                                        item.Group = group;
                                }
                            }
                            else if (groupColumn.Trim().ToLower() == "when completed")
                            {
                                foreach (ListViewItem item in items)
                                {
                                    if (doEvents)
                                        Application.DoEvents(); // without this, we will not receive messages while the list view is being updated, causing user interaction (via list view) to freeze

                                    var t = (LinqTask)item.Tag;
                                    ListViewGroup group = null;
                                    // Group 0 holds incomplete tasks and group 1 holds completion
                                    // times in the future. Groups 2 to 14 hold elapsed-time bands
                                    // from under 5 minutes to under 7 hours, group 15 holds the
                                    // rest of today and group 16 holds yesterday. For example, a
                                    // task completed 40 minutes ago fails the 30-minute test and
                                    // passes the 45-minute test, so it lands in group 7.
                                    if (t.Complete == null || t.Complete == DateTime.MinValue)
                                    {
                                        group = taskListView.Groups[0];
                                    }
                                    else
                                    {
                                        var completeTime = t.Complete.Value;

                                        if (completeTime > DateTime.Now)
                                            group = taskListView.Groups[1];
                                        else if (completeTime.AddMinutes(5) > DateTime.Now)
                                            group = taskListView.Groups[2];
                                        else if (completeTime.AddMinutes(10) > DateTime.Now)
                                            group = taskListView.Groups[3];
                                        else if (completeTime.AddMinutes(15) > DateTime.Now)
                                            group = taskListView.Groups[4];
                                        else if (completeTime.AddMinutes(20) > DateTime.Now)
                                            group = taskListView.Groups[5];
                                        else if (completeTime.AddMinutes(30) > DateTime.Now)
                                            group = taskListView.Groups[6];
                                        else if (completeTime.AddMinutes(45) > DateTime.Now)
                                            group = taskListView.Groups[7];
                                        else if (completeTime.AddHours(1) > DateTime.Now)
                                            group = taskListView.Groups[8];
                                        else if (completeTime.AddHours(2) > DateTime.Now)
                                            group = taskListView.Groups[9];
                                        else if (completeTime.AddHours(3) > DateTime.Now)
                                            group = taskListView.Groups[10];
                                        else if (completeTime.AddHours(4) > DateTime.Now)
                                            group = taskListView.Groups[11];
                                        else if (completeTime.AddHours(5) > DateTime.Now)
                                            group = taskListView.Groups[12];
                                        else if (completeTime.AddHours(6) > DateTime.Now)
                                            group = taskListView.Groups[13];
                                        else if (completeTime.AddHours(7) > DateTime.Now)
                                            group = taskListView.Groups[14];
                                        else if (completeTime.Date == DateTime.Now.Date)
                                            group = taskListView.Groups[15];
                                        else if (completeTime.AddDays(1).Date == DateTime.Now.Date)
                                            group = taskListView.Groups[16];
                                        else
                                        {
                                            // startOfWeek is the Sunday on or before the
                                            // completion date. If that Sunday plus 7 days reaches
                                            // today, the group is 17 plus the weekday offset from
                                            // the configured first day; a Wednesday (3) with a
                                            // first day of 0 gives 17 + 3 = 20. Groups 23 to 25
                                            // cover the next three week spans.
                                            DateTime startOfWeek = completeTime.Date.AddDays(((int)completeTime.DayOfWeek) * -1); // align closest week start
                                            if (startOfWeek.AddDays(7) >= DateTime.Now.Date)
                                                group = taskListView.Groups[17 + (((int)completeTime.DayOfWeek + 7 - firstDayOfWeek) % 7)];
                                            else if (startOfWeek.AddDays(14) >= DateTime.Now.Date)
                                                group = taskListView.Groups[23];
                                            else if (startOfWeek.AddDays(21) >= DateTime.Now.Date)
                                                group = taskListView.Groups[24];
                                            else if (startOfWeek.AddDays(28) >= DateTime.Now.Date)
                                                group = taskListView.Groups[25];
                                            else
                                            {
                                                // Month bands take the first day of the completion
                                                // month. For a completion on March 10 with today
                                                // June 20, the 2- and 3-month tests fail and March 1
                                                // + 4 months = July 1 passes, which gives group 28.
                                                // After the month bands, group 32 is the same year,
                                                // group 33 is last year and group 34 is anything
                                                // older.
                                                DateTime startOfMonth = new DateTime(completeTime.Year, completeTime.Month, 1);
                                                if (startOfMonth.AddMonths(2) >= DateTime.Now.Date)
                                                    group = taskListView.Groups[26];
                                                else if (startOfMonth.AddMonths(3) >= DateTime.Now.Date)
                                                    group = taskListView.Groups[27];
                                                else if (startOfMonth.AddMonths(4) >= DateTime.Now.Date)
                                                    group = taskListView.Groups[28];
                                                else if (startOfMonth.AddMonths(5) >= DateTime.Now.Date)
                                                    group = taskListView.Groups[29];
                                                else if (startOfMonth.AddMonths(6) >= DateTime.Now.Date)
                                                    group = taskListView.Groups[30];
                                                else if (startOfMonth.AddMonths(7) >= DateTime.Now.Date)
                                                    group = taskListView.Groups[31];
                                                else if (completeTime.Year == DateTime.Now.Year)
                                                    group = taskListView.Groups[32];
                                                else if (completeTime.Year + 1 == DateTime.Now.Year)
                                                    group = taskListView.Groups[33];
                                                else
                                                    group = taskListView.Groups[34];
                                            }
                                        }
                                    }

                                    if (item.Group != group)
                                        item.Group = group;

                                }
                            }
                            else if (groupColumn.Trim().ToLower() == "due")
                            {
                                foreach (ListViewItem item in items)
                                {
                                    if (doEvents)
                                        Application.DoEvents(); // without this, we will not receive messages while the list view is being updated, causing user interaction (via list view) to freeze

                                    var t = (LinqTask)item.Tag;
                                    ListViewGroup group = null;
                                    // The order is the reverse of "complete": tasks with a due
                                    // date go to group 0 and tasks without one go to group 1.
                                    if (t.Due == null || t.Due == DateTime.MinValue)
                                        group = taskListView.Groups[1];
                                    else
                                        group = taskListView.Groups[0];

                                    if (item.Group != group)
                                        item.Group = group;

                                }
                            }
                            else if (groupColumn.Trim().ToLower() == "when due")
                            {
                                foreach (ListViewItem item in items)
                                {
                                    if (doEvents)
                                        Application.DoEvents(); // without this, we will not receive messages while the list view is being updated, causing user interaction (via list view) to freeze

                                    var t = (LinqTask)item.Tag;
                                    ListViewGroup group = null;
                                    // Tasks with no due date go to the last group, 34. Group 0 is
                                    // overdue, groups 1 to 12 are bands from under 5 minutes to
                                    // under 6 hours ahead, group 13 is later today and group 14 is
                                    // tomorrow. For example, a task due in 90 minutes fails the
                                    // 1-hour test and passes the 2-hour test, so it lands in group
                                    // 8.
                                    if (t.Due == null || t.Due == DateTime.MinValue)
                                    {
                                        group = taskListView.Groups[34];
                                    }
                                    else
                                    {
                                        var dueTime = t.Due.Value;

                                        if (dueTime < DateTime.Now)
                                            group = taskListView.Groups[0];
                                        else if (dueTime < DateTime.Now.AddMinutes(5))
                                            group = taskListView.Groups[1];
                                        else if (dueTime < DateTime.Now.AddMinutes(10))
                                            group = taskListView.Groups[2];
                                        else if (dueTime < DateTime.Now.AddMinutes(15))
                                            group = taskListView.Groups[3];
                                        else if (dueTime < DateTime.Now.AddMinutes(20))
                                            group = taskListView.Groups[4];
                                        else if (dueTime < DateTime.Now.AddMinutes(30))
                                            group = taskListView.Groups[5];
                                        else if (dueTime < DateTime.Now.AddMinutes(45))
                                            group = taskListView.Groups[6];
                                        else if (dueTime < DateTime.Now.AddHours(1))
                                            group = taskListView.Groups[7];
                                        else if (dueTime < DateTime.Now.AddHours(2))
                                            group = taskListView.Groups[8];
                                        else if (dueTime < DateTime.Now.AddHours(3))
                                            group = taskListView.Groups[9];
                                        else if (dueTime < DateTime.Now.AddHours(4))
                                            group = taskListView.Groups[10];
                                        else if (dueTime < DateTime.Now.AddHours(5))
                                            group = taskListView.Groups[11];
                                        else if (dueTime < DateTime.Now.AddHours(6))
                                            group = taskListView.Groups[12];
                                        else if (dueTime.Date == DateTime.Now.Date)
                                            group = taskListView.Groups[13];
                                        else if (dueTime.Date == DateTime.Now.AddDays(1).Date)
                                            group = taskListView.Groups[14];
                                        else
                                        {
                                            // startOfWeek is the Sunday on or before the due date.
                                            // If it is on or before today, the due date falls in
                                            // the current week and the group is 15 plus an offset
                                            // from the configured first day; a Friday (5) with a
                                            // first day of 0 gives 15 + (11 % 7) = 19. Groups 21
                                            // to 24 cover weeks starting before today plus 7, 14,
                                            // 21 and 28 days.
                                            DateTime startOfWeek = dueTime.Date.AddDays(((int)dueTime.DayOfWeek) * -1); // align closest week start
                                            if (startOfWeek <= DateTime.Now.Date)
                                                group = taskListView.Groups[15 + (((int)dueTime.DayOfWeek + 6 - firstDayOfWeek) % 7)];
                                            else if (startOfWeek < DateTime.Now.Date.AddDays(7))
                                                group = taskListView.Groups[21];
                                            else if (startOfWeek < DateTime.Now.Date.AddDays(14))
                                                group = taskListView.Groups[22];
                                            else if (startOfWeek < DateTime.Now.Date.AddDays(21))
                                                group = taskListView.Groups[23];
                                            else if (startOfWeek < DateTime.Now.Date.AddDays(28))
                                                group = taskListView.Groups[24];
                                            else
                                            {
                                                // Month bands compare the first day of the due month
                                                // with today plus 1 to 6 months. For a task due
                                                // September 15 with today June 20, September 1 is
                                                // first below June 20 + 3 months, which gives group
                                                // 27. After that come group 31 for the same year,
                                                // group 32 for next year and group 33 for later.
                                                DateTime startOfMonth = new DateTime(dueTime.Year, dueTime.Month, 1);
                                                if (startOfMonth < DateTime.Now.Date.AddMonths(1))
                                                    group = taskListView.Groups[25];
                                                else if (startOfMonth < DateTime.Now.Date.AddMonths(2))
                                                    group = taskListView.Groups[26];
                                                else if (startOfMonth < DateTime.Now.Date.AddMonths(3))
                                                    group = taskListView.Groups[27];
                                                else if (startOfMonth < DateTime.Now.Date.AddMonths(4))
                                                    group = taskListView.Groups[28];
                                                else if (startOfMonth < DateTime.Now.Date.AddMonths(5))
                                                    group = taskListView.Groups[29];
                                                else if (startOfMonth < DateTime.Now.Date.AddMonths(6))
                                                    group = taskListView.Groups[30];
                                                else if (dueTime.Year == DateTime.Now.Year)
                                                    group = taskListView.Groups[31];
                                                else if (dueTime.Year == DateTime.Now.Year + 1)
                                                    group = taskListView.Groups[32];
                                                else
                                                    group = taskListView.Groups[33];
                                            }
                                        }
                                    }

                                    if (item.Group != group)
                                        item.Group = group;
                                }
                            }
                            else if (groupColumn.Trim().ToLower() == "rate")
                            {
                                foreach (ListViewItem item in items)
                                {
                                    var t = (LinqTask)item.Tag;
                                    // A null rate is treated as an empty string. Groups are keyed
                                    // by the trimmed, lowercased rate, and a missing group is
                                    // created with the untrimmed rate in its header and appended
                                    // at the end. This loop never pumps messages and always
                                    // reassigns the group.
                                    var rate = t.Rate ?? "";

                                    var group = taskListView.Groups[rate.Trim().ToLower()];
                                    if (group == null)
                                    {
                                        group = new ListViewGroup(rate.Trim().ToLower(), "Rate: " + rate);
                                        taskListView.Groups.Add(group);
                                    }

                                    item.Group = group;
                                }
                            }
                            else if (groupColumn.Trim().ToLower() == "computer" || groupColumn.Trim().ToLower() == "process" || groupColumn.Trim().ToLower() == "window" || activeProfile.CustomFields.GetNames().Trim().ToLower().Contains(groupColumn.Trim().ToLower()))
                            {
                                List<string> strGroups = null;

                                if (groupColumn.Trim().ToLower() == "computer")
                                    strGroups = new List<string>((from task in activeProfile.Tasks where task.Computer != null orderby task.Computer select task.Computer).Distinct());
                                else if (groupColumn.Trim().ToLower() == "process")
                                    strGroups = new List<string>((from task in activeProfile.Tasks where task.Process != null orderby task.Process select task.Process).Distinct());
                                else if (groupColumn.Trim().ToLower() == "window")
                                    strGroups = new List<string>((from task in activeProfile.Tasks where task.Window != null orderby task.Window select task.Window).Distinct());
                                else
                                    strGroups = activeProfile.GetDistinctCustomValues(groupColumn);

                                // An empty-string group is always present, so tasks without a
                                // value still have somewhere to go.
                                if (!strGroups.Contains(""))
                                    strGroups.Add("");

                                // Groups whose Tag is no longer a current value are removed. z
                                // only advances when nothing was removed, because RemoveAt shifts
                                // the next group into position z.
                                for (int z = 0; z < taskListView.Groups.Count; )
                                {
                                    if (!strGroups.Contains((string)taskListView.Groups[z].Tag))
                                        taskListView.Groups.RemoveAt(z);
                                    else
                                        z++;
                                }

                                // A missing group is inserted at position z, so the group order
                                // follows strGroups. Lookup uses the trimmed value as the key,
                                // while Tag keeps the untrimmed value for the removal pass. For
                                // example, with values "A", "B" and "" and only "B" present, "A"
                                // goes in at 0 and "" at 2.
                                for (int z = 0; z < strGroups.Count; z++)
                                {
                                    string strGroup = strGroups[z];

                                    if (taskListView.Groups[strGroup.Trim()] == null)
                                    {
                                        ListViewGroup listGroup = new ListViewGroup(strGroup.Trim(), groupColumn + ": " + strGroup);
                                        listGroup.Tag = strGroup;
                                        taskListView.Groups.Insert(z, listGroup);
                                    }
                                }

                                foreach (ListViewItem item in items)
                                {
                                    if (doEvents)
                                        Application.DoEvents(); // without this, we will not receive messages while the list view is being updated, causing user interaction (via list view) to freeze

                                    LinqTask t = (LinqTask)item.Tag;
                                    // The first display value for the group column, trimmed, is
                                    // the key of the group the row belongs to.
                                    string strGroup = t.GetDisplayValuesByNames(groupColumn)[0];

                                    if (item.Group != taskListView.Groups[strGroup.Trim()])
                                        item.Group = taskListView.Groups[strGroup.Trim()];
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Ends the nested update even after an early return or an exception, so
                        // the counter in EndTaskListUpdate stays balanced.
                        EndTaskListUpdate();
                    }
                }
            }
            else
                GroupTasks();
        }

        /// <summary>
        /// Rebuilds the groups for the active profile's current group column.
        /// </summary>
        private void GroupTasks()
        {
            GroupTasks(Core.Config.GetActiveProfile().GroupColumn);
        }
    }
}
