/*
 * Periodically saves the whole configuration object as a backup once the configured interval since
 * the last backup has passed. Calibrate decides whether the periodic trigger runs at all. Trigger
 * writes to up to three kinds of destination: a rotating set of files in the application data
 * folder, one fixed file, and each configured extra folder. Each save has its own try block, so
 * one failing destination does not stop the others, and each caught failure is shown as a warning
 * notification. The last-backup time is recorded after the attempts, whatever their outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quasavex
{
    public class BackgroundBackup : BackgroundOperation
    {
        public void Calibrate()
        {
            // On removable execution this returns before the deactivation below, so any schedule
            // that is already running keeps running.
            if (Core.RemovableExecution)
            {
                return;
            }

            // Stops any running schedule first, so a configuration that no longer qualifies leaves
            // backups stopped.
            if (Active)
            {
                Deactivate();
            }

            if (Core.Config.AutomaticBackup)
            {
                // Only the application-data and extra-folder destinations start the schedule. A
                // single-file destination on its own does not, although Trigger writes it whenever
                // the schedule runs.
                if (Core.Config.AutomaticBackupWindows || (Core.Config.AutomaticBackupSpecial && Core.Config.AutomaticBackupFolders.Count > 0))
                {
                    Activate(60000);
                }
            }
        }

        /// <summary>
        /// Runs on every tick but does nothing until a backup is due.
        /// </summary>
        public override void Trigger()
        {
            // A missing last-backup time becomes DateTime.MinValue, so the first tick after
            // enabling always backs up. Example: last backup at 09:00 with an interval of 4 hours
            // means the backup is due at any tick from 13:00 on.
            DateTime backupLastTime = Core.Config.AutomaticBackupLast ?? DateTime.MinValue;
            if ((backupLastTime + Core.Config.AutomaticBackupTime) <= DateTime.Now)
            {
                Core.Config.SetFocuses();

                // The timestamp has minute precision, so two backups in the same minute to the
                // same folder get the same name.
                string backupFilename = "Grindstone Backup for " + Environment.UserName + " (" + Environment.MachineName + ") " + DateTime.Now.ToString("yyyy-MM-dd HH-mm") + ".gcb";

                if (Core.Config.AutomaticBackupWindows)
                {
                    try
                    {
                        // A backslash is added only when the folder path does not already end in
                        // one. Forward slashes are turned into backslashes just for that check,
                        // not in the path that is used.
                        Lib.SaveObject(Lib.ApplicationDataPath + (Lib.ApplicationDataPath.Replace("/", "\\").EndsWith("\\") ? "" : "\\") + backupFilename, Core.Config);

                        // Every *.gcb file in the folder counts toward the limit, not only those
                        // named by this code.
                        List<FileInfo> backups = new List<FileInfo>(Directory.GetFiles(Lib.ApplicationDataPath, "*.gcb").Select(@file => new FileInfo(@file)).ToArray());
                        // Sorting by last write time puts the oldest file first.
                        backups = new List<FileInfo>(backups.OrderBy(backup => backup.LastWriteTime).ToArray());
                        // Deletes the oldest files until no more than the keep count remain.
                        // Example: keep 5 with 7 files present deletes the 2 oldest. With keep 0,
                        // the file just written is deleted too. A failed deletion ends pruning and
                        // is reported by the catches below.
                        while (backups.Count > Core.Config.AutomaticBackupWindowsKeep)
                        {
                            backups[0].Delete();
                            backups.RemoveAt(0);
                        }
                    }
                    catch (ArgumentException exceptionArgument)
                    {
                        Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to your user folder, Windows reported: " + exceptionArgument.Message, NotificationType.Warning);
                    }
                    catch (IOException exceptionIO)
                    {
                        Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to your user folder, Windows reported: " + exceptionIO.Message, NotificationType.Warning);
                    }
                    catch (UnauthorizedAccessException exceptionAccess)
                    {
                        Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to your user folder, Windows reported: " + exceptionAccess.Message, NotificationType.Warning);
                    }
                    catch (InvalidOperationException exceptionOperation)
                    {
                        // When the real cause is an IOException wrapped inside, its message is
                        // shown instead of the wrapper's.
                        if (exceptionOperation.InnerException is IOException)
                        {
                            Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to your user folder, Windows reported: " + exceptionOperation.InnerException.Message, NotificationType.Warning);
                        }
                        else
                        {
                            Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to your user folder, Windows reported: " + exceptionOperation.Message, NotificationType.Warning);
                        }
                    }
                }

                // This path is used exactly as configured and is overwritten on each backup.
                // Nothing rotates or prunes it.
                if (!String.IsNullOrEmpty(Core.Config.AutomaticBackupSingle))
                {
                    try
                    {
                        Lib.SaveObject(Core.Config.AutomaticBackupSingle, Core.Config);
                    }
                    catch (ArgumentException exceptionArgument)
                    {
                        Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + Core.Config.AutomaticBackupSingle + "\", Windows reported: " + exceptionArgument.Message, NotificationType.Warning);
                    }
                    catch (IOException exceptionIO)
                    {
                        Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + Core.Config.AutomaticBackupSingle + "\", Windows reported: " + exceptionIO.Message, NotificationType.Warning);
                    }
                    catch (UnauthorizedAccessException exceptionAccess)
                    {
                        Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + Core.Config.AutomaticBackupSingle + "\", Windows reported: " + exceptionAccess.Message, NotificationType.Warning);
                    }
                    catch (InvalidOperationException exceptionOperation)
                    {
                        if (exceptionOperation.InnerException is IOException)
                        {
                            Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + Core.Config.AutomaticBackupSingle + "\", Windows reported: " + exceptionOperation.InnerException.Message, NotificationType.Warning);
                        }
                        else
                        {
                            Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + Core.Config.AutomaticBackupSingle + "\", Windows reported: " + exceptionOperation.Message, NotificationType.Warning);
                        }
                    }
                }

                if (Core.Config.AutomaticBackupSpecial)
                {
                    // Each folder gets its own try, so an unreachable folder does not skip the
                    // rest. Files in these folders are never pruned.
                    foreach (string specialBackupFolder in Core.Config.AutomaticBackupFolders)
                    {
                        try
                        {
                            Lib.SaveObject(specialBackupFolder + (specialBackupFolder.Replace("/", "\\").EndsWith("\\") ? "" : "\\") + backupFilename, Core.Config);
                        }
                        catch (ArgumentException exceptionArgument)
                        {
                            Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + specialBackupFolder + "\", Windows reported: " + exceptionArgument.Message, NotificationType.Warning);
                        }
                        catch (IOException exceptionIO)
                        {
                            Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + specialBackupFolder + "\", Windows reported: " + exceptionIO.Message, NotificationType.Warning);
                        }
                        catch (UnauthorizedAccessException exceptionAccess)
                        {
                            Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + specialBackupFolder + "\", Windows reported: " + exceptionAccess.Message, NotificationType.Warning);
                        }
                        catch (InvalidOperationException exceptionOperation)
                        {
                            if (exceptionOperation.InnerException is IOException)
                            {
                                Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + specialBackupFolder + "\", Windows reported: " + exceptionOperation.InnerException.Message, NotificationType.Warning);
                            }
                            else
                            {
                                Notification.ShowNotification("Grindstone Automatic Backup Failure", "When saving to \"" + specialBackupFolder + "\", Windows reported: " + exceptionOperation.Message, NotificationType.Warning);
                            }
                        }
                    }
                }

                // Reached only when no exception outside the caught types escaped, so failed saves
                // of the caught kinds still count as a completed backup.
                Core.Config.AutomaticBackupLast = DateTime.Now;
            }
        }
    }
}
