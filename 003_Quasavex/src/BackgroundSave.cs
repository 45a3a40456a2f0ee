/*
 * Periodically saves the configuration from a background operation. Calibrate stops any running
 * operation and restarts it, unless execution is removable or background saving is disabled.
 * Trigger runs each save and turns the three caught exception kinds into warning notifications, so
 * they do not escape.
 */
using System;
using System.IO;

namespace Quasavex {
    /// <summary>
    /// Provides methods for regular saving of the configuration
    /// </summary>
    public class BackgroundSave : BackgroundOperation {
        /// <summary>
        /// Calibrates the SaveBackground thread and restarts based on new configuration options
        /// </summary>
        public void Calibrate() {
            // Returning here happens before any deactivation, so an operation that is already
            // active keeps running under its old interval.
            if (Core.RemovableExecution) {
                return;
            }
            // Stopping first lets a changed interval or a disabled setting take effect.
            if (Active) {
                Deactivate();
            }
            if (Core.Config.BackgroundSave) {
                if (!Active) {
                    // The interval setting is multiplied by 60000, so a value of 5 gives 300000.
                    Activate((long) (Core.Config.BackgroundSaveInterval * 60000)); 
                }
            }
        }

        /// <summary>
        /// Saves the Grindstone 2 Configuration
        /// </summary>
        public override void Trigger() {
            try {
                Core.SaveConfig();

            }
            catch (IOException e) {
                Notification.ShowNotification(
                    "Grindstone Configuration Save Failure",
                    "In response to my attempt to save my configuration data, Windows reported: " + e.Message,
                    NotificationType.Warning,
                    Notification.DefaultTimeOut);
            }
            catch (InvalidOperationException e) {
                // Shows the inner exception's message rather than the outer one's.
                Notification.ShowNotification(
                    "Grindstone Configuration Save Failure",
                    "In response to my attempt to save my configuration data, Windows reported: " + e.InnerException.Message,
                    NotificationType.Warning,
                    Notification.DefaultTimeOut);
            }
            catch (UnauthorizedAccessException e) {
                Notification.ShowNotification(
                    "Grindstone Configuration Save Failure",
                    "In response to my attempt to save my configuration data, Windows reported: " + e.Message,
                    NotificationType.Warning,
                    Notification.DefaultTimeOut);
            }
        }
    }
}
