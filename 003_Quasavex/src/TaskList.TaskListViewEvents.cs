/*
 * Sets up the task list window and turns task list view input into changes to tasks. The Load
 * handler fits the toolbars, date pickers, column widths and images to the screen and to saved
 * settings. If images cannot be added, it offers to download an update. It then subscribes to
 * selection, dialog, autopilot, stopwatch and timing events, calls ApplyOptions and finally clears
 * Resetting. The list view handlers pass sorting, editing, keys and check boxes to other methods
 * of the form. During a drag, the right-button flag that DragEnter stores in ContextDrop is read
 * by DragDrop, which also stores DropTarget and DragContext before running a time copy, move or
 * menu.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Quasavex
{
    public partial class TaskList : Form
    {
        #region Event Handling

        private void TaskList_Load(object sender, EventArgs e)
        {
            #region Properties you can spend minutes or hours adjusting!
            // The unsubmitted-time warning and the task pane info strip start hidden; later code
            // decides when they are shown.
            unsubmittedTimeWarning.Hide();
            taskPaneInfoStrip.Hide();

            // These counts are taken before this method adds anything to either menu, so they hold
            // the number of items built in the designer.
            StaticTaskMenuItemCount = taskContextMenu.Items.Count;
            StaticProfileMenuItemCount = profileToolStripMenuItem.DropDownItems.Count;

            SetTimePreviewNotes(false);
            UpdatePresentationStatus();

            // The third argument follows the screen's working area: on a 1920-pixel-wide primary
            // working area it is 1920 - 461 = 1459.
            WindowManager.Register(this, 40, Screen.PrimaryScreen.WorkingArea.Width - 461, 421, 650, FormWindowState.Normal);
            fileToolStripMenuItem.Text = Application.ProductName;
            // The "Save Data and " prefix is added only under removable execution. On a normal
            // install the text reads just "Exit " plus the product name.
            exitToolStripMenuItem.Text = (Core.RemovableExecution ? "Save Data and " : "") + "Exit " + Application.ProductName;
            aboutToolStripMenuItem.Text = "About " + Application.ProductName;
            Icon = Lib.GetResourceLargeIcon("Graphics.Icon.ico");
            unsubmittedTimeWarningLabel.Image = Lib.GetResourceSmallIcon("Graphics.TaskForce.ico").ToBitmap();

            timeFrom.Font = profile.Font;
            timeTo.Font = profile.Font;

            timeFrom.Format = DateTimePickerFormat.Custom;
            // Custom format from the culture's short date pattern without the year, so the picker
            // shows day and month only.
            timeFrom.CustomFormat = Lib.GetShortDateAbbreviationPatternWithoutYear(Lib.Culture.DateTimeFormat);
            // Base width of 60 scaled for DPI: a multiplier of 1.5 gives 90 pixels, and the cast
            // drops any fraction.
            timeFrom.Width = (int)(60 * Core.DPIMultiplier);
            // The handler is attached after the format is set, so setting up the picker raises no
            // change events.
            timeFrom.ValueChanged += new EventHandler(timeFrom_ValueChanged);
            timeTo.Format = DateTimePickerFormat.Custom;
            timeTo.CustomFormat = Lib.GetShortDateAbbreviationPatternWithoutYear(Lib.Culture.DateTimeFormat);
            timeTo.Width = (int)(60 * Core.DPIMultiplier);
            timeTo.ValueChanged += new EventHandler(timeTo_ValueChanged);

            // The pickers are wrapped in ToolStripControlHost because a ToolStrip can hold only
            // ToolStripItems, not plain controls.
            timeFromHost = new ToolStripControlHost(timeFrom);
            timeToHost = new ToolStripControlHost(timeTo);
            timeFromHost.Alignment = ToolStripItemAlignment.Right;
            timeToHost.Alignment = ToolStripItemAlignment.Right;

            // The order matters and the strip needs at least 11 items first. timeFrom goes to
            // index 11, then inserting timeTo at 10 pushes it to 12. The item that was at 10 ends
            // up at 11, between them.
            bottomToolStrip.Items.Insert(11, timeFromHost);
            bottomToolStrip.Items.Insert(10, timeToHost);

            // The travel wizard menu item is shown only when not running from a removable drive.
            travelWizardToolStripMenuItem.Visible = !Core.RemovableExecution;

            foreach (ColumnHeader column in timeListView.Columns)
            {
                // Designer column widths are scaled for DPI. For example, 100 at a multiplier of
                // 1.25 becomes 125.
                column.Width = (int)(column.Width * Core.DPIMultiplier);
            }

            // Each image list is filled in its own try block, so a failure in the first still lets
            // the second be tried. Either failure sets ResourceDamage.
            try
            {
                // The empty key maps to the blank task image, so items with no image key still get
                // a same-size image.
                smallImageList.Images.Add("", GraphicsCache.BlankSmallTaskImage);
                smallImageList.Images.Add("Task", GraphicsCache.Task);
                smallImageList.Images.Add("Time", GraphicsCache.Time);
                smallImageList.Images.Add("Ascending", GraphicsCache.SortAscending);
                smallImageList.Images.Add("Descending", GraphicsCache.SortDescending);
            }
            catch (InvalidOperationException) { Core.ResourceDamage = true; }
            try
            {
                extendedImageList.Images.Add("Ascending", GraphicsCache.SortAscendingExtended);
                extendedImageList.Images.Add("Descending", GraphicsCache.SortDescendingExtended);
            }
            catch (InvalidOperationException) { Core.ResourceDamage = true; }

            // Menu and button images are assigned only when both image lists filled without error.
            // Otherwise the user is asked whether to download an update.
            if (!Core.ResourceDamage)
            {
                #region Loading Images
                keepTaskListOnTopOfOtherWindowsToolStripMenuItem.Image = GraphicsCache.AlwaysOnTop;
                presentationModeToolStripMenuItem.Image = GraphicsCache.Presentation16;
                showStopwatchWhileTimingToolStripMenuItem.Image = GraphicsCache.Stopwatch;
                showEggTimerToolStripMenuItem.Image = GraphicsCache.EggTimer;
                eggTimerShow.Image = GraphicsCache.EggTimer;
                startEggTimerPresetToolStripMenuItem.Image = GraphicsCache.EggTimer;
                exportXMLToolStripMenuItem.Image = GraphicsCache.ExportXML;
                travelWizardToolStripMenuItem.Image = GraphicsCache.Briefcase16;
                setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem.Image = Lib.GetResourceSmallIcon("Graphics.Icon.ico").ToBitmap();
                transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem.Image = GraphicsCache.Move16;
                transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem.Image = GraphicsCache.Move16;
                optionsToolStripMenuItem.Image = GraphicsCache.Options16;
                closeTaskListToolStripMenuItem.Image = GraphicsCache.Close16;
                exitToolStripMenuItem.Image = GraphicsCache.Exit16;
                createNewProfileToolStripMenuItem.Image = GraphicsCache.CreateProfile;
                profileConfigure.Image = GraphicsCache.ConfigureProfile;
                configureProfileToolStripMenuItem.Image = GraphicsCache.ConfigureProfile;
                deleteProfileToolStripMenuItem.Image = GraphicsCache.DeleteProfile;
                customFieldsToolStripMenuItem.Image = GraphicsCache.CustomFields16;
                ratesToolStripMenuItem.Image = GraphicsCache.Rate;
                taskCreate.Image = GraphicsCache.CreateTask;
                createTaskToolStripMenuItem.Image = GraphicsCache.CreateTask;
                createTaskToolStripMenuItem1.Image = GraphicsCache.CreateTask;
                taskModify.Image = GraphicsCache.ModifyTasks;
                modifyTasksToolStripMenuItem.Image = GraphicsCache.ModifyTasks;
                modifyTasksToolStripMenuItem1.Image = GraphicsCache.ModifyTasks;
                taskDelete.Image = GraphicsCache.DeleteTasks;
                deleteTasksToolStripMenuItem.Image = GraphicsCache.DeleteTasks;
                deleteTasksToolStripMenuItem1.Image = GraphicsCache.DeleteTasks;
                pasteTasksFromClipboardToolStripMenuItem.Image = GraphicsCache.Paste16;
                pasteTasksFromClipboardToolStripMenuItem1.Image = GraphicsCache.Paste16;
                focusTasksToolStripMenuItem.Image = GraphicsCache.TaskFocus;
                focusTasksToolStripMenuItem1.Image = GraphicsCache.TaskFocus;
                moveTasksToProfileToolStripMenuItem.Image = GraphicsCache.Move16;
                moveTasksToProfileToolStripMenuItem1.Image = GraphicsCache.Move16;
                copyTasksToolStripMenuItem.Image = GraphicsCache.PhotoCopier16;
                copyTasksToolStripMenuItem1.Image = GraphicsCache.PhotoCopier16;
                viewSave.Image = GraphicsCache.SaveView;
                saveViewToolStripMenuItem.Image = GraphicsCache.SaveView;
                deleteViewToolStripMenuItem.Image = GraphicsCache.DeleteView;
                columnsToolStripMenuItem.Image = GraphicsCache.Columns;
                columnsDropDown.Image = GraphicsCache.Columns;
                groupTasksToolStripMenuItem.Image = GraphicsCache.GroupTasks;
                groupDropDown.Image = GraphicsCache.GroupTasks;
                searchClear.Image = GraphicsCache.ClearSearch;
                timeShow.Image = GraphicsCache.ShowTime;
                timingStart.Image = GraphicsCache.StartTiming;
                startTimingToolStripMenuItem.Image = GraphicsCache.StartTiming;
                startTimingToolStripMenuItem1.Image = GraphicsCache.StartTiming;
                startTimingAndHideToolStripMenuItem.Image = GraphicsCache.StartTimingAndHide;
                timingStop.Image = GraphicsCache.StopTiming;
                stopTimingToolStripMenuItem.Image = GraphicsCache.StopTiming;
                recentlyTimedTasksToolStripMenuItem.Image = GraphicsCache.RecentlyTimedTasks16;
                autoPilot.Image = GraphicsCache.Autopilot;
                autoPilotToolStripMenuItem.Image = GraphicsCache.Autopilot;
                showStopwatchToolStripMenuItem.Image = GraphicsCache.Stopwatch;
                timeCreate.Image = GraphicsCache.CreateTime;
                createTimeToolStripMenuItem.Image = GraphicsCache.CreateTime;
                createTimeToolStripMenuItem1.Image = GraphicsCache.CreateTime;
                quicklyAddTimeToolStripMenuItem.Image = GraphicsCache.CreateTime;
                quicklyAddTimeToolStripMenuItem1.Image = GraphicsCache.CreateTime;
                timeModify.Image = GraphicsCache.ModifyTime;
                modifyTimeToolStripMenuItem.Image = GraphicsCache.ModifyTime;
                modifyTimeToolStripMenuItem1.Image = GraphicsCache.ModifyTime;
                timeDelete.Image = GraphicsCache.DeleteTime;
                deleteTimeToolStripMenuItem.Image = GraphicsCache.DeleteTime;
                deleteTimeToolStripMenuItem1.Image = GraphicsCache.DeleteTime;
                moveTimeToolStripMenuItem.Image = GraphicsCache.Move16;
                moveTimeToolStripMenuItem1.Image = GraphicsCache.Move16;
                selectTasksForSelectedTimeToolStripMenuItem.Image = Lib.GetResourceSmallIcon("Graphics.Task.ico").ToBitmap();
                timeToday.Image = GraphicsCache.TimeToday;
                timeTodayToolStripMenuItem.Image = GraphicsCache.TimeToday;
                timeTasks.Image = GraphicsCache.TimeTasks;
                timeForSelectedTasksToolStripMenuItem.Image = GraphicsCache.TimeTasks;
                selectTaskToolStripMenuItem.Image = Lib.GetResourceSmallIcon("Graphics.Task.ico").ToBitmap();
                breakdownToolStripMenuItem.Image = GraphicsCache.Breakdown;
                invoiceToolStripMenuItem.Image = GraphicsCache.Invoice;
                timesheetToolStripMenuItem.Image = GraphicsCache.Timesheet;
                summaryToolStripMenuItem.Image = GraphicsCache.Summary16;
                contentsToolStripMenuItem.Image = GraphicsCache.Help16;
                searchToolStripMenuItem.Image = GraphicsCache.SearchHelp16;
                watchTheTutorialVideoToolStripMenuItem.Image = GraphicsCache.Film16;
                checkForUpdatesToolStripMenuItem.Image = GraphicsCache.Update16;
                valdenoBlogToolStripMenuItem.Image = GraphicsCache.Blog;
                valdenoForumsToolStripMenuItem.Image = GraphicsCache.Forum16;
                signupForFreeTrainingToolStripMenuItem.Image = GraphicsCache.Forum16;
                tellAFriendAboutGrindstoneToolStripMenuItem.Image = GraphicsCache.TellAFriend16;
                grindstoneOlympicsToolStripMenuItem.Image = GraphicsCache.GrindstoneOlympics;
                contactSupportToolStripMenuItem.Image = GraphicsCache.Support;
                aboutToolStripMenuItem.Image = Lib.GetResourceSmallIcon("Graphics.Icon.ico").ToBitmap();
                taskInfoFocus.Image = GraphicsCache.TaskFocus;
                #endregion
            }
            else if (WarningDialog.ShowDialog("Installation Damaged - Update to Repair?", "Your installation of Grindstone appears to be damaged, as certain resources are missing. Would you like to update to attempt to fix this problem?", WarningDialog.WarningType.YesNo, true))
            {
                // The update is downloaded only if a background update checker exists. The error
                // dialog is shown both when it is null and when the download throws.
                if (Core.BackgroundUpdateCheck != null)
                {
                    try
                    {
                        Core.BackgroundUpdateCheck.DownloadFullUpdate();
                    }
                    catch
                    {
                        ErrorDialog.ShowDialog("Installation Damage Cannot be Repaired", "Please download a new copy of Grindstone from the Valdeno web site. Something has gone terribly wrong.");
                    }
                }
                else
                    ErrorDialog.ShowDialog("Installation Damage Cannot be Repaired", "Please download a new copy of Grindstone from the Valdeno web site. Something has gone terribly wrong.");
            }

            // Fixed vertical positions are set for the top tool strip and the info strip, and the
            // info strip is hidden again.
            topToolStrip.Top = 24;
            taskPaneInfoStrip.Top = 49;
            taskPaneInfoStrip.Visible = false;

            // The saved splitter distance is applied only when one was stored. Both caught
            // exceptions leave the designer's distance in place.
            try
            {
                if (Core.Config.TaskListSplit.HasValue)
                    splitContainer.SplitterDistance = Core.Config.TaskListSplit.Value;
            }
            catch (InvalidOperationException) { }
            catch (NullReferenceException) { }
            try
            {
                // The chained assignment gives the menu check and the window's TopMost property
                // the same saved value.
                keepTaskListOnTopOfOtherWindowsToolStripMenuItem.Checked = TopMost = Core.Config.TaskListOnTop;
            }
            catch (NullReferenceException) { }
            try
            {
                // Each saved flag is read in its own try block, so a null reference on one does
                // not skip the others.
                showStopwatchWhileTimingToolStripMenuItem.Checked = Core.Config.ShowStopwatchWhileTiming;
            }
            catch (NullReferenceException) { }
            try
            {
                timeShow.Checked = Core.Config.ShowTime;
            }
            catch (NullReferenceException) { }

            // Called after timeShow.Checked is set from config, so the time controls are refreshed
            // to match it.
            RefreshTimeControls();

            #endregion

            // From here on, the form reacts to selection changes posted through the shared
            // SelectionExchange.
            Core.SelectionExchange.SelectionChanged += new SelectionExchange.SelectionChangeEventHandler(SelectionExchange_SelectionChanged);

            // The profile menu is filled before SetProfile, so the active profile is loaded into a
            // list that already holds it.
            UpdateProfileList();

            Profile activeProfile = Core.Config.GetActiveProfile();

            SetProfile(activeProfile);

            try
            {
                // The quick-entry box starts as a gray italic placeholder, based on the search
                // box's font.
                taskName.ForeColor = SystemColors.GrayText;
            }
            catch (NullReferenceException) { }
            try
            {
                taskName.Text = "Quick Task Entry";
            }
            catch (NullReferenceException) { }
            try
            {
                taskName.Font = new Font(search.Font, FontStyle.Italic);
            }
            catch (NullReferenceException) { }
            // Timing may be null; the checks and the event subscriptions below allow for that.
            timingStart.Checked = (Core.Timing != null && Core.Timing.IsTiming);
            // The toolbar button and the menu item both mirror the current timing state. They are
            // unchecked when there is no Timing object.
            startTimingToolStripMenuItem.Checked = (Core.Timing != null && Core.Timing.IsTiming);

            // Autopilot checks are false when no focus monitor exists, and otherwise follow
            // AutoPilotActive.
            autoPilot.Checked = Core.BackgroundFocusMonitor != null && Core.BackgroundFocusMonitor.AutoPilotActive;
            autoPilotToolStripMenuItem.Checked = Core.BackgroundFocusMonitor != null && Core.BackgroundFocusMonitor.AutoPilotActive;

            // These handlers let the form react to profiles, tasks and time created or changed
            // through AwayDialog.
            AwayDialog.ProfileCreated += new AwayDialog.ProfileCreatedEventHandler(AwayDialog_ProfileCreated);
            AwayDialog.TaskCreated += new AwayDialog.TaskCreatedEventHandler(AwayDialog_TaskCreated);
            AwayDialog.TimeCreated += new AwayDialog.TimeCreatedEventHandler(AwayDialog_TimeCreated);
            AwayDialog.TimeModified += new AwayDialog.TimeModifiedEventHandler(AwayDialog_TimeModified);

            // BackgroundFocusMonitor may be null, as allowed just above.
            if (Core.BackgroundFocusMonitor != null)
            {
                // The engage, disengage and task-created handlers are attached only when a monitor
                // exists, so a null monitor never gets a subscription.
                Core.BackgroundFocusMonitor.AutoPilotDisengaged += new BackgroundFocusMonitor.AutoPilotDisengagedEventHandler(BackgroundFocusMonitor_AutoPilotDisengaged);
                Core.BackgroundFocusMonitor.AutoPilotEngaged += new BackgroundFocusMonitor.AutoPilotEngagedEventHandler(BackgroundFocusMonitor_AutoPilotEngaged);
                Core.BackgroundFocusMonitor.AutoPilotTaskCreated += new BackgroundFocusMonitor.AutoPilotTaskCreatedEventHandler(BackgroundFocusMonitor_AutoPilotTaskCreated);
            }

            // Tasks created from the stopwatch reach this form through this handler.
            Stopwatch.TaskCreated += new Stopwatch.TaskCreatedEventHandler(Stopwatch_TaskCreated);
            if (Core.Timing != null)
            {
                // The start, stop, tick, time-created and time-deleted handlers are attached only
                // when a Timing object exists.
                Core.Timing.Start += new Timing.StartEventHandler(Timing_Start);
                Core.Timing.Stop += new Timing.StopEventHandler(Timing_Stop);
                Core.Timing.Tick += new Timing.TickEventHandler(Timing_Tick);
                Core.Timing.TimeCreated += new Timing.TimeCreatedEventHandler(Timing_TimeCreated);
                Core.Timing.TimeDeleted += new Timing.TimeDeletedEventHandler(Timing_TimeDeleted);
            }

            // Options are applied last, once the controls, images, profile and subscriptions are
            // all in place.
            ApplyOptions();

            // Resetting is cleared only at the very end of loading.
            Resetting = false;
        }

        /// <summary>
        /// The edit is applied only when not cancelled and Label is non-null; Label is null when
        /// the text did not change. The new name goes onto the Task kept in the item's Tag, and
        /// RefreshTime then updates the time display.
        /// </summary>
        private void taskListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (!e.CancelEdit && e.Label != null)
            {
                ((Task)taskListView.Items[e.Item].Tag).Name = e.Label;
                RefreshTime();
            }
        }

        private void taskListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The clicked column's index is handed to TaskColumnSort, which does the sorting.
            TaskColumnSort(e.Column);
        }

        private void taskListView_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            // Any exception from TaskColumnMoved cancels the reorder, so the headers keep their
            // old display order.
            try
            {
                TaskColumnMoved(e.OldDisplayIndex, e.NewDisplayIndex);
            }
            catch
            {
                e.Cancel = true;
            }
        }

        private void taskListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Only the changed column's index is passed on; TaskColumnWidthChanged reads the new
            // width itself.
            TaskColumnWidthChanged(e.ColumnIndex);
        }

        private void taskListView_DoubleClick(object sender, EventArgs e)
        {
            // With nothing selected, a double-click acts only if its configured behavior is to
            // show the task context menu, which needs no selection.
            if (taskListView.SelectedItems.Count > 0 || Core.Config.TaskMouseClickBehaviorDouble == TaskMouseClickBehavior.DisplayTaskContextMenu)
                ExecuteTaskMouseClickBehavior(Core.Config.TaskMouseClickBehaviorDouble);
        }

        /// <summary>
        /// Dropped data is checked as text first, then dragged list items, then DragTime. Only the
        /// first kind found is handled.
        /// </summary>
        private void taskListView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text) && e.Effect == DragDropEffects.Copy)
            {
                Profile profile = Core.Config.GetActiveProfile();
                ListViewHitTestInfo hitTest = taskListView.HitTest(taskListView.PointToClient(new Point(e.X, e.Y)));
                // Text dropped onto a task creates tasks with that task's display value in the
                // group column. Dropped on empty space, it creates them without a group value.
                if (hitTest != null && hitTest.Item != null)
                    CreateMultipleTasks((string)e.Data.GetData(DataFormats.Text), profile.GroupColumn, ((Task)hitTest.Item.Tag).GetDisplayValuesByNames(new string[] { profile.GroupColumn })[0]);
                else
                    CreateMultipleTasks((string)e.Data.GetData(DataFormats.Text));
            }
            else if (e.Data.GetDataPresent(typeof(ListViewItem[])))
            {
                Profile profile = Core.Config.GetActiveProfile();
                // Moving tasks between groups needs a group column that is set and not a reserved
                // name, because only custom values are written below.
                if (!string.IsNullOrEmpty(profile.GroupColumn) && !Column.IsNameReserved(profile.GroupColumn))
                {
                    ListViewHitTestInfo hitTest = taskListView.HitTest(taskListView.PointToClient(new Point(e.X, e.Y)));
                    if (hitTest != null && hitTest.Item != null)
                    {
                        // For example, with group column "Region", dropping onto a task whose
                        // Region shows "North" sets Region to "North" on every dragged task. The
                        // tasks are then refreshed, regrouped and resorted.
                        string groupValue = ((Task)hitTest.Item.Tag).GetDisplayValuesByNames(new string[] { profile.GroupColumn })[0];
                        ListViewItem[] items = (ListViewItem[])e.Data.GetData(typeof(ListViewItem[]));
                        foreach (ListViewItem item in items)
                            ((Task)item.Tag).CustomValues[profile.GroupColumn] = groupValue;
                        RefreshSelectedTasks();
                        GroupTaskItems(items, true);
                        SortTaskItems();
                    }
                }
            }
            else if (e.Data.GetDataPresent(typeof(DragTime)))
            {
                Profile profile = Core.Config.GetActiveProfile();

                ListViewHitTestInfo hitTest = taskListView.HitTest(taskListView.PointToClient(new Point(e.X, e.Y)));
                if (hitTest != null && hitTest.Item != null)
                {
                    // DropTarget and DragContext are kept in fields so DragTimeCopy, DragTimeMove
                    // and the context menu's handlers can read them after this event returns.
                    DropTarget = hitTest.Item;
                    DragContext = e.Data.GetData(typeof(DragTime));
                    KeyState DroppedKeystate = (KeyState)e.KeyState;
                    // ContextDrop was set in DragEnter when the right button was down, and then
                    // the choice is left to a menu. Otherwise holding Ctrl copies the time and
                    // anything else moves it.
                    if (ContextDrop) { dragTimeContextMenu.Show(new Point(e.X, e.Y)); }
                    else if ((DroppedKeystate & KeyState.MK_CONTROL) > 0) { DragTimeCopy(); }
                    else { DragTimeMove(); }
                }
                else
                    e.Effect = DragDropEffects.None;
            }

        }

        private void taskListView_DragEnter(object sender, DragEventArgs e)
        {
            // Text is accepted only when the source allows copying.
            if (e.Data.GetDataPresent(DataFormats.Text) && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                e.Effect = DragDropEffects.Copy;
            else if (e.Data.GetDataPresent(typeof(ListViewItem[])))
            {
                Profile profile = Core.Config.GetActiveProfile();
                // Dragged tasks are accepted only over an item, and only with a usable group
                // column. If the group column is not usable, the effect is left as given.
                if (!string.IsNullOrEmpty(profile.GroupColumn) && !Column.IsNameReserved(profile.GroupColumn))
                {
                    ListViewHitTestInfo hitTest = taskListView.HitTest(taskListView.PointToClient(new Point(e.X, e.Y)));
                    if (hitTest != null && hitTest.Item != null)
                        e.Effect = DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.None;
                }
            }
            else if (e.Data.GetDataPresent(typeof(DragTime)))
            {
                Profile profile = Core.Config.GetActiveProfile();

                ListViewHitTestInfo hitTest = taskListView.HitTest(taskListView.PointToClient(new Point(e.X, e.Y)));
                if (hitTest != null && hitTest.Item != null)
                {
                    KeyState DraggedKeystate = (KeyState)e.KeyState;
                    // A right-button drag is shown as a move and marks ContextDrop so that
                    // DragDrop opens the menu. With the left button, Ctrl gives a copy and
                    // anything else gives a move.
                    if ((DraggedKeystate & KeyState.MK_RBUTTON) > 0) { ContextDrop = true; e.Effect = DragDropEffects.Move; }
                    else { ContextDrop = false; if ((DraggedKeystate & KeyState.MK_CONTROL) > 0) { e.Effect = DragDropEffects.Copy; } else { e.Effect = DragDropEffects.Move; } }
                }
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        private void taskListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Taken on CheckingOperation, so any other code that locks the same object cannot run
            // at the same time as a check change.
            lock (CheckingOperation)
            {
                ListViewItem item = taskListView.Items[e.Index];
                Task task = (Task)item.Tag;
                // Items without a Task in their Tag, such as placeholder rows, never change a
                // task.
                if (task == null)
                    return;
                else if (e.CurrentValue == CheckState.Checked && task.Complete != null || e.CurrentValue == CheckState.Unchecked && task.Complete == null)
                {
                    // The change is undone unless the mouse cursor is over this same item. Check
                    // changes with the pointer elsewhere keep their old value.
                    ListViewHitTestInfo hitTest = taskListView.HitTest(taskListView.PointToClient(Cursor.Position));
                    if (hitTest.Item != item)
                        e.NewValue = e.CurrentValue;
                    else
                    {
                        if (e.NewValue == CheckState.Checked)
                        {
                            // Completion time has its seconds dropped, so 10:42:37 becomes
                            // 10:42:00. Milliseconds are left as they are.
                            DateTime complete = DateTime.Now;
                            if (complete.Second > 0)
                                complete = complete.Subtract(TimeSpan.FromSeconds(complete.Second));
                            task.Complete = complete;
                            // The strikeout font is applied only when the option is on, but
                            // unchecking always resets to a regular font.
                            if (Core.Config.TaskCompleteStrikethrough)
                                item.Font = new Font(item.Font, FontStyle.Strikeout);
                            try
                            {
                                // Finds the column whose Tag, trimmed and lowercased, is
                                // "complete". If no such column exists, Single throws
                                // InvalidOperationException, which is caught so the cell update is
                                // skipped.
                                ColumnHeader column = taskListView.Columns.Cast<ColumnHeader>().Where(h => ((string)h.Tag).Trim().ToLower() == "complete").Take(1).Single();
                                item.SubItems[column.Index].Text = task.GetDisplayValuesByNames(new string[] { "complete" })[0];
                            }
                            catch (InvalidOperationException) { }
                            // Completing the task that is being timed stops its timing.
                            if (Core.Timing != null && Core.Timing.IsTiming && Core.Timing.Task == task)
                                Core.Timing.StopTiming();
                        }
                        else
                        {
                            // Unchecking clears the completion date and blanks the Complete cell
                            // when that column is shown.
                            task.Complete = null;
                            item.Font = new Font(item.Font, FontStyle.Regular);
                            try
                            {
                                ColumnHeader column = taskListView.Columns.Cast<ColumnHeader>().Where(h => ((string)h.Tag).Trim().ToLower() == "complete").Take(1).Single();
                                item.SubItems[column.Index].Text = "";
                            }
                            catch (InvalidOperationException) { }
                        }

                        // When tasks are grouped by completion, this task alone is selected,
                        // regrouped, resorted and scrolled into view, because its group has
                        // changed.
                        Profile profile = Core.Config.GetActiveProfile();
                        if (profile.GroupColumn != null)
                            if (profile.GroupColumn.Trim().ToLower() == "complete" || profile.GroupColumn.Trim().ToLower() == "when completed")
                            {
                                taskListView.SelectedItems.Clear();
                                item.Selected = true;
                                GroupTaskItems(item);
                                SortTaskItems();
                                item.EnsureVisible();
                            }
                    }
                }
            }
        }

        private void taskListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only a left-button drag starts dragging tasks. It carries the selected items as a
            // ListViewItem array, which DragEnter and DragDrop look for.
            if (e.Button == MouseButtons.Left)
            {
                Profile profile = Core.Config.GetActiveProfile();
                taskListView.DoDragDrop(taskListView.SelectedItems.Cast<ListViewItem>().Select(i => i).ToArray(), DragDropEffects.Move | DragDropEffects.Link);
            }
        }

        private void taskListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // All selection updates go through TaskSelectionChanged.
            TaskSelectionChanged();
        }

        private void taskListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert creates a task, Enter edits the selected tasks, Delete removes them, Ctrl+A
            // selects all and Ctrl+F toggles focus. Each marks the key handled.
            if (e.KeyCode == Keys.Insert)
            {
                e.Handled = true;
                CreateTask();
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                ModifyTasks();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                DeleteTasks();
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
                SelectAllTasks();
            }
            else if (e.Control && e.KeyCode == Keys.F)
            {
                e.Handled = true;
                FocusTaskToggled();
            }
        }

        private void taskListView_KeyUp(object sender, KeyEventArgs e)
        {
            // Paste runs on key release. If a task is selected and the group column is one of the
            // profile's custom fields, pasted tasks get the first selected task's group value;
            // otherwise they are pasted plainly.
            if (e.Control && e.KeyCode == Keys.V)
            {
                Profile profile = Core.Config.GetActiveProfile();
                if (taskListView.SelectedItems.Count > 0 && !string.IsNullOrEmpty(profile.GroupColumn) && profile.CustomFields.Select(cv => cv.Name).Contains(profile.GroupColumn))
                    PasteTasksFromClipboard(profile.GroupColumn, ((Task)taskListView.SelectedItems[0].Tag).GetDisplayValuesByNames(new string[] { profile.GroupColumn })[0]);
                else
                    PasteTasksFromClipboard();
            }
        }

        private void taskListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Detaches the selection handler, so selection changes after a mouse press do not call
            // TaskSelectionChanged while it stays detached. A new delegate removes the old one
            // because delegates compare by target and method.
            taskListView.ItemSelectionChanged -= new ListViewItemSelectionChangedEventHandler(taskListView_ItemSelectionChanged);
        }

        #endregion

    }
}
