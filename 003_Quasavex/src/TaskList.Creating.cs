using PieChart;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Quasavex
{
	public partial class TaskList : Form
	{
		private object CheckingOperation = new object();
		private object GroupingOperation = new object();
		
		private bool ProfileDirty = true;
		
		private bool ReportTaskSelectionChanges = true;
		
		private DateTimePicker timeFrom = new DateTimePicker();
		private DateTimePicker timeTo = new DateTimePicker();
		
		public TaskList()
		{
			InitializeComponent();
		}
		
		public Task SelectedTask {
			get {
				// The focused item wins over the selection, so with several items selected this
				// returns the focused one, not necessarily the first selected.
				if (taskListView.FocusedItem != null)
					return (Task)taskListView.FocusedItem.Tag;
				else if (taskListView.SelectedItems.Count > 0)
					return (Task)taskListView.SelectedItems[0].Tag;
				else
					return null;
			}
		}
		
		public void NotifyTaskCreated(Profile p, Task t)
		{
			Profile profile = Core.Config.GetActiveProfile();
			if (p == profile)
				GroupTaskItems(InductTask(t));
		}
		
		public void SelectTasks(params Task[] tasks)
		{
			try {
				taskListView.SelectedItems.Clear();
				
				ListViewItem li = null;
				// Each match is selected inside the Single predicate, so only the first item
				// tagged with each task is selected. A task with no item makes Single throw
				// InvalidOperationException, which abandons the rest of the selection silently.
				foreach (Task task in tasks)
					li = taskListView.Items.Cast<ListViewItem>().Where(i => (Task)i.Tag == task).Take(1).Single(i => {
						i.Selected = true;
						return true;
					});
				
				// With an empty task array li stays null and this throws NullReferenceException,
				// which the InvalidOperationException handler does not catch.
				li.EnsureVisible();
				
				taskListView.Focus();
				// Focus is set after selection so the focused item, which SelectedTask prefers, is
				// the last task requested.
				taskListView.FocusedItem = li;
			}
			catch (InvalidOperationException) {
				return;
			}
		}
		
		public void TransferConfigurationToRemovableDrive()
		{
			// A null result means the dialog was cancelled. An empty string means no drive was
			// chosen, and it becomes null so the installation search runs.
			string path = TravelInstallationLocationDialog.ShowSelectDialog(this);
			if (path == null)
				return;
			else if (path == "")
				TransferConfigurationToRemovableDrive(null);
			else
				TransferConfigurationToRemovableDrive(path);
		}
		
		public void TransferConfigurationToRemovableDrive(string path)
		{
			// With no progress window open, the transfer runs on the window's thread start
			// delegate and closes the window when done. With one already open, the work runs
			// directly on the caller's thread inside it.
			if (ProcessDialog.Window == null)
				ProcessDialog.NewWindow(this, "Travel Configuration Transfer", path == null ? "Looking for traveling Grindstone installations..." : "Preparing to transfer...", path != null ? new ThreadStart(() => { TransferConfigurationOnThisComputerToRemovableDrive(path); ProcessDialog.CloseWindow(); }) : new ThreadStart(() => { TransferConfigurationOnThisComputerToRemovableDrive(); ProcessDialog.CloseWindow(); }));
			else if (path == null)
				TransferConfigurationOnThisComputerToRemovableDrive();
			else
				TransferConfigurationOnThisComputerToRemovableDrive(path);
		}
		
		public void UnfocusTasks()
		{
			Core.Config.FocusedTasks.Remove(Core.Config.GetActiveProfile());
			ClearSearch();
			Search();
			RefreshTaskPaneInfo();
		}
		
		public void UpdateProfile()
		{
			Profile profile = Core.Config.GetActiveProfile();
			
			// The handler is detached while the index is set so the change does not fire
			// profile_SelectedIndexChanged. SetProfileFromDropDown below then applies the profile
			// once, whether or not the index changed.
			this.profile.SelectedIndexChanged -= new EventHandler(this.profile_SelectedIndexChanged);
			for (int i = 0; i < this.profile.ComboBox.Items.Count; i++) {
				if (profile.Name == (string)this.profile.ComboBox.Items[i]) {
					if (this.profile.ComboBox.SelectedIndex == i)
						break;
					this.profile.ComboBox.SelectedIndex = i;
					break;
				}
			}
			this.profile.SelectedIndexChanged += new EventHandler(this.profile_SelectedIndexChanged);
			
			this.SetProfileFromDropDown();
		}
		
		public void UpdateProfileList()
		{
			// Building the lists is retried up to 12 times, 250 ms apart, pumping messages between
			// attempts. Any exception counts, and the twelfth failure is rethrown, so the longest
			// wait is about 2.75 s.
			int tryCount = 12;
			while (true) {
				try {
					string[] names = Core.Config.Profiles.OrderBy(p => p.Name).Select(p => p.Name).ToArray();
					
					// Items before StaticProfileMenuItemCount are fixed menu entries. Only the
					// per-profile items after them are rebuilt.
					while (profileToolStripMenuItem.DropDownItems.Count > StaticProfileMenuItemCount)
						profileToolStripMenuItem.DropDownItems.RemoveAt(StaticProfileMenuItemCount);
					while (moveTasksToProfileToolStripMenuItem.DropDownItems.Count > 0)
						moveTasksToProfileToolStripMenuItem.DropDownItems.RemoveAt(0);
					while (moveTasksToProfileToolStripMenuItem1.DropDownItems.Count > 0)
						moveTasksToProfileToolStripMenuItem1.DropDownItems.RemoveAt(0);
					foreach (string name in names) {
						// An ampersand is doubled so menus show it literally instead of as a
						// mnemonic. The raw name is kept in Tag for lookups.
						ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem {
							Text = name.Replace("&", "&&"),
							Tag = name
						};
						toolStripMenuItem.Click += new EventHandler(selectProfileToolStripMenuItem_Click);
						profileToolStripMenuItem.DropDownItems.Add(toolStripMenuItem);
						
						ToolStripMenuItem moveToolStripMenuItem = new ToolStripMenuItem {
							Text = name.Replace("&", "&&"),
							Tag = name
						};
						moveToolStripMenuItem.Click += new EventHandler(moveTasksToProfileProfileToolStripMenuItem_Click);
						moveTasksToProfileToolStripMenuItem.DropDownItems.Add(moveToolStripMenuItem);
						
						ToolStripMenuItem moveToolStripMenuItem1 = new ToolStripMenuItem {
							Text = name.Replace("&", "&&"),
							Tag = name
						};
						moveToolStripMenuItem1.Click += new EventHandler(moveTasksToProfileProfileToolStripMenuItem_Click);
						moveTasksToProfileToolStripMenuItem1.DropDownItems.Add(moveToolStripMenuItem1);
					}
					// Moving needs a target other than the current profile, so the move menus are
					// disabled with one profile or none.
					moveTasksToProfileToolStripMenuItem.Enabled = moveTasksToProfileToolStripMenuItem1.Enabled = names.Length > 1;
					
					profile.Items.Clear();
					profile.Items.AddRange(names);
					var acsc = new AutoCompleteStringCollection();
					acsc.AddRange(names);
					profile.AutoCompleteCustomSource = acsc;
				}
				catch {
					if (--tryCount == 0) throw;
					Application.DoEvents();
					Thread.Sleep(250);
					continue;
				}
				break;
			}
		}
		
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (AboutDialog ad = new AboutDialog()) {
				ad.ShowDialog(this);
			}
		}
		
		private void askAQuestionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UserSubmission.ShowDialog(this, "Inquiry");
		}
		
		private void autoPilot_Click(object sender, EventArgs e)
		{
			ToggleAutoPilot();
		}
		
		private void autoPilotToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToggleAutoPilot();
		}
		
		private void AwayDialog_ProfileCreated(object sender, AwayDialog.ProfileCreatedEventArgs e)
		{
			UpdateProfileList();
		}
		
		private void AwayDialog_TaskCreated(object sender, AwayDialog.TaskCreatedEventArgs e)
		{
			Profile profile = Core.Config.GetActiveProfile();
			if (e.Profile == profile)
				GroupTaskItems(InductTask(e.Task));
		}
		
		private delegate void AwayDialog_TimeCreatedInvoker(object sender, AwayDialog.TimeCreatedEventArgs e);
		private void AwayDialog_TimeCreated(object sender, AwayDialog.TimeCreatedEventArgs e)
		{
			// Time events can arrive off the UI thread. They are marshalled back with a blocking
			// Invoke before any control is touched.
			if (this.InvokeRequired) {
				Invoke(new AwayDialog_TimeCreatedInvoker(AwayDialog_TimeCreated), new object[] { sender, e });
				return;
			}
			
			try {
				// A row is added only when the current moment falls in the shown date range, from
				// the start of timeFrom's day up to the end of timeTo's day. Also, either nothing
				// is selected or the task is among the selection.
				if (DateTime.Now >= timeFrom.Value.Date && DateTime.Now < timeTo.Value.Date.AddDays(1) && (taskListView.SelectedItems.Count == 0 || taskListView.SelectedItems.Cast<ListViewItem>().Where(i => (Task)i.Tag == e.Task).Count() > 0)) {
					DateTimeFormatInfo dtfi = Lib.Culture.DateTimeFormat;
					string startTime = e.Time.StartTime.ToString(dtfi.ShortDatePattern + " " + dtfi.LongTimePattern);
					// Days fold into hours so long durations do not wrap. For example, 1 day
					// 2:05:09 shows as 26:05:09 with ':' as the separator.
					string duration = (e.Time.Duration.Days * 24 + e.Time.Duration.Hours).ToString() + dtfi.TimeSeparator + e.Time.Duration.Minutes.ToString("00") + dtfi.TimeSeparator + e.Time.Duration.Seconds.ToString("00");
					ListViewItem li = new ListViewItem(new string[] { e.Task.Name.Trim(), startTime, duration });
					li.Tag = new TaskTimePair { Task = e.Task, Time = e.Time };
					li.ImageKey = "Time";
					timeListView.Items.Add(li);
				}
				RefreshTemporalColumns(e.Task);
			}
			catch (Exception x) {
				FatalErrorDialog.ShowDialog(x);
			}
		}
		
		private delegate void AwayDialog_TimeModifiedInvoker(object sender, AwayDialog.TimeModifiedEventArgs e);
		private void AwayDialog_TimeModified(object sender, AwayDialog.TimeModifiedEventArgs e)
		{
			if (this.InvokeRequired) {
				Invoke(new AwayDialog_TimeModifiedInvoker(AwayDialog_TimeModified), new object[] { sender, e });
				return;
			}
			
			try {
				DateTimeFormatInfo dtfi = Lib.Culture.DateTimeFormat;
				try {
					// A time with no row in the list throws InvalidOperationException from Single.
					// That is ignored here, and the temporal columns are still refreshed.
					ListViewItem li = timeListView.Items.Cast<ListViewItem>().Where(i => ((TaskTimePair)i.Tag).Time == e.Time).Take(1).Single();
					li.SubItems[1].Text = e.Time.StartTime.ToString(dtfi.ShortDatePattern + " " + dtfi.LongTimePattern);
					li.SubItems[2].Text = (e.Time.Duration.Days * 24 + e.Time.Duration.Hours).ToString() + dtfi.TimeSeparator + e.Time.Duration.Minutes.ToString("00") + dtfi.TimeSeparator + e.Time.Duration.Seconds.ToString("00");
				}
				catch (InvalidOperationException) {}
				RefreshTemporalColumns(e.Task);
			}
			catch (Exception x) {
				FatalErrorDialog.ShowDialog(x);
			}
		}
		
		private void BackgroundFocusMonitor_AutoPilotDisengaged(object sender, BackgroundFocusMonitor.AutoPilotDisengagedEventArgs e)
		{
			autoPilot.Checked = false;
			autoPilotToolStripMenuItem.Checked = false;
		}
		
		private void BackgroundFocusMonitor_AutoPilotEngaged(object sender, BackgroundFocusMonitor.AutoPilotEngagedEventArgs e)
		{
			autoPilot.Checked = true;
			autoPilotToolStripMenuItem.Checked = true;
		}
		
		private delegate void BackgroundFocusMonitor_AutoPilotTaskCreatedInvoker(object sender, BackgroundFocusMonitor.AutoPilotTaskCreatedEventArgs e);
		private void BackgroundFocusMonitor_AutoPilotTaskCreated(object sender, BackgroundFocusMonitor.AutoPilotTaskCreatedEventArgs e)
		{
			if (this.InvokeRequired) {
				Invoke(new BackgroundFocusMonitor_AutoPilotTaskCreatedInvoker(BackgroundFocusMonitor_AutoPilotTaskCreated), new object[] { sender, e });
				return;
			}
			InductTask(e.Task);
		}
		
		private void basedOnActualTimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.Config.GetActiveProfile().TimeTotalField = TimeTotalField.ActualTime;
			RefreshTimeTotal();
		}
		
		private void basedOnEstimatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.Config.GetActiveProfile().TimeTotalField = TimeTotalField.Estimate;
			RefreshTimeTotal();
		}
		
		private void BeginTaskListUpdate()
		{
			// Calls nest through the counter, so only the outermost Begin suspends painting. Each
			// call must be matched by EndTaskListUpdate.
			if (TaskListUpdateLevel++ == 0)
				taskListView.BeginUpdate();
		}
		
		private void BeginTimeListUpdate()
		{
			if (TimeListUpdateLevel++ == 0)
				timeListView.BeginUpdate();
		}
		
		private void breakdownToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.ShowBreakdown();
		}
		
		private void CheckForUpdates()
		{
			Core.BackgroundUpdateCheck.ProposeUpdate(this);
		}
		
		private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CheckForUpdates();
		}
		
		private void ClearSearch()
		{
			try {
				search.ForeColor = SystemColors.GrayText;
				search.Text = "Search Tasks";
				// The search box shows a grey italic hint. Code that creates tasks from text
				// checks the colour to tell the hint apart from real input.
				search.Font = new System.Drawing.Font(search.Font, System.Drawing.FontStyle.Italic);
			}
			catch (NullReferenceException) {
				return;
			}
		}
		
		private void closeTaskListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		private void columnToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			ToggleColumn((string)menuItem.Tag);
		}
		
		private void ConfigureProfile()
		{
			ConfigureProfile(ProfileDialog.StartingTab.Default);
		}
		
		private void ConfigureProfile(ProfileDialog.StartingTab startingTab)
		{
			Profile profile = Core.Config.GetActiveProfile();
			if (ProfileDialog.ShowConfigureDialog(this, profile, startingTab)) {
				UpdateProfileList();
				// The profile is set by name again after the dialog, which picks up a rename.
				Core.Config.ActiveProfile = profile.Name; //this handles renaming the profile when the edit dialog is closed and it's not actually necessary elsewhere
				ProfileDirty = true;
				ResetProfileDropDownText();
			}
			Core.SelectionExchange.RefreshReports();
		}
		
		private void configureProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ConfigureProfile();
		}
		
		private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, @"Help\Grindstone.chm");
		}
		
		private void contextMenuLaunchFile_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			string path = (string)menuItem.Tag;
			foreach (ListViewItem li in taskListView.SelectedItems) {
				Task task = (Task)li.Tag;
				if (task.CustomValues.Keys.Contains(path)) {
					string value = task.CustomValues[path];
					// URLs, e-mail addresses and folders are passed to the shell. Other existing
					// files go through OpenPotentiallyUnsafeLocalFile, and values matching neither
					// are ignored.
					if (Lib.UrlRegex.IsMatch(value) || Lib.EmailRegex.IsMatch(value) || Directory.Exists(value))
						Lib.ShellExecuteOpen(Lib.EmailRegex.IsMatch(value) ? "mailto:" + value : value);
					else if (File.Exists(value))
						Lib.OpenPotentiallyUnsafeLocalFile(this, value);
				}
			}
		}
		
		private void copyTasksToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CopyTasksWizard();
		}
		
		private void copyTasksToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			CopyTasksWizard();
		}
		
		private void CopyTasksWizard()
		{
			Wizards.WizardBase.ShowWizard<Wizards.CopyTasks>(this);
			UpdateProfileList();
			ProfileDirty = true;
			SetProfile(Core.Config.GetActiveProfile());
		}
		
		private void copyTimeIntoThisTaskToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DragTimeCopy();
		}
		
		private void CreateMultipleTasks(string taskNames)
		{
			CreateMultipleTasks(taskNames, null, null);
		}
		
		private void CreateMultipleTasks(string taskNames, string preDefinedCustomField, string preDefinedCustomValue)
		{
			Profile profile = Core.Config.GetActiveProfile();
			List<string> namesList = new List<string>();
			// Each non-blank line becomes one task, trimmed. Blank and whitespace-only lines are
			// skipped.
			foreach (string name in taskNames.Split('\n')) {
				if (name != null && name.Trim().Length > 0)
					namesList.Add(name.Trim());
			}
			List<ListViewItem> output = new List<ListViewItem>();
			foreach (string name in namesList)
				output.Add(CreateTask(profile.ProduceTaskFromText(name), preDefinedCustomField, preDefinedCustomValue));
			GroupTaskItems(output.ToArray());
			SortTaskItems();
		}
		
		private void createNewProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateProfile();
		}
		
		private void CreateProfile()
		{
			CreateProfile("");
		}
		
		private void CreateProfile(string name)
		{
			Profile profile = ProfileDialog.ShowNewDialog(this, name);
			if (profile != null) {
				profile.Columns.AddRange(Column.GetDefaultColumns());
				Core.Config.Profiles.Add(profile);
				UpdateProfileList();
				SetProfile(profile);
			}
			else
				SetProfile(Core.Config.GetActiveProfile());
		}
		
		private void CreateTask()
		{
			CreateTask(null, null);
		}
		
		private ListViewItem CreateTask(Task task)
		{
			return CreateTask(task, null, null);
		}
		
		private void CreateTask(string preDeterminedCustomField, string preDeterminedCustomValue)
		{
			Profile profile = Core.Config.GetActiveProfile();
			Task newTask = null;
			// The WindowText colour marks real user input, not the hint text. Only then is the
			// inline name used instead of the dialog.
			if (taskName.ForeColor == SystemColors.WindowText && taskName.Text.Trim().Length > 0) {
				newTask = profile.ProduceTaskFromText(taskName.Text);
				// A task created from text inherits the group column value of the first selected
				// task. This happens only when the group column is a custom field, the first
				// selected task has a value for it, and the parsed text did not set one.
				if (taskListView.SelectedItems.Count > 0 && !string.IsNullOrEmpty(profile.GroupColumn) && !newTask.CustomValues.Keys.Contains(profile.GroupColumn))
					if (profile.CustomFields.Select(cv => cv.Name).Contains(profile.GroupColumn) && ((Task)taskListView.SelectedItems[0].Tag).CustomValues.Keys.Contains(profile.GroupColumn))
						newTask.CustomValues[profile.GroupColumn] = ((Task)taskListView.SelectedItems[0].Tag).CustomValues[profile.GroupColumn];
			}
			else
				newTask = TaskDialog.ShowNewDialog(this, profile, preDeterminedCustomField, preDeterminedCustomValue);
			if (newTask != null) {
				var li = CreateTask(newTask);
				GroupTaskItems(li);
				SortTaskItems();
				li.EnsureVisible();
				if (taskName.Text.Trim().Length > 0 && taskName.ForeColor == SystemColors.WindowText) {
					taskName.Text = "";
					taskName.Focus();
				}
				else {
					taskListView.SelectedItems.Clear();
					taskListView.Focus();
					li.Selected = true;
				}
			}
		}
		
		public void FocusTaskListView()
		{
			taskListView.Focus();
		}
		
		private ListViewItem CreateTask(Task task, string preDeterminedCustomField, string preDeterminedCustomValue)
		{
			Profile profile = Core.Config.GetActiveProfile();
			if (preDeterminedCustomField != null)
				task.CustomValues[preDeterminedCustomField] = preDeterminedCustomValue;
			profile.Tasks.Add(task);
			var li = InductTask(task);
			return li;
		}
		
		private void createTaskToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Profile profile = Core.Config.GetActiveProfile();
			if (taskListView.SelectedItems.Count > 0 && !string.IsNullOrEmpty(profile.GroupColumn))
				if (profile.CustomFields.Select(cv => cv.Name).Contains(profile.GroupColumn)) {
					CreateTask(profile.GroupColumn, ((Task)taskListView.SelectedItems[0].Tag).GetDisplayValuesByNames(profile.GroupColumn)[0]);
					return;
				}
			CreateTask();
		}
		
		private void createTaskToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Profile profile = Core.Config.GetActiveProfile();
			if (taskListView.SelectedItems.Count > 0 && !string.IsNullOrEmpty(profile.GroupColumn))
				if (profile.CustomFields.Select(cv => cv.Name).Contains(profile.GroupColumn)) {
					CreateTask(profile.GroupColumn, ((Task)taskListView.SelectedItems[0].Tag).GetDisplayValuesByNames(profile.GroupColumn)[0]);
					return;
				}
			CreateTask();
		}
		
		private void CreateTime()
		{
			if (taskListView.SelectedItems.Count == 0) {
				InfoDialog.ShowDialog(this, "There Are No Tasks Selected", "Please select one or many tasks and then add time to them.");
				return;
			}
			
			Time output = TimeDialog.ShowNewDialog(this);
			
			List<Task> affectedTasks = new List<Task>();
			
			if (output != null) {
				foreach (Task task in taskListView.SelectedItems.Cast<ListViewItem>().Select(i => (Task)i.Tag)) {
					// Each task gets its own copy of the entry, so editing one task's time does
					// not change another's.
					task.Time.Add(output.Duplicate());
					affectedTasks.Add(task);
				}
			}
			
			RefreshTime();
			RefreshTemporalColumns(affectedTasks.ToArray());
		}
		
		private void createTimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateTime();
		}
		
		private void createTimeToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			CreateTime();
		}
		
		private void customFieldsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ConfigureProfile(ProfileDialog.StartingTab.CustomFields);
		}
		
		/// <summary>
		/// The timer coalesces bursts of selection changes into one report and refresh. A
		/// NullReferenceException in either step is ignored on its own, so one failing does not
		/// skip the other.
		/// </summary>
		private void delayedTimeRefresh_Tick(object sender, EventArgs e)
		{
			delayedTimeRefresh.Stop();
			try {
				if (this.ReportTaskSelectionChanges)
					Core.SelectionExchange.ChangeTaskSelection(taskListView.SelectedItems.Cast<ListViewItem>().Select(item => (Task)item.Tag), taskListView.Items.Cast<ListViewItem>().Where(item => !taskListView.SelectedItems.Contains(item)).Select(item => (Task)item.Tag));
			}
			catch (NullReferenceException) {}
			try {
				RefreshTime();
			}
			catch (NullReferenceException) {}
		}
		
		private void delayedTimeStatsRefresh_Tick(object sender, EventArgs e)
		{
			delayedTimeStatsRefresh.Stop();
			RefreshTimeTotal();
		}
		
		private void DeleteProfile()
		{
			// At least one profile must always remain.
			if (Core.Config.Profiles.Count == 1) {
				InfoDialog.ShowDialog(this, "Cannot Delete Profile", "You have to have at least one profile at all times. Create a new one before you try to delete this one.");
			}
			else if (Core.Config.Profiles.Count > 1) {
				if (!WarningDialog.ShowDialog(this, "Delete Profile?", "If you delete this profile, all the tasks, time, and custom values associated with it will also be permanently deleted. Are you sure you want to continue?"))
					return;
				int index = profile.ComboBox.SelectedIndex;
				Core.Config.Profiles.Remove(Core.Config.GetActiveProfile());
				UpdateProfileList();
				// When the last profile in the list was deleted, the index steps back to the new
				// last item. Setting it raises the change handler, which switches the active
				// profile.
				if (index >= profile.ComboBox.Items.Count)
					index--;
				profile.ComboBox.SelectedIndex = index;
				Core.SelectionExchange.RemoveUnavailableTasks();
			}
		}
		
		private void deleteProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeleteProfile();
		}
		
		private void DeleteTasks()
		{
			if (taskListView.SelectedItems.Count == 0) {
				InfoDialog.ShowDialog(this, "There Are No Tasks Selected", "Please select one or many tasks and then delete them.");
				return;
			}
			if (!WarningDialog.ShowDialog(this, "Delete Tasks?", "If you delete these tasks, all time and custom setting values associated with them will also be permanently deleted. Are you sure you want to continue?"))
				return;
			List<Task> deletedTasks = new List<Task>();
			Profile profile = Core.Config.GetActiveProfile();
			BeginTaskListUpdate();
			try {
				// The exchange handler is detached while rows are removed, so the per-task
				// deselect below does not call back into this list mid-loop. If the loop throws,
				// the handler stays detached.
				Core.SelectionExchange.SelectionChanged -= SelectionExchange_SelectionChanged;
				// SelectedIndices shifts after each removal, so index 0 is read fresh every pass
				// until nothing is selected.
				while (taskListView.SelectedIndices.Count > 0) {
					Task task = (Task)taskListView.Items[taskListView.SelectedIndices[0]].Tag;
					deletedTasks.Add(task);
					Core.SelectionExchange.ChangeTaskSelection(new List<Task>(), new Task[] { task });
					// Remote ids are recorded so the deletion can be passed on remotely. Tasks
					// without an id are only removed locally.
					if (profile.TaskForceRemoteDeleteTasks) {
						if (task.TaskForceId != null)
							profile.DeletedTaskForceTasks.Add(task.TaskForceId.Value);
					}
					profile.Tasks.Remove(task);
					taskListView.Items.RemoveAt(taskListView.SelectedIndices[0]);
				}
				Core.SelectionExchange.SelectionChanged += SelectionExchange_SelectionChanged;
			}
			finally {
				EndTaskListUpdate();
			}
			RefreshTime();
			// Timing is stopped after the list is updated if the task being timed was among those
			// deleted.
			if (Core.Timing.IsTiming && deletedTasks.Contains(Core.Timing.Task))
				Core.Timing.StopTiming();
		}
		
		private void deleteTasksToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeleteTasks();
		}
		
		private void deleteTasksToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			DeleteTasks();
		}
	}
}
