using System;
using System.Linq;

namespace Quasavex
{
    /// <summary>
    /// Synchronizes every profile paired with Task Force on a schedule: it gets the updates, then
    /// sends the changes, tells the user what happened and refreshes the Task List.
    /// </summary>
    public class BackgroundCaltevanUpdate : BackgroundOperation
    {
        /// <summary>
        /// Restarts the schedule from Config.TaskForceSynchronizer, in minutes; null turns it off.
        /// </summary>
        public void Calibrate()
        {
            Calibrate(false);
        }

        /// <summary>
        /// With now set (at start-up) the first synchronization runs at once rather than after the
        /// first interval.
        /// </summary>
        public void Calibrate(bool now)
        {
            if (Active)
                Deactivate();
            if (Core.Config == null || !Core.Config.TaskForceSynchronizer.HasValue)
                return;
            Activate(now ? 0 : Interval);
        }

        private static long Interval
        {
            get { return (long)(Core.Config.TaskForceSynchronizer.Value * 60000); }
        }

        public override void Trigger()
        {
            // After a first run at once, the next ones follow the interval.
            if (Core.Config.TaskForceSynchronizer.HasValue)
                _RepeatEvery = Interval;
            bool refresh = false;
            foreach (Profile profile in Core.Config.Profiles.Where(p => p.ClientAccessKey.HasValue && p.TaskForceUrl != null).ToArray())
            {
                // Changes are sent only after the updates have arrived without error, as the Task
                // List's own "Get Updates and Send Changes" does.
                profile.GetTaskForceUpdates(out string error, out bool changesApplied);
                bool changesRejected = false;
                if (string.IsNullOrEmpty(error))
                    profile.UpdateTaskForce(out error, out changesRejected);
                if (!string.IsNullOrEmpty(error))
                    Notification.ShowNotification("Task Force Synchronization Failed", error, NotificationType.Error);
                else if (changesRejected)
                    Notification.ShowNotification("Task Force Rejected Updates", "Some of the changes you made in " + profile.Name + " were rejected by Task Force due to either intervening updates made by other users or lack of permission to change the affected objects. I've put back what Task Force has.", NotificationType.Warning);
                else if (changesApplied)
                    Notification.ShowNotification("Task Force Updates Received", "I've received changes made by other users to " + profile.Name + ".", NotificationType.Info);
                refresh |= changesApplied || changesRejected;
            }
            if (refresh && Core.TaskList != null && Core.TaskList.IsHandleCreated)
                Core.TaskList.SyncRefresh();
        }
    }
}
