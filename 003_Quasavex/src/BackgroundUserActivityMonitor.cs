using System;
using System.Runtime.InteropServices;

namespace Quasavex
{
    /// <summary>
    /// Watches the time since the last keyboard or mouse input and raises UserReturned when the
    /// user comes back after being idle for at least Config.AwayDetectionDuration minutes.
    /// </summary>
    public class BackgroundUserActivityMonitor : BackgroundOperation
    {
        #region DLL Imports
        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [DllImport("kernel32.dll")]
        private static extern uint GetTickCount();
        #endregion

        #region Public Events
        public class UserReturnedEventArgs : EventArgs
        {
            /// <summary>
            /// How long the user was away.
            /// </summary>
            public TimeSpan TimeAway;
            /// <summary>
            /// Set by the handler: false when the return was not handled (the away dialog timed
            /// out unanswered), in which case the absence goes on counting from when it began.
            /// </summary>
            public bool Succeeded = true;
        }

        public delegate void UserReturnedEventHandler(object sender, UserReturnedEventArgs e);

        public event UserReturnedEventHandler UserReturned;

        protected virtual void OnUserReturned(UserReturnedEventArgs e)
        {
            if (UserReturned != null)
                UserReturned(this, e);
        }
        #endregion

        /// <summary>
        /// The time since the last input, from the system's last-input tick count.
        /// </summary>
        public static TimeSpan IdleTime
        {
            get
            {
                LASTINPUTINFO info = new LASTINPUTINFO { cbSize = (uint)Marshal.SizeOf(typeof(LASTINPUTINFO)) };
                if (!GetLastInputInfo(ref info))
                    return TimeSpan.Zero;
                return TimeSpan.FromMilliseconds(unchecked(GetTickCount() - info.dwTime));
            }
        }

        /// <summary>
        /// When the current absence began, or null while the user is present. It stays set after
        /// an unhandled return so that the next return reports the whole absence.
        /// </summary>
        private DateTime? AwaySince = null;
        /// <summary>
        /// True while the idle time is past the away setting.
        /// </summary>
        private bool Away = false;

        public override void Trigger()
        {
            // Nothing is tracked while away detection is off, and while nothing is timed when the
            // user chose not to be asked about untimed absences.
            if (Core.Config == null || !Core.Config.AwayDetection || (!Core.Config.AwayDetectionIdle && (Core.Timing == null || !Core.Timing.IsTiming)))
            {
                Away = false;
                AwaySince = null;
                return;
            }
            TimeSpan idle = IdleTime;
            DateTime lastInput = DateTime.Now - idle;
            if (idle.TotalMinutes >= Core.Config.AwayDetectionDuration)
            {
                if (!Away)
                {
                    Away = true;
                    if (AwaySince == null)
                        AwaySince = lastInput;
                }
            }
            else if (Away)
            {
                Away = false;
                UserReturnedEventArgs e = new UserReturnedEventArgs { TimeAway = lastInput - AwaySince.Value };
                OnUserReturned(e);
                if (e.Succeeded)
                    AwaySince = null;
            }
        }
    }
}
