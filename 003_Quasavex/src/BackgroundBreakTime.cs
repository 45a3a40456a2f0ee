/*
 * Measures continuous working time across timing sessions and shows a break reminder when it
 * reaches the configured break length. Timing start and stop events add each timed span to a
 * running total. A pause longer than 15 seconds clears that total. Trigger, run on each tick,
 * compares the total plus the current span with the limit. While the reminder is open, counting is
 * frozen. Closing the reminder resets everything. Power and session-switch events close an open
 * reminder or restart the current span.
 */
using Microsoft.Win32;
using System;

namespace Quasavex
{
    public class BackgroundBreakTime : BackgroundOperation
    {
        /// <summary>
        /// TimeSum holds the finished spans since the last reset. LastStart is the start of the
        /// current span and is null when no span is open. LastStop is when the last span ended.
        /// </summary>
        private TimeSpan TimeSum = TimeSpan.Zero;
        private DateTime? LastStop = null;
        private DateTime? LastStart = null;
        public Notification Warning;

        public BackgroundBreakTime()
        {
            // If a reminder is open, closing it lets its FormClosed handler do the full reset.
            // Otherwise only the current span restarts and TimeSum is kept.
            Action resetBT = () =>
                {
                    if (Warning != null)
                    {
                        Warning.Close();
                    }
                    else
                    {
                        if (Core.Timing != null && Core.Timing.IsTiming)
                        {
                            LastStart = DateTime.Now;
                        }
                        else
                        {
                            LastStart = null;
                        }
                        LastStop = null;
                    }
                };

            SystemEvents.PowerModeChanged += delegate(object sender, PowerModeChangedEventArgs e)
                {
                    if (e.Mode == PowerModes.Resume || e.Mode == PowerModes.Suspend)
                    {
                        resetBT();
                    }
                };

            SystemEvents.SessionSwitch += delegate(object sender, SessionSwitchEventArgs e)
                {
                    resetBT();
                };
        }

        public void Calibrate()
        {
            if (Active)
            {
                Deactivate();
            }

            if (Core.Config.BreakTime != null)
            {
                Activate(1000);
            }
        }

        public override void Activate(long repeatEvery)
        {
            base.Activate(repeatEvery);
            Core.Timing.Start += Timing_Start;
            Core.Timing.Stop += Timing_Stop;
            Core.BackgroundUserActivityMonitor.UserReturned += BackgroundUserActivityMonitor_UserReturned;
        }

        private void BackgroundUserActivityMonitor_UserReturned(object sender, BackgroundUserActivityMonitor.UserReturnedEventArgs e)
        {
            Clear();
        }

        public void Clear()
        {
            if (Warning != null)
            {
                Warning.Dismiss();
            }
        }

        private void Timing_Start(object sender, Timing.StartEventArgs e)
        {
            if (Warning == null)
            {
                // The 15-second grace uses a strict comparison. Example: stopping at 10:00:00 and
                // restarting at 10:00:10 keeps the total, while restarting at 10:00:20 clears it.
                if (LastStop.HasValue && (LastStop + TimeSpan.FromSeconds(15)) < DateTime.Now)
                {
                    TimeSum = TimeSpan.Zero;
                }
                LastStop = null;
                LastStart = DateTime.Now;
            }
        }

        private void Timing_Stop(object sender, Timing.StopEventArgs e)
        {
            // A stop with no open span, or a stop while the reminder is shown, adds nothing.
            if (Warning == null && LastStart != null)
            {
                TimeSum += DateTime.Now - LastStart.Value;
                LastStart = null;
                LastStop = DateTime.Now;
            }
        }

        public override void Trigger()
        {
            if (Warning == null && Core.Timing != null && Core.Timing.IsTiming && Core.Config != null && Core.Config.BreakTime != null)
            {
                // LastStart is nullable, so if it is null the sum is null and the comparison is
                // false, and no reminder appears. Example: 40 finished minutes plus a current span
                // of 20 minutes against a 60-minute break reaches the limit.
                if ((TimeSum + (DateTime.Now - LastStart)) >= Core.Config.BreakTime)
                {
                    Warning = Notification.ShowNotification("Break Time!", string.Format("You've been working for {0:n0} minutes straight. Get up, stretch, grab a beverage or take a walk. Don't worry about the task you're timing. I'll know how long you were gone.", Core.Config.BreakTime.Value.TotalMinutes), NotificationType.Warning);

                    if (Warning != null)
                    {
                        // Closing the reminder, by any route, resets the total and starts a fresh
                        // span if timing is still running.
                        Warning.FormClosed += delegate(object sender, System.Windows.Forms.FormClosedEventArgs e)
                        {
                            Warning = null;
                            TimeSum = TimeSpan.Zero;
                            if (Core.Timing != null && Core.Timing.IsTiming)
                            {
                                LastStart = DateTime.Now;
                            }
                            else
                            {
                                LastStart = null;
                            }
                            LastStop = null;
                        };
                    }
                }
            }
        }
    }
}
