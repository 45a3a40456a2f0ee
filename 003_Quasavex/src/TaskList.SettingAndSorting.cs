/*
 * Keeps the task list window's menus, view, sort order, time range and timing commands in step
 * with the active profile and the shared configuration in Core. Changing profile starts in
 * SetProfileFromDropDown, which rebuilds the custom-field column and group menus and then applies
 * the profile's views, while SetView and SetViewFromDropDown apply one saved view. Several methods
 * detach the date pickers' ValueChanged handlers while they set both dates, then reattach them and
 * run one search. The ProfileDirty and Resetting flags decide whether a profile refresh is skipped
 * and whether closing the window hides it or really closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PieChart;
using Caltevan.Client.Synchronization;

namespace Quasavex
{
	public partial class TaskList : Form
	{
		public void SyncRefresh()
		{
			// Invoke blocks until the UI thread has run the refresh, so callers on other threads
			// return only after the window is up to date.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => SyncRefresh()));
			}
			else
			{
				// The count is taken before the loop because the closed windows stop being owned
				// forms.
				bool closedForms = OwnedForms.Length > 0;
				foreach (Form ownedForm in OwnedForms)
				{
					// A modal dialog is given Cancel so that the code waiting on its ShowDialog
					// sees a cancellation rather than a normal result.
					if (ownedForm.Modal)
						ownedForm.DialogResult = DialogResult.Cancel;
					ownedForm.Close();
				}
				// Setting ProfileDirty stops SetProfileFromDropDown from returning early when the
				// selected profile is already the active one.
				ProfileDirty = true;
				SetProfileFromDropDown();
				RefreshTaskForceUnsubmittedTimeWarning();
				if (closedForms)
					InfoDialog.ShowDialog(this, "Pardon me but...", "Task Force has to update some things and I need to close the windows you have open, or there could be a conflict. I apologize for the inconvenience.");
			}
		}
		#region Methods
		#region Methods - Profiles & Views

		private void SetProfileFromDropDown()
		{
			Profile p = Core.Config.Profiles.GetByName((string)profile.ComboBox.SelectedItem);
			// ToolStrip text treats a single ampersand as a mnemonic marker, so each one is
			// doubled to show it literally; the same escaping is used for every menu label built
			// from a name.
			configureProfileToolStripMenuItem.Text = "Configure " + p.Name.Replace("&", "&&");
			deleteProfileToolStripMenuItem.Text = "Delete " + p.Name.Replace("&", "&&");

			foreach (ToolStripItem item in profileToolStripMenuItem.DropDownItems)
			{
				if (item is ToolStripMenuItem)
				{
					ToolStripMenuItem menuItem = (ToolStripMenuItem)item;
					// Only the profile entry whose Tag equals the selected name is checked;
					// entries with no Tag are left unchecked.
					menuItem.Checked = menuItem.Tag != null && (string)menuItem.Tag == p.Name;
				}
			}

			// Both "move tasks to profile" menus hide the entry for the current profile, so tasks
			// cannot be moved into the profile they are already in.
			foreach (ToolStripItem item in moveTasksToProfileToolStripMenuItem.DropDownItems)
			{
				if (item is ToolStripMenuItem)
					item.Visible = p.Name != (string)item.Tag;
			}
			foreach (ToolStripItem item in moveTasksToProfileToolStripMenuItem1.DropDownItems)
			{
				if (item is ToolStripMenuItem)
					item.Visible = p.Name != (string)item.Tag;
			}

			profile.ComboBox.Text = p.Name;
			profileConfigure.Text = "Configure " + p.Name.Replace("&", "&&");

			// The menu labels above are refreshed on every call, but the costly rebuild below runs
			// only when the profile changes or a refresh was forced.
			if (p.Name == Core.Config.ActiveProfile && !ProfileDirty)
				return;

			// The autopilot is left running while the title is still exactly "Task List"; once a
			// profile has been applied, the title is always "Task List: " plus the name.
			if (Text != "Task List" && Core.BackgroundFocusMonitor != null && Core.BackgroundFocusMonitor.AutoPilotActive)
				Core.BackgroundFocusMonitor.DisengageAutoPilot();

			Core.Config.ActiveProfile = p.Name;

			this.Text = "Task List: " + p.Name.Trim();

			Profile activeProfile = Core.Config.GetActiveProfile();

			List<string> descendants = Column.GetDerivedGroups();

			// i advances only when nothing is removed, because RemoveAt shifts the next item down
			// into slot i. Items tagged with a non-reserved name are taken out, and reserved
			// columns stay.
			for (int i = 0; i < columnsDropDown.DropDownItems.Count; )
			{
				if
				(
					columnsDropDown.DropDownItems[i].Tag != null &&
					columnsDropDown.DropDownItems[i].Tag is string &&
					!Column.IsNameReserved((string)columnsDropDown.DropDownItems[i].Tag)
				)
					columnsDropDown.DropDownItems.RemoveAt(i);
				else
					i++;
			}

			for (int i = 0; i < columnsToolStripMenuItem.DropDownItems.Count; )
			{
				if
				(
					columnsToolStripMenuItem.DropDownItems[i].Tag != null &&
					columnsToolStripMenuItem.DropDownItems[i].Tag is string &&
					!Column.IsNameReserved((string)columnsToolStripMenuItem.DropDownItems[i].Tag)
				)
					columnsToolStripMenuItem.DropDownItems.RemoveAt(i);
				else
					i++;
			}

			// The group menus also keep items whose trimmed, lower-cased tag is one of the derived
			// groups, so only custom-field entries are removed.
			for (int i = 0; i < groupDropDown.DropDownItems.Count; )
			{
				if
				(
					groupDropDown.DropDownItems[i].Tag != null &&
					groupDropDown.DropDownItems[i].Tag is string &&
					!Column.IsNameReserved((string)groupDropDown.DropDownItems[i].Tag) &&
					!descendants.Contains(((string)groupDropDown.DropDownItems[i].Tag).Trim().ToLower())
				)
					groupDropDown.DropDownItems.RemoveAt(i);
				else
					i++;
			}

			for (int i = 0; i < groupTasksToolStripMenuItem.DropDownItems.Count; )
			{
				if
				(
					groupTasksToolStripMenuItem.DropDownItems[i].Tag != null &&
					groupTasksToolStripMenuItem.DropDownItems[i].Tag is string &&
					!Column.IsNameReserved((string)groupTasksToolStripMenuItem.DropDownItems[i].Tag) &&
					!descendants.Contains(((string)groupTasksToolStripMenuItem.DropDownItems[i].Tag).Trim().ToLower())
				)
					groupTasksToolStripMenuItem.DropDownItems.RemoveAt(i);
				else
					i++;
			}
			// The separators before the custom-field entries show only when the active profile has
			// at least one custom field.
			columnCVSeparator.Visible = activeProfile.CustomFields.Count > 0;
			columnMenuCVSeparator.Visible = activeProfile.CustomFields.Count > 0;

			groupCVSeparator.Visible = activeProfile.CustomFields.Count > 0;
			groupMenuCVSeparator.Visible = activeProfile.CustomFields.Count > 0;

			// Fields are added in name order. A separate item is built for each of the four menus
			// because a ToolStripItem can belong to only one owner collection.
			foreach (CustomField cv in activeProfile.CustomFields.OrderBy(cv => cv.Name))
			{
				ToolStripMenuItem c = new ToolStripMenuItem(cv.Name.Replace("&", "&&"));
				c.Tag = cv.Name;
				c.Click += new EventHandler(columnToolStripMenuItem_Click);
				columnsDropDown.DropDownItems.Add(c);

				c = new ToolStripMenuItem(cv.Name.Replace("&", "&&"));
				c.Tag = cv.Name;
				c.Click += new EventHandler(columnToolStripMenuItem_Click);
				columnsToolStripMenuItem.DropDownItems.Add(c);

				c = new ToolStripMenuItem(cv.Name.Replace("&", "&&"));
				c.Tag = cv.Name;
				c.Click += new EventHandler(groupToolStripMenuItem_Click);
				groupDropDown.DropDownItems.Add(c);

				c = new ToolStripMenuItem(cv.Name.Replace("&", "&&"));
				c.Tag = cv.Name;
				c.Click += new EventHandler(groupToolStripMenuItem_Click);
				groupTasksToolStripMenuItem.DropDownItems.Add(c);
			}

			// The view text is cleared before the view list is rebuilt for the new profile.
			view.ComboBox.Text = "";
			UpdateViewList();

			RefreshTaskPerspective();
			RefreshTaskForceControlAvailability();

			// The flag is cleared only after the whole rebuild, so a forced refresh that fails
			// partway is tried again on the next call.
			ProfileDirty = false;
		}

		public void RefreshTaskForceUnsubmittedTimeWarning()
		{
			try
			{
				// If Config, the active profile or the controls are null, the exception below is
				// swallowed and the ribbon and tool strip keep their current state.
				unsubmittedTimeWarning.Visible = Core.Config.TaskForceSubmissionRibbon && Core.Config.GetActiveProfile().ContainsTimeUnsubmittedToTaskForce();
				// The ribbon changes height when shown or hidden, so the tool strip is
				// repositioned under the menu, and the ribbon under the tool strip (Mono's tool
				// strip panel keeps the places it is given).
				topToolStrip.Top = menuStrip.Height;
				unsubmittedTimeWarning.Top = topToolStrip.Bottom;
			}
			catch (NullReferenceException)
			{ }
		}

		private void RefreshTaskForceControlAvailability()
		{
			Profile profile = Core.Config.GetActiveProfile();
			// The submission commands are enabled only when the profile has both a client access
			// key and a URL.
			bool TaskForceEnabled = profile.ClientAccessKey.HasValue && profile.TaskForceUrl != null;
			submitNewItemsToolStripMenuItem.Enabled = TaskForceEnabled;
			getUpdatesAndSendChangesNowToolStripMenuItem.Enabled = TaskForceEnabled;
			getUpdatesNowToolStripMenuItem.Enabled = TaskForceEnabled;
			sendChangesToTaskForceNowToolStripMenuItem.Enabled = TaskForceEnabled;
		}

		#endregion Methods - Profiles & Views
		#region Methods - Search & Time

		private void SetSearch(string text)
		{
			// Restores normal colour and a regular font along with the text.
			search.ForeColor = SystemColors.WindowText;
			search.Text = text;
			search.Font = new Font(search.Font, FontStyle.Regular);
		}

		private void SetTime(SetTimeRange range)
		{
			// The time pane is shown first so that the range set here is visible.
			if (!Core.Config.ShowTime)
				ToggleTime();

			System.Globalization.DateTimeFormatInfo dtfi = Lib.Culture.DateTimeFormat;
			// With the handlers detached, setting the two dates does not start a search at each
			// step; one Search runs after both are set.
			timeFrom.ValueChanged -= new EventHandler(timeFrom_ValueChanged);
			timeTo.ValueChanged -= new EventHandler(timeTo_ValueChanged);

			DateTime fromTime = DateTime.Now;
			DateTime toTime = DateTime.Now;

			switch (range)
			{
				case SetTimeRange.Default:
					// Only the Default case starts at midnight, and its end stays at the current
					// moment. For example, Days with a count of 3 starts at midnight two days ago.
					fromTime = fromTime.Date;
					switch (Core.Config.TimePaneDefaultUnitsBack)
					{
						case TimeUnit.Days:
							fromTime = fromTime.AddDays((Core.Config.TimePaneDefaultDaysBack - 1) * -1);
							break;
						case TimeUnit.Weeks:
							// The week start here is Sunday, since DayOfWeek counts from Sunday as
							// 0, whatever the culture's first day. A count of 2 then goes one more
							// week back.
							fromTime = fromTime.AddDays(0 - (int)fromTime.DayOfWeek);
							fromTime = fromTime.AddDays((Core.Config.TimePaneDefaultDaysBack - 1) * -7);
							break;
						case TimeUnit.Months:
							// Steps back to the first of this month, then back a further count
							// minus one months.
							fromTime = fromTime.AddDays((fromTime.Day - 1) * -1);
							fromTime = fromTime.AddMonths((Core.Config.TimePaneDefaultDaysBack - 1) * -1);
							break;
					}
					break;
				case SetTimeRange.ThisWeek:
					// Both this case and LastWeek use the culture's first day. The end walks
					// forward to the day before it, (first + 6) % 7; for Monday (1), that gives
					// Sunday (0).
					while (fromTime.DayOfWeek != dtfi.FirstDayOfWeek)
						fromTime = fromTime.AddDays(-1);
					while ((int)toTime.DayOfWeek != ((((int)dtfi.FirstDayOfWeek + 6) % 7)))
						toTime = toTime.AddDays(1);
					break;
				case SetTimeRange.LastWeek:
					while (fromTime.DayOfWeek != dtfi.FirstDayOfWeek)
						fromTime = fromTime.AddDays(-1);
					while ((int)toTime.DayOfWeek != ((((int)dtfi.FirstDayOfWeek + 6) % 7)))
						toTime = toTime.AddDays(1);
					fromTime = fromTime.AddDays(-7);
					toTime = toTime.AddDays(-7);
					break;
				case SetTimeRange.ThisMonth:
					fromTime = new DateTime(fromTime.Year, fromTime.Month, 1);
					toTime = new DateTime(toTime.Year, toTime.Month, 1);
					// The first of next month minus one day gives the month's last day; for
					// February 2024, March 1 minus one day is February 29.
					toTime = toTime.AddMonths(1).AddDays(-1);
					break;
				case SetTimeRange.LastMonth:
					// AddMonths clamps to the shorter month, so on March 31 this gives the end of
					// February, and the first of that month then follows.
					fromTime = fromTime.AddMonths(-1);
					toTime = toTime.AddMonths(-1);
					fromTime = new DateTime(fromTime.Year, fromTime.Month, 1);
					toTime = new DateTime(toTime.Year, toTime.Month, 1).AddMonths(1).AddDays(-1);
					break;
				case SetTimeRange.ThisYear:
					fromTime = new DateTime(fromTime.Year, 1, 1);
					toTime = new DateTime(toTime.Year, 12, 31);
					break;
			}

			timeFrom.Value = fromTime;
			timeTo.Value = toTime;

			timeFrom.ValueChanged += new EventHandler(timeFrom_ValueChanged);
			timeTo.ValueChanged += new EventHandler(timeTo_ValueChanged);

			Search();

			if (taskListView.SelectedItems.Count > 0)
				taskListView.SelectedItems.Clear();
			else
				RefreshTime();
		}

		private void SetTimePreviewNotes(bool toggle)
		{
			try
			{
				if (toggle)
				{
					// The setting is flipped, and the window is closed and shown again so it is
					// rebuilt with the new layout. Resetting lets FormClosing carry out that close
					// instead of hiding.
					Core.Config.TimePreviewNotes = !Core.Config.TimePreviewNotes;
					Resetting = true;
					Close();
					Core.ShowTaskList();
				}
				else
					if (timeListView.FullRowSelect = timeListView.OwnerDraw = timePreviewNotesToolStripMenuItem.Checked = Core.Config.TimePreviewNotes)
						timeListView.SmallImageList = extendedImageList;
					else
						timeListView.SmallImageList = smallImageList;
			}
			catch (NullReferenceException)
			{ }
		}

		private void SetTimeTasks()
		{
			Profile profile = Core.Config.GetActiveProfile();

			if (!Core.Config.ShowTime)
				ToggleTime();

			timeFrom.ValueChanged -= new EventHandler(timeFrom_ValueChanged);
			timeTo.ValueChanged -= new EventHandler(timeTo_ValueChanged);

			// The range runs from the earliest start to the latest end among the tasks in the
			// shared selection.
			IEnumerable<Task> tasks = Core.SelectionExchange.SelectedTasks;
			DateTime? start = tasks.EarliestStartTime();
			DateTime? end = tasks.LatestEndTime();

			if (start.HasValue && end.HasValue)
			{
				timeFrom.Value = start.Value;
				timeTo.Value = end.Value;
			}
			else
				InfoDialog.ShowDialog(this, "No Time Could Be Found", "There was no time found in the tasks selected upon which to base a range of dates.");

			timeFrom.ValueChanged += new EventHandler(timeFrom_ValueChanged);
			timeTo.ValueChanged += new EventHandler(timeTo_ValueChanged);
			Search();
			RefreshTime();
		}

		#endregion Methods - Search & Time
		#region Methods - Software Events

		private void setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TravelSetup.ShowSetupDialog(this);
		}

		#endregion Methods - Software Events
		#region Methods - Views

		private void SetView(string name)
		{
			try
			{
				// GetByName throws ArgumentOutOfRangeException for an unknown name, and that case
				// saves the current layout as a new view with this name.
				SetView(Core.Config.GetActiveProfile().Views.GetByName(name));
			}
			catch (System.ArgumentOutOfRangeException)
			{
				SaveView(name);
			}
		}

		private void SetView(View v)
		{
			// A view whose name is not in the combo box is ignored.
			for (int i = 0; i < view.ComboBox.Items.Count; i++)
			{
				if (v.Name == (string)view.ComboBox.Items[i])
				{
					// Setting SelectedIndex to the index it already has raises no change, so the
					// view is applied directly in that case.
					if (view.ComboBox.SelectedIndex != i)
						view.ComboBox.SelectedIndex = i;
					else
						SetViewFromDropDown();
					break;
				}
			}
		}

		private void SetViewFromDropDown()
		{
			Profile profile = Core.Config.GetActiveProfile();
			View v = null;

			try
			{
				// If nothing is selected or the name is unknown, the method returns without
				// changing anything.
				v = profile.Views.GetByName((string)view.ComboBox.SelectedItem);
			}
			catch (ArgumentOutOfRangeException)
			{ return; }

			profile.SetView(v);

			view.ComboBox.Text = v.Name.Trim();

			// The time pane is toggled only when its state differs from the view, and the time
			// controls are then rebuilt.
			if (v.ShowTime != timeShow.Checked)
			{
				timeShow.Checked = !timeShow.Checked;
				RefreshTimeControls();
			}

			// A maximized or minimized window keeps its size; only a normal window takes the
			// view's size and splitter position.
			if (WindowState == FormWindowState.Normal)
			{
				Screen closest = Lib.GetClosestScreen(this);

				var screenCenterPoint = new Point(closest.WorkingArea.Left + closest.WorkingArea.Width / 2, closest.WorkingArea.Top + closest.WorkingArea.Height / 2);
				var windowCenterPoint = new Point(Left + Width / 2, Top + Height / 2);
				// The window grows away from the nearer screen edge. On the right half, Left moves
				// by the change in width so the right edge stays put; for example, going from 800
				// to 1000 wide moves Left back by 200. Height is handled the same way using the
				// top and bottom halves.
				var leftOfCenter = windowCenterPoint.X < screenCenterPoint.X;
				var topOfCenter = windowCenterPoint.Y < screenCenterPoint.Y;

				if (v.TaskListWidth != null)
				{
					if (!leftOfCenter)
						Left -= v.TaskListWidth.Value - Width;
					Width = v.TaskListWidth.Value;
				}

				if (v.TaskListSplitterDistance != null)
					splitContainer.SplitterDistance = v.TaskListSplitterDistance.Value;

				if (v.TaskListHeight != null)
				{
					if (!topOfCenter)
						Top -= v.TaskListHeight.Value - Height;
					Height = v.TaskListHeight.Value;
				}

				// Records size and position in configuration

				WindowManager.SaveWindowSettings(this);

				// Clears any text selection in the view box after the view text was set.
				view.ComboBox.Select(0, 0);
			}

			RefreshTaskPerspective();
		}

		#endregion Methods - Views
		#region Methods - Show

		private void showEggTimerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.ShowEggTimer();
		}

		private void showStopwatchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.ShowStopwatch();
		}

		private void showStopwatchWhileTimingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Core.Config.ShowStopwatchWhileTiming)
			{
				Core.Config.ShowStopwatchWhileTiming = false;
				showStopwatchWhileTimingToolStripMenuItem.Checked = false;
				if (Core.Stopwatch != null)
					Core.Stopwatch.Close();
			}
			else
			{
				Core.Config.ShowStopwatchWhileTiming = true;
				showStopwatchWhileTimingToolStripMenuItem.Checked = true;
				// Turning the option on opens a stopwatch only while timing is running and none is
				// open yet.
				if (Core.Stopwatch == null && Core.Timing.IsTiming)
				{
					Core.Stopwatch = new Stopwatch();
					Core.Stopwatch.Show();
				}
			}
		}

		private void signupForFreeTrainingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Lib.ShellExecuteOpen("http://forum.vendor.example/default.aspx?g=posts&t=74");
		}

		#endregion Methods - Show
		#region Methods - Sorting

		private void SortTaskItems()
		{
			SortTaskItems(false);
		}

		private void SortTaskItems(bool fromProfile)
		{
			// With fromProfile, nothing changes when the profile has no sort column. Otherwise the
			// order and sorter are taken from it, and each header shows the sort order's name as
			// its image key on the sorted column and an empty key on all others. Without
			// fromProfile, the current sorter runs again.
			if (fromProfile)
			{
				Profile profile = Core.Config.GetActiveProfile();
				if (!string.IsNullOrEmpty(profile.SortColumn))
				{
					this.taskListView.Sorting = profile.SortOrder;
					this.taskListView.ListViewItemSorter = new TaskSorter { Column = profile.SortColumn };
					if (this.taskListView.Columns.Count > 0)
					{
						foreach (ColumnHeader column in taskListView.Columns)
						{
							if (column.Text == profile.SortColumn)
								column.ImageKey = profile.SortOrder.ToString();
							else
								column.ImageKey = "";
						}
					}
				}
			}
			else
				this.taskListView.Sort();
		}

		private void SortTimeItems(bool fromProfile)
		{
			if (fromProfile)
			{
				Profile profile = Core.Config.GetActiveProfile();
				if (!string.IsNullOrEmpty(profile.TimeSortColumn))
				{
					this.timeListView.Sorting = profile.TimeSortOrder;
					// Headers are matched to the profile's sort column by their text.
					this.timeListView.ListViewItemSorter = new TimeSorter { Column = profile.TimeSortColumn == null ? "Start" : profile.TimeSortColumn };
					if (this.timeListView.Columns.Count > 0)
					{
						foreach (ColumnHeader column in timeListView.Columns)
						{
							if (column.Text == profile.TimeSortColumn)
								column.ImageKey = profile.TimeSortOrder.ToString();
							else
								column.ImageKey = "";
						}
					}
				}
			}
			else
				this.timeListView.Sort();
		}

		#endregion Methods - Sorting
		#region Methods - Timing

		private bool StartTiming()
		{
			// Returns false when nothing is selected, so StartTimingAndHide leaves the window
			// open.
			if (taskListView.SelectedItems.Count == 0)
			{
				InfoDialog.ShowDialog(this, "There Is No Task Selected", "Please select a task before you attempted to time it.");
				return false;
			}
			Profile profile = Core.Config.GetActiveProfile();
			// Removes all but the first selected item; index 1 is cleared each time because the
			// selected collection shrinks.
			while (taskListView.SelectedItems.Count > 1)
				taskListView.SelectedItems[1].Selected = false;
			Core.Timing.StartTiming(profile, (Task)taskListView.SelectedItems[0].Tag);
			return true;
		}

		private void StartTimingAndHide()
		{
			if (StartTiming())
				Close();
		}

		private void startTimingAndHideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StartTimingAndHide();
		}

		private void startTimingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StartTiming();
		}

		private void startTimingToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			StartTiming();
		}

		private void StopTiming()
		{
			Core.Timing.StopTiming();
		}

		private void stopTimingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StopTiming();
		}

		#endregion Methods - Timing
		#endregion Methods
		#region Events

		private void Stopwatch_TaskCreated(object sender, Stopwatch.TaskCreatedEventArgs e)
		{
			// The new task is added to the list first, and its item is then placed in its group.
			GroupTaskItems(InductTask(e.Task));
		}

		private void summaryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.ShowSummary();
		}

		private void TaskColumnMoved(int oldDisplayIndex, int newDisplayIndex)
		{
			// The first display slot belongs to the Name column. A move into or out of it throws
			// after the message, so the profile's column order is left as it was.
			if (oldDisplayIndex == 0 || newDisplayIndex == 0)
			{
				InfoDialog.ShowDialog(this, "Column Order Not Allowed", "No other column may preceed the Name column.");
				throw new Exception("No other column may preceed the Name column.");
			}

			Profile profile = Core.Config.GetActiveProfile();

			// Profile columns are kept in display order, so a move is a remove and an insert;
			// moving index 3 to 1 turns [Name, A, B, C] into [Name, C, A, B].
			Column column = profile.Columns[oldDisplayIndex];

			profile.Columns.RemoveAt(oldDisplayIndex);
			profile.Columns.Insert(newDisplayIndex, column);

			CheckView();
		}

		private void TaskColumnSort(int columnIndex)
		{
			ColumnHeader column = taskListView.Columns[columnIndex];

			Profile profile = Core.Config.GetActiveProfile();

			// Clicking the sorted column again reverses its order, and a different column always
			// starts ascending.
			if (profile.SortColumn == column.Text)
			{
				if (profile.SortOrder == SortOrder.Ascending)
					profile.SortOrder = SortOrder.Descending;
				else
					profile.SortOrder = SortOrder.Ascending;
			}
			else
			{
				profile.SortOrder = SortOrder.Ascending;
			}
			profile.SortColumn = column.Text;

			SortTaskItems(true);
			CheckView();
		}

		private void TaskColumnWidthChanged(int columnIndex)
		{
			ColumnHeader column = taskListView.Columns[columnIndex];

			// A column with no display position (-1) has no profile entry to update.
			if (column.DisplayIndex == -1)
				return;


			Profile profile = Core.Config.GetActiveProfile();

			profile.Columns[column.DisplayIndex].Width = column.Width;

			CheckView();
		}

		private void taskCreate_Click(object sender, EventArgs e)
		{
			CreateTask();
		}

		private void taskDelete_Click(object sender, EventArgs e)
		{
			DeleteTasks();
		}

		private void TaskList_Activated(object sender, EventArgs e)
		{
			try
			{
				showStopwatchWhileTimingToolStripMenuItem.Checked = Core.Config.ShowStopwatchWhileTiming;
			}
			catch (NullReferenceException)
			{ }
			RefreshEggTimerPresets();
			RefreshTaskForceUnsubmittedTimeWarning();

			// The pickers take the shared selection's dates with their handlers detached, so
			// activating the window starts no search.
			timeFrom.ValueChanged -= new EventHandler(timeFrom_ValueChanged);
			timeTo.ValueChanged -= new EventHandler(timeTo_ValueChanged);
			timeFrom.Value = Core.SelectionExchange.StartDate;
			timeTo.Value = Core.SelectionExchange.EndDate;
			timeFrom.ValueChanged += new EventHandler(timeFrom_ValueChanged);
			timeTo.ValueChanged += new EventHandler(timeTo_ValueChanged);
		}

		private void TaskList_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				Core.Config.ShowTime = timeShow.Checked;
				Core.Config.TaskListSplit = splitContainer.SplitterDistance;
			}
			catch (NullReferenceException)
			{ }
			// Clearing the reference means the next request to show the task list creates a new
			// form.
			Core.TaskList = null;
		}

		private void TaskList_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The tray reminder is shown once and then recorded in the configuration; it is
			// skipped when running from a removable drive.
			if (Core.Config != null && !Core.Config.NotificationAreaReminder && !Core.RemovableExecution)
			{
				Notification.ShowNotification("Grindstone is Still Running", "You can double-click on the Grindstone icon in your system tray to shown the Task List again.", NotificationType.Info, Notification.DefaultTimeOut);
				Core.Config.NotificationAreaReminder = true;
			}
			// Close() called from code also arrives as UserClosing, so StartTimingAndHide only
			// hides the window. A real close happens for other reasons, or when Resetting was set
			// first.
			if (e.CloseReason == CloseReason.UserClosing && !TaskList.Resetting)
			{
				e.Cancel = true;
				Hide();
			}
			else
			{
				unsubmittedTimeWarning.Hide();
				taskPaneInfoStrip.Hide();
				// The form leaves the static and long-lived event sources so they keep no
				// reference to the closed window and stop calling its handlers.
				AwayDialog.ProfileCreated -= new AwayDialog.ProfileCreatedEventHandler(this.AwayDialog_ProfileCreated);
				AwayDialog.TaskCreated -= new AwayDialog.TaskCreatedEventHandler(this.AwayDialog_TaskCreated);
				AwayDialog.TimeCreated -= new AwayDialog.TimeCreatedEventHandler(this.AwayDialog_TimeCreated);
				AwayDialog.TimeModified -= new AwayDialog.TimeModifiedEventHandler(this.AwayDialog_TimeModified);
				if (Core.BackgroundFocusMonitor != null)
				{
					Core.BackgroundFocusMonitor.AutoPilotDisengaged -= new BackgroundFocusMonitor.AutoPilotDisengagedEventHandler(BackgroundFocusMonitor_AutoPilotDisengaged);
					Core.BackgroundFocusMonitor.AutoPilotEngaged -= new BackgroundFocusMonitor.AutoPilotEngagedEventHandler(BackgroundFocusMonitor_AutoPilotEngaged);
					Core.BackgroundFocusMonitor.AutoPilotTaskCreated -= new BackgroundFocusMonitor.AutoPilotTaskCreatedEventHandler(BackgroundFocusMonitor_AutoPilotTaskCreated);
				}
				Stopwatch.TaskCreated -= new Stopwatch.TaskCreatedEventHandler(Stopwatch_TaskCreated);
				if (Core.Timing != null)
				{
					Core.Timing.Start -= new Timing.StartEventHandler(Timing_Start);
					Core.Timing.Stop -= new Timing.StopEventHandler(Timing_Stop);
					Core.Timing.Tick -= new Timing.TickEventHandler(Timing_Tick);
					Core.Timing.TimeCreated -= new Timing.TimeCreatedEventHandler(Timing_TimeCreated);
					Core.Timing.TimeDeleted -= new Timing.TimeDeletedEventHandler(Timing_TimeDeleted);
				}
			}
		}

		#endregion Events
	}
}
