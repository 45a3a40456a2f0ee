using System;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Reminds the user with a notification area balloon, every ProductivityProddingInterval
    /// minutes on the chosen days and hours, when nothing is being timed.
    /// </summary>
    public class BackgroundProductivityProdding : BackgroundOperation
    {
        /// <summary>
        /// Suspends prodding until the user returns from an absence or starts timing.
        /// </summary>
        public bool Disabled = false;
        /// <summary>
        /// True while the last balloon shown was a prod, so that clicking it offers the Task List.
        /// </summary>
        public bool MyBalloon = false;

        public BackgroundProductivityProdding()
        {
            if (Core.Timing != null)
                Core.Timing.Start += delegate { Disabled = false; };
            if (Core.BackgroundUserActivityMonitor != null)
                Core.BackgroundUserActivityMonitor.UserReturned += delegate { Disabled = false; };
        }

        public void Calibrate()
        {
            if (Active)
                Deactivate();
            if (Core.Config.ProductivityProdding && Core.Config.ProductivityProddingInterval > 0)
                Activate((long)(Core.Config.ProductivityProddingInterval * 60000));
        }

        public override void Trigger()
        {
            if (Disabled || Core.PresentationMode || Core.Config == null || Core.Timing == null || Core.Timing.IsTiming || Core.NotifyIcon == null || !Core.NotifyIcon.Visible)
                return;
            bool day;
            switch (DateTime.Now.DayOfWeek)
            {
                case DayOfWeek.Sunday: day = Core.Config.ProductivityProddingSun; break;
                case DayOfWeek.Monday: day = Core.Config.ProductivityProddingMon; break;
                case DayOfWeek.Tuesday: day = Core.Config.ProductivityProddingTue; break;
                case DayOfWeek.Wednesday: day = Core.Config.ProductivityProddingWed; break;
                case DayOfWeek.Thursday: day = Core.Config.ProductivityProddingThu; break;
                case DayOfWeek.Friday: day = Core.Config.ProductivityProddingFri; break;
                default: day = Core.Config.ProductivityProddingSat; break;
            }
            TimeSpan now = DateTime.Now.TimeOfDay;
            if (!day || now < Core.Config.ProductivityProddingOnTime || now >= Core.Config.ProductivityProddingOffTime)
                return;
            Core.Splash.Invoke((MethodInvoker)delegate
            {
                MyBalloon = true;
                Core.NotifyIcon.ShowBalloonTip(10000, "Productivity Prodding", "You aren't timing anything right now. Click here to open the Task List and start timing a task.", ToolTipIcon.Info);
            });
        }
    }
}
