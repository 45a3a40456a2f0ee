/*
 * Handles the second half of the task list form's behavior: the totals strip, renaming, saving
 * views, the task search filter, finding files on removable drives, bulk selection, applying
 * selection changes from the shared SelectionExchange, and switching profiles. Search filters the
 * task list in place. It removes rows whose tasks don't match, adds rows for matching tasks that
 * aren't shown, and then groups, sorts and calls RefreshTime. RefreshTime in turn ends in
 * RefreshTimeTotal. Bulk selection detaches the ItemSelectionChanged handler, changes the
 * selection, attaches the handler again and calls the selection-changed routine once. SearchFiles
 * walks a directory tree recursively, and SearchRemovableDrives uses it after first checking the
 * locations stored in the config.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;

namespace Quasavex
{
	// ============
	// = TaskList =
	// ============
#region TaskList
	
	public partial class TaskList : Form
	{
#region Totals
		
		/// <summary>
		/// Fills the time total label and the value total label, based on either task estimates or
		/// actually logged time as the active profile chooses. The selection is used only when more
		/// than one row is selected; with zero or one selected, all shown rows are totalled. Either
		/// lookup returns early when the config or the active profile is missing.
		/// </summary>
		private void RefreshTimeTotal()
		{
			if (Core.Config == null)
			{
				return;
			}
			Profile activeProfile = Core.Config.GetActiveProfile();
			if (activeProfile == null)
			{
				return;
			}
			
			// clear computational variables
			string timePrefix = "";
			string valuePrefix = "";
			IEnumerable<TimeSpan> timeSpans = null;
			IEnumerable<double> values = null;
			IEnumerable<string> symbols = null;
			
			basedOnActualTimeToolStripMenuItem.Checked = false;
			basedOnEstimatesToolStripMenuItem.Checked = false;
			
			switch (activeProfile.TimeTotalField)
			{
				
				case TimeTotalField.Estimate:
					
					basedOnEstimatesToolStripMenuItem.Checked = true;
					if (taskListView.SelectedItems.Count > 1)
					{
						// A task with no estimate counts as zero time and is quoted on zero.
						timeSpans = taskListView.SelectedItems.Cast<ListViewItem>().Select(i => ((Task)i.Tag).Estimate ?? TimeSpan.Zero);
						values = taskListView.SelectedItems.Cast<ListViewItem>().Select(i => ((Task)i.Tag).GetGuaranteedRate().ChargeFor(((Task)i.Tag).Estimate ?? TimeSpan.Zero));
						symbols = taskListView.SelectedItems.Cast<ListViewItem>().Select(i => ((Task)i.Tag).GetGuaranteedRate().Symbol);
						timePrefix = "Selected Tasks Estimate: ";
						valuePrefix = "Quote: ";
					}
					else if (taskListView.Items.Count > 0)
					{
						timeSpans = taskListView.Items.Cast<ListViewItem>().Select(i => ((Task)i.Tag).Estimate ?? TimeSpan.Zero);
						values = taskListView.Items.Cast<ListViewItem>().Select(i => ((Task)i.Tag).GetGuaranteedRate().ChargeFor(((Task)i.Tag).Estimate ?? TimeSpan.Zero));
						symbols = taskListView.Items.Cast<ListViewItem>().Select(i => ((Task)i.Tag).GetGuaranteedRate().Symbol);
						timePrefix = "Shown Tasks Estimate: ";
						valuePrefix = "Quote: ";
					}
					else
					{
						// With no task rows at all, the label shows a zero estimate, the value
						// label is cleared and the method stops.
						timeTotal.Text = "Shown Tasks Estimate: " + Lib.GetTimeSpanExpressionToHours(new TimeSpan());
						valueTotal.Text = "";
						return;
					}
					break;
				
				default:
					
					// Any field other than Estimate is totalled from logged time.
					basedOnActualTimeToolStripMenuItem.Checked = true;
					if (timeListView.SelectedItems.Count > 1)
					{
						timeSpans = timeListView.SelectedItems.Cast<ListViewItem>().Select(i => ((TaskTimePair)i.Tag).Time.Duration);
						// Entries are grouped by task, so each task's rate charges the summed
						// duration of that task's entries once, rather than once per entry.
						values = timeListView.SelectedItems.Cast<ListViewItem>().GroupBy(i => ((TaskTimePair)i.Tag).Task).Select(byTask => byTask.Key.GetGuaranteedRate().ChargeFor(byTask.Select(i => ((TaskTimePair)i.Tag).Time).Sum()));
						symbols = timeListView.SelectedItems.Cast<ListViewItem>().Select(i => ((TaskTimePair)i.Tag).Task.GetGuaranteedRate().Symbol);
						timePrefix = "Selected Time Sum: ";
						valuePrefix = "Charges: ";
					}
					else if (timeListView.Items.Count > 0)
					{
						timeSpans = timeListView.Items.Cast<ListViewItem>().Select(i => ((TaskTimePair)i.Tag).Time.Duration);
						values = timeListView.Items.Cast<ListViewItem>().GroupBy(i => ((TaskTimePair)i.Tag).Task).Select(byTask => byTask.Key.GetGuaranteedRate().ChargeFor(byTask.Select(i => ((TaskTimePair)i.Tag).Time).Sum()));
						symbols = timeListView.Items.Cast<ListViewItem>().Select(i => ((TaskTimePair)i.Tag).Task.GetGuaranteedRate().Symbol);
						timePrefix = "Shown Time Sum: ";
						valuePrefix = "Charges: ";
					}
					else
					{
						timeTotal.Text = "Shown Time Sum: " + Lib.GetTimeSpanExpressionToHours(new TimeSpan());
						valueTotal.Text = "";
						return;
					}
					break;
			}
			
			// The symbols are collected once per row and then reduced to the distinct set. One
			// symbol is used as the value prefix, and more than one means currencies are mixed.
			string[] distinctSymbols = symbols.Distinct().ToArray();
			
			timePrefix = timePrefix + Lib.GetTimeSpanExpressionToHours(timeSpans.Sum());
			timeTotal.Text = timePrefix;
			
			double totalValue = values.Sum();
			// A total of exactly zero leaves the value label blank and does not change its color
			// or tooltip.
			if (totalValue == 0)
			{
				valueTotal.Text = "";
			}
			else
			{
				// Mixed currencies get the "(!) " prefix instead of a symbol, and the total is
				// still formatted with two decimals ("n2").
				valuePrefix += (distinctSymbols.Length == 1 ? distinctSymbols[0] : "(!) ") + totalValue.ToString("n2");
				if (distinctSymbols.Length > 1)
				{
					valueTotal.ForeColor = Color.Red;
					valueTotal.ToolTipText = "Warning: Currencies are being combined";
				}
				else
				{
					valueTotal.ForeColor = SystemColors.ControlText;
					valueTotal.ToolTipText = "";
				}
				valueTotal.Text = valuePrefix;
			}
		}
		
#endregion
		
#region Renaming
		
		/// <summary>
		/// Starts an in-place label edit on the first selected task only, even when several tasks
		/// are selected.
		/// </summary>
		private void RenameTask()
		{
			if (taskListView.SelectedItems.Count == 0)
			{
				InfoDialog.ShowDialog(this, "There Are No Tasks Selected", "Please select a task before you attempt to rename it.");
				
				return;
			}
			taskListView.SelectedItems[0].BeginEdit();
		}
		
		private void renameTaskToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RenameTask();
		}
		
		private void renameTaskToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			RenameTask();
		}
		
#endregion
		
#region Requests
		
		private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UserSubmission.ShowDialog(this, "Bug");
		}
		
		private void requestAFeatureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UserSubmission.ShowDialog(this, "Feature");
		}
		
#endregion
		
		private void ResetProfileDropDownText()
		{
			SetProfile(Core.Config.GetActiveProfile());
		}
		
		/// <summary>
		/// Saves the current layout as a named view of the active profile. A blank name, or any
		/// name while the drop-downs are not free-form, prompts the user first; canceling or
		/// entering a blank name returns null without saving.
		/// </summary>
		private View SaveView(string name)
		{
			if (name.Trim().Length == 0 || !Core.Config.TaskListDropDownsFreeForm)
			{
				name = InputBox.ShowInputBox(this, "What would you like to name this view?", name.Trim());
				if (name == null || name.Trim().Length == 0)
				{
					return null;
				}
			}
			name = name.Trim();
			View result = null;
			// The width, height and splitter position are saved only from a window in the Normal
			// state. When the window is maximized or minimized, only the time-pane flag is saved.
			if (WindowState == FormWindowState.Normal)
			{
				Core.Config.GetActiveProfile().SaveView(name, timeShow.Checked, Width, splitContainer.SplitterDistance, Height);
			}
			else
			{
				Core.Config.GetActiveProfile().SaveView(name, timeShow.Checked);
			}
			UpdateViewList();
			// The view list is reloaded first so that the new name can be found and selected in
			// the combo box.
			view.SelectedIndex = view.Items.IndexOf(name);
			return result;
		}
		
		private void saveViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveView(view.ComboBox.Text);
		}
		
#region Searching
		
		/// <summary>
		/// Filters the task list in place. With focused tasks, those tasks are shown and the search
		/// box is disabled. With an empty box or the placeholder text, all tasks are shown except
		/// auto-hidden completed ones. Otherwise the text is matched against each task's fields.
		/// </summary>
		private void Search()
		{
			if (Core.Config == null)
			{
				return;
			}
			
			BeginTaskListUpdate();
			
			try
			{
				
				Profile activeProfile = Core.Config.GetActiveProfile();
				List<Task> matchingTasks = new List<Task>();
				
				string searchFor = "";
				try
				{
					searchFor = search.Text.Trim().ToLower();
				}
				catch (NullReferenceException)
				{ }
				
				if (Core.Config.FocusedTasks.ContainsKey(activeProfile))
				{
					try
					{
						search.Enabled = false;
						// TextChanged is detached while the notice text is written, so that
						// setting it does not call Search again.
						search.TextChanged -= search_TextChanged;
						search.Text = "Dismiss Focus to Search";
						search.TextChanged += search_TextChanged;
					}
					catch (NullReferenceException) { }
					try
					{
						searchClear.Enabled = false;
					}
					catch (NullReferenceException) { }
					try
					{
						search.BackColor = SystemColors.Window;
					}
					catch (NullReferenceException) { }
					matchingTasks.AddRange(Core.Config.FocusedTasks[activeProfile]);
				}
				else if (searchFor.Length == 0 || search.ForeColor == SystemColors.GrayText)
				{
					try
					{
						search.Enabled = true;
					}
					catch (NullReferenceException) { }
					try
					{
						searchClear.Enabled = false;
					}
					catch (NullReferenceException) { }
					try
					{
						search.BackColor = SystemColors.Window;
					}
					catch (NullReferenceException) { }
					activeProfile.SearchTerm = "";
					matchingTasks.AddRange(
						activeProfile.Tasks
						.Where(
							t => (!Core.Config.AutomaticTaskHiding)
							|| ((t.Complete == null) || (((DateTime)t.Complete) + Core.Config.AutomaticTaskHideTime > timeFrom.Value.Date + DateTime.Now.TimeOfDay))
						)
					);
				}
				else
				{
					try
					{
						search.Enabled = true;
					}
					catch (NullReferenceException) { }
					try
					{
						searchClear.Enabled = true;
					}
					catch (NullReferenceException) { }
					try
					{
						search.BackColor = Lib.Tint(SystemColors.Window, Color.Yellow, 0.3);
					}
					catch (NullReferenceException) { }
					activeProfile.SearchTerm = search.Text;
					matchingTasks.AddRange(
						activeProfile.Tasks.ToArray()
						.Where(
							delegate(Task task)
							{
								// Name, notes and custom field values are matched
								// case-insensitively. The due date and the total time string are
								// compared as formatted against the lower-cased term.
								if (task.Name != null && task.Name.Trim().ToLower().Contains(searchFor))
								{
									return true;
								}
								if (task.Notes != null && task.Notes.Trim().ToLower().Contains(searchFor))
								{
									return true;
								}
								if (task.Due != null && task.Due.ToString().Contains(searchFor))
								{
									return true;
								}
								if (Lib.TimeSpanString(task.Time.Sum()).Contains(searchFor))
								{
									return true;
								}
								if (task.GetDisplayValuesByNames(activeProfile.CustomFields.Select(customValue => customValue.Name).ToArray()).Where(value => value.Trim().ToLower().Contains(searchFor)).Count() > 0)
								{
									return true;
								}
								return false;
							}
						)
					);
				}
				
				// This query is deferred, so it runs at the filter below, after the removals, and
				// reflects only the rows that remain.
				IEnumerable<Task> currentTasks = taskListView.Items.Cast<ListViewItem>().Select(item => item.Tag).Cast<Task>();
				// ToArray takes a snapshot of the rows first, because the Items collection cannot
				// be changed while it is being enumerated.
				foreach (ListViewItem item in taskListView.Items.Cast<ListViewItem>().Where(item => !matchingTasks.Contains((Task)item.Tag)).ToArray())
				{
					taskListView.Items.Remove(item);
				}
			
				List<ListViewItem> newTaskItems = new List<ListViewItem>();
				string[] displayNames = GetColumnDisplayNames();
				// New rows are added in the profile's task order, and each takes its selected
				// state from the shared SelectionExchange.
				foreach (Task task in activeProfile.Tasks.Where(task => matchingTasks.Contains(task) && !currentTasks.Contains(task)))
				{
					ListViewItem item = new ListViewItem(task.GetDisplayValuesByNames(displayNames));
					item.Checked = task.Complete != null;
					item.Tag = task;
					item.ImageKey = "Task";
					item.Selected = Core.SelectionExchange.SelectedTasks.Contains(task);
					if (Core.Timing != null && Core.Timing.IsTiming && Core.Timing.Task == task)
					{
						item.ForeColor = SystemColors.Highlight;
					}
					newTaskItems.Add(item);
				}
				taskListView.Items.AddRange(newTaskItems.ToArray());
				if (Core.Config.TaskCompleteStrikethrough)
				{
					foreach (ListViewItem item in newTaskItems)
					{
						if (item.Checked && !item.Font.Strikeout)
						{
							item.Font = new Font(item.Font, FontStyle.Strikeout);
						}
					}
				}
				GroupTaskItems(newTaskItems.ToArray());
				SortTaskItems();
				
				RefreshTime();
				
			}
			finally
			{
				EndTaskListUpdate();
			}
			
		}
		
		/// <summary>
		/// Clears the placeholder when the box gains focus, so that the user types into an empty
		/// box.
		/// </summary>
		private void search_Enter(object sender, EventArgs e)
		{
			if (search.ForeColor == SystemColors.GrayText)
			{
				search.ForeColor = SystemColors.WindowText;
				search.Text = "";
				search.Font = new Font(search.Font, FontStyle.Regular);
			}
		}
		
		/// <summary>
		/// Restores the gray italic placeholder when the box is left blank. Setting Text fires
		/// TextChanged, and Search treats gray text as no search.
		/// </summary>
		private void search_Leave(object sender, EventArgs e)
		{
			if (search.Text.Trim() == "")
			{
				search.ForeColor = SystemColors.GrayText;
				search.Text = "Search Tasks";
				search.Font = new Font(search.Font, FontStyle.Italic);
			}
		}
		
		private void search_TextChanged(object sender, EventArgs e)
		{
			Search();
		}
		
		private void searchClear_Click(object sender, EventArgs e)
		{
			ClearSearch();
		}
		
#endregion
		
#region Searching
		
		/// <summary>
		/// Searches path and all its subdirectories depth-first for files whose name equals name,
		/// ignoring case. Matches in subdirectories are listed before those in path itself.
		/// </summary>
		private static List<FileInfo> SearchFiles(ProcessDialog process, DirectoryInfo path, string name)
		{
			List<FileInfo> results = new List<FileInfo>();
			DirectoryInfo[] paths = null;
			while (paths == null)
			{
				try
				{
					paths = path.GetDirectories();
				}
				catch (IOException ex)
				{
					// An IOException is retried only when a progress dialog exists and the user
					// chooses to try again. Otherwise the loop breaks and this directory
					// contributes nothing.
					if (process == null || !WarningDialog.ShowDialog(process, "Whoops!", "Get subdirectories in \"" + path.FullName + "\": \"" + ex.Message.Trim() + "\"\r\nI lost access to a drive I was looking at and it interupted my search process. Would you like to try again?", WarningDialog.WarningType.OKCancel, true))
					{
						break;
					}
				}
				catch (UnauthorizedAccessException)
				{
					break;
				}
			}
			if (paths == null)
			{
				return results;
			}
			foreach (DirectoryInfo subdir in paths)
			{
				if (process != null)
				{
					process.ChangeStatus("Looking inside \"" + subdir.FullName + "\"");
				}
				results.AddRange(SearchFiles(process, subdir, name));
			}
			FileInfo[] files = null;
			while (files == null)
			{
				try
				{
					files = path.GetFiles();
				}
				catch (IOException ex)
				{
					if (process == null || !WarningDialog.ShowDialog(process, "Whoops!", "Get files in \"" + path.FullName + "\": \"" + ex.Message.Trim() + "\"\r\nI lost access to a drive I was looking at and it interupted my search process. Would you like to try again?", WarningDialog.WarningType.OKCancel, true))
					{
						break;
					}
				}
			}
			if (files == null)
			{
				return results;
			}
			foreach (FileInfo file in files)
			{
				if (process != null)
				{
					process.ChangeStatus("Looking at \"" + file.FullName + "\"");
				}
				if (file.Name.ToLower() == name.ToLower())
				{
					results.Add(file);
				}
			}
			return results;
		}
		
		/// <summary>
		/// Returns at most the first hit from the known install locations in the config. Only when
		/// none of them has the file does it scan every ready, non-fixed drive in full.
		/// </summary>
		private static List<FileInfo> SearchRemovableDrives(ProcessDialog process, string name)
		{
			List<FileInfo> files = new List<FileInfo>();
			foreach (string path in Core.Config.TravelInstallationKnownLocations)
			{
				if (process != null)
				{
					process.ChangeStatus("Checking \"" + path + "\"");
				}
				if (Directory.Exists(path) && File.Exists(Path.Combine(path, name)))
				{
					files.Add(new FileInfo(Path.Combine(path, name)));
					return files;
				}
			}
			foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.DriveType != DriveType.Fixed && d.IsReady))
			{
				if (process != null)
				{
					process.ChangeStatus("Looking inside \"" + drive.VolumeLabel + "\"");
				}
				files.AddRange(SearchFiles(process, drive.RootDirectory, name));
			}
			return files;
		}
		
#endregion
		
		/// <summary>
		/// Opens the compiled help file at its Find (search) page.
		/// </summary>
		private void searchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, "Help\\Grindstone.chm", HelpNavigator.Find, "");
		}
		
		/// <summary>
		/// Selects every task row while the selection handler is detached, so that
		/// TaskSelectionChanged runs once at the end instead of once per row.
		/// </summary>
		private void SelectAllTasks()
		{
			taskListView.ItemSelectionChanged -= taskListView_ItemSelectionChanged;
			BeginTaskListUpdate();
			try
			{
				foreach (ListViewItem item in taskListView.Items)
				{
					item.Selected = true;
				}
			}
			finally
			{
				EndTaskListUpdate();
			}
			taskListView.ItemSelectionChanged += taskListView_ItemSelectionChanged;
			TaskSelectionChanged();
		}
		
		private void selectAllTasksToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SelectAllTasks();
		}
		
		private void selectAllTasksToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SelectAllTasks();
		}

		/// <summary>
		/// Shows the time pane first when it is hidden, so that the selection is visible.
		/// </summary>
		private void SelectAllTime()
		{
			if (!Core.Config.ShowTime)
			{
				ToggleTime();
			}
			timeListView.ItemSelectionChanged -= timeListView_ItemSelectionChanged;
			foreach (ListViewItem item in timeListView.Items)
			{
				item.Selected = true;
			}
			timeListView.ItemSelectionChanged += timeListView_ItemSelectionChanged;
			TimeSelectionChanged();
		}
		
		private void selectAllTimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SelectAllTime();
		}
		
		private void selectAllTimeToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SelectAllTime();
		}
		
#region SelectionExchange Events
		
		/// <summary>
		/// Applies a selection change from the shared SelectionExchange: the date range and the
		/// tasks selected and deselected. SuppressRecoil is set for the whole update and cleared
		/// after the repaint.
		/// </summary>
		private void SelectionExchange_SelectionChanged(object sender, SelectionExchange.SelectionChangeEventArgs e)
		{
			Core.SelectionExchange.SuppressRecoil = true;
			BeginTaskListUpdate();
			try
			{
				timeFrom.Value = e.StartDate;
				timeTo.Value = e.EndDate;
				foreach (ListViewItem item in taskListView.Items.Cast<ListViewItem>().Where(i => e.TasksSelected.Contains((Task)i.Tag)))
				{
					item.Selected = true;
				}
				foreach (ListViewItem item in taskListView.SelectedItems.Cast<ListViewItem>().Where(i => e.TasksDeselected.Contains((Task)i.Tag)))
				{
					item.Selected = false;
				}
			}
			finally
			{
				EndTaskListUpdate();
			}
			taskListView.Refresh();
			Core.SelectionExchange.SuppressRecoil = false;
		}
		
#endregion
		
		private void selectProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetProfile((string)((ToolStripItem)sender).Tag);
		}

		private void selectTasksByProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.SelectionExchange.SelectTasksByProfiles(this);
		}
		
		private void selectTasksByProfileToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Core.SelectionExchange.SelectTasksByProfiles(this);
		}

		/// <summary>
		/// Selects exactly the tasks behind the selected time rows, or behind all time rows when
		/// none is selected, and deselects every other task.
		/// </summary>
		private void SelectTasksForSelectedTime()
		{
			Task[] tasks = new Task[0];
			if (timeListView.SelectedItems.Count > 0)
			{
				tasks = timeListView.SelectedItems.Cast<ListViewItem>().Select(item => ((TaskTimePair)item.Tag).Task).Distinct().ToArray();
			}
			else if (timeListView.Items.Count > 0)
			{
				tasks = timeListView.Items.Cast<ListViewItem>().Select(item => ((TaskTimePair)item.Tag).Task).Distinct().ToArray();
			}
			taskListView.ItemSelectionChanged -= taskListView_ItemSelectionChanged;
			BeginTaskListUpdate();
			try
			{
				ListViewItem firstSelectedTaskItem = null;
				foreach (ListViewItem taskItem in taskListView.Items)
				{
					// The assignment both sets the selection and tests it, so that tasks not in
					// the set are deselected in the same pass.
					if ((taskItem.Selected = tasks.Contains((Task)taskItem.Tag)) == true)
					{
						taskItem.EnsureVisible();
						if (firstSelectedTaskItem == null)
						{
							firstSelectedTaskItem = taskItem;
						}
					}
				}
				// Each match is scrolled into view as it is found, so a final scroll back to the
				// first match leaves that one visible.
				if (firstSelectedTaskItem != null)
				{
					firstSelectedTaskItem.EnsureVisible();
				}
			}
			finally
			{
				EndTaskListUpdate();
			}
			taskListView.Focus();
			taskListView.ItemSelectionChanged += taskListView_ItemSelectionChanged;
			TaskSelectionChanged();
		}

		private void selectTasksForSelectedTimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SelectTasksForSelectedTime();
		}
		
		private void selectTaskToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SelectTasksForSelectedTime();
		}

		private void selectViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetView((string)((ToolStripItem)sender).Tag);
		}
		
		/// <summary>
		/// GetByName throws ArgumentOutOfRangeException for an unknown name, and a new profile is
		/// then created under that name.
		/// </summary>
		private void SetProfile(string name)
		{
			try
			{
				SetProfile(Core.Config.Profiles.GetByName(name));
			}
			catch (ArgumentOutOfRangeException)
			{
				CreateProfile(name);
			}
		}
		
		/// <summary>
		/// Selects the profile by its name in the combo box. A name that isn't in the list does
		/// nothing.
		/// </summary>
		private void SetProfile(Profile p)
		{
			for (int index = 0; index < profile.ComboBox.Items.Count; ++index)
			{
				if (p.Name == (string)profile.ComboBox.Items[index])
				{
					// Setting SelectedIndex to its current value does not raise
					// SelectedIndexChanged, so in that case the drop-down handling is called
					// directly.
					if (profile.ComboBox.SelectedIndex != index)
					{
						profile.ComboBox.SelectedIndex = index;
					}
					else
					{
						SetProfileFromDropDown();
					}
					break;
				}
			}
		}
	}
	
#endregion
}
