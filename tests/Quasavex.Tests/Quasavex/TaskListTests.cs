/*
 * Drives the task list window through its private handlers and menu items by reflection, and
 * checks the sorters, the custom combo box and the egg timer directly. The constructor points the
 * application data path at a temporary folder. It installs a new Core.Config with one profile
 * holding two tasks, replaces every Core service, fills unset bitmaps and shows the window;
 * Dispose undoes these steps. The class is in the "Core" collection because it rewrites static
 * Core state, and xUnit does not run tests of one collection in parallel. Dialogs that a click
 * opens modally are answered by WhenShown, whose timer ticks inside the dialog's own message loop.
 * Pump spins the message loop for changes that the window makes after a delay.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The Task List window, driven through its own handlers under xvfb, and the rules its jobs
    /// rest on: sorting, grouping, merging and moving time, Export XML, the travel installation and
    /// the egg timer. Modal dialogs are answered by a timer that finds the open window.
    /// </summary>
    [Collection("Core")]
    public class TaskListTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "tasklist-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The static paths are kept so Dispose can restore them after tests that redirect the data
        /// or binaries path.
        /// </summary>
        private readonly string DataPath = Lib.ApplicationDataPath, BinariesPath = Lib.ApplicationBinariesPath;
        private readonly Profile Work;
        private readonly Task Coding, Meeting;
        private readonly TaskList List;

        public TaskListTests()
        {
            Directory.CreateDirectory(Folder);
            Lib.ApplicationDataPath = Folder;
            // A new Config per test keeps one test's profiles, views and options from leaking into
            // the next one through the static Core.Config.
            Core.Config = new Config { NotePrompt = 0, AutomaticallyCheckForUpdates = false };
            Work = Profile.CreateWithDefaults("Work");
            Work.Tasks.Add(Coding = new Task { Name = "Coding" });
            Work.Tasks.Add(Meeting = new Task { Name = "Meeting" });
            Core.Config.Profiles.Add(Work);
            Core.Config.ActiveProfile = "Work";
            // Blank pictures stand in for the Graphics folder, so the window loads as installed.
            Core.ResourceDamage = false;
            // Only public static Bitmap fields that are still null get a blank 16 by 16 picture,
            // so pictures already loaded stay as they are.
            foreach (var picture in typeof(GraphicsCache).GetFields().Where(f => f.FieldType == typeof(System.Drawing.Bitmap) && f.GetValue(null) == null))
                picture.SetValue(null, new System.Drawing.Bitmap(16, 16));
            // New instances replace whatever a previous test left in Core's static service slots
            // before the window is built.
            Core.Timing = new Timing();
            Core.SelectionExchange = new SelectionExchange();
            Core.BackgroundFocusMonitor = new BackgroundFocusMonitor();
            Core.BackgroundFullScreenMonitor = new BackgroundFullScreenMonitor();
            Core.BackgroundCaltevanUpdate = new BackgroundCaltevanUpdate();
            Core.BackgroundUpdateCheck = new BackgroundUpdateCheck();
            Core.BackgroundSave = new BackgroundSave();
            List = new TaskList();
            Core.TaskList = List;
            List.Show();
            // DoEvents lets the window handle the messages queued by Show before the tests read
            // its controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // A test such as the timing one may leave timing running; it is stopped while the
            // window still exists.
            if (Core.Timing.IsTiming)
                Core.Timing.StopTiming();
            // Core.TaskList is cleared before the window closes and is disposed.
            Core.TaskList = null;
            List.Close();
            List.Dispose();
            Lib.ApplicationDataPath = DataPath;
            Lib.ApplicationBinariesPath = BinariesPath;
            // An IOException, such as a file still in use, leaves the folder behind instead of
            // failing the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        #region Helpers

        private T Field<T>(string name) => Field<T>(List, name);

        /// <summary>
        /// The lookup covers only non-public instance fields, which is how the designer declares
        /// controls; a wrong name makes GetField return null, and the call then throws.
        /// </summary>
        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// The method is chosen by name, by parameter count and by each argument fitting its
        /// parameter type; a null argument fits any parameter. Single throws if no overload or more
        /// than one passes. For example, Call("SetProfile", Work) needs exactly one one-parameter
        /// SetProfile that accepts a Profile.
        /// </summary>
        private object Call(string method, params object[] args) =>
            typeof(TaskList).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok))
                .Invoke(List, args);

        /// <summary>
        /// PerformClick raises the item's Click handlers as a user's click would, including any
        /// modal dialog they open.
        /// </summary>
        private void Click(string menuItem) => Field<ToolStripItem>(menuItem).PerformClick();

        /// <summary>
        /// Runs the answer on the first visible window of type T that the modal call opens.
        /// </summary>
        private static void WhenShown<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            // A Windows Forms timer ticks through the message loop, so it still fires while a
            // modal dialog's ShowDialog loop is running.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Without `which`, any visible form of type T matches; callers that look for a
                // plain Form pass it to exclude the task list itself.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null) return;
                // The timer is stopped and disposed before the answer runs, so each registration
                // answers only one window. An answer that registers a further WhenShown starts a
                // separate timer.
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        private static void Pump(Func<bool> until)
        {
            // At most 200 rounds of 25 ms, about five seconds. If the condition is still false,
            // Pump returns anyway and the caller's next assertion reports the failure.
            for (var i = 0; i < 200 && !until(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
        }

        private ListView Tasks => Field<ListView>("taskListView");
        private ListView Times => Field<ListView>("timeListView");

        private ListViewItem TaskItem(Task task) => Tasks.Items.Cast<ListViewItem>().Single(item => item.Tag == task);

        private void Select(params Task[] tasks)
        {
            // Every row is set, so tasks not passed in are deselected.
            foreach (ListViewItem item in Tasks.Items)
                item.Selected = tasks.Contains((Task)item.Tag);
            // The window passes a selection on after a short delay.
            Pump(() => Core.SelectionExchange.SelectedTasks.Count() == tasks.Length);
        }

        private static Time Segment(Task task, DateTime start, TimeSpan length, string notes = null)
        {
            // The Time is appended and returned, so tests can later check that the same object was
            // moved or kept.
            var time = new Time { StartTime = start, EndTime = start + length, Notes = notes };
            task.Time.Add(time);
            return time;
        }

        /// <summary>
        /// Shows all time of the listed tasks in the time pane.
        /// </summary>
        private void ShowAllTime()
        {
            // Clearing ShowTime first gives ToggleTime a known starting state, whatever an earlier
            // action left in the option.
            Core.Config.ShowTime = false;
            Call("ToggleTime");
            Select(Work.Tasks.ToArray());
            // SetTimeTasks runs after the selection has been passed on, so the time pane is loaded
            // from all the profile's tasks.
            Call("SetTimeTasks");
        }

        #endregion

        #region Rules

        /// <summary>
        /// The tags of items of a list view with the given Sorting, in the sorter's order.
        /// </summary>
        private static object[] Sorted(System.Collections.IComparer sorter, SortOrder order, params object[] tags)
        {
            // The items are added to a list view with the requested Sorting, so each item belongs
            // to a view the comparer can reach. The sort itself runs on a plain list with the
            // sorter's Compare.
            var view = new ListView { Sorting = order };
            view.Items.AddRange(tags.Select(tag => new ListViewItem { Tag = tag }).ToArray());
            var items = view.Items.Cast<ListViewItem>().ToList();
            items.Sort(sorter.Compare);
            return items.Select(item => item.Tag).ToArray();
        }

        [Fact]
        public void TaskSorterComparesTimesByLengthAndCustomNumbersAsNumbers()
        {
            Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromMinutes(90));
            Segment(Meeting, DateTime.Today.AddHours(11), TimeSpan.FromMinutes(20));
            Coding.CustomValues["Ticket"] = "10";
            Meeting.CustomValues["Ticket"] = "9";
            // Coding's 90 minutes beat Meeting's 20, so a descending sort puts Coding first,
            // although Meeting was passed in first.
            var byTime = Sorted(new TaskSorter { Column = "Time" }, SortOrder.Descending, Meeting, Coding);
            Assert.Equal(new[] { Coding, Meeting }, byTime);
            // As strings "10" would sort before "9"; Meeting ("9") first shows that the custom
            // values are compared as numbers.
            var byTicket = Sorted(new TaskSorter { Column = "Ticket" }, SortOrder.Ascending, Coding, Meeting);
            Assert.Equal(new[] { Meeting, Coding }, byTicket);
        }

        [Fact]
        public void TaskSorterPutsTasksWithoutADueDateFirst()
        {
            Meeting.Due = DateTime.Today;
            // Only Meeting has a due date; an ascending sort still puts Coding, which has none,
            // first.
            var byDue = Sorted(new TaskSorter { Column = "Due" }, SortOrder.Ascending, Meeting, Coding);
            Assert.Equal(new[] { Coding, Meeting }, byDue);
        }

        [Fact]
        public void TimeSorterOrdersByLengthThenStart()
        {
            // Entry i starts at 10 - i hours, giving 30 min at 10:00, 5 min at 9:00 and 30 min at
            // 8:00. By length the 5 minute entry comes first, and the two 30 minute entries are
            // ordered by start: 8:00 (pairs[2]) before 10:00 (pairs[0]).
            var pairs = new[] { TimeSpan.FromMinutes(30), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(30) }
                .Select((length, i) => new TaskTimePair { Task = Coding, Time = Segment(Coding, DateTime.Today.AddHours(10 - i), length) }).ToArray();
            var byLength = Sorted(new TimeSorter { Column = "Length" }, SortOrder.Ascending, pairs.Cast<object>().ToArray());
            Assert.Equal(new[] { pairs[1], pairs[2], pairs[0] }, byLength);
        }

        #endregion

        #region Tasks

        [Fact]
        public void QuickTaskEntryCreatesATask()
        {
            var taskName = Field<ToolStripTextBox>("taskName");
            // The Enter handler runs before the text is set, as when focus reaches the box; the
            // KeyUp with Enter then commits the name.
            Call("taskName_Enter", taskName, EventArgs.Empty);
            taskName.Text = "Write report";
            Call("taskName_KeyUp", taskName, new KeyEventArgs(Keys.Enter));
            var task = Assert.Single(Work.Tasks, t => t.Name == "Write report");
            Assert.Contains(Tasks.Items.Cast<ListViewItem>(), item => item.Tag == task);
        }

        [Fact]
        public void DeleteTasksRemovesTheSelectedTasksAfterTheWarning()
        {
            Select(Meeting);
            // The answer is registered before the click, because the click blocks until the
            // warning dialog closes.
            WhenShown<WarningDialog>(dialog => Field<Button>(dialog, "ok").PerformClick());
            Click("deleteTasksToolStripMenuItem");
            Assert.Equal(new[] { Coding }, Work.Tasks);
            Assert.Equal(new[] { "Coding" }, Tasks.Items.Cast<ListViewItem>().Select(item => item.Text));
        }

        [Fact]
        public void SetCompleteAtLatestTimeEntryCompletesAndChecksTheTask()
        {
            // The entry ends at 10:00 today, which the completion date must equal.
            var end = Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromHours(1)).EndTime;
            Select(Coding);
            Click("setCompleteAtLatestTimeEntryToolStripMenuItem");
            Assert.Equal(end, Coding.Complete);
            Assert.True(TaskItem(Coding).Checked);
        }

        [Fact]
        public void FocusTasksListsOnlyTheSelectedTasks()
        {
            Select(Coding);
            Click("focusTasksToolStripMenuItem");
            Assert.Equal(new[] { Coding }, Tasks.Items.Cast<ListViewItem>().Select(item => item.Tag));
            // A second click turns focusing off again, so both tasks are listed.
            Click("focusTasksToolStripMenuItem");
            Assert.Equal(2, Tasks.Items.Count);
        }

        [Fact]
        public void ProfileMenuSwitchesToTheOtherProfilesTasks()
        {
            var home = Profile.CreateWithDefaults("Home");
            home.Tasks.Add(new Task { Name = "Garden" });
            Core.Config.Profiles.Add(home);
            // UpdateProfileList rebuilds the profile menu so that the new profile has an item to
            // click.
            List.UpdateProfileList();
            Field<ToolStripMenuItem>("profileToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Home").PerformClick();
            Assert.Same(home, Core.Config.GetActiveProfile());
            Assert.Equal(new[] { "Garden" }, Tasks.Items.Cast<ListViewItem>().Select(item => item.Text));
        }

        [Fact]
        public void RenamingARowRenamesTheTask()
        {
            // The handler gets the row index and the new label, as after an edit in place.
            Call("taskListView_AfterLabelEdit", Tasks, new LabelEditEventArgs(TaskItem(Meeting).Index, "Stand-up"));
            Assert.Equal("Stand-up", Meeting.Name);
        }

        [Fact]
        public void PasteTasksFromClipboardCreatesOneTaskPerLine()
        {
            // The two CRLF-separated lines become two tasks; names are compared sorted, so the
            // order of insertion is not checked.
            Clipboard.SetText("Review\r\nDeploy");
            Click("pasteTasksFromClipboardToolStripMenuItem");
            Assert.Equal(new[] { "Coding", "Deploy", "Meeting", "Review" }, Work.Tasks.Select(t => t.Name).OrderBy(n => n));
            Assert.Equal(4, Tasks.Items.Count);
        }

        [Fact]
        public void MoveTasksToProfileMovesTheSelectedTasks()
        {
            var home = Profile.CreateWithDefaults("Home");
            Core.Config.Profiles.Add(home);
            List.UpdateProfileList();
            Segment(Meeting, DateTime.Today.AddHours(9), TimeSpan.FromHours(1));
            // With all time shown, Meeting's entry is in the time pane before the move; the pane
            // being empty afterwards shows that the moved task's time left with it.
            ShowAllTime();
            Select(Meeting);
            Field<ToolStripMenuItem>("moveTasksToProfileToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Home").PerformClick();
            Assert.Equal(new[] { Meeting }, home.Tasks);
            Assert.Equal(new[] { Coding }, Work.Tasks);
            Assert.Empty(Times.Items);
        }

        [Fact]
        public void DeleteProfileSwitchesToTheRemainingProfile()
        {
            var home = Profile.CreateWithDefaults("Home");
            Core.Config.Profiles.Add(home);
            List.UpdateProfileList();
            // Work is made active, so the delete command removes it and leaves Home as the only
            // and active profile.
            Call("SetProfile", Work);
            WhenShown<WarningDialog>(dialog => Field<Button>(dialog, "ok").PerformClick());
            Click("deleteProfileToolStripMenuItem");
            Assert.Equal(new[] { home }, Core.Config.Profiles);
            Assert.Same(home, Core.Config.GetActiveProfile());
        }

        #endregion

        #region View

        [Fact]
        public void ClickingAColumnHeaderSortsAndAgainReverses()
        {
            Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromMinutes(10));
            Segment(Meeting, DateTime.Today.AddHours(10), TimeSpan.FromMinutes(50));
            // Column 1 is Time (the default columns are Name and Time). The first click sorts
            // ascending, 10 minutes before 50; the second click on the same column reverses, and
            // the profile stores the column and the descending order.
            Call("taskListView_ColumnClick", Tasks, new ColumnClickEventArgs(1));
            Assert.Equal(new[] { Coding, Meeting }, Tasks.Items.Cast<ListViewItem>().Select(item => item.Tag));
            Call("taskListView_ColumnClick", Tasks, new ColumnClickEventArgs(1));
            Assert.Equal(new[] { Meeting, Coding }, Tasks.Items.Cast<ListViewItem>().Select(item => item.Tag));
            Assert.Equal(("Time", SortOrder.Descending), (Work.SortColumn, Work.SortOrder));
        }

        [Fact]
        public void GroupingByACustomFieldPutsEachTaskInItsValuesGroup()
        {
            Work.CustomFields.Add(new CustomField { Name = "Client" });
            Coding.CustomValues["Client"] = "Acme";
            Meeting.CustomValues["Client"] = "Globex";
            // As after the profile dialog: the profile is applied again with its new field.
            typeof(TaskList).GetField("ProfileDirty", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(List, true);
            Call("SetProfile", Work);
            // The menu item is matched by its Tag, the field name, rather than by its text.
            Field<ToolStripMenuItem>("groupTasksToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(item => "Client".Equals(item.Tag)).PerformClick();
            Assert.Equal("Client", Work.GroupColumn);
            Assert.Equal("Client: Acme", TaskItem(Coding).Group.Header);
            Assert.Equal("Client: Globex", TaskItem(Meeting).Group.Header);
            // A group column stored empty lists the tasks ungrouped.
            Work.GroupColumn = "";
            typeof(TaskList).GetField("ProfileDirty", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(List, true);
            Call("SetProfile", Work);
            Assert.Null(TaskItem(Coding).Group);
        }

        [Fact]
        public void ColumnMenuAddsAndRemovesAColumn()
        {
            // The menu item toggles the Notes column both in the view and in the profile's column
            // list.
            Click("notesToolStripMenuItem");
            Assert.Contains("Notes", Tasks.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Contains(Work.Columns, c => c.Name == "Notes");
            Click("notesToolStripMenuItem");
            Assert.DoesNotContain("Notes", Tasks.Columns.Cast<ColumnHeader>().Select(c => c.Text));
        }

        [Fact]
        public void SearchListsOnlyMatchingTasks()
        {
            Work.Tasks.Add(new Task { Name = "Admin" });
            Work.Tasks.Add(new Task { Name = "Budget" });
            // The search box is opened and its Enter handler run before typing, as a user would.
            Call("Search");
            var search = Field<ToolStripTextBox>("search");
            Call("search_Enter", search, EventArgs.Empty);
            search.Text = "meet";
            // Filtering takes effect after a delay, so the test pumps until one row is left. Of
            // Coding, Meeting, Admin and Budget only Meeting contains "meet", ignoring case.
            Pump(() => Tasks.Items.Count == 1);
            Assert.Equal(new[] { Meeting }, Tasks.Items.Cast<ListViewItem>().Select(item => item.Tag));
        }

        [Fact]
        public void SaveViewAndDeleteView()
        {
            // The input box gets the view name and is confirmed through its OK button.
            WhenShown<InputBox>(box =>
            {
                Field<TextBox>(box, "input").Text = "Mine";
                Field<Button>(box, "ok").PerformClick();
            });
            Click("saveViewToolStripMenuItem");
            var view = Field<ToolStripComboBox>("view");
            Assert.Contains(Work.Views, v => v.Name == "Mine");
            // Setting the combo's text picks the saved view that the delete command removes.
            view.ComboBox.Text = "Mine";
            Click("deleteViewToolStripMenuItem");
            Assert.DoesNotContain(Work.Views, v => v.Name == "Mine");
        }

        [Fact]
        public void KeepOnTopSetsTheWindowAndTheOption()
        {
            Click("keepTaskListOnTopOfOtherWindowsToolStripMenuItem");
            Assert.True(List.TopMost);
            Assert.True(Core.Config.TaskListOnTop);
        }

        #endregion

        #region Time

        [Fact]
        public void StartAndStopTimingFromTheTimeMenu()
        {
            Select(Coding);
            Click("startTimingToolStripMenuItem");
            Assert.True(Core.Timing.IsTiming);
            Assert.Same(Coding, Core.Timing.Task);
            // Stopping records exactly one time entry on the task being timed.
            Click("stopTimingToolStripMenuItem");
            Assert.False(Core.Timing.IsTiming);
            Assert.Single(Coding.Time);
        }

        [Fact]
        public void LastMonthShowsLastMonthsDates()
        {
            Click("lastMonthToolStripMenuItem");
            // Today's month's first day minus one month is the first day of last month, including
            // January to December of the previous year. Adding a month and going back a day gives
            // that month's last day, whether it has 28 or 31 days.
            var first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            Assert.Equal(first, Field<DateTimePicker>("timeFrom").Value.Date);
            Assert.Equal(first.AddMonths(1).AddDays(-1), Field<DateTimePicker>("timeTo").Value.Date);
            Assert.True(Core.Config.ShowTime);
        }

        [Fact]
        public void QuicklyAddTimeAddsTheLengthEndingNow()
        {
            Select(Coding);
            WhenShown<TimeSpanDialog>(dialog =>
            {
                dialog.Value = TimeSpan.FromMinutes(25);
                Field<Button>(dialog, "ok").PerformClick();
            });
            Click("quicklyAddTimeToolStripMenuItem");
            var time = Assert.Single(Coding.Time);
            Assert.Equal(TimeSpan.FromMinutes(25), time.Duration);
            // The 25 minutes end at the moment of adding, so the end lies within the last minute.
            Assert.InRange(time.EndTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
            // Sub-item 1 is the Time column, shown as hours:minutes:seconds.
            Assert.Equal("0:25:00", TaskItem(Coding).SubItems[1].Text);
        }

        [Fact]
        public void DeleteTimeRemovesTheSelectedEntry()
        {
            Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromHours(1));
            ShowAllTime();
            Times.Items[0].Selected = true;
            WhenShown<WarningDialog>(dialog => Field<Button>(dialog, "ok").PerformClick());
            Click("deleteTimeToolStripMenuItem");
            Assert.Empty(Coding.Time);
            Assert.Empty(Times.Items);
        }

        [Fact]
        public void MergeTimeKeepsTheSummedLengthEndingAtTheLatestEnd()
        {
            // Two entries of 60 and 30 minutes are merged: 9:00 to 10:00 with notes "first" and
            // 13:00 to 13:30 with notes "second".
            Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromHours(1), "first");
            Segment(Coding, DateTime.Today.AddHours(13), TimeSpan.FromMinutes(30), "second");
            ShowAllTime();
            foreach (ListViewItem item in Times.Items)
                item.Selected = true;
            Click("mergeTimeToolStripMenuItem");
            var merged = Assert.Single(Coding.Time);
            // The merged entry keeps the later end, 13:30, with the summed 90 minutes, so it
            // starts at 12:00; the notes are joined with a blank line.
            Assert.Equal(DateTime.Today.AddHours(13.5), merged.EndTime);
            Assert.Equal(TimeSpan.FromMinutes(90), merged.Duration);
            Assert.Equal("first\r\n\r\nsecond", merged.Notes);
        }

        [Fact]
        public void MoveTimeMovesTheEntryToTheChosenTask()
        {
            var time = Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromHours(1));
            ShowAllTime();
            Times.Items[0].Selected = true;
            WhenShown<SelectTaskDialog>(dialog =>
            {
                // The list box holds Task objects, so the target task itself is selected.
                Field<ListBox>(dialog, "tasks").SelectedItem = Meeting;
                Field<Button>(dialog, "ok").PerformClick();
            });
            Click("moveTimeToolStripMenuItem");
            Assert.Empty(Coding.Time);
            Assert.Same(time, Assert.Single(Meeting.Time));
        }

        /// <summary>
        /// Drops the time list's selected entries on a task's row with the given key state.
        /// </summary>
        private void DropTimeOn(Task task, KeyState keyState)
        {
            // The selected time rows travel wrapped in a DragTime inside the DataObject, as a real
            // drag would carry them.
            var data = new DataObject(new DragTime { ListViewItems = Times.SelectedItems.Cast<ListViewItem>().ToArray() });
            var item = TaskItem(task);
            // DragEventArgs takes screen coordinates; the point is 5 px into the row and at its
            // vertical middle, so it falls on the target task's row.
            var point = Tasks.PointToScreen(new System.Drawing.Point(item.Bounds.Left + 5, item.Bounds.Top + item.Bounds.Height / 2));
            // The key state is passed as the integer mask; Copy and Move are allowed, and the
            // effect starts as None.
            var drag = new DragEventArgs(data, (int)keyState, point.X, point.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
            // DragEnter runs first, as in a real drag, before the drop is handled.
            Call("taskListView_DragEnter", Tasks, drag);
            Call("taskListView_DragDrop", Tasks, drag);
        }

        [Fact]
        public void DroppingTimeOnATaskMovesIt()
        {
            var time = Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromHours(1));
            ShowAllTime();
            Times.Items[0].Selected = true;
            // A plain left-button drop moves the same Time object to the other task.
            DropTimeOn(Meeting, KeyState.MK_LBUTTON);
            Assert.Empty(Coding.Time);
            Assert.Same(time, Assert.Single(Meeting.Time));
        }

        [Fact]
        public void DroppingTimeWithCtrlCopiesIt()
        {
            var time = Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromHours(1));
            ShowAllTime();
            Times.Items[0].Selected = true;
            // With Ctrl held the entry stays on Coding, and Meeting gets a new Time with the same
            // start and end.
            DropTimeOn(Meeting, KeyState.MK_LBUTTON | KeyState.MK_CONTROL);
            Assert.Same(time, Assert.Single(Coding.Time));
            var copy = Assert.Single(Meeting.Time);
            Assert.NotSame(time, copy);
            Assert.Equal((time.StartTime, time.EndTime), (copy.StartTime, copy.EndTime));
        }

        [Fact]
        public void RightDraggedTimeAsksThroughTheMenu()
        {
            Segment(Coding, DateTime.Today.AddHours(9), TimeSpan.FromHours(1));
            ShowAllTime();
            Times.Items[0].Selected = true;
            // A right-button drop only opens the context menu; nothing moves or copies until one
            // of its items is clicked.
            DropTimeOn(Meeting, KeyState.MK_RBUTTON);
            Assert.True(Field<ContextMenuStrip>("dragTimeContextMenu").Visible);
            Assert.Single(Coding.Time);
            Click("copyTimeIntoThisTaskToolStripMenuItem");
            Assert.Single(Meeting.Time);
        }

        #endregion

        #region File

        [Fact]
        public void ExportXmlWritesTheProfilesTasksWithAllTheirTime()
        {
            Coding.Notes = "Refactor";
            // The entry runs from 9:00 for two hours, so the exported end attribute must read
            // 11:00 of the same day.
            Segment(Coding, new DateTime(2024, 3, 4, 9, 0, 0), TimeSpan.FromHours(2), "morning");
            var file = Path.Combine(Folder, "export.xml");
            var dialog = Field<SaveFileDialog>("exportXmlFileDialog");
            dialog.FileName = file;
            // Mono's file dialog is a form of its own; its Save button takes the FileName set above.
            WhenShown<Form>(form =>
            {
                // Buttons are searched among the dialog's controls and their direct children, with
                // the mnemonic "&" removed from the text.
                form.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                // The options window opens only after the file dialog is accepted, so its answer
                // is registered from inside the first one.
                WhenShown<ExportXml>(options =>
                {
                    // Every radio button whose text starts with "All" is checked, so all tasks and
                    // all their time are exported.
                    options.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<RadioButton>()).Where(r => r.Text.StartsWith("All")).ToList().ForEach(r => r.Checked = true);
                    options.AcceptButton.PerformClick();
                });
            }, form => form != List);
            Click("exportXMLToolStripMenuItem");
            var tasks = XDocument.Load(file).Root.Elements("task").ToList();
            Assert.Equal(new[] { "Coding", "Meeting" }, tasks.Select(t => (string)t.Attribute("name")));
            Assert.Equal("Refactor", (string)tasks[0].Element("notes"));
            var time = Assert.Single(tasks[0].Elements("time"));
            Assert.Equal("morning", time.Value);
            Assert.Equal(new DateTime(2024, 3, 4, 11, 0, 0), DateTime.Parse((string)time.Attribute("end")));
        }

        [Fact]
        public void TravelSetupIsFoundByTheRemovableDriveSearch()
        {
            // An empty Quasavex.exe in a program folder, set as the binaries path, gives
            // CopyProgram a file to copy to the travel folder.
            var program = Directory.CreateDirectory(Path.Combine(Folder, "program")).FullName;
            File.WriteAllText(Path.Combine(program, "Quasavex.exe"), "");
            Lib.ApplicationBinariesPath = program;
            var travel = Path.Combine(Folder, "stick", "Quasavex");
            TravelSetup.CopyProgram(travel);
            // The transfer reports through an InfoDialog, which is closed as soon as it shows.
            WhenShown<InfoDialog>(info => info.Close());
            List.TransferConfigurationToRemovableDrive(travel);
            // The single result shows that the search, called with null as its first argument,
            // reached the travel folder's config.gsc2.
            var found = (List<FileInfo>)Call("SearchRemovableDrives", null, "config.gsc2");
            Assert.Equal(Path.Combine(travel, "config.gsc2"), Assert.Single(found).FullName);
            Assert.True(File.Exists(Path.Combine(travel, "Quasavex.exe")));
            // Loading the copied config back proves that the profile and its tasks were written,
            // not just the file created.
            var copied = (Config)Lib.LoadObject(found[0].FullName, typeof(Config));
            Assert.Equal(new[] { "Coding", "Meeting" }, copied.Profiles.Single().Tasks.Select(t => t.Name));
        }

        #endregion

        #region Custom combo box

        [Fact]
        public void CustomComboBoxDropsDownItsControlInsteadOfTheList()
        {
            using (var form = new Form())
            {
                // DropSize becomes the size of the dropped-down control, as the assertion on
                // control.Size checks.
                var combo = new CustomComboBox { DropSize = new System.Drawing.Size(300, 200) };
                var control = new Panel();
                combo.DropDownControl = control;
                int opened = 0, closed = 0;
                combo.DropDown += (s, e) => opened++;
                combo.DropDownClosed += (s, e) => closed++;
                form.Controls.Add(combo);
                form.Show();
                combo.ShowDropDown();
                Assert.True(control.Visible);
                // The control is shown instead of the native list, so DroppedDown stays false
                // while DropDown has still fired once.
                Assert.False(combo.DroppedDown);
                Assert.Equal((1, new System.Drawing.Size(300, 200)), (opened, control.Size));
                combo.HideDropDown();
                // The closed event comes after the hide call, so the test pumps until it has fired
                // once.
                Pump(() => closed == 1);
                Assert.False(control.Visible);
            }
        }

        #endregion

        #region Egg timer

        [Fact]
        public void EggTimerAlertsWithThePresetsTextAtZero()
        {
            string alert = null;
            WhenShown<InfoDialog>(info =>
            {
                alert = Field<Label>(info, "message").Text;
                info.Close();
            });
            // The one-second preset reaches zero during the pump, and the alert dialog's message
            // label is read before the dialog is closed.
            using (var eggTimer = new EggTimerDisplay { Preset = new EggTimerPreset { Name = "Tea", Length = TimeSpan.FromSeconds(1), Alert = "The tea is ready" } })
            {
                eggTimer.Show();
                Pump(() => alert != null);
            }
            Assert.Equal("The tea is ready", alert);
        }

        #endregion

        [Fact]
        public void ListsTheTasksOfTheActiveProfile()
        {
            // Names are compared sorted, since the list's order is not fixed here; a new profile
            // shows just the Name and Time columns.
            Assert.Equal(new[] { "Coding", "Meeting" }, Tasks.Items.Cast<ListViewItem>().Select(item => item.Text).OrderBy(t => t));
            Assert.Equal(new[] { "Name", "Time" }, Tasks.Columns.Cast<ColumnHeader>().Select(c => c.Text));
        }
    }
}
