/*
 * Loads the application's settings into a modal options dialog, lets the user edit them, and
 * writes them back only if the user accepts. ShowOptionsDialog builds the dialog and copies each
 * setting from Core.Config, plus a start-up entry from the current user's Run registry key, into
 * its controls. It then selects the requested tab and shows the dialog. On OK it writes the
 * controls back to Core.Config and the registry, then recalibrates the background services and
 * refreshes the open windows so the new values take effect. Groups disabled during removable
 * execution are skipped both when loading and when saving, because the save half tests the same
 * Enabled flags the load half set. The CheckedChanged handlers at the end keep the
 * automatic-backup controls enabled only while the checkboxes they depend on are ticked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Linq;
using System.Collections.Generic;

namespace Quasavex
{
    public partial class OptionsDialog : Form
    {
        /// <summary>
        /// The owner may be null, and openingTab is matched against TabPage.Name. Nothing reaches
        /// Core.Config unless ShowDialog returns OK, so cancelling leaves every setting as it was.
        /// </summary>
        public static void ShowOptionsDialog(IWin32Window owner, string openingTab)
        {
            // The using block disposes the dialog and its controls once the settings have been
            // read back out, or once the dialog is cancelled.
            using (OptionsDialog OptionsDialog = new OptionsDialog())
            {
                // Set up global hot key options

                for (int i = 0; i < 26; i += 1)
                    OptionsDialog.globalHotKey.Items.Add("Windows Key + " + (char)((int)'A' + i));

                // Establish ownership

                OptionsDialog.ShowInTaskbar = owner == null;
                // Without an owner the dialog shows in the taskbar and keeps its designer start
                // position; with one it is centred on that owner.
                if (owner != null)
                    OptionsDialog.StartPosition = FormStartPosition.CenterParent;
                
                // Load startup items on or off

                bool startGrindstoneWhenWindowsStartsInitialValue = false;
                // CreateSubKey opens the per-user Run key, creating it if it is absent, so
                // GetValue below always has a key to read from.
                using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                {
                    // The second argument makes GetValue return null when the entry is missing
                    // rather than throwing.
                    string RegistryValue = (string)RegKey.GetValue("Grindstone 2", null);
                    // Quotes are stripped and both sides are lower-cased and trimmed before
                    // comparing, so a quoted entry for this same executable counts as a match. An
                    // entry that points elsewhere leaves the initial value false; the save code
                    // relies on that flag.
                    if (RegistryValue != null)
                        startGrindstoneWhenWindowsStartsInitialValue = OptionsDialog.startGrindstoneWhenWindowsStarts.Checked = RegistryValue.Replace("\"", "").ToLower().Trim() == Application.ExecutablePath.ToLower().Trim();
                }

                // During removable execution the start-up box is shown but cannot be changed, so
                // at save time its Checked state still equals the loaded value and the registry is
                // left alone.
                OptionsDialog.startGrindstoneWhenWindowsStarts.Enabled = !Core.RemovableExecution;

                // Load options from configuration

                OptionsDialog.automaticallyCheckForUpdates.Checked = Core.Config.AutomaticallyCheckForUpdates;
                OptionsDialog.showTaskListWhenGrindstoneStarts.Checked = Core.Config.TaskListAtStart;
                OptionsDialog.showStopwatchWhenGrindstoneStarts.Checked = Core.Config.StopwatchAtStart;
                // Profile names are added in alphabetical order, so the selected index below
                // refers to that sorted list and not to the order in Core.Config.Profiles.
                OptionsDialog.engageAutopilotWhenGrindstoneStartsProfile.Items.AddRange(
                    Core.Config.Profiles.OrderBy(p => p.Name).Select(p => p.Name).ToArray());
                // The checkbox is assigned inside the condition. It ends up ticked only when the
                // stored profile still exists in the list. When the stored profile is null, the &&
                // short-circuits, the assignment is skipped, and the checkbox keeps its designer
                // state.
                if (Core.Config.AutopilotOnStartProfile != null &&
                    (OptionsDialog.engageAutopilotWhenGrindstoneStarts.Checked = OptionsDialog.engageAutopilotWhenGrindstoneStartsProfile.Items
                        .Contains(Core.Config.AutopilotOnStartProfile)))
                    OptionsDialog.engageAutopilotWhenGrindstoneStartsProfile.SelectedIndex =
                        OptionsDialog.engageAutopilotWhenGrindstoneStartsProfile.Items.IndexOf(Core.Config.AutopilotOnStartProfile);
                else
                    OptionsDialog.engageAutopilotWhenGrindstoneStartsProfile.SelectedIndex = 0;
                OptionsDialog.showSystemTrayIcon.Checked = Core.Config.ShowSystemTrayIcon;
                OptionsDialog.showTaskListOnTaskBar.Checked = Core.Config.ShowTaskListOnTaskBar;
                // The Enabled assignment doubles as the test. The background-save values are
                // loaded only when that group is usable, and the save code checks the same Enabled
                // flag.
                if (OptionsDialog.backgroundSaveControls.Enabled = !Core.RemovableExecution)
                {
                    OptionsDialog.backgroundSave.Checked = Core.Config.BackgroundSave;
                    // Config keeps the interval as a double, so it is cast to decimal for the
                    // NumericUpDown and cast back to double on save.
                    OptionsDialog.backgroundSaveInterval.Value = (decimal)Core.Config.BackgroundSaveInterval;
                }
                OptionsDialog.delayWarnings.Checked = Core.Config.DelayWarnings;
                OptionsDialog.statsReport.Checked = Core.Config.StatReportEnabled;
                // The first character of the key name is turned into a list index by subtracting
                // 'A', matching the A–Z entries added above. For example, Keys.C gives 'C' − 'A' =
                // 2.
                OptionsDialog.globalHotKey.SelectedIndex = Core.Config.GlobalHotKey.ToString().ToCharArray()[0] - 'A';
                // Both backup group boxes share one enabled flag through the chained assignment,
                // and the automatic-backup values are loaded only when that flag is true.
                if (OptionsDialog.manualBackupGroupBox.Enabled = OptionsDialog.autoBackupGroupBox.Enabled = !Core.RemovableExecution)
                {
                    OptionsDialog.autoBackup.Checked = Core.Config.AutomaticBackup;
                    // Whole days come from flooring TotalDays, and hours and minutes come from the
                    // TimeSpan components. For example, 1 day 6 hours 30 minutes gives 1, 6 and
                    // 30, which the save code rebuilds into the same TimeSpan.
                    OptionsDialog.autoBackupDays.Value = (int)Math.Floor(Core.Config.AutomaticBackupTime.TotalDays);
                    OptionsDialog.autoBackupHours.Value = (decimal)Core.Config.AutomaticBackupTime.Hours;
                    OptionsDialog.autoBackupMinutes.Value = (decimal)Core.Config.AutomaticBackupTime.Minutes;
                    OptionsDialog.autoBackupWindows.Checked = Core.Config.AutomaticBackupWindows;
                    OptionsDialog.autoBackupWindowsKeep.Value = (decimal)Core.Config.AutomaticBackupWindowsKeep;
                    // The single-file backup box is ticked exactly when a path is stored, and only
                    // then is the path shown.
                    if (OptionsDialog.autoBackupSingle.Checked = !string.IsNullOrEmpty(Core.Config.AutomaticBackupSingle))
                        OptionsDialog.autoBackupSinglePath.Text = Core.Config.AutomaticBackupSingle;
                    OptionsDialog.autoBackupSpecial.Checked = Core.Config.AutomaticBackupSpecial;
                    // The folder list holds plain strings, which the save code casts back when it
                    // builds a new list.
                    OptionsDialog.autoBackupFolders.Items.AddRange(Core.Config.AutomaticBackupFolders.ToArray());
                }
                // Any mode other than None or Specific, WPAD included, selects the WPAD radio
                // button.
                switch (Core.Config.UseProxyServer)
                {
                    case ProxyMode.None:
                        OptionsDialog.proxyServerNone.Checked = true;
                        break;
                    case ProxyMode.Specific:
                        OptionsDialog.proxyServer.Checked = true;
                        break;
                    default:
                        OptionsDialog.proxyServerWPAD.Checked = true;
                        break;
                }
                // Address and port are loaded whatever the proxy mode, so they survive switching
                // the mode back and forth.
                OptionsDialog.proxyServerAddress.Text = Core.Config.UseProxyServerAddress;
                OptionsDialog.proxyServerPort.Value = Core.Config.UseProxyServerPort;
                // This switch has no default, so a value outside the three listed cases leaves
                // every credential radio button in its designer state.
                switch (Core.Config.UseProxyServerCredentialSource)
                {
                    case ProxyServerCredentialSource.None:
                        OptionsDialog.proxyServerNoCredentials.Checked = true;
                        break;
                    case ProxyServerCredentialSource.Default:
                        OptionsDialog.proxyServerDefaultCredentials.Checked = true;
                        break;
                    case ProxyServerCredentialSource.Specific:
                        OptionsDialog.proxyServerSpecificCredentials.Checked = true;
                        break;
                }
                // Username and password are loaded whatever the credential source, and they are
                // saved the same way.
                OptionsDialog.proxyServerUsername.Text = Core.Config.UseProxyServerUsername;
                OptionsDialog.proxyServerPassword.Text = Core.Config.UseProxyServerPassword;
                // The custom update box is ticked when a manifest name is stored, and the name is
                // shown only then.
                if (OptionsDialog.updateSlipstreamCustom.Checked = !string.IsNullOrEmpty(Core.Config.TargetUpdateManifest))
                    OptionsDialog.updateSlipstreamCustomName.Text = Core.Config.TargetUpdateManifest;
                OptionsDialog.timingReminders.Checked = Core.Config.TimingReminders;
                // TotalMinutes keeps any fractional minutes of the stored interval and passes them
                // to the NumericUpDown as a decimal.
                OptionsDialog.timingRemindersMinutes.Value = (decimal)Core.Config.TimingRemindersInterval.TotalMinutes;
                OptionsDialog.productivityProdding.Checked = Core.Config.ProductivityProdding;
                OptionsDialog.productivityProddingInterval.Value = (decimal)Core.Config.ProductivityProddingInterval;
                OptionsDialog.productivityProddingSun.Checked = Core.Config.ProductivityProddingSun;
                OptionsDialog.productivityProddingMon.Checked = Core.Config.ProductivityProddingMon;
                OptionsDialog.productivityProddingTue.Checked = Core.Config.ProductivityProddingTue;
                OptionsDialog.productivityProddingWed.Checked = Core.Config.ProductivityProddingWed;
                OptionsDialog.productivityProddingThu.Checked = Core.Config.ProductivityProddingThu;
                OptionsDialog.productivityProddingFri.Checked = Core.Config.ProductivityProddingFri;
                OptionsDialog.productivityProddingSat.Checked = Core.Config.ProductivityProddingSat;
                // A DateTimePicker needs a full DateTime, so the stored time of day is added to a
                // fixed date. The save code reads only TimeOfDay back, so the date part is never
                // used.
                OptionsDialog.productivityProddingOnTime.Value = new DateTime(2000, 1, 1).Add(Core.Config.ProductivityProddingOnTime);
                OptionsDialog.productivityProddingOffTime.Value = new DateTime(2000, 1, 1).Add(Core.Config.ProductivityProddingOffTime);
                OptionsDialog.workaholic.Checked = Core.Config.WorkaholicDeterrent;
                // The deterrent time is split into its Hours and Minutes components, and the save
                // code rebuilds it from those two values.
                OptionsDialog.workaholicHours.Value = (decimal)Core.Config.WorkaholicDeterrentTime.Hours;
                OptionsDialog.workaholicMinutes.Value = (decimal)Core.Config.WorkaholicDeterrentTime.Minutes;
                // Break time is nullable. The checkbox reflects whether a value is stored, and the
                // minutes are loaded only when it is.
                if (OptionsDialog.breakTime.Checked = Core.Config.BreakTime != null)
                    OptionsDialog.breakTimeMinutes.Value = (decimal)Core.Config.BreakTime.Value.TotalMinutes;
                OptionsDialog.taskAlertEstimate.Checked = Core.Config.TaskAlertEstimate;
                // The stored fraction is turned into an integer percentage and clamped into the
                // control's range, because assigning an out-of-range Value to a NumericUpDown
                // throws. For example, 1.5 becomes 150, and a value above Maximum becomes Maximum.
                int TaskAlertEstimateThresholdValue = (int)(Core.Config.TaskAlertEstimateThreshold * 100);
                if (TaskAlertEstimateThresholdValue < OptionsDialog.taskAlertEstimateThreshold.Minimum)
                    TaskAlertEstimateThresholdValue = (int)OptionsDialog.taskAlertEstimateThreshold.Minimum;
                else if (TaskAlertEstimateThresholdValue > OptionsDialog.taskAlertEstimateThreshold.Maximum)
                    TaskAlertEstimateThresholdValue = (int)OptionsDialog.taskAlertEstimateThreshold.Maximum;
                OptionsDialog.taskAlertEstimateThreshold.Value = TaskAlertEstimateThresholdValue;
                OptionsDialog.taskAlertDue.Checked = Core.Config.TaskAlertDue;
                // The due threshold is split into Days, Hours and Minutes components. For example,
                // 1.5 days gives 1, 12 and 0, which the save code rebuilds with the TimeSpan
                // constructor.
                OptionsDialog.taskAlertDueDays.Value = Core.Config.TaskAlertDueThreshold.Days;
                OptionsDialog.taskAlertDueHours.Value = (decimal)Core.Config.TaskAlertDueThreshold.Hours;
                OptionsDialog.taskAlertDueMinutes.Value = (decimal)Core.Config.TaskAlertDueThreshold.Minutes;
                // Notes-in-a-column and notes-below form a radio pair, so exactly one of them is
                // ticked from the single boolean.
                if (Core.Config.SummaryNotesColumn)
                    OptionsDialog.summaryTimeSegmentNotesColumn.Checked = true;
                else
                    OptionsDialog.summaryTimeSegmentNotesBelow.Checked = true;
                // Only the string "ex" selects the second timesheet entry. Anything else, null
                // included, selects the first, and the save code stores null for the first.
                OptionsDialog.timesheetVersion.SelectedIndex = Core.Config.TimesheetVersion == "ex" ? 1 : 0;
                // The synchronizer setting is nullable. A stored value ticks the checkbox and
                // fills the minutes box; null leaves the box unchanged.
                if (OptionsDialog.taskForceSynchronizer.Checked = Core.Config.TaskForceSynchronizer != null)
                    OptionsDialog.taskForceSynchronizerMin.Value = (decimal)Core.Config.TaskForceSynchronizer.Value;
                OptionsDialog.taskForceSubmissionRibbon.Checked = Core.Config.TaskForceSubmissionRibbon;
                OptionsDialog.showCustomFieldTaskForceIds.Checked = Core.Config.ShowCustomFieldTaskForceIds;
                OptionsDialog.showTaskTaskForceIds.Checked = Core.Config.ShowTaskTaskForceIds;
                OptionsDialog.showTimeTaskForceIds.Checked = Core.Config.ShowTimeTaskForceIds;
                // The colour swatches keep the chosen colour in their BackColor, and the timer
                // example previews both colours together.
                OptionsDialog.stopwatchForeColor.BackColor = Core.Config.StopwatchForeColor;
                OptionsDialog.stopwatchBackColor.BackColor = Core.Config.StopwatchBackColor;
                OptionsDialog.timerExample.ForeColor = Core.Config.StopwatchForeColor;
                OptionsDialog.timerExample.BackColor = Core.Config.StopwatchBackColor;
                // A stored font family name ticks the custom-font box and builds a size-20 preview
                // font. On save, only the preview's family name is kept.
                if (OptionsDialog.timerCustomFont.Checked = Core.Config.TimerFont != null)
                    OptionsDialog.timerExample.Font = new Font(Core.Config.TimerFont, 20);
                // Opacity is stored as a fraction and shown as an integer percentage. For example,
                // 0.85 becomes 85, and the save code divides by 100d to get 0.85 back.
                OptionsDialog.stopwatchOpacity.Value = Convert.ToInt32(Core.Config.StopwatchOpacity * 100);
                // The enum value is used directly as a list index, so the combo items must stay in
                // the enum's order; the save code casts the index back.
                OptionsDialog.stopwatchTimeDisplayMode.SelectedIndex = (int)Core.Config.StopwatchTimeDisplayMode;
                OptionsDialog.stopwatchShowSeconds.Checked = Core.Config.StopwatchShowSeconds;
                OptionsDialog.stopwatchShowCustomValues.Checked = Core.Config.StopwatchShowCustomValues;
                OptionsDialog.stopwatchShowProfiles.Checked = Core.Config.StopwatchShowProfiles;
                OptionsDialog.stopwatchRestrainToWorkingArea.Checked = Core.Config.StopwatchRestrainedToWorkingArea;
                // Each preset is copied into a new object before being listed, so edits made in
                // the dialog don't touch Core.Config's presets unless the user accepts.
                OptionsDialog.eggTimerPresets.Items.AddRange(Core.Config.EggTimerPresets
                    .Select(p => new EggTimerPreset() { Alert = p.Alert, Length = p.Length, Name = p.Name }).ToArray());
                OptionsDialog.taskListDropDownsFreeForm.Checked = Core.Config.TaskListDropDownsFreeForm;
                OptionsDialog.automaticTaskHiding.Checked = Core.Config.AutomaticTaskHiding;
                // Whole days come from the Days component here, and hours and minutes from their
                // components; the save code reassembles them in the same way.
                OptionsDialog.automaticTaskHidingDays.Value = Core.Config.AutomaticTaskHideTime.Days;
                OptionsDialog.automaticTaskHidingHours.Value = (decimal)Core.Config.AutomaticTaskHideTime.Hours;
                OptionsDialog.automaticTaskHidingMinutes.Value = (decimal)Core.Config.AutomaticTaskHideTime.Minutes;
                OptionsDialog.taskCompleteStrikethrough.Checked = Core.Config.TaskCompleteStrikethrough;
                // The three click-behaviour combos, like the time-unit, first-day-of-week and
                // note-prompt lists below, map enum values to indices one for one.
                OptionsDialog.taskMouseClickBehaviorDouble.SelectedIndex = (int)Core.Config.TaskMouseClickBehaviorDouble;
                OptionsDialog.taskMouseClickBehaviorRight.SelectedIndex = (int)Core.Config.TaskMouseClickBehaviorRight;
                OptionsDialog.taskMouseClickBehaviorMiddle.SelectedIndex = (int)Core.Config.TaskMouseClickBehaviorMiddle;
                OptionsDialog.timePaneDefaultDaysBack.Value = (decimal)Core.Config.TimePaneDefaultDaysBack;
                OptionsDialog.timePaneDefaultUnitsBack.SelectedIndex = (int)Core.Config.TimePaneDefaultUnitsBack;
                OptionsDialog.taskListGroupFirstDayOfTheWeek.SelectedIndex = (int)Core.Config.TaskListGroupFirstDayOfTheWeek;
                OptionsDialog.awayDetection.Checked = Core.Config.AwayDetection;
                OptionsDialog.awayDetectionDuration.Value = (decimal)Core.Config.AwayDetectionDuration;
                // The discard-default radio pair is driven by one boolean, and the save code reads
                // only the "true" button back.
                if (Core.Config.AwayDefaultDiscard)
                    OptionsDialog.awayDiscardDefaultTrue.Checked = true;
                else
                    OptionsDialog.awayDiscardDefaultFalse.Checked = true;
                OptionsDialog.awayDetectionIdle.Checked = Core.Config.AwayDetectionIdle;
                // The discard time is shown as total hours, which may exceed 24, plus the minutes
                // and seconds components. For example, 1 day 6 hours 5 minutes shows as 30, 5 and
                // the seconds.
                OptionsDialog.discardTimeHours.Value = (decimal)Math.Floor(Core.Config.AutomaticallyDiscardTime.TotalHours);
                OptionsDialog.discardTimeMin.Value = (decimal)Core.Config.AutomaticallyDiscardTime.Minutes;
                OptionsDialog.discardTimeSec.Value = (decimal)Core.Config.AutomaticallyDiscardTime.Seconds;
                OptionsDialog.timingFlashNotification.Checked = Core.Config.TimingFlashNotification;
                OptionsDialog.timingFlashStopwatch.Checked = Core.Config.TimingFlashStopwatch;
                OptionsDialog.timingShowBalloons.Checked = Core.Config.TimingShowBalloons;
                OptionsDialog.timingShowBalloonsExceptTaskList.Checked = Core.Config.TimingShowBalloonsExceptTaskList;
                OptionsDialog.timingShowBalloonsExceptStopwatch.Checked = Core.Config.TimingShowBalloonsExceptStopwatch;
                OptionsDialog.notePrompt.SelectedIndex = (int)Core.Config.NotePrompt;
                // The known-locations group follows the same pattern as the backup groups: its
                // Enabled flag decides both whether the list is loaded and whether it is saved.
                if (OptionsDialog.travelModeKnownLocationsGroup.Enabled = !Core.RemovableExecution)
                    OptionsDialog.travelModeKnownInstallations.Items.AddRange(Core.Config.TravelInstallationKnownLocations.ToArray());
            
                // Set tab

                try { OptionsDialog.tabs.SelectedTab = OptionsDialog.tabs.TabPages.Cast<TabPage>().Where(tab => tab.Name == openingTab).First(); }
                catch (InvalidOperationException) { OptionsDialog.tabs.SelectedTab = OptionsDialog.generalTab; }
                
                // Show dialog

                if (OptionsDialog.ShowDialog(owner) == DialogResult.OK)
                {
                    // Accept configuration options
                
                    if (Core.Config.ProductivityProddingInterval != double.Parse(OptionsDialog.productivityProddingInterval.Text) &&
                        Core.BackgroundProductivityProdding.Active)
                            Core.BackgroundProductivityProdding.Deactivate();
                    // The Run key is reopened for writing. Only a change from the state found at
                    // load time causes a registry write.
                    using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                    {
                        // An entry is written only when the box is newly ticked. If it was already
                        // ticked and matched this executable, nothing is rewritten.
                        if (OptionsDialog.startGrindstoneWhenWindowsStarts.Checked && !startGrindstoneWhenWindowsStartsInitialValue)
                        {
                            try
                            {
                                // The executable path is wrapped in quotes, which the load code
                                // strips again before comparing.
                                RegKey.SetValue("Grindstone 2", '\"' + Application.ExecutablePath + '\"');
                            }
                            catch (UnauthorizedAccessException)
                            {
                                // The error is reported and the save carries on, so the other
                                // settings are still applied when the registry refuses the change.
                                ErrorDialog.ShowDialog(owner, "Windows Registry Security", "Windows has denied Grindstone the permission to change whether Grindstone runs at start-up.");
                            }
                        }
                        else if (!OptionsDialog.startGrindstoneWhenWindowsStarts.Checked)
                        {
                            // The entry is removed only if it was found pointing at this
                            // executable at load time. An entry for another path that failed the
                            // comparison is left in place.
                            if (startGrindstoneWhenWindowsStartsInitialValue)
                            {
                                try
                                {
                                    // Passing false stops DeleteValue from throwing when the entry
                                    // has already gone.
                                    RegKey.DeleteValue("Grindstone 2", false);
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    // The same permission message appears as for adding the entry,
                                    // and the remaining settings are still saved.
                                    ErrorDialog.ShowDialog(owner, "Windows Registry Security", "Windows has denied Grindstone the permission to change whether Grindstone runs at start-up.");
                                }
                            }
                        }
                    }
                    // Update checking is saved only while its checkbox is enabled; otherwise the
                    // stored value is kept.
                    if (OptionsDialog.automaticallyCheckForUpdates.Enabled)
                        Core.Config.AutomaticallyCheckForUpdates = OptionsDialog.automaticallyCheckForUpdates.Checked;
                    Core.Config.TaskListAtStart = OptionsDialog.showTaskListWhenGrindstoneStarts.Checked;
                    Core.Config.StopwatchAtStart = OptionsDialog.showStopwatchWhenGrindstoneStarts.Checked;
                    // The profile name is taken from the selected item's text, and an unticked box
                    // stores null so that no profile is engaged at start.
                    Core.Config.AutopilotOnStartProfile = OptionsDialog.engageAutopilotWhenGrindstoneStarts.Checked ?
                        OptionsDialog.engageAutopilotWhenGrindstoneStartsProfile.Items[OptionsDialog.engageAutopilotWhenGrindstoneStartsProfile.SelectedIndex].ToString() : null;
                    Core.Config.ShowSystemTrayIcon = OptionsDialog.showSystemTrayIcon.Checked;
                    Core.Config.ShowTaskListOnTaskBar = OptionsDialog.showTaskListOnTaskBar.Checked;
                    // Tests the same Enabled flag set during loading, so removable execution
                    // leaves the stored background-save values untouched.
                    if (OptionsDialog.backgroundSaveControls.Enabled)
                    {
                        Core.Config.BackgroundSave = OptionsDialog.backgroundSave.Checked;
                        Core.Config.BackgroundSaveInterval = (double)OptionsDialog.backgroundSaveInterval.Value;
                    }
                    Core.Config.DelayWarnings = OptionsDialog.delayWarnings.Checked;
                    Core.Config.StatReportEnabled = OptionsDialog.statsReport.Checked;
                    // Turns the list index back into a letter and parses it as a Keys name. For
                    // example, index 2 gives "C" and therefore Keys.C.
                    Core.Config.GlobalHotKey = (Keys)Enum.Parse(typeof(Keys), ((char)((int)'A' + OptionsDialog.globalHotKey.SelectedIndex)).ToString());
                    if (OptionsDialog.autoBackupGroupBox.Enabled)
                    {
                        Core.Config.AutomaticBackup = OptionsDialog.autoBackup.Checked;
                        // Rebuilds the interval from the three boxes with seconds set to zero, the
                        // inverse of the split done when loading.
                        Core.Config.AutomaticBackupTime = new TimeSpan(
                            (int)OptionsDialog.autoBackupDays.Value,
                            (int)OptionsDialog.autoBackupHours.Value,
                            (int)OptionsDialog.autoBackupMinutes.Value, 0);
                        Core.Config.AutomaticBackupWindows = OptionsDialog.autoBackupWindows.Checked;
                        Core.Config.AutomaticBackupWindowsKeep = (int)OptionsDialog.autoBackupWindowsKeep.Value;
                        // Stores null unless the single-file box is ticked and a non-empty path
                        // was entered.
                        Core.Config.AutomaticBackupSingle = OptionsDialog.autoBackupSingle.Checked && !string.IsNullOrEmpty(OptionsDialog.autoBackupSinglePath.Text) ? OptionsDialog.autoBackupSinglePath.Text : null;
                        Core.Config.AutomaticBackupSpecial = OptionsDialog.autoBackupSpecial.Checked;
                        // A fresh list replaces the stored one, built by casting each list-box
                        // item back to a string.
                        Core.Config.AutomaticBackupFolders = new List<string>(
                            OptionsDialog.autoBackupFolders.Items.Cast<object>().Select(i => (string)i));
                    }
                    // The three proxy radio buttons map back to modes, with WPAD covering the case
                    // where neither of the first two is ticked.
                    if (OptionsDialog.proxyServerNone.Checked)
                        Core.Config.UseProxyServer = ProxyMode.None;
                    else if (OptionsDialog.proxyServer.Checked)
                        Core.Config.UseProxyServer = ProxyMode.Specific;
                    else
                        Core.Config.UseProxyServer = ProxyMode.WPAD;
                    Core.Config.UseProxyServerAddress = OptionsDialog.proxyServerAddress.Text;
                    // The port box's decimal value is narrowed to ushort for storage.
                    Core.Config.UseProxyServerPort = (ushort)OptionsDialog.proxyServerPort.Value;
                    // With none of the three credential buttons ticked, the stored credential
                    // source is left as it was.
                    if (OptionsDialog.proxyServerNoCredentials.Checked)
                        Core.Config.UseProxyServerCredentialSource = ProxyServerCredentialSource.None;
                    else if (OptionsDialog.proxyServerDefaultCredentials.Checked)
                        Core.Config.UseProxyServerCredentialSource = ProxyServerCredentialSource.Default;
                    else if (OptionsDialog.proxyServerSpecificCredentials.Checked)
                        Core.Config.UseProxyServerCredentialSource = ProxyServerCredentialSource.Specific;
                    Core.Config.UseProxyServerUsername = OptionsDialog.proxyServerUsername.Text;
                    Core.Config.UseProxyServerPassword = OptionsDialog.proxyServerPassword.Text;
                    // When the default option is ticked the manifest is cleared to null; otherwise
                    // the custom name text is stored as typed.
                    if (OptionsDialog.updateSlipstreamDefault.Checked)
                        Core.Config.TargetUpdateManifest = null;
                    else
                        Core.Config.TargetUpdateManifest = OptionsDialog.updateSlipstreamCustomName.Text;
                    Core.Config.TimingReminders = OptionsDialog.timingReminders.Checked;
                    // Whole or fractional minutes from the box are turned into a TimeSpan.
                    Core.Config.TimingRemindersInterval = TimeSpan.FromMinutes((double)OptionsDialog.timingRemindersMinutes.Value);
                    Core.Config.ProductivityProdding = OptionsDialog.productivityProdding.Checked;
                    // This overwrites the interval only after the earlier comparison with the old
                    // value, which deactivated prodding if the interval changed; swapping the
                    // order would make that comparison always equal.
                    Core.Config.ProductivityProddingInterval = (double)OptionsDialog.productivityProddingInterval.Value;
                    Core.Config.ProductivityProddingSun = OptionsDialog.productivityProddingSun.Checked;
                    Core.Config.ProductivityProddingMon = OptionsDialog.productivityProddingMon.Checked;
                    Core.Config.ProductivityProddingTue = OptionsDialog.productivityProddingTue.Checked;
                    Core.Config.ProductivityProddingWed = OptionsDialog.productivityProddingWed.Checked;
                    Core.Config.ProductivityProddingThu = OptionsDialog.productivityProddingThu.Checked;
                    Core.Config.ProductivityProddingFri = OptionsDialog.productivityProddingFri.Checked;
                    Core.Config.ProductivityProddingSat = OptionsDialog.productivityProddingSat.Checked;
                    // Only the time of day is kept from the pickers, dropping the fixed date added
                    // when loading.
                    Core.Config.ProductivityProddingOnTime = OptionsDialog.productivityProddingOnTime.Value.TimeOfDay;
                    Core.Config.ProductivityProddingOffTime = OptionsDialog.productivityProddingOffTime.Value.TimeOfDay;
                    Core.Config.WorkaholicDeterrent = OptionsDialog.workaholic.Checked;
                    // Rebuilds the deterrent time from its hours and minutes boxes, with seconds
                    // set to zero.
                    Core.Config.WorkaholicDeterrentTime = new TimeSpan((int)OptionsDialog.workaholicHours.Value, (int)OptionsDialog.workaholicMinutes.Value, 0);
                    // An unticked break-time box stores null; otherwise the minutes become a
                    // TimeSpan.
                    Core.Config.BreakTime = OptionsDialog.breakTime.Checked ? (TimeSpan?)TimeSpan.FromMinutes((double)OptionsDialog.breakTimeMinutes.Value) : null;
                    Core.Config.TaskAlertEstimate = OptionsDialog.taskAlertEstimate.Checked;
                    // Turns the percentage back into a fraction. For example, 150 becomes 1.5.
                    Core.Config.TaskAlertEstimateThreshold = (double)OptionsDialog.taskAlertEstimateThreshold.Value / 100;
                    Core.Config.TaskAlertDue = OptionsDialog.taskAlertDue.Checked;
                    Core.Config.TaskAlertDueThreshold = new TimeSpan((int)OptionsDialog.taskAlertDueDays.Value, (int)OptionsDialog.taskAlertDueHours.Value, (int)OptionsDialog.taskAlertDueMinutes.Value, 0);
                    Core.Config.SummaryNotesColumn = OptionsDialog.summaryTimeSegmentNotesColumn.Checked;
                    // The second timesheet entry stores "ex" and the first stores null, matching
                    // the test used when loading.
                    Core.Config.TimesheetVersion = OptionsDialog.timesheetVersion.SelectedIndex == 1 ? "ex" : null;
                    // An unticked synchronizer box stores null; otherwise the decimal minutes
                    // become a double.
                    Core.Config.TaskForceSynchronizer = OptionsDialog.taskForceSynchronizer.Checked ? (double?)OptionsDialog.taskForceSynchronizerMin.Value : null;
                    Core.Config.TaskForceSubmissionRibbon = OptionsDialog.taskForceSubmissionRibbon.Checked;
                    Core.Config.ShowCustomFieldTaskForceIds = OptionsDialog.showCustomFieldTaskForceIds.Checked;
                    Core.Config.ShowTaskTaskForceIds = OptionsDialog.showTaskTaskForceIds.Checked;
                    Core.Config.ShowTimeTaskForceIds = OptionsDialog.showTimeTaskForceIds.Checked;
                    Core.Config.StopwatchForeColor = OptionsDialog.stopwatchForeColor.BackColor;
                    Core.Config.StopwatchBackColor = OptionsDialog.stopwatchBackColor.BackColor;
                    if (OptionsDialog.timerCustomFont.Checked)
                        Core.Config.TimerFont = OptionsDialog.timerExample.Font.FontFamily.Name;
                    else
                        Core.Config.TimerFont = null;
                    // Dividing by 100d makes this a floating-point division. For example, 85
                    // becomes 0.85 rather than 0.
                    Core.Config.StopwatchOpacity = OptionsDialog.stopwatchOpacity.Value / 100d;
                    Core.Config.StopwatchTimeDisplayMode = (StopwatchTimeDisplayMode)OptionsDialog.stopwatchTimeDisplayMode.SelectedIndex;
                    Core.Config.StopwatchShowCustomValues = OptionsDialog.stopwatchShowCustomValues.Checked;
                    Core.Config.StopwatchShowProfiles = OptionsDialog.stopwatchShowProfiles.Checked;
                    Core.Config.StopwatchShowSeconds = OptionsDialog.stopwatchShowSeconds.Checked;
                    Core.Config.StopwatchRestrainedToWorkingArea = OptionsDialog.stopwatchRestrainToWorkingArea.Checked;
                    // Clears the stored presets and refills them from the dialog's copies, so
                    // presets removed in the dialog disappear from the configuration.
                    Core.Config.EggTimerPresets.Clear();
                    Core.Config.EggTimerPresets.AddRange(OptionsDialog.eggTimerPresets.Items.Cast<EggTimerPreset>());
                    Core.Config.TaskListDropDownsFreeForm = OptionsDialog.taskListDropDownsFreeForm.Checked;
                    Core.Config.AutomaticTaskHiding = OptionsDialog.automaticTaskHiding.Checked;
                    // Rebuilds the hide time from its days, hours and minutes boxes with seconds
                    // set to zero.
                    Core.Config.AutomaticTaskHideTime = new TimeSpan((int)OptionsDialog.automaticTaskHidingDays.Value, (int)OptionsDialog.automaticTaskHidingHours.Value, (int)OptionsDialog.automaticTaskHidingMinutes.Value, 0);
                    Core.Config.TaskCompleteStrikethrough = OptionsDialog.taskCompleteStrikethrough.Checked;
                    Core.Config.TaskMouseClickBehaviorDouble = (TaskMouseClickBehavior)OptionsDialog.taskMouseClickBehaviorDouble.SelectedIndex;
                    Core.Config.TaskMouseClickBehaviorRight = (TaskMouseClickBehavior)OptionsDialog.taskMouseClickBehaviorRight.SelectedIndex;
                    Core.Config.TaskMouseClickBehaviorMiddle = (TaskMouseClickBehavior)OptionsDialog.taskMouseClickBehaviorMiddle.SelectedIndex;
                    Core.Config.TimePaneDefaultDaysBack = (int)OptionsDialog.timePaneDefaultDaysBack.Value;
                    Core.Config.TimePaneDefaultUnitsBack = (TimeUnit)OptionsDialog.timePaneDefaultUnitsBack.SelectedIndex;
                    Core.Config.TaskListGroupFirstDayOfTheWeek = (DayOfWeek)OptionsDialog.taskListGroupFirstDayOfTheWeek.SelectedIndex;
                    Core.Config.AwayDetection = OptionsDialog.awayDetection.Checked;
                    Core.Config.AwayDetectionDuration = (double)OptionsDialog.awayDetectionDuration.Value;
                    Core.Config.AwayDefaultDiscard = OptionsDialog.awayDiscardDefaultTrue.Checked;
                    Core.Config.AwayDetectionIdle = OptionsDialog.awayDetectionIdle.Checked;
                    // Splits the total hours back into days and leftover hours. For example, 30
                    // hours gives 30 / 24 = 1.25, truncated to 1 day, and 30 % 24 = 6 hours.
                    Core.Config.AutomaticallyDiscardTime = new TimeSpan(
                        (int)(OptionsDialog.discardTimeHours.Value / 24),
                        (int)(OptionsDialog.discardTimeHours.Value % 24),
                        (int)OptionsDialog.discardTimeMin.Value,
                        (int)OptionsDialog.discardTimeSec.Value);
                    Core.Config.TimingFlashNotification = OptionsDialog.timingFlashNotification.Checked;
                    Core.Config.TimingFlashStopwatch = OptionsDialog.timingFlashStopwatch.Checked;
                    Core.Config.TimingShowBalloons = OptionsDialog.timingShowBalloons.Checked;
                    Core.Config.TimingShowBalloonsExceptTaskList = OptionsDialog.timingShowBalloonsExceptTaskList.Checked;
                    Core.Config.TimingShowBalloonsExceptStopwatch = OptionsDialog.timingShowBalloonsExceptStopwatch.Checked;
                    Core.Config.NotePrompt = (NotePrompt)OptionsDialog.notePrompt.SelectedIndex;
                    // The known-locations list is saved only while its group is enabled, replacing
                    // the stored list with a fresh one.
                    if (OptionsDialog.travelModeKnownLocationsGroup.Enabled)
                        Core.Config.TravelInstallationKnownLocations = new List<string>(
                            OptionsDialog.travelModeKnownInstallations.Items.Cast<object>().Select(i => (string)i));

                    // Activate configuration options

                    if (Core.NotifyIcon != null)
                        Core.NotifyIcon.Visible = Core.Config.ShowSystemTrayIcon;
                    // The task list and the stopwatch may not exist, so each is null-checked
                    // before its appearance is refreshed.
                    if (Core.TaskList != null)
                        Core.TaskList.ApplyOptions();
                    // Resets the away dialog's NoNag state so that it is re-evaluated under the
                    // new settings.
                    AwayDialog.NoNag = null;
                    // Each background service is recalibrated so that the changed intervals and
                    // on/off switches take effect without a restart.
                    Core.BackgroundSave.Calibrate();
                    Core.BackgroundBackup.Calibrate();
                    Core.BackgroundCaltevanUpdate.Calibrate();
                    Core.BackgroundProductivityProdding.Calibrate();
                    Core.BackgroundWorkaholicDeterrent.Calibrate();
                    Core.BackgroundTaskAlertSystem.Calibrate();
                    Core.BackgroundUpdateCheck.Calibrate();
                    Core.BackgroundBreakTime.Calibrate();
                    // Re-registers the global hot key, which may have changed to another letter.
                    Core.Splash.SetGlobalHotKey();
                    // Every open egg timer refreshes its appearance, picking up the new colours
                    // and font.
                    foreach (EggTimerDisplay eggTimer in Core.EggTimers)
                        eggTimer.RefreshAppearance();
                    if (Core.Stopwatch != null)
                        Core.Stopwatch.RefreshAppearance();
                    // Reapplies the proxy configuration from the mode, address, port and
                    // credentials saved above.
                    Core.ConfigureGlobalProxy();
                }
                // Under Mono, the Application.Exit of a backup restore ends only this dialog's
                // modal loop, so it is repeated once that loop is over.
                else if (Core.ReinitializeInstance)
                    Application.Exit();
            }
        }

        /// <summary>
        /// Enables or disables the backup timing and option controls to match the main checkbox. It
        /// then reruns the two dependent handlers so that their controls follow the new state too.
        /// </summary>
        private void autoBackup_CheckedChanged(object sender, EventArgs e)
        {
            autoBackupDays.Enabled = autoBackup.Checked;
            autoBackupHours.Enabled = autoBackup.Checked;
            autoBackupMinutes.Enabled = autoBackup.Checked;
            autoBackupWindows.Enabled = autoBackup.Checked;
            autoBackupSpecial.Enabled = autoBackup.Checked;
            // These handlers are called directly with null arguments only to recompute which
            // controls are enabled.
            autoBackupWindows_CheckedChanged(null, null);
            autoBackupSpecial_CheckedChanged(null, null);
        }

        /// <summary>
        /// Adds the chosen folder to the list without checking for duplicates, so the same folder
        /// can appear more than once.
        /// </summary>
        private void autoBackupFoldersAdd_Click(object sender, EventArgs e)
        {
            if (backupFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                autoBackupFolders.Items.Add(backupFolderBrowserDialog.SelectedPath);
        }

        /// <summary>
        /// Removal happens only after the user confirms. It always removes the first selected
        /// index, because each removal shifts the remaining indices down, and the loop stops when
        /// nothing is left selected.
        /// </summary>
        private void autoBackupFoldersRemove_Click(object sender, EventArgs e)
        {
            if (WarningDialog.ShowDialog(this, "Remove selected backup folders?", "If you remove the selected backup folders, they'll no longer have configuration backups automatically placed into them. Are you sure?"))
                while (autoBackupFolders.SelectedItems.Count > 0)
                    autoBackupFolders.Items.RemoveAt(autoBackupFolders.SelectedIndices[0]);
        }

        /// <summary>
        /// The folder list and its add and remove buttons are enabled only while both automatic
        /// backup and the folder option are ticked.
        /// </summary>
        private void autoBackupSpecial_CheckedChanged(object sender, EventArgs e)
        {
            autoBackupFolders.Enabled = autoBackup.Checked && autoBackupSpecial.Checked;
            autoBackupFoldersAdd.Enabled = autoBackup.Checked && autoBackupSpecial.Checked;
            autoBackupFoldersRemove.Enabled = autoBackup.Checked && autoBackupSpecial.Checked;
        }
    }
}
