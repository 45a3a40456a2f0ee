using System;
using System.IO;

namespace Quasavex
{
    /// <summary>
    /// In Travel Mode, warns when the drive the program runs from is no longer there.
    /// </summary>
    public class BackgroundRemovableDriveMonitor : BackgroundOperation
    {
        private bool Warned = false;

        public void Calibrate()
        {
            if (Active)
                Deactivate();
            if (Core.RemovableExecution)
                Activate(5000);
        }

        public override void Trigger()
        {
            if (Directory.Exists(Lib.ApplicationBinariesPath))
                Warned = false;
            else if (!Warned)
            {
                Warned = true;
                Notification.ShowNotification("Removable Drive Missing", "The drive Quasavex runs from is gone. Plug it back in before exiting, or your data cannot be saved.", NotificationType.Error);
            }
        }
    }
}
