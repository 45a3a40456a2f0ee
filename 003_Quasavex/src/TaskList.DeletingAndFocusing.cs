/*
 * Handles deleting time entries and saved views, clearing the task selection, focusing tasks,
 * copying or moving dragged time entries between tasks, building the task context menu, and
 * exporting an XML time summary. Most handlers read and change the active profile from
 * Core.Config, then refresh the task and time list views. Nested list updates share the
 * TaskListUpdateLevel and TimeListUpdateLevel counters, and only the outermost end call finishes
 * the update. Deleting or moving a time that is being timed goes through Core.Timing, so the timer
 * never keeps pointing at an entry that has left its task.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Quasavex {
	/// <summary>
	/// Main program window dialog
	/// </summary>
	public partial class TaskList : Form {
		#region Event handlers

		/// <summary>
		/// While the time pane is hidden, the first call only shows it through ToggleTime and
		/// deletes nothing, so the user is never deleting entries that aren't on screen.
		/// </summary>
		void DeleteTime() {
			if ( !Core.Config.ShowTime ) {
				ToggleTime();
				return;
			}

			if ( timeListView.SelectedItems.Count == 0 ) {
				InfoDialog.ShowDialog( this, "There Is No Time Selected", "Please select one or many time entries listed on the bottom of the window and then delete them. If you can't see the entry you're trying to delete, try Showing All Time for Selected Tasks." );
				return;
			}

			if ( !WarningDialog.ShowDialog( this, "Delete Time?", "If you continue the selected time will be deleted permanently. Are you sure you want to continue?" ) )
				return;

			// tasksToRefresh holds each affected task once, so its columns are recomputed a single
			// time; deletedTimes is kept for the timer check after the loop.
			List<Task> tasksToRefresh = new List<Task>();
			List<Time> deletedTimes = new List<Time>();
			Profile profile = Core.Config.GetActiveProfile();
			// The loop always takes SelectedItems[0], because removing that item from the list
			// view shrinks the selection; the loop ends when the selection is empty.
			while ( timeListView.SelectedIndices.Count > 0 ) {
				TaskTimePair taskTimePair = ( TaskTimePair )timeListView.SelectedItems[ 0 ].Tag;
				deletedTimes.Add( taskTimePair.Time );
				// When the profile's remote-delete option is on and the entry carries a
				// TaskForceId, that id is recorded in DeletedTaskForceTimes before the entry is
				// removed from its task.
				if ( profile.TaskForceRemoteDeleteTimeSegments && taskTimePair.Time.TaskForceId.HasValue )
					profile.DeletedTaskForceTimes.Add( taskTimePair.Time.TaskForceId.Value );
				taskTimePair.Task.Time.Remove( taskTimePair.Time );
				timeListView.Items.Remove( timeListView.SelectedItems[ 0 ] );
				if ( !tasksToRefresh.Contains( taskTimePair.Task ) )
					tasksToRefresh.Add( taskTimePair.Task );
			}
			RefreshTemporalColumns( tasksToRefresh.ToArray() );
			// If the entry being timed was among the deleted ones, timing is stopped, so the timer
			// doesn't keep writing to an entry no task holds.
			if ( Core.Timing.IsTiming && deletedTimes.Contains( Core.Timing.Time ) )
				Core.Timing.StopTiming();
		}

		void deleteTimeToolStripMenuItem_Click( object sender, EventArgs e ) {
			DeleteTime();
		}

		void deleteTimeToolStripMenuItem1_Click( object sender, EventArgs e ) {
			DeleteTime();
		}

		void DeleteView() {
			try {
				var profile = Core.Config.GetActiveProfile();
				// The view is matched by name after trimming and lowercasing. If no view matches,
				// Take(1).Single() throws InvalidOperationException, which the catch turns into
				// the info dialog; if several match, the first one is removed.
				var activeView = profile.Views.Where( v => v.Name.Trim().ToLower() == view.Text.Trim().ToLower() ).Take( 1 ).Single();
				profile.Views.Remove( activeView );
				// The combo text is cleared before UpdateViewList so the deleted name isn't left
				// showing.
				view.ComboBox.Text = "";
				UpdateViewList();
			} catch ( InvalidOperationException ) {
				InfoDialog.ShowDialog( this, "There Is No View Selected", "Please select a view to delete and then delete it." );
			}
		}

		void deleteViewToolStripMenuItem_Click( object sender, EventArgs e ) {
			DeleteView();
		}

		void DeselectAllTasks() {
			// Passes an empty list as the new selection and the current selection as the old one,
			// so the selection exchange sees every selected task as deselected.
			Core.SelectionExchange.ChangeTaskSelection( new List<Task>(), Core.SelectionExchange.SelectedTasks );
		}

		void deselectAllTasksToolStripMenuItem_Click( object sender, EventArgs e ) {
			DeselectAllTasks();
		}

		void deselectAllTasksToolStripMenuItem1_Click( object sender, EventArgs e ) {
			DeselectAllTasks();
		}

		void dismissTaskInfo_Click( object sender, EventArgs e ) {
			// Unfocusing only happens when the active profile has an entry in FocusedTasks.
			if ( Core.Config.FocusedTasks.ContainsKey( Core.Config.GetActiveProfile() ) )
				UnfocusTasks();
		}

		/// <summary>
		/// Copy drop: each dragged entry is duplicated and the copies are appended to the drop
		/// target task, so the source tasks keep their originals.
		/// </summary>
		void DragTimeCopy() {
			var task = ( Task )DropTarget.Tag;
			task.Time.AddRange( ( ( DragTime )DragContext ).ListViewItems.Select( timeItem => ( ( TaskTimePair )timeItem.Tag ).Time.Duplicate() ) );
			RefreshTime();
			RefreshTemporalColumns( new Task[] { ( Task )DropTarget.Tag } );
			task.PromptTimeChanged();
		}

		void DragTimeMove() {
			// Move drop: the dragged entries are removed from their source tasks and list rows,
			// and then the same Time objects, not copies, are appended to the target task.
			var dragTime = ( DragTime )DragContext;
			var tasksToRefresh = new List<Task>();
			// The target task goes into the refresh list first, so it is refreshed along with
			// every source task.
			tasksToRefresh.Add( ( Task )DropTarget.Tag );
			TaskTimePair timerTimePair = null;
			foreach ( var timeItem in dragTime.ListViewItems ) {
				var taskTimePair = ( TaskTimePair )timeItem.Tag;
				// If a dragged entry is the one being timed, timing is stopped before the entry
				// leaves its task, and the pair is remembered so timing can resume after the move.
				if ( Core.Timing != null && Core.Timing.IsTiming && Core.Timing.Task == taskTimePair.Task && Core.Timing.Time == taskTimePair.Time ) {
					timerTimePair = taskTimePair;
					Core.Timing.StopTiming();
				}
				taskTimePair.Task.Time.Remove( taskTimePair.Time );
				if ( !tasksToRefresh.Contains( taskTimePair.Task ) )
					tasksToRefresh.Add( taskTimePair.Task );
				timeListView.Items.Remove( timeItem );
			}
			var dropTargetTask = ( Task )DropTarget.Tag;
			dropTargetTask.Time.AddRange( dragTime.ListViewItems.Select( timeItem => ( ( TaskTimePair )timeItem.Tag ).Time ) );
			RefreshTime();
			RefreshTemporalColumns( tasksToRefresh.ToArray() );
			// Timing restarts on the moved entry under the target task, so a running timer follows
			// the entry to its new task.
			if ( timerTimePair != null )
				Core.Timing.StartTiming( Core.Config.GetActiveProfile(), dropTargetTask, timerTimePair.Time );
			foreach ( var task in tasksToRefresh )
				task.PromptTimeChanged();
		}

		void eggTimerShow_Click( object sender, EventArgs e ) {
			Core.ShowEggTimer();
		}

		void eggTimerStart_Click( object sender, EventArgs e ) {
			Core.ShowEggTimer( ( EggTimerPreset )( ( ToolStripMenuItem )sender ).Tag );
		}

		void EndTaskListUpdate() {
			// Decrements the nesting counter and finishes only when it reaches zero. For example,
			// Begin, Begin, End, End calls EndUpdate only on the second End.
			if ( ( TaskListUpdateLevel -= 1 ) == 0 ) {
				taskListView.EndUpdate();
				// On runtimes whose major version is 5 or lower, Update forces an immediate
				// repaint of the list after EndUpdate.
				if ( Environment.Version.Major <= 5 )
					taskListView.Update();
				// The view selector is resynchronised only after the outermost update ends.
				CheckView();
			}
		}

		/// <summary>
		/// Sets the view combo to the profile's applied view without triggering the view-change
		/// handler. If GetAppliedView throws NullReferenceException, the method returns and changes
		/// nothing.
		/// </summary>
		void CheckView() {
			View profileView;
			try {
				profileView = Core.Config.GetActiveProfile().GetAppliedView();
			} catch ( NullReferenceException ) {
				return;
			}
			// The handler is detached so the programmatic selection below doesn't run
			// view_SelectedIndexChanged; the finally block reattaches it even if the assignment
			// throws.
			view.SelectedIndexChanged -= view_SelectedIndexChanged;
			try {
				try {
					// IndexOf returns -1 when the name isn't in the combo items, which clears the
					// selection just as a null view does.
					if ( profileView != null )
						view.SelectedIndex = view.Items.IndexOf( profileView.Name );
					else
						view.SelectedIndex = -1;
				} catch ( NullReferenceException ) {
				}
			} finally {
				view.SelectedIndexChanged += view_SelectedIndexChanged;
			}
		}

		void EndTimeListUpdate() {
			// Same counter rule as EndTaskListUpdate, but for the time list and with no view
			// check.
			if ( ( TimeListUpdateLevel -= 1 ) == 0 ) {
				timeListView.EndUpdate();
				if ( Environment.Version.Major <= 5 )
					timeListView.Update();
			}
		}

		void valdenoBlogToolStripMenuItem_Click( object sender, EventArgs e ) {
			Lib.ShellExecuteOpen( "http://blog.vendor.example/" );
		}

		void valdenoForumsToolStripMenuItem_Click( object sender, EventArgs e ) {
			Lib.ShellExecuteOpen( "http://forum.vendor.example" );
		}

		void ExecuteTaskMouseClickBehavior( TaskMouseClickBehavior behavior ) {
			switch ( behavior ) {
				case TaskMouseClickBehavior.DisplayTaskContextMenu:
					var profile = Core.Config.GetActiveProfile();
					customFieldLaunchBar.Visible = false;
					// Items past StaticTaskMenuItemCount are the launch entries added the last
					// time the menu opened, so they are removed before new ones are built.
					while ( taskContextMenu.Items.Count > StaticTaskMenuItemCount )
						taskContextMenu.Items.RemoveAt( StaticTaskMenuItemCount );
					// For each custom field in name order, the first selected task whose value is
					// recognised decides the launch format. Values are tested as URL, then e-mail,
					// then an existing directory, then an existing file. A task that lacks the
					// field, or has an unmatched value, is skipped and the next task is tried.
					foreach ( var customField in profile.CustomFields.OrderBy( cf => cf.Name ) ) {
						LaunchFormat launchFormat = LaunchFormat.None;
						foreach (ListViewItem taskItem in taskListView.SelectedItems) {
							Task task = (Task)taskItem.Tag;
							if (task.CustomValues.Keys.Contains(customField.Name)) {
								string customValue = task.CustomValues[customField.Name];
								if (Lib.UrlRegex.IsMatch(customValue)) {
									launchFormat = LaunchFormat.URL;
									break;
								} else if (Lib.EmailRegex.IsMatch(customValue)) {
									launchFormat = LaunchFormat.Email;
									break;
								} else if (Directory.Exists(customValue)) {
									launchFormat = LaunchFormat.Directory;
									break;
								} else if (File.Exists(customValue)) {
									launchFormat = LaunchFormat.File;
									break;
								}
							}
						}
						// The launch bar is shown as soon as any field yields a format, and stays
						// hidden when none does.
						if (launchFormat != LaunchFormat.None && !customFieldLaunchBar.Visible)
							customFieldLaunchBar.Visible = true;
						if (launchFormat == LaunchFormat.URL) {
							var launch = new ToolStripMenuItem();
							launch.Text = "Open " + customField.Name + " in my web browser";
							// The field name is stored in Tag so contextMenuLaunchFile_Click can
							// read the value again from the selected tasks.
							launch.Tag = customField.Name;
							// Icons are assigned only when Core.ResourceDamage is false.
							if (!Core.ResourceDamage)
								launch.Image = GraphicsCache.LaunchURL16;
							launch.Click += contextMenuLaunchFile_Click;
							taskContextMenu.Items.Add(launch);
						} else if (launchFormat == LaunchFormat.Email) {
							var mailto = new ToolStripMenuItem();
							mailto.Text = "Send e-mail to " + customField.Name;
							mailto.Tag = customField.Name;
							if (!Core.ResourceDamage)
								mailto.Image = GraphicsCache.SendEmail16;
							mailto.Click += contextMenuLaunchFile_Click;
							taskContextMenu.Items.Add(mailto);
						} else if (launchFormat == LaunchFormat.Directory) {
							var launch = new ToolStripMenuItem();
							launch.Text = "Open " + customField.Name + " in Windows Explorer";
							launch.Tag = customField.Name;
							launch.Click += contextMenuLaunchFile_Click;
							taskContextMenu.Items.Add(launch);
						} else if (launchFormat == LaunchFormat.File) {
							var launch = new ToolStripMenuItem();
							launch.Text = "Open " + customField.Name;
							launch.Tag = customField.Name;
							launch.Click += contextMenuLaunchFile_Click;
							taskContextMenu.Items.Add(launch);
						}
					}
					taskContextMenu.Show( Cursor.Position );
					break;
				case TaskMouseClickBehavior.ModifyTask:
					ModifyTasks();
					break;
				case TaskMouseClickBehavior.RenameTask:
					RenameTask();
					break;
				case TaskMouseClickBehavior.StartTiming:
					StartTiming();
					break;
				case TaskMouseClickBehavior.StartTimingAndHide:
					StartTimingAndHide();
					break;
			}
		}

		void exitToolStripMenuItem_Click( object sender, EventArgs e ) {
			Application.Exit();
		}

		void exportXMLToolStripMenuItem_Click( object sender, EventArgs e ) {
			if ( exportXmlFileDialog.ShowDialog( this ) == DialogResult.OK ) {
				var options = ExportXml.ShowOptionsDialog( this );
				if ( options != null ) {
					var tasks = new List<Task>();
					// If the options ask for the whole profile, or no task is selected, every task
					// of the active profile is exported; otherwise only the selected tasks are
					// exported.
					if ( options.TaskRange == ExportXmlTaskRange.Profile || taskListView.SelectedItems.Count == 0 )
						tasks.AddRange( Core.Config.GetActiveProfile().Tasks );
					else
						tasks.AddRange( taskListView.SelectedItems.Cast<ListViewItem>().Select( item => ( Task )item.Tag ) );
					// With MaximumApplicable, the range runs from the tasks' earliest start to
					// their latest end, falling back to today's date when there are none.
					// Otherwise it runs from the From date to midnight after the To date, so From
					// 3rd and To 5th gives [3rd 00:00, 6th 00:00].
					DateTime start = options.TimeRange == ExportXmlTimeRange.MaximumApplicable ? tasks.EarliestStartTime() ?? DateTime.Now.Date : timeFrom.Value.Date;
					DateTime end = options.TimeRange == ExportXmlTimeRange.MaximumApplicable ? tasks.LatestEndTime() ?? DateTime.Now.Date : timeTo.Value.Date.AddDays( 1d );
					// Only entries that overlap the range are kept, and each is clipped to it. An
					// entry from 23:00 on the 2nd to 01:00 on the 3rd, with the range starting on
					// the 3rd, exports as 00:00 to 01:00. Blank notes become null, tasks are
					// sorted by name, and entries are sorted by start and then end.
					var summary = new QuasavexXML.TimeSummary.TimeSummary {
						Start = start,
						End = end,
						Tasks = tasks.OrderBy( task => task.Name ).Select( task => new QuasavexXML.TimeSummary.Task {
							Name = task.Name,
							Complete = task.Complete,
							Due = task.Due,
							Estimate = task.Estimate,
							Notes = ( ( task.Notes != null && task.Notes.Trim().Length > 0 ) ? task.Notes : null ),
							CustomFields = task.CustomValues,
							Times = task.Time.Where( time => ( time.StartTime <= end && time.EndTime >= start ) ).OrderBy( time => time.StartTime ).ThenBy( time => time.EndTime ).Select( time => new QuasavexXML.TimeSummary.Time {
								Start = ( time.StartTime > start ? time.StartTime : start ),
								End = ( time.EndTime < end ? time.EndTime : end ),
								Notes = ( ( time.Notes != null && time.Notes.Trim().Length > 0 ) ? time.Notes : null )
							} ).ToArray()
						} ).ToArray()
					};
					summary.Save( exportXmlFileDialog.FileName );
				}
			}
		}

		void FocusTasks() {
			// With nothing selected, focusing does nothing and any existing focus stays in place.
			if ( taskListView.SelectedItems.Count == 0 )
				return;
			var profile = Core.Config.GetActiveProfile();
			if ( !Core.Config.FocusedTasks.ContainsKey( profile ) )
				Core.Config.FocusedTasks.Add( Core.Config.GetActiveProfile(), new List<Task>( taskListView.SelectedItems.Cast<ListViewItem>().Select( i => ( Task )i.Tag ) ) );
			// The focus list for the active profile is replaced by the current selection. The
			// search is then cleared and rerun so the task list shows the focused tasks, and the
			// task pane info is refreshed.
			Core.Config.FocusedTasks[ profile ] = new List<Task>( taskListView.SelectedItems.Cast<ListViewItem>().Select( i => ( Task )i.Tag ) );
			ClearSearch();
			Search();
			RefreshTaskPaneInfo();
		}

		void focusTasksToolStripMenuItem_Click( object sender, EventArgs e ) {
			FocusTaskToggled();
		}

		void focusTasksToolStripMenuItem1_Click( object sender, EventArgs e ) {
			FocusTaskToggled();
		}

		void FocusTaskToggled() {
			var profile = Core.Config.GetActiveProfile();
			// Focuses when the profile has no focus yet, or when more than one task is selected
			// and that set differs from the focused set. Otherwise it unfocuses, so with a single
			// task selected and a focus already active, the toggle always unfocuses.
			if ( !Core.Config.FocusedTasks.ContainsKey( profile ) || ( taskListView.SelectedItems.Count > 1 && !Core.Config.FocusedTasks[ profile ].ContainsIdenticalSet( taskListView.SelectedItems.Cast<ListViewItem>().Select( item => ( Task )item.Tag ) ) ) )
				FocusTasks();
			else
				UnfocusTasks();
		}


		string[] GetColumnDisplayNames() {
			// Returns each column's Tag in column index order; every Tag is expected to be a
			// string, or the cast throws.
			return taskListView.Columns.Cast<ColumnHeader>().OrderBy( header => header.Index ).Select( header => header.Tag ).Cast<string>().ToArray();
		}

		void grindstoneOlympicsToolStripMenuItem_Click( object sender, EventArgs e ) {
			Lib.ShellExecuteOpen( "http://www.vendor.example/Grindstone2/Olympics.aspx" );
		}

		void GroupTaskItems() {
			// The overloads copy the given collection or single item into an array and end in
			// GroupTaskItems(items, false), so these paths never pump messages while grouping.
			GroupTaskItems( taskListView.Items );
		}
		void GroupTaskItems( ListView.ListViewItemCollection items ) {
			var items2 = new List<ListViewItem>();
			foreach ( ListViewItem item in items )
				items2.Add( item );
			GroupTaskItems( items2.ToArray() );
		}
		void GroupTaskItems( ListView.SelectedListViewItemCollection items ) {
			var items2 = new List<ListViewItem>();
			foreach ( ListViewItem item in items )
				items2.Add( item );
			GroupTaskItems( items2.ToArray() );
		}
		void GroupTaskItems( ListViewItem item ) {
			GroupTaskItems( new ListViewItem[] { item } );
		}
		void GroupTaskItems( ListViewItem[] items ) {
			GroupTaskItems( items, false );
		}

		#endregion
	}
}
