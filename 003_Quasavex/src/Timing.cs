using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Times one task at a time: starting adds a Time segment to the task (or resumes a given one),
    /// the running segment's end moves forward every second, and stopping ends it. Windows follow
    /// along through the Start, Stop, Tick, TimeCreated and TimeDeleted events, which may be
    /// raised on any thread.
    /// </summary>
    public class Timing
    {
        #region Public Events
        public class StartEventArgs : EventArgs
        {
            public Task Task;
            public Time Time;
        }

        public class StopEventArgs : EventArgs
        {
            public Task Task;
            public Time Time;
        }

        public class TickEventArgs : EventArgs
        {
            public Task Task;
            public Time Time;
        }

        public class TimeCreatedEventArgs : EventArgs
        {
            public Task Task;
            public Time Time;
        }

        public class TimeDeletedEventArgs : EventArgs
        {
            public Task Task;
            public Time Time;
        }

        public delegate void StartEventHandler(object sender, StartEventArgs e);
        public delegate void StopEventHandler(object sender, StopEventArgs e);
        public delegate void TickEventHandler(object sender, TickEventArgs e);
        public delegate void TimeCreatedEventHandler(object sender, TimeCreatedEventArgs e);
        public delegate void TimeDeletedEventHandler(object sender, TimeDeletedEventArgs e);

        public event StartEventHandler Start;
        public event StopEventHandler Stop;
        public event TickEventHandler Tick;
        public event TimeCreatedEventHandler TimeCreated;
        public event TimeDeletedEventHandler TimeDeleted;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether a task is being timed.
        /// </summary>
        public bool IsTiming { get; private set; }
        /// <summary>
        /// The profile of the task being timed, or null when not timing.
        /// </summary>
        public Profile Profile { get; private set; }
        /// <summary>
        /// The task being timed, or null when not timing.
        /// </summary>
        public Task Task { get; private set; }
        /// <summary>
        /// The running time segment, or null when not timing.
        /// </summary>
        public Time Time { get; private set; }
        /// <summary>
        /// The task timed most recently, kept after timing stops.
        /// </summary>
        public Task LastTask { get; private set; }
        #endregion

        #region Instance Variables
        private readonly object TimingLock = new object();
        private System.Threading.Timer Ticker = null;
        private int TickBusy = 0;
        private DateTime LastReminder;
        private bool FlashDim = false;
        private Icon TrayIcon = null;
        private static Icon BlankIcon = null;
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts timing a task in a new time segment, stopping any other timing first.
        /// </summary>
        public void StartTiming(Profile profile, Task task)
        {
            StartTiming(profile, task, null);
        }

        /// <summary>
        /// Starts timing a task. With a time segment given, that segment resumes: it is added to
        /// the task if the task lacks it, and its end moves forward from now on. Without one, a
        /// new segment starts now.
        /// </summary>
        public void StartTiming(Profile profile, Task task, Time time)
        {
            if (IsTiming)
                StopTiming();
            bool created = time == null;
            lock (TimingLock)
            {
                DateTime now = DateTime.Now;
                if (created)
                    time = new Time { StartTime = now, EndTime = now };
                else if (time.EndTime < now)
                    time.EndTime = now;
                if (!task.Time.Contains(time))
                    task.Time.Add(time);
                Profile = profile;
                Task = LastTask = task;
                Time = time;
                IsTiming = true;
                LastReminder = now;
                Core.NoteRecentlyTimedTask(task);
                Ticker = new System.Threading.Timer(Ticker_Tick);
                Ticker.Change(1000, 1000);
            }
            if (created)
                OnTimeCreated(new TimeCreatedEventArgs { Task = task, Time = time });
            OnStart(new StartEventArgs { Task = task, Time = time });
            task.PromptTimeChanged();
            Twitter.Announce(profile, task, time);
            Config config = Core.Config;
            if (config == null)
                return;
            if (config.ShowStopwatchWhileTiming && !Core.PresentationMode && Core.Splash != null)
                Core.ShowStopwatch();
            ShowBalloon("Started Timing", task.Name.Trim());
            // NotePrompt: 1 asks when timing starts, 2 when it finishes, 3 both.
            if (created && (((int)config.NotePrompt) & 1) != 0)
                PromptNotes(task, time);
        }

        /// <summary>
        /// Stops timing, telling the user and discarding a too-short segment as configured.
        /// </summary>
        public void StopTiming()
        {
            StopTiming(true, false);
        }

        /// <summary>
        /// Stops timing.
        /// </summary>
        /// <param name="notify">Whether the user is told: the note prompt set in the options and
        /// the stop balloon. False for a stop that is to be resumed.</param>
        /// <param name="keepTime">True when the segment is to be resumed, so it is kept even when
        /// shorter than the automatic discard time.</param>
        public void StopTiming(bool notify, bool keepTime)
        {
            Task task;
            Time time;
            lock (TimingLock)
            {
                if (!IsTiming)
                    return;
                task = Task;
                time = Time;
                time.EndTime = DateTime.Now;
                if (Ticker != null)
                    Ticker.Dispose();
                Ticker = null;
                IsTiming = false;
                Profile = null;
                Task = null;
                Time = null;
            }
            RestoreIcon();
            OnStop(new StopEventArgs { Task = task, Time = time });
            Config config = Core.Config;
            if (config != null)
            {
                if (!keepTime && config.AutomaticallyDiscardTime > TimeSpan.Zero && time.Duration < config.AutomaticallyDiscardTime)
                {
                    task.Time.Remove(time);
                    OnTimeDeleted(new TimeDeletedEventArgs { Task = task, Time = time });
                }
                else if (notify && (((int)config.NotePrompt) & 2) != 0)
                    PromptNotes(task, time);
                if (notify)
                    ShowBalloon("Stopped Timing", task.Name.Trim() + " (" + Lib.TimeSpanString(time.Duration) + ")");
            }
            task.PromptTimeChanged();
        }
        #endregion

        #region Private Methods
        private void Ticker_Tick(object state)
        {
            // A slow handler makes the next tick skip rather than pile up.
            if (Interlocked.Exchange(ref TickBusy, 1) == 1)
                return;
            try
            {
                Task task;
                Time time;
                lock (TimingLock)
                {
                    if (!IsTiming)
                        return;
                    task = Task;
                    time = Time;
                    time.EndTime = DateTime.Now;
                }
                OnTick(new TickEventArgs { Task = task, Time = time });
                Config config = Core.Config;
                if (config == null)
                    return;
                if (config.TimingReminders && config.TimingRemindersInterval > TimeSpan.Zero && DateTime.Now - LastReminder >= config.TimingRemindersInterval)
                {
                    LastReminder = DateTime.Now;
                    ShowBalloon("Still Timing", task.Name.Trim() + " (" + Lib.TimeSpanString(time.Duration) + ")");
                }
                if (config.TimingFlashNotification)
                    OnUIThread(delegate
                    {
                        if (!IsTiming || Core.NotifyIcon == null)
                            return;
                        if (BlankIcon == null)
                            using (Bitmap blank = new Bitmap(16, 16))
                                BlankIcon = Icon.FromHandle(blank.GetHicon());
                        if (TrayIcon == null)
                            TrayIcon = Lib.GetResourceSmallIcon("Graphics.Icon.ico");
                        FlashDim = !FlashDim;
                        Core.NotifyIcon.Icon = FlashDim ? BlankIcon : TrayIcon;
                    });
            }
            catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
            finally { Interlocked.Exchange(ref TickBusy, 0); }
        }

        private void RestoreIcon()
        {
            if (FlashDim)
                OnUIThread(delegate
                {
                    FlashDim = false;
                    if (Core.NotifyIcon != null)
                        Core.NotifyIcon.Icon = TrayIcon;
                });
        }

        /// <summary>
        /// Shows a timing balloon unless balloons are off, or the Task List or Stopwatch that the
        /// options name is visible.
        /// </summary>
        private void ShowBalloon(string title, string text)
        {
            Config config = Core.Config;
            if (!config.TimingShowBalloons || Core.PresentationMode)
                return;
            OnUIThread(delegate
            {
                if (Core.NotifyIcon == null || !Core.NotifyIcon.Visible)
                    return;
                if (config.TimingShowBalloonsExceptTaskList && Core.TaskList != null && !Core.TaskList.IsDisposed && Core.TaskList.Visible)
                    return;
                if (config.TimingShowBalloonsExceptStopwatch && Core.Stopwatch != null && !Core.Stopwatch.IsDisposed && Core.Stopwatch.Visible)
                    return;
                if (Core.BackgroundProductivityProdding != null)
                    Core.BackgroundProductivityProdding.MyBalloon = false;
                Core.NotifyIcon.ShowBalloonTip(3000, title, text, ToolTipIcon.Info);
            });
        }

        private void PromptNotes(Task task, Time time)
        {
            OnUIThread(delegate
            {
                string notes = MultilineInputBox.ShowDialog(Core.TaskList, "Notes for this time on " + task.Name.Trim() + "?", time.Notes);
                if (notes != null)
                {
                    time.Notes = notes;
                    task.PromptTimeChanged();
                }
            });
        }

        private static void OnUIThread(MethodInvoker action)
        {
            if (Core.Splash == null || !Core.Splash.IsHandleCreated)
                return;
            if (Core.Splash.InvokeRequired)
                Core.Splash.BeginInvoke(action);
            else
                action();
        }
        #endregion

        #region Event-Trigger Methods
        protected virtual void OnStart(StartEventArgs e)
        {
            if (Start != null)
                Start(this, e);
        }

        protected virtual void OnStop(StopEventArgs e)
        {
            if (Stop != null)
                Stop(this, e);
        }

        protected virtual void OnTick(TickEventArgs e)
        {
            if (Tick != null)
                Tick(this, e);
        }

        protected virtual void OnTimeCreated(TimeCreatedEventArgs e)
        {
            if (TimeCreated != null)
                TimeCreated(this, e);
        }

        protected virtual void OnTimeDeleted(TimeDeletedEventArgs e)
        {
            if (TimeDeleted != null)
                TimeDeleted(this, e);
        }
        #endregion
    }
}
