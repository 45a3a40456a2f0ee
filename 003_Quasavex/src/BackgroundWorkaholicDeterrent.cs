/*
 * Once a minute while activated, sums the time timed today across every task of every profile.
 * While timing is running, it shows one warning per calendar day once that sum reaches
 * WorkaholicDeterrentTime.
 */
using System;
using System.Linq;

namespace Quasavex
{
    /// <summary>
    /// Warns once a day, while timing, when the time timed today passes WorkaholicDeterrentTime.
    /// </summary>
    public class BackgroundWorkaholicDeterrent : BackgroundOperation
    {
        /// <summary>
        /// The day the warning was last shown.
        /// </summary>
        private DateTime WarnedOn = DateTime.MinValue;

        public void Calibrate()
        {
            if (Active)
                Deactivate();
            // Unlike Trigger, Calibrate does not check Core.Config for null.
            if (Core.Config.WorkaholicDeterrent)
                Activate(60000);
        }

        public override void Trigger()
        {
            DateTime today = DateTime.Now.Date;
            // WarnedOn holds the date of the last warning, so once it fires, the check is skipped
            // until the date changes.
            if (WarnedOn == today || Core.Config == null || Core.Timing == null || !Core.Timing.IsTiming)
                return;
            // Adds, in ticks, each entry's GetDuration over the window from today's midnight to
            // the next midnight.
            TimeSpan timedToday = new TimeSpan(Core.Config.Profiles.SelectMany(p => p.Tasks).SelectMany(t => t.Time).Sum(ti => ti.GetDuration(today, today.AddDays(1.0)).Ticks));
            if (timedToday >= Core.Config.WorkaholicDeterrentTime)
            {
                WarnedOn = today;
                Notification.ShowNotification("Time to Call It a Day", string.Format("You've timed {0} today. Consider wrapping up and getting some rest.", Lib.GetTimeSpanExpressionToHours(timedToday)), NotificationType.Warning);
            }
        }
    }
}
