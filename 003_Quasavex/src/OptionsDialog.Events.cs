/*
 * Handles the options dialog's controls. Most handlers enable or disable the fields that depend on
 * a check box. ok_Click checks the backup settings and closes with OK only when they pass. Other
 * handlers save or restore configuration backups, set the stopwatch colours and font on the
 * preview, and edit the egg timer presets. Those presets are EggTimerPreset objects held directly
 * in the eggTimerPresets list, and the edit fields write back into whichever one is selected.
 * Selecting a preset fills the fields while their handlers are detached, so loading a preset never
 * writes into it. Backups, warning resets and restores act on Core.Config and Core.Timing at once,
 * whether or not the dialog is later cancelled.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex {
    public partial class OptionsDialog : Form {
        /// <summary>
        /// Both boxes are read, so the keep count comes out right whichever one changed: it is
        /// usable only when automatic backup is on and the Windows location is chosen.
        /// </summary>
        private void autoBackupWindows_CheckedChanged(object sender, EventArgs e) {
            autoBackupWindowsKeep.Enabled = autoBackup.Checked && autoBackupWindows.Checked;
        }

        /// <summary>
        /// The three fields of the hiding age follow the one check box together.
        /// </summary>
        private void automaticTaskHiding_CheckedChanged(object sender, EventArgs e) {
            automaticTaskHidingDays.Enabled = automaticTaskHiding.Checked;
            automaticTaskHidingHours.Enabled = automaticTaskHiding.Checked;
            automaticTaskHidingMinutes.Enabled = automaticTaskHiding.Checked;
        }

        /// <summary>
        /// The duration, its label, the lock option and the idle option are usable only while away
        /// detection is on.
        /// </summary>
        private void awayDetection_CheckedChanged(object sender, EventArgs e) {
            awayDetectionDurationLabel.Enabled = awayDetection.Checked;
            awayDetectionDuration.Enabled = awayDetection.Checked;
            awayOnLock.Enabled = awayDetection.Checked;
            awayDetectionIdle.Enabled = awayDetection.Checked;
        }

        private void backgroundSave_CheckedChanged(object sender, EventArgs e) {
            backgroundSaveInterval.Enabled = backgroundSave.Checked;
        }

        private void engageAutopilotWhenGrindstoneStarts_CheckedChanged(object sender, EventArgs e) {
            engageAutopilotWhenGrindstoneStartsProfile.Enabled = engageAutopilotWhenGrindstoneStarts.Checked;
        }

        /// <summary>
        /// Runs two checks in order and stops at the first failure. A failure switches to the
        /// backup tab, focuses the field at fault and shows a three-second error tip. It then
        /// returns without setting DialogResult, so the dialog stays open.
        /// </summary>
        private void ok_Click(object sender, EventArgs e) {
            // Automatic backup needs at least one location, Windows or special; the single-file
            // option does not count in this check.
            if (autoBackup.Checked && !autoBackupWindows.Checked && !autoBackupSpecial.Checked) {
                tabs.SelectedTab = backupTab;
                autoBackup.Focus();
                validator.ToolTipTitle = "Automatic backup is not being saved";
                validator.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
                // The tip is placed relative to the window's outer bounds. The group box's screen
                // origin minus the form's Left and Top gives the box's offset in the form, and the
                // control's own position is added to that. For example, a box at screen (300, 250)
                // in a form at (200, 100), with autoBackup at Left 10, Top 20 and Height 17, gives
                // x = 10 + 100 = 110 and y = 20 + 17 + 150 = 187, just under the check box.
                Point windowLocation = autoBackupGroupBox.PointToScreen(new Point(0, 0));
                validator.Show("You should choose at least one backup\nlocation or disable automatic backup.", this, autoBackup.Left + (windowLocation.X - Left), autoBackup.Top + autoBackup.Height + (windowLocation.Y - Top), 3000);
                return;
            }
            // An interval is too short only when days, hours and minutes are all zero; one minute
            // or more passes.
            if (autoBackup.Checked && autoBackupDays.Value == 0 && autoBackupHours.Value == 0 && autoBackupMinutes.Value == 0) {
                tabs.SelectedTab = backupTab;
                autoBackupMinutes.Focus();
                validator.ToolTipTitle = "Automatic backup interval too short";
                validator.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
                Point windowLocation = autoBackupGroupBox.PointToScreen(new Point(0, 0));
                // Focus goes to the minutes field, but the tip is anchored under the days field.
                validator.Show("Automatic backups can only happen\nonce per minute at most.", this, autoBackupDays.Left + (windowLocation.X - Left), autoBackupDays.Top + autoBackupDays.Height + (windowLocation.Y - Top), 3000);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// When Core.ResourceDamage is set, the two colour buttons get no picker image, and
        /// GraphicsCache is not read.
        /// </summary>
        private void OptionsDialog_Load(object sender, EventArgs e) {
            if (!Core.ResourceDamage) {
                stopwatchBackColorChange.Image = GraphicsCache.ColorPicker;
                stopwatchForeColorChange.Image = GraphicsCache.ColorPicker;
            }
        }

        /// <summary>
        /// All twelve scheduling controls, including each weekday and the time window, follow the
        /// one check box.
        /// </summary>
        private void productivityProdding_CheckedChanged(object sender, EventArgs e) {
            productivityProddingInterval.Enabled = productivityProdding.Checked;
            productivityProddingOnDays.Enabled = productivityProdding.Checked;
            productivityProddingSun.Enabled = productivityProdding.Checked;
            productivityProddingMon.Enabled = productivityProdding.Checked;
            productivityProddingTue.Enabled = productivityProdding.Checked;
            productivityProddingWed.Enabled = productivityProdding.Checked;
            productivityProddingThu.Enabled = productivityProdding.Checked;
            productivityProddingFri.Enabled = productivityProdding.Checked;
            productivityProddingSat.Enabled = productivityProdding.Checked;
            productivityProddingOnlyBetween.Enabled = productivityProdding.Checked;
            productivityProddingOnTime.Enabled = productivityProdding.Checked;
            productivityProddingOffTime.Enabled = productivityProdding.Checked;
        }

        /// <summary>
        /// After enabling the five proxy controls, it calls the credentials handler so that
        /// username and password follow both boxes. That handler ignores its arguments, so passing
        /// nulls is fine.
        /// </summary>
        private void proxyServer_CheckedChanged(object sender, EventArgs e) {
            proxyServerAddress.Enabled = proxyServer.Checked;
            proxyServerPort.Enabled = proxyServer.Checked;
            proxyServerNoCredentials.Enabled = proxyServer.Checked;
            proxyServerDefaultCredentials.Enabled = proxyServer.Checked;
            proxyServerSpecificCredentials.Enabled = proxyServer.Checked;
            proxyServerSpecificCredentials_CheckedChanged(null, null);
        }

        /// <summary>
        /// Username and password are usable only when a proxy is on and specific credentials are
        /// chosen.
        /// </summary>
        private void proxyServerSpecificCredentials_CheckedChanged(object sender, EventArgs e) {
            proxyServerUsername.Enabled = proxyServer.Checked && proxyServerSpecificCredentials.Checked;
            proxyServerPassword.Enabled = proxyServer.Checked && proxyServerSpecificCredentials.Checked;
        }

        /// <summary>
        /// After confirmation, SkipWarnings is cleared in the live configuration at once, so
        /// cancelling the dialog does not bring the skipped warnings back.
        /// </summary>
        private void resetDontShowMe_Click(object sender, EventArgs e) {
            if (QuestionDialog.ShowDialog(this, "Reset \"Never ask me this again\"?", "If you do this, Grindstone will forget about your requests not to warn you or ask you questions. Are you sure you want to reset this?", true)) {
                Core.Config.SkipWarnings.Clear();
                InfoDialog.ShowDialog(this, "\"Never ask me this again\" reset", "I will resume warning you of any issues and asking you any question I might happen to think of.");
            }
        }

        /// <summary>
        /// The backup is copied over config.gsc2 in the program folder when running removable,
        /// otherwise in the user's data folder. Timing is then stopped, ReinitializeInstance is set
        /// and the application exits. If the copy throws, none of these later steps run.
        /// </summary>
        private void restoreConfigurationBackup_Click(object sender, EventArgs e) {
            string applicationPath = Core.RemovableExecution ? Lib.ApplicationBinariesPath : Lib.ApplicationDataPath;
            restoreConfigurationBackupDialog.InitialDirectory = applicationPath;
            if (restoreConfigurationBackupDialog.ShowDialog(this) == DialogResult.OK) {
                // Declining the warning leaves config.gsc2 untouched.
                if (!WarningDialog.ShowDialog(this, "Restore Configuration Backup?", "If you restore this configuration backup file, the current configuration will be discarded. Are you sure you want to discard the current configuration?", WarningDialog.WarningType.YesNo, true)) return;
                // A separator is added only if the folder lacks one: "C:\Data" gives
                // "C:\Data\config.gsc2".
                File.Copy(restoreConfigurationBackupDialog.FileName, applicationPath + (applicationPath.EndsWith("\\") ? "" : "\\") + "config.gsc2", true);
                if (Core.Timing.IsTiming) Core.Timing.StopTiming();
                Core.ReinitializeInstance = true;
                Application.Exit();
            }
        }

        /// <summary>
        /// The save dialog is shown again after each failed write, with the error message, until a
        /// save succeeds or the user cancels. SetFocuses is called on the configuration just before
        /// it is written as XML.
        /// </summary>
        private void saveConfigurationBackup_Click(object sender, EventArgs e) {
            bool done = false;
            while (!done)
                if (saveConfigurationBackupDialog.ShowDialog(this) == DialogResult.OK)
                    try {
                        Core.Config.SetFocuses();
                        Lib.SaveObject(saveConfigurationBackupDialog.FileName, Core.Config);
                        InfoDialog.ShowDialog(this, "Configuration Backup Saved", "Your current configuration has been saved successfully in the location selected.");
                        done = true;
                    } catch (Exception ex) {
                        ErrorDialog.ShowDialog(this, "Configuration backup couldn't be saved", "There was a problem saving the configuration back-up. Windows reported: " + ex.Message);
                    }
                else done = true;
        }

        /// <summary>
        /// If the user answers no, the box is checked again. That raises this handler with Checked
        /// true, so the question is not asked a second time.
        /// </summary>
        private void statsReport_CheckedChanged(object sender, EventArgs e) {
            if (!statsReport.Checked && !QuestionDialog.ShowDialog(this, "Disable statistics reporting?", "Sending usage statistics to Valdeno helps us improve Grindstone. It does not include any of your personal information or task data. Are you sure you want to disable reporting of usage statistics?", true)) statsReport.Checked = true;
        }

        /// <summary>
        /// The colour dialog starts from the swatch's current colour. On OK, both the swatch and
        /// the stopwatch preview take the new colour; Cancel changes neither.
        /// </summary>
        private void stopwatchBackColorChange_Click(object sender, EventArgs e) {
            colorDialog.Color = stopwatchBackColor.BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK) {
                stopwatchBackColor.BackColor = colorDialog.Color;
                timerExample.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// The foreground swatch also shows its colour as BackColor, while the preview receives it
        /// as ForeColor.
        /// </summary>
        private void stopwatchForeColorChange_Click(object sender, EventArgs e) {
            colorDialog.Color = stopwatchForeColor.BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK) {
                stopwatchForeColor.BackColor = colorDialog.Color;
                timerExample.ForeColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Sets the same label text as the ValueChanged handler, so the percentage shows while
        /// dragging as well as after any change.
        /// </summary>
        private void stopwatchOpacity_Scroll(object sender, EventArgs e) {
            stopwatchOpacityGroupBox.Text = "Opacity: " + stopwatchOpacity.Value.ToString() + "%";
        }

        private void stopwatchOpacity_ValueChanged(object sender, EventArgs e) {
            stopwatchOpacityGroupBox.Text = "Opacity: " + stopwatchOpacity.Value.ToString() + "%";
        }

        /// <summary>
        /// The chained assignment gives all three due-time fields the check box's state.
        /// </summary>
        private void taskAlertDue_CheckedChanged(object sender, EventArgs e) {
            taskAlertDueDays.Enabled = taskAlertDueHours.Enabled = taskAlertDueMinutes.Enabled = taskAlertDue.Checked;
        }

        private void taskAlertEstimate_CheckedChanged(object sender, EventArgs e) {
            taskAlertEstimateThreshold.Enabled = taskAlertEstimate.Checked;
        }

        private void timingReminders_CheckedChanged(object sender, EventArgs e) {
            timingRemindersMinutes.Enabled = timingReminders.Checked;
        }

        private void timingShowBalloons_CheckedChanged(object sender, EventArgs e) {
            timingShowBalloonsExceptTaskList.Enabled = timingShowBalloons.Checked;
            timingShowBalloonsExceptStopwatch.Enabled = timingShowBalloons.Checked;
        }

        /// <summary>
        /// A folder is added only if the list does not already hold the same string. The check is
        /// an exact string comparison, so two paths that differ only in letter case are both kept.
        /// </summary>
        private void travelModeKnownInstallationAdd_Click(object sender, EventArgs e) {
            if (travelFolderBrowserDialog.ShowDialog(this) == DialogResult.OK && !travelModeKnownInstallations.Items.Contains(travelFolderBrowserDialog.SelectedPath))
                travelModeKnownInstallations.Items.Add(travelFolderBrowserDialog.SelectedPath);
        }

        /// <summary>
        /// Always removes the first selected index. Each removal shrinks the selection, so the loop
        /// ends when none is left, and using index 0 avoids the shifting of later indices.
        /// </summary>
        private void travelModeKnownInstallationRemove_Click(object sender, EventArgs e) {
            while (travelModeKnownInstallations.SelectedItems.Count > 0)
                travelModeKnownInstallations.Items.RemoveAt(travelModeKnownInstallations.SelectedIndices[0]);
        }

        private void workaholic_CheckedChanged(object sender, EventArgs e) {
            workaholicHours.Enabled = workaholic.Checked;
            workaholicMinutes.Enabled = workaholic.Checked;
        }

        private void updateSlipstreamCustom_CheckedChanged(object sender, EventArgs e) {
            updateSlipstreamCustomName.Enabled = updateSlipstreamCustom.Checked;
        }

        /// <summary>
        /// The assignment inside the condition enables the font button and chooses the preview font
        /// in one step. A custom font starts the preview at Arial 20; otherwise the preview uses
        /// bold DS-Digital 20 from Core.Fonts. Single throws if no family of that name is loaded.
        /// </summary>
        private void timerCustomFont_CheckedChanged(object sender, EventArgs e) {
            if (selectTimerCustomFont.Enabled = timerCustomFont.Checked) timerExample.Font = new Font("Arial", 20);
            // By name, as in Stopwatch.SizeControls, since Mono cannot measure a private family's font.
            else timerExample.Font = new Font(Core.Fonts.Families.Where(f => f.Name == "DS-Digital").Take(1).Single().Name, 20, FontStyle.Bold);
        }

        /// <summary>
        /// The dialog opens with the preview's font in regular style. Whatever style is picked, the
        /// preview takes the chosen font as regular. A font the system rejects is reported as an
        /// error, and the preview stays as it was.
        /// </summary>
        private void selectTimerCustomFont_Click(object sender, EventArgs e) {
            customFontDialog.Font = new Font(timerExample.Font, FontStyle.Regular);
            try {
                if (customFontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    timerExample.Font = new Font(customFontDialog.Font, FontStyle.Regular);
            } catch (ArgumentException ex) {
                ErrorDialog.ShowDialog("I can't use that font", ex.Message);
            }
        }

        private void breakTime_CheckedChanged(object sender, EventArgs e) {
            breakTimeMinutes.Enabled = breakTime.Checked;
        }

        /// <summary>
        /// Adds a preset named "New Preset" and selects it. Selecting raises SelectedIndexChanged,
        /// which loads the new preset into the edit fields.
        /// </summary>
        private void eggTimerPresetNew_Click(object sender, EventArgs e) {
            EggTimerPreset preset = new EggTimerPreset { Name = "New Preset" };
            eggTimerPresets.SelectedIndex = eggTimerPresets.Items.Add(preset);
        }

        /// <summary>
        /// Stores the trimmed text in the selected preset on every change; with nothing selected,
        /// the edit is dropped.
        /// </summary>
        private void eggTimerPresetName_TextChanged(object sender, EventArgs e) {
            if (eggTimerPresets.SelectedIndex >= 0) {
                EggTimerPreset preset = (EggTimerPreset)eggTimerPresets.Items[eggTimerPresets.SelectedIndex];
                preset.Name = eggTimerPresetName.Text.Trim();
            }
        }

        private void eggTimerPresetAlert_TextChanged(object sender, EventArgs e) {
            if (eggTimerPresets.SelectedIndex >= 0) {
                EggTimerPreset preset = (EggTimerPreset)eggTimerPresets.Items[eggTimerPresets.SelectedIndex];
                preset.Alert = eggTimerPresetAlert.Text.Trim();
            }
        }

        /// <summary>
        /// Builds Length from all four fields each time any of them changes. Values over a unit
        /// carry over: 0 days, 0 hours, 90 minutes and 0 seconds give 1:30:00, which shows as 1
        /// hour and 30 minutes when the preset is loaded again.
        /// </summary>
        private void eggTimerPresetLength_ValueChanged(object sender, EventArgs e) {
            if (eggTimerPresets.SelectedIndex >= 0) {
                EggTimerPreset preset = (EggTimerPreset)eggTimerPresets.Items[eggTimerPresets.SelectedIndex];
                preset.Length = new TimeSpan((int)eggTimerPresetDays.Value, (int)eggTimerPresetHours.Value, (int)eggTimerPresetMin.Value, (int)eggTimerPresetSec.Value);
            }
        }

        /// <summary>
        /// After removal, selects the item that moved into the same index, or the previous one if
        /// the last item went. With three items, deleting index 2 selects 1 and deleting index 0
        /// selects the former item 1. Deleting the only item selects -1, which clears the fields.
        /// </summary>
        private void eggTimerPresetDelete_Click(object sender, EventArgs e) {
            int selectedIndex = eggTimerPresets.SelectedIndex;
            eggTimerPresets.Items.RemoveAt(selectedIndex);
            if (eggTimerPresets.Items.Count == selectedIndex)
                eggTimerPresets.SelectedIndex = selectedIndex - 1;
            else eggTimerPresets.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// The chained assignment enables the edit controls only while a preset is selected, and
        /// that same value chooses between loading the preset and clearing the fields.
        /// </summary>
        private void eggTimerPresets_SelectedIndexChanged(object sender, EventArgs e) {
            EggTimerPreset preset;
            if (eggTimerPresetAlert.Enabled = eggTimerPresetDays.Enabled = eggTimerPresetDelete.Enabled = eggTimerPresetHours.Enabled = eggTimerPresetMin.Enabled = eggTimerPresetName.Enabled = eggTimerPresetDelete.Enabled = eggTimerPresetSec.Enabled = eggTimerPresets.SelectedIndex >= 0) {
                preset = (EggTimerPreset)eggTimerPresets.Items[eggTimerPresets.SelectedIndex];
                // The handlers are detached before the fields are filled. Otherwise setting Days
                // would run the length handler while the other fields still held the previous
                // preset's values, overwriting this preset's Length. Likewise, setting the name
                // and alert fields would write them back trimmed.
                eggTimerPresetAlert.TextChanged -= new System.EventHandler(eggTimerPresetAlert_TextChanged);
                eggTimerPresetDays.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetHours.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetMin.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetName.TextChanged -= new System.EventHandler(eggTimerPresetName_TextChanged);
                eggTimerPresetSec.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetAlert.Text = preset.Alert;
                eggTimerPresetDays.Value = preset.Length.Days;
                eggTimerPresetHours.Value = preset.Length.Hours;
                eggTimerPresetMin.Value = preset.Length.Minutes;
                eggTimerPresetName.Text = preset.Name;
                eggTimerPresetSec.Value = preset.Length.Seconds;
                // Reattached only after every field holds the selected preset's values, so from
                // here on only user edits reach the preset.
                eggTimerPresetAlert.TextChanged += new System.EventHandler(eggTimerPresetAlert_TextChanged);
                eggTimerPresetDays.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetHours.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetMin.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetName.TextChanged += new System.EventHandler(eggTimerPresetName_TextChanged);
                eggTimerPresetSec.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
            } else {
                eggTimerPresetAlert.TextChanged -= new System.EventHandler(eggTimerPresetAlert_TextChanged);
                eggTimerPresetDays.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetHours.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetMin.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetName.TextChanged -= new System.EventHandler(eggTimerPresetName_TextChanged);
                eggTimerPresetSec.ValueChanged -= new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetAlert.Text = "";
                eggTimerPresetDays.Value = 0;
                eggTimerPresetHours.Value = 0;
                eggTimerPresetMin.Value = 0;
                eggTimerPresetName.Text = "";
                eggTimerPresetSec.Value = 0;
                eggTimerPresetAlert.TextChanged += new System.EventHandler(eggTimerPresetAlert_TextChanged);
                eggTimerPresetDays.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetHours.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetMin.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
                eggTimerPresetName.TextChanged += new System.EventHandler(eggTimerPresetName_TextChanged);
                eggTimerPresetSec.ValueChanged += new System.EventHandler(eggTimerPresetLength_ValueChanged);
            }
        }

        /// <summary>
        /// The path box and its browse button are usable only while the single-file backup is
        /// chosen.
        /// </summary>
        private void autoBackupSingle_CheckedChanged(object sender, EventArgs e) {
            autoBackupSingleBrowse.Enabled = autoBackupSinglePath.Enabled = autoBackupSingle.Checked;
        }

        /// <summary>
        /// Works like saving a backup: it writes the configuration to the chosen file at once,
        /// reports the result and asks again after a failure. After a successful save it also puts
        /// the file name into the single-file path box. Cancelling leaves the path box as it was.
        /// </summary>
        private void autoBackupSingleBrowse_Click(object sender, EventArgs e) {
            bool done = false;
            while (!done)
                if (saveConfigurationBackupDialog.ShowDialog(this) == DialogResult.OK)
                    try {
                        Core.Config.SetFocuses();
                        Lib.SaveObject(saveConfigurationBackupDialog.FileName, Core.Config);
                        InfoDialog.ShowDialog(this, "Configuration Backup Saved", "Your current configuration has been saved successfully in the location selected.");
                        done = true;
                        autoBackupSinglePath.Text = saveConfigurationBackupDialog.FileName;
                    } catch (Exception ex) {
                        ErrorDialog.ShowDialog(this, "Configuration backup couldn't be saved", "There was a problem saving the configuration back-up. Windows reported: " + ex.Message);
                    }
                else done = true;
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the form itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
