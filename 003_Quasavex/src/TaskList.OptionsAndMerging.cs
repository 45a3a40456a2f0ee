/*
 * Applies user options to the form and implements the shared actions that several menu items route
 * to. Merging collapses the selected time entries of each task into one entry, rebuilds the time
 * list, and moves an active timer onto the merged entry if the timer was part of the merge.
 * Re-applying advanced data entry re-parses task names into custom values and a new name. The
 * remaining methods refresh views, open dialogs and dispose the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using Scaffold.Client;

namespace Quasavex
{
	public partial class TaskList : Form
	{
		public void ApplyOptions()
		{
			ShowInTaskbar = Core.Config.ShowTaskListOnTaskBar;
			// In free-form mode the user can type into the profile and view boxes, not just pick
			// from the list.
			profile.DropDownStyle = Core.Config.TaskListDropDownsFreeForm ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			view.DropDownStyle = Core.Config.TaskListDropDownsFreeForm ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
		}

		private void mergeTimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MergeTime();
		}

		private void mergeTimeToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			MergeTime();
		}

		private void MergeTime()
		{
			var selectedTime = new Dictionary<Task, Time>();
			// Entries with a TaskForceId are skipped, so they are never removed or merged.
			var groupedTasks = timeListView.SelectedItems.Cast<ListViewItem>()
			                   .Where(lvi => !((TaskTimePair) lvi.Tag).Time.TaskForceId.HasValue)
			                   .ToLookup(lvi => ((TaskTimePair) lvi.Tag).Task);
			foreach (System.Linq.IGrouping<Task, ListViewItem> lvig in groupedTasks)
			{
				// The merged entry ends at the latest end time in the group. Its start is set back
				// by the summed durations. For example, 9:00–10:00 and 13:00–13:30 give an end of
				// 13:30, a total of 1.5 hours and a start of 12:00.
				var endTime = ((TaskTimePair) lvig.OrderByDescending(lvi => ((TaskTimePair) lvi.Tag).Time.EndTime).First().Tag).Time.EndTime;
				var startTime = endTime.Subtract(lvig.Select(lvi => ((TaskTimePair) lvi.Tag).Time.Duration).Sum());
				selectedTime.Add(lvig.Key, new Time
				                           {
				                           	EndTime = endTime,
				                           	Notes = String.Join("\r\n\r\n", lvig.Where(lvi => !string.IsNullOrEmpty(((TaskTimePair) lvi.Tag).Time.Notes)).OrderBy(lvi => ((TaskTimePair) lvi.Tag).Time.StartTime).Select(lvi => ((TaskTimePair) lvi.Tag).Time.Notes).Distinct().ToArray()),
				                           	StartTime = startTime
				                           	});
			}
			if (selectedTime.Count > 0)
			{
				Profile restoreProfile = null;
				Task restoreTask = null;
				if (Core.Timing.IsTiming)
				{
					// Timing is stopped only when the running entry is among those being merged.
					// This entry is removed below.
					if (groupedTasks.Any(os => os.Any(lvi => ((TaskTimePair) lvi.Tag).Time == Core.Timing.Time)))
					{
						restoreProfile = Core.Timing.Profile;
						restoreTask = Core.Timing.Task;
						Core.Timing.StopTiming(false, true);
					}
				}
				foreach (var taskGroup in groupedTasks)
					foreach (var time in taskGroup.Select(lvi => ((TaskTimePair) lvi.Tag).Time))
						taskGroup.Key.Time.Remove(time);
				foreach (var kvp in selectedTime)
					kvp.Key.Time.Add(kvp.Value);
				// The clear and refresh run inside a begin/end update pair. The finally block ends
				// the update even if the refresh throws.
				BeginTimeListUpdate();
				try
				{
					timeListView.Items.Clear();
					RefreshTime();
				}
				finally
				{
					EndTimeListUpdate();
				}
				if (restoreProfile != null && restoreTask != null)
					Core.Timing.StartTiming(restoreProfile, restoreTask, selectedTime[restoreTask]);
			}
		}

		private void ReapplyAdvancedDataEntry()
		{
			if (taskListView.SelectedItems.Count == 1)
			{
				var advancedDataEntryString = taskListView.SelectedItems[0].Text;
				// With one task selected, the user can edit the text first. A null result from the
				// input box leaves the task unchanged.
				advancedDataEntryString = InputBox.ShowInputBox(this, "What initial text do you want to use?", advancedDataEntryString);
				if (advancedDataEntryString != null)
				{
					var task = (Task) taskListView.SelectedItems[0].Tag;
					// The parser takes the string by ref. Whatever text it leaves becomes the task
					// name.
					task.CustomValues = Core.Config.GetActiveProfile().ParseAdvancedDataEntry(ref advancedDataEntryString);
					task.Name = advancedDataEntryString;
				}
			}
			else
				foreach (ListViewItem selectedTask in taskListView.SelectedItems)
				{
					// With several tasks selected there is no prompt, and each item's current text
					// is parsed as it is.
					var advancedDataEntryString = selectedTask.Text;
					var task = (Task) selectedTask.Tag;
					task.CustomValues = Core.Config.GetActiveProfile().ParseAdvancedDataEntry(ref advancedDataEntryString);
					task.Name = advancedDataEntryString;
				}
			RefreshSelectedTasks();
		}

		private void reapplyAdvancedDataEntryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ReapplyAdvancedDataEntry();
		}

		private void reapplyAdvancedDataEntryToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			ReapplyAdvancedDataEntry();
		}

		private void eggTimerShow_DropDownOpening(object sender, EventArgs e)
		{
			RefreshEggTimerPresets();
		}

		private void startEggTimerPresetToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			RefreshEggTimerPresets();
		}

		private void lastMonthToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.LastMonth);
		}

		private void lastMonthToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.LastMonth);
		}

		public void CompleteRefresh()
		{
			// Temporal columns are recalculated for every task in the active profile before the
			// time list is rebuilt from scratch.
			RefreshTemporalColumns(Core.Config.GetActiveProfile().Tasks.ToArray());
			timeListView.Items.Clear();
			RefreshTime();
		}

		private void printToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (var PrintableTaskPane = new PrintableTaskPane())
				PrintableTaskPane.ShowDialog(this);
		}

		private void upgradeToGrindstone3ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Lib.ShellExecuteOpen("http://www.vendor.example/grindstone");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
