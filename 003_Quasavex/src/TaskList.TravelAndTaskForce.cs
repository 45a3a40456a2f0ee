/*
 * Holds several TaskList form commands: showing or hiding task-list columns, moving configuration
 * between this computer and a removable-drive installation, the views menu, and the sync commands
 * that talk to Task Force. The transfer and sync work runs as a callback inside a ProcessDialog
 * window, so errors and prompts use ProcessDialog.Window as their owner and the window is closed
 * on every path. Each sync command pauses the background updater with Deactivate before it starts
 * and calls Calibrate on it when it finishes. Most commands read and change the active profile
 * through Core.Config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Quasavex
{
    public partial class TaskList : Form
    {
        /// <summary>
        /// Shows the column named by columnName if its menu item is unchecked, and hides it
        /// otherwise. Both menu items are found by Tag, trimmed and compared without regard to
        /// case. If either menu has no such item, Single throws, and the finally block still ends
        /// the batched update.
        /// </summary>
        private void ToggleColumn(string columnName)
        {
            BeginTaskListUpdate();
            try
            {
                var activeProfile = Core.Config.GetActiveProfile();
                var columnToolStripMenuItem = columnsDropDown.DropDownItems.Cast<ToolStripItem>().Where(item => item is ToolStripMenuItem && item.Tag != null && item.Tag is string && ((string)item.Tag).Trim().ToLower() == columnName.Trim().ToLower()).Select(item => (ToolStripMenuItem)item).Take(1).Single();
                var toolsColumnToolStripMenuItem = columnsToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Where(item => item is ToolStripMenuItem && item.Tag != null && item.Tag is string && ((string)item.Tag).Trim().ToLower() == columnName.Trim().ToLower()).Select(item => (ToolStripMenuItem)item).Take(1).Single();
                if (!columnToolStripMenuItem.Checked)
                {
                    // A newly shown column starts 99 pixels wide and is added to both the profile
                    // and the list, with the header's Tag holding the column name for later
                    // removal.
                    var column = new Column
                    {
                        Name = (string)columnToolStripMenuItem.Tag,
                        Width = 99
                    };
                    activeProfile.Columns.Add(column);
                    var listColumn = taskListView.Columns.Add(column.Name, column.Width, column.HorizontalAlignment);
                    listColumn.Tag = column.Name;
                    var displayNames = GetColumnDisplayNames();
                    var firstDisplayName = displayNames[0];
                    var otherDisplayNames = displayNames.Skip(1).ToArray();
                    // Adding a column changes the column layout, so every row's cells are rebuilt
                    // from the task. The first display name fills the item text and the rest fill
                    // the sub-items in order.
                    foreach (ListViewItem listItem in taskListView.Items)
                    {
                        var task = (Task)listItem.Tag;
                        listItem.SubItems.Clear();
                        listItem.Text = task.GetDisplayValuesByNames(new[] { firstDisplayName })[0];
                        listItem.SubItems.AddRange(task.GetDisplayValuesByNames(otherDisplayNames.ToArray()));
                        // Rebuilding the cells does not keep the font in step with the check
                        // state, so strikethrough for completed tasks is applied again here, only
                        // when the config asks for it.
                        if (listItem.Checked && !listItem.Font.Strikeout && Core.Config.TaskCompleteStrikethrough)
                            listItem.Font = new Font(listItem.Font, FontStyle.Strikeout);
                        else if (!listItem.Checked && listItem.Font.Strikeout)
                            listItem.Font = new Font(listItem.Font, FontStyle.Regular);
                    }
                    columnToolStripMenuItem.Checked = true;
                    toolsColumnToolStripMenuItem.Checked = true;
                    listColumn.Width++;
                }
                else
                {
                    // Hiding removes the list header and the profile column whose name equals the
                    // menu item's Tag.
                    taskListView.Columns.Remove(taskListView.Columns.Cast<ColumnHeader>().Where(header => (string)header.Tag == (string)columnToolStripMenuItem.Tag).Take(1).Single());
                    activeProfile.Columns.Remove(activeProfile.Columns.Where(column => column.Name == (string)columnToolStripMenuItem.Tag).Take(1).Single());
                    columnToolStripMenuItem.Checked = false;
                    toolsColumnToolStripMenuItem.Checked = false;
                }
            }
            finally
            {
                EndTaskListUpdate();
            }
            // Repainting and re-highlighting happen after EndTaskListUpdate, so they see the
            // finished column set.
            taskListView.Refresh();
            HighlightTimedTask();
        }

        private void ToggleTime()
        {
            timeShow.Checked = !timeShow.Checked;
            Core.Config.ShowTime = timeShow.Checked;
            RefreshTimeControls();
        }

        private void topToolStrip_Resize(object sender, EventArgs e)
        {
            // Splits the width left after 204 fixed pixels equally between the profile and view
            // boxes. For example, a width of 804 gives 300 pixels to each.
            profile.Width = (topToolStrip.Width - 204) / 2;
            view.Width = (topToolStrip.Width - 204) / 2;
        }

        /// <summary>
        /// Runs inside the process window and scans removable drives for the config file. It
        /// proceeds only when exactly one copy is found and reports an error for none or for
        /// several. The process window is always closed at the end.
        /// </summary>
        static void TransferConfigurationOnRemovableDriveToThisComputer()
        {
            try
            {
                var configFileInfos = SearchRemovableDrives(ProcessDialog.Window, "config.gsc2");
                if (configFileInfos.Count == 0)
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "No Traveling Installations Found", "Please make sure you have connected a removable drive that has a traveling Grindstone installation on it, and try again.");
                else if (configFileInfos.Count > 1)
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "Multiple Traveling Installations Found", "Disconnect all but one removable drive that has a traveling Grindstone installation on it, and try again.");
                else
                    TransferConfigurationOnRemovableDriveToThisComputer(configFileInfos[0].FullName);
            }
            catch (Exception x) { FatalErrorDialog.ShowDialog(x); }
            finally { ProcessDialog.CloseWindow(); }
        }

        static void TransferConfigurationOnRemovableDriveToThisComputer(string path)
        {
            try
            {
                // The folder holding the config file is what gets shown to the user and recorded
                // as a known travel location.
                var directory = new FileInfo(path).Directory.FullName;
                if (WarningDialog.ShowDialog(ProcessDialog.Window, "Overwrite with: " + directory + " ?", "Your local data is about to be overwritten with data from this traveling installation. Are you sure you want to do that?"))
                {
                    ProcessDialog.Window.ChangeStatus("Transferring data from Travel installation...");
                    // Background saving is turned off before the profiles are swapped, so a save
                    // does not run in the middle of the replacement.
                    if (Core.BackgroundSave.Active)
                        Core.BackgroundSave.Deactivate();
                    var configLocalPath = Lib.ApplicationDataPath + (Lib.ApplicationDataPath.EndsWith("\\") ? "" : "\\") + "config.gsc2";
                    var success = false;
                    // Retries until the transfer succeeds or the user declines the retry prompt.
                    // Each attempt reloads and migrates the file and replaces all local profiles
                    // and the active profile before saving to the application data folder.
                    while (!success)
                    {
                        try
                        {
                            var config = (Config)Lib.LoadObject(path, typeof(Config));
                            ConfigMigrations.Apply(config);
                            Core.Config.Profiles.Clear();
                            Core.Config.Profiles.AddRange(config.Profiles);
                            Core.Config.ActiveProfile = config.ActiveProfile;
                            Lib.SaveObject(configLocalPath, Core.Config);
                            if (Core.Timing.IsTiming)
                                Core.Timing.StopTiming();
                            // The travel folder is added to the known locations only if it is not
                            // already there, compared trimmed and without regard to case.
                            if (!Core.Config.TravelInstallationKnownLocations.Select(knownLocation => knownLocation.Trim().ToLower()).Contains(directory.Trim().ToLower()))
                                Core.Config.TravelInstallationKnownLocations.Add(directory);
                            success = true;
                        }
                        catch (Exception x)
                        {
                            if (!WarningDialog.ShowDialog(ProcessDialog.Window, "Whoops!", "\"" + x.Message.Trim() + "\"\r\nI was unable to complete the transfer. Would you like to try again?", WarningDialog.WarningType.OKCancel, true))
                                break;
                        }
                    }
                    ProcessDialog.CloseWindow();
                    if (!success)
                        return;
                    // After a successful load the application exits with ReinitializeInstance set.
                    // The exit is posted to the splash form so that it runs on a UI thread and not
                    // on this worker.
                    Core.ReinitializeInstance = true;
                    // On the UI thread: Mono's Application.Exit from this worker deadlocks with
                    // the Task List's FormClosing, which invokes onto the UI thread.
                    Core.Splash.BeginInvoke(new MethodInvoker(Application.Exit));
                }
            }
            finally { ProcessDialog.CloseWindow(); }
        }

        private void transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // A null result means the user cancelled. An empty string asks for a drive scan, and
            // any other value is a folder whose config.gsc2 is used directly.
            var location = TravelInstallationLocationDialog.ShowSelectDialog(this);
            if (location == null)
                return;
            ProcessDialog.NewWindow(this, "Scanning for Travel Installations",
                        location == "" ? "Looking for traveling Grindstone installations..." : "Preparing to transfer...",
                        location == "" ? (ThreadStart)TransferConfigurationOnRemovableDriveToThisComputer : () => { TransferConfigurationOnRemovableDriveToThisComputer(Path.Combine(location, "config.gsc2")); }
                    );
        }

        /// <summary>
        /// Locates the travel installation by searching removable drives for a file with this
        /// executable's name, and uses the folder holding it. As in the reverse transfer, exactly
        /// one match is required.
        /// </summary>
        static void TransferConfigurationOnThisComputerToRemovableDrive()
        {
            try
            {
                var executableFileInfos = SearchRemovableDrives(ProcessDialog.Window, Path.GetFileName(Application.ExecutablePath));
                if (executableFileInfos.Count == 0)
                {
                    ProcessDialog.Window.ChangeStatus("Traveling installation scan failed.");
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "No Traveling Installations Found", "Please make sure you have connected a removable drive that has a traveling Grindstone installation on it, and try again.");
                }
                else if (executableFileInfos.Count > 1)
                {
                    ProcessDialog.Window.ChangeStatus("Traveling installation scan failed.");
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "Multiple Traveling Installations Found", "Disconnect all but one removable drive that has a traveling Grindstone installation on it, and try again.");
                }
                else
                    TransferConfigurationOnThisComputerToRemovableDrive(executableFileInfos[0].Directory.FullName);
            }
            catch (Exception x) { FatalErrorDialog.ShowDialog(x); }
            finally { ProcessDialog.CloseWindow(); }
        }

        /// <summary>
        /// Asks for confirmation only when the target folder already has a config file. A fresh
        /// folder is written without prompting.
        /// </summary>
        static void TransferConfigurationOnThisComputerToRemovableDrive(string path)
        {
            var configFilePath = path + (path.EndsWith("\\") ? "" : "\\") + "config.gsc2";
            if (!File.Exists(configFilePath) || WarningDialog.ShowDialog(ProcessDialog.Window, "Overwrite: " + path + " ?", "The data of this traveling installation is about to be overwritten. Are you sure you want to do that?"))
            {
                ProcessDialog.Window.ChangeStatus("Transferring data to Travel installation...");
                Config config = null;
                var success = false;
                while (!success)
                {
                    try
                    {
                        // An existing travel config is loaded so that its other settings survive;
                        // a new one gets this computer's StatIdentifier. Either way, its profiles,
                        // active profile and last version numbers are replaced with the local
                        // ones.
                        if (File.Exists(configFilePath))
                            config = (Config)Lib.LoadObject(configFilePath, typeof(Config));
                        else
                            config = new Config { StatIdentifier = Core.Config.StatIdentifier };
                        config.Profiles.Clear();
                        config.Profiles.AddRange(Core.Config.Profiles);
                        config.ActiveProfile = Core.Config.ActiveProfile;
                        config.LastMajorVersion = Core.Config.LastMajorVersion;
                        config.LastMinorVersion = Core.Config.LastMinorVersion;
                        config.LastBuildNumber = Core.Config.LastBuildNumber;

                        Lib.SaveObject(configFilePath, config);

                        if (!Core.Config.TravelInstallationKnownLocations.Select(knownLocation => knownLocation.Trim().ToLower()).Contains(path.Trim().ToLower()))
                            Core.Config.TravelInstallationKnownLocations.Add(path);

                        ProcessDialog.Window.ChangeStatus("Destroying Swift Start images in Travel installation...");
                        // After saving, every .gsc2bin file in the travel folder is deleted, so
                        // the copied configuration is the only data left there.
                        var existingSwiftStarts = Directory.GetFiles(path, "*.gsc2bin");
                        foreach (var existingSwiftStart in existingSwiftStarts)
                            File.Delete(existingSwiftStart);

                        success = true;
                    }
                    catch (Exception x)
                    {
                        if (!WarningDialog.ShowDialog(ProcessDialog.Window, "Whoops!", "\"" + x.Message.Trim() + "\"\r\nI was unable to complete the transfer. Would you like to try again?", WarningDialog.WarningType.OKCancel, true))
                            break;
                    }
                }
                if (!success)
                    return;
                InfoDialog.ShowDialog(ProcessDialog.Window, "Transfer Complete", "Your local data has been transferred to the traveling installation successfully.");
            }
        }

        private void transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TransferConfigurationToRemovableDrive();
        }

        /// <summary>
        /// Rebuilds the views menu, the view combo box and its autocomplete list from the active
        /// profile's views, sorted by name.
        /// </summary>
        void UpdateViewList()
        {
            var viewNames = Core.Config.GetActiveProfile().Views.OrderBy(v => v.Name).Select(v => v.Name).ToArray();

            // The first six menu entries are fixed commands, so only the entries after them are
            // removed and rebuilt.
            while (viewToolStripMenuItem.DropDownItems.Count > 6)
                viewToolStripMenuItem.DropDownItems.RemoveAt(6);
            foreach (var viewName in viewNames)
            {
                // An ampersand is doubled in the menu text so it is shown rather than read as a
                // mnemonic, while Tag keeps the real view name for selection.
                var item = new ToolStripMenuItem { Text = viewName.Replace("&", "&&"), Tag = viewName };
                item.Click += selectViewToolStripMenuItem_Click;
                viewToolStripMenuItem.DropDownItems.Add(item);
            }
            // The separator is shown only when at least one view entry follows the fixed items.
            viewMenuSeparator.Visible = viewToolStripMenuItem.DropDownItems.Count > 6;

            view.Items.Clear();
            view.Items.AddRange(viewNames);
            var autoCompleteSource = new AutoCompleteStringCollection();
            autoCompleteSource.AddRange(viewNames);
            view.AutoCompleteCustomSource = autoCompleteSource;
        }

        private void view_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the view box saves the current view under the text typed there,
            // the same as the save button.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                SaveView(view.ComboBox.Text);
        }

        private void view_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetViewFromDropDown();
        }

        private void viewSave_Click(object sender, EventArgs e)
        {
            SaveView(view.ComboBox.Text);
        }

        /// <summary>
        /// Needs at least one selected task and uses only the first selected one. The selected rows
        /// are refreshed afterwards to show any rate change.
        /// </summary>
        void CalculateRate()
        {
            if (taskListView.SelectedItems.Count == 0)
            {
                InfoDialog.ShowDialog(this, "Calculate Rate", "You must select a task to continue.");
                return;
            }
            CalculateRateDialog.ShowDialog(this, (Task)taskListView.SelectedItems[0].Tag);
            RefreshSelectedTasks();
        }

        private void calculateRateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CalculateRate();
        }

        private void calculateRateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CalculateRate();
        }

        private void setupParingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A Retry result from the status dialog means pairing finished. The profile list and
            // view are reloaded, and the user is offered an initial submission; any other result
            // only resyncs.
            if (TaskForceStatus.ShowStatusDialog(this) == DialogResult.Retry)
            {
                UpdateProfileList();
                UpdateProfile();
                SyncRefresh();
                if (QuestionDialog.ShowDialog(this, "You're Almost Done!", "Now that your account data is ready, you should submit it to Task Force to complete setting up your account for other users. Would you like to do that now?", true))
                    SubmitItemsToTaskForce(true);
            }
            else
                SyncRefresh();
        }

        private void getUpdatesNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Core.BackgroundCaltevanUpdate.Deactivate();
            // Runs on the process window callback: it fetches updates, resyncs the list only if
            // changes were applied, then lets the background updater run again.
            ProcessDialog.NewWindow(null, "Communicating with Task Force", "Requesting updates...", () =>
            {
                Core.Config.GetActiveProfile().GetTaskForceUpdates(out string error, out bool changesApplied);
                if (!string.IsNullOrEmpty(error))
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "Failed to Get Updates", error);
                else if (changesApplied)
                    SyncRefresh();
                Core.BackgroundCaltevanUpdate.Calibrate();
                ProcessDialog.CloseWindow();
            });
        }

        private void sendChangesToTaskForceNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Core.BackgroundCaltevanUpdate.Deactivate();
            ProcessDialog.NewWindow(null, "Communicating with Task Force", "Sending changes...", () =>
            {
                Core.Config.GetActiveProfile().UpdateTaskForce(out string error, out bool changesRejected);
                if (!string.IsNullOrEmpty(error))
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "Failed to Get Updates", error);
                else if (changesRejected)
                {
                    Invoke((MethodInvoker)SyncRefresh);
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "Task Force Rejected Updates", "Some or all of the changes you made since your last sync or refresh were rejected by Task Force due to either intervening updates made by other users or lack of permission to change the affected objects.");
                }
                Core.BackgroundCaltevanUpdate.Calibrate();
                ProcessDialog.CloseWindow();
            });
        }

        /// <summary>
        /// Sending happens only after fetching succeeds, so a fetch error skips the send. A
        /// rejection forces a resync on the form's thread before the message is shown.
        /// </summary>
        private void getUpdatesAndSendChangesNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Core.BackgroundCaltevanUpdate.Deactivate();
            ProcessDialog.NewWindow(null, "Communicating with Task Force", "Requesting updates and sending changes...", () =>
            {
                var profile = Core.Config.GetActiveProfile();
                profile.GetTaskForceUpdates(out string getUpdatesError, out bool changesApplied);
                if (!string.IsNullOrEmpty(getUpdatesError))
                    ErrorDialog.ShowDialog(ProcessDialog.Window, "Failed to Get Updates", getUpdatesError);
                else
                {
                    profile.UpdateTaskForce(out string sendChangesError, out bool changesRejected);
                    if (!string.IsNullOrEmpty(sendChangesError))
                        ErrorDialog.ShowDialog(ProcessDialog.Window, "Failed to Get Updates", sendChangesError);
                    else if (changesRejected)
                    {
                        Invoke((MethodInvoker)SyncRefresh);
                        ErrorDialog.ShowDialog(ProcessDialog.Window, "Task Force Rejected Updates", "Some or all of the changes you made since your last sync or refresh were rejected by Task Force due to either intervening updates made by other users or lack of permission to change the affected objects.");
                    }
                    else if (changesApplied)
                        SyncRefresh();
                }
                Core.BackgroundCaltevanUpdate.Calibrate();
                ProcessDialog.CloseWindow();
            });
        }

        private void submitNewItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SubmitItemsToTaskForce();
        }

        void SubmitItemsToTaskForce()
        {
            SubmitItemsToTaskForce(false);
        }

        /// <summary>
        /// Lets the user pick unsubmitted custom fields, tasks and times. If the dialog returns
        /// false, a notice says there is nothing to submit. If it returns true with all three lists
        /// empty, nothing is sent and the updater is recalibrated.
        /// </summary>
        void SubmitItemsToTaskForce(bool initializing)
        {
            Core.BackgroundCaltevanUpdate.Deactivate();
            var profile = Core.Config.GetActiveProfile();
            if (TaskForceSubmitNewItemsDialog.ShowSubmitDialog(this, profile, initializing, out CustomField[] customFields, out Task[] tasks, out TaskTimePair[] times))
            {
                if ((customFields != null && customFields.Length > 0) || (tasks != null && tasks.Length > 0) || (times != null && times.Length > 0))
                {
                    // Inside the process window the items are sent as custom fields, then tasks,
                    // then times. An error at any step stops the later steps, and the finally
                    // block still recalibrates and closes the window.
                    ProcessDialog.NewWindow(this, "Communicating with Task Force", "Submitting the items you selected...", () =>
                    {
                        try
                        {
                            if (customFields != null && customFields.Length > 0)
                            {
                                profile.SubmitCustomFieldsToTaskForce(out string submitCustomFieldsError, customFields);
                                if (!string.IsNullOrEmpty(submitCustomFieldsError))
                                {
                                    ErrorDialog.ShowDialog(this, "Submission Failed", submitCustomFieldsError);
                                    return;
                                }
                            }
                            if (tasks != null && tasks.Length > 0)
                            {
                                profile.SubmitTasksToTaskForce(out string submitTasksError, tasks);
                                if (!string.IsNullOrEmpty(submitTasksError))
                                {
                                    ErrorDialog.ShowDialog(this, "Submission Failed", submitTasksError);
                                    return;
                                }
                            }
                            if (times != null && times.Length > 0)
                            {
                                profile.SubmitTimesToTaskForce(out string submitTimesError, times);
                                if (!string.IsNullOrEmpty(submitTimesError))
                                {
                                    ErrorDialog.ShowDialog(this, "Submission Failed", submitTimesError);
                                    return;
                                }
                            }
                            // After the submissions, pending local changes are sent with
                            // UpdateTaskForce, and a rejection triggers a resync on the form's
                            // thread.
                            profile.UpdateTaskForce(out string getUpdatesError, out bool changesRejected);
                            if (!string.IsNullOrEmpty(getUpdatesError))
                                ErrorDialog.ShowDialog(ProcessDialog.Window, "Failed to Get Updates", getUpdatesError);
                            else if (changesRejected)
                            {
                                Invoke((MethodInvoker)SyncRefresh);
                                ErrorDialog.ShowDialog(ProcessDialog.Window, "Task Force Rejected Updates", "Some or all of the changes you made since your last sync or refresh were rejected by Task Force due to either intervening updates made by other users or lack of permission to change the affected objects.");
                            }
                        }
                        finally
                        {
                            Core.BackgroundCaltevanUpdate.Calibrate();
                            ProcessDialog.CloseWindow();
                        }
                    });
                    // Returning here leaves the Calibrate call to the callback's finally block, so
                    // the updater is not restarted while the submission is still running.
                    return;
                }
            }
            else
                InfoDialog.ShowDialog(this, "No Items to Submit", "According to my records, you haven't created any new custom fields, tasks, or time segments that Task Force isn't already aware of.");
            Core.BackgroundCaltevanUpdate.Calibrate();
        }

        private void reviewUnsubmittedTime_Click(object sender, EventArgs e)
        {
            SubmitItemsToTaskForce();
        }

        void gapDetectorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var gapDetector = new GapDetector();
            gapDetector.ShowDialog(this);
            // The task view is refreshed after the modal gap detector closes, since it may have
            // changed time data.
            RefreshTaskPerspective();
        }

        private void watchTheTutorialVideoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Core.WatchTutorialVideos();
        }

        private void openTaskForceInWebBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var profile = Core.Config.GetActiveProfile();
            // Without a stored TaskForceUrl, an explanation is shown instead of a browser.
            if (!string.IsNullOrEmpty(profile.TaskForceUrl))
            {
                Lib.ShellExecuteOpen(profile.TaskForceUrl);
                return;
            }
            InfoDialog.ShowDialog(this, "Cannot Open Task Force", "This profile is not currently paired with an instance of Task Force. You must do that before I can know where to direct your web browser.");
        }

        private void usingGrindstoneInATeamEnvironmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Lib.ShellExecuteOpen("http://www.vendor.example/TaskForce");
        }

        private void presentationModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (presentationModeToolStripMenuItem.Checked)
                Core.ExitPresentationMode();
            else
                Core.EnterPresentationMode();
        }

        public void UpdatePresentationStatus()
        {
            if (Core.PresentationMode)
                presentationModeToolStripMenuItem.Checked = true;
            else
                presentationModeToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// Rebuilds the recently timed submenu each time the Time menu opens. Up to 25 entries are
        /// listed, newest start first, each labelled with how long ago it started.
        /// </summary>
        private void timeToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            Core.ReviseRecentlyTimedTasks();
            recentlyTimedTasksToolStripMenuItem.DropDownItems.Clear();
            foreach (var recentlyTimedTask in Core.RecentlyTimedTasks.OrderByDescending(pair => pair.Key).Take(25))
            {
                string interval = null;
                var intervalSpan = DateTime.Now.Subtract(recentlyTimedTask.Key);
                // The buckets are checked in order. For example: 4 days gives "4 days", 50 hours
                // gives "50 hours", 2.5 hours gives "2.5 hours", 45 minutes gives "45 minutes",
                // 5.5 minutes gives "5.5 minutes" and 90 seconds gives "90 seconds".
                if (intervalSpan.Days >= 3)
                    interval = intervalSpan.Days + " days";
                else if (intervalSpan.TotalHours >= 2)
                    interval = intervalSpan.TotalHours.ToString("0.#") + " hours";
                else if (intervalSpan.TotalMinutes >= 10)
                    interval = (int)intervalSpan.TotalMinutes + " minutes";
                else if (intervalSpan.TotalMinutes >= 2)
                    interval = intervalSpan.TotalMinutes.ToString("0.#") + " minutes";
                else
                    interval = (int)intervalSpan.TotalSeconds + " seconds";
                // The click handler reads the task from the item's Tag and starts timing it in the
                // profile that owns it.
                var menuItem = (ToolStripMenuItem)recentlyTimedTasksToolStripMenuItem.DropDownItems.Add(recentlyTimedTask.Value.GetDescriptiveText(), GraphicsCache.RecentlyTimedTasks16, (lSender, lE) =>
                {
                    var task = (Task)((ToolStripMenuItem)lSender).Tag;
                    Core.Timing.StartTiming(task.GetProfile(), task);
                });
                menuItem.Tag = recentlyTimedTask.Value;
                menuItem.ShortcutKeyDisplayString = "Started " + interval + " ago";
            }
            // The submenu is disabled when there are no recently timed tasks.
            recentlyTimedTasksToolStripMenuItem.Enabled = recentlyTimedTasksToolStripMenuItem.DropDownItems.Count > 0;
        }

        private void setCompleteAtLatestTimeEntryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCompleteAtLatestTimeEntry();
        }

        /// <summary>
        /// Sets each selected task's completion to the end of its latest time entry, and sets the
        /// check box to whether that value exists. Strikethrough is applied only when a value
        /// exists and the config enables it; otherwise the font goes back to regular. Time-based
        /// columns and grouping are then updated for the selected rows.
        /// </summary>
        void SetCompleteAtLatestTimeEntry()
        {
            foreach (var tuple in taskListView.SelectedItems.Cast<ListViewItem>().Select(item => new { Item = item, Task = (Task)item.Tag }))
            {
                var listItem = tuple.Item;
                var task = tuple.Task;
                if ((listItem.Checked = (task.Complete = task.Time.LatestEndTime()).HasValue) && Core.Config.TaskCompleteStrikethrough)
                {
                    tuple.Item.Font = new Font(listItem.Font, FontStyle.Strikeout);
                }
                else
                {
                    tuple.Item.Font = new Font(listItem.Font, FontStyle.Regular);
                }
            }
            RefreshTemporalColumns(taskListView.SelectedItems.Cast<ListViewItem>().Select(item => (Task)item.Tag).ToArray());
            GroupTaskItems(taskListView.SelectedItems);
        }

        private void setCompleteAtLatestTimeEntryToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SetCompleteAtLatestTimeEntry();
        }
    }
}
