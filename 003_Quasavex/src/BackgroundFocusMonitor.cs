/*
 * Polls the process that owns the foreground window and raises FocusChanged when that process or
 * its window title changes. In autopilot mode, each change also starts timing a task matched on
 * machine name, process name and window title, and a matching task is created if none exists.
 * EngageAutoPilot picks a profile, optionally asks for confirmation, makes that profile active and
 * times the current window straight away. DisengageAutoPilot clears the profile and stops timing.
 * The autopilot flag and profile, plus the last seen process id and title, are shared across these
 * calls and each Trigger.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace Quasavex
{
    public class BackgroundFocusMonitor : BackgroundOperation
    {
        #region DLL Imports

        /// <summary>
        /// Returns IntPtr.Zero when no window has the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Fills pid with the id of the process that owns the window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int pid);
        #endregion DLL Imports

        #region Public Events

        public delegate void AutoPilotDisengagedEventHandler(object sender, AutoPilotDisengagedEventArgs e);

        public delegate void AutoPilotEngagedEventHandler(object sender, AutoPilotEngagedEventArgs e);

        public delegate void AutoPilotTaskCreatedEventHandler(object sender, AutoPilotTaskCreatedEventArgs e);

        public delegate void FocusChangedEventHandler(object sender, FocusChangedEventArgs e);
        #endregion Public Events

        #region Public Event-Trigger Methods

        public class AutoPilotDisengagedEventArgs : EventArgs
        {
        }

        public event AutoPilotDisengagedEventHandler AutoPilotDisengaged;

        public class AutoPilotEngagedEventArgs : EventArgs
        {
        }

        public event AutoPilotEngagedEventHandler AutoPilotEngaged;

        /// <summary>
        /// Carries the task that autopilot has just added to the profile.
        /// </summary>
        public class AutoPilotTaskCreatedEventArgs : EventArgs
        {
            public Task Task;
        }

        public event AutoPilotTaskCreatedEventHandler AutoPilotTaskCreated;

        public class FocusChangedEventArgs : EventArgs
        {
            public Process Process;
        }

        public event FocusChangedEventHandler FocusChanged;
        #endregion Public Event-Trigger Methods

        #region Public Properties

        private Boolean _AutoPilotActive;
        private Profile _AutoPilotProfile;

        public Boolean AutoPilotActive
        {
            get
            {
                return _AutoPilotActive;
            }
        }

        /// <summary>
        /// Returns null when no window has the foreground, when no running process has the owner's
        /// id, or when enumeration throws one of the two caught exceptions.
        /// </summary>
        public static Process FocusedProcess
        {
            get
            {
                var hWnd = GetForegroundWindow();
                if (hWnd == IntPtr.Zero)
                {
                    return null;
                }

                int pid;
                // The function's return value is ignored. Only the process id is used.
                GetWindowThreadProcessId(hWnd, out pid);

                try
                {
                    foreach (Process proc in Process.GetProcesses())
                    {
                        if (proc.Id == pid)
                        {
                            return proc;
                        }
                    }
                }
                catch (OutOfMemoryException)
                {
                }
                catch (ArgumentException)
                {
                }

                return null;
            }
        }
        #endregion Public Properties

        #region Instance Variables

        /// <summary>
        /// These start at zero and null, so the first poll that finds a focused window normally
        /// counts as a change.
        /// </summary>
        private Int32 LastProcessId;
        private String LastWindowTitle;
        #endregion Instance Variables

        #region Public Methods

        public void DisengageAutoPilot()
        {
            // The flag and profile are cleared before timing stops, and listeners are told last.
            _AutoPilotActive = false;
            _AutoPilotProfile = null;
            if (Core.Timing != null && Core.Timing.IsTiming)
            {
                Core.Timing.StopTiming();
            }
            OnAutoPilotDisengaged(new AutoPilotDisengagedEventArgs {  });
        }

        public bool EngageAutoPilot()
        {
            return EngageAutoPilot(false);
        }

        public bool EngageAutoPilot(Boolean suppressWarning)
        {
            return EngageAutoPilot(suppressWarning, Core.Config.GetActiveProfile());
        }

        public bool EngageAutoPilot(Boolean suppressWarning, Profile profile)
        {
            // A null profile falls back to the currently active one.
            _AutoPilotProfile = (profile == null) ? Core.Config.GetActiveProfile() : profile;

            if (!suppressWarning)
            {
                if (!WarningDialog.ShowDialog("Engage Autopilot?", "Autopilot creates and times tasks automatically as you switch programs in Windows. However, Autopilot cannot discern your purpose for using a given program, so you may find that controlling the Stopwatch yourself is preferrable.", WarningDialog.WarningType.OKCancel, false))
                {
                    // On cancel, the profile is cleared and false is returned without changing the
                    // active profile or the autopilot flag.
                    _AutoPilotProfile = null;
                    return false;
                }
            }

            Core.Config.ActiveProfile = _AutoPilotProfile.Name;
            _AutoPilotActive = true;
            if (Core.TaskList != null)
            {
                Core.TaskList.UpdateProfile();
            }

            Process focused = FocusedProcess;

            OnAutoPilotEngaged(new AutoPilotEngagedEventArgs { });

            if (focused != null)
            {
                // This program's own window is given a fixed title, matching what Trigger uses, so
                // both paths find the same task.
                Core.Timing.StartTiming(_AutoPilotProfile, GetAutoPilotTask(focused.ProcessName, ((focused.Id == Process.GetCurrentProcess().Id) ? "Grindstone" : focused.MainWindowTitle)));
            }
            return true;
        }

        public override void Trigger()
        {
            var process = FocusedProcess;

            if (process != null)
            {
                int processId = process.Id;
                string windowTitle = process.MainWindowTitle;

                // All of this program's own windows map to one title, so moving between them does
                // not count as a change or create separate tasks.
                if (processId == Process.GetCurrentProcess().Id)
                {
                    windowTitle = "Grindstone";
                }

                // While the tray menu is open, nothing is recorded. A change made during that time
                // is reported on the first poll after the menu closes.
                if (!Core.NotifyIconMenuOpen)
                {
                    if (processId != LastProcessId || windowTitle != LastWindowTitle)
                    {
                        LastProcessId = processId;
                        LastWindowTitle = windowTitle;

                        OnFocusChanged(new FocusChangedEventArgs { Process = process });

                        if (_AutoPilotActive && _AutoPilotProfile != null)
                        {
                            Core.Timing.StartTiming(_AutoPilotProfile, GetAutoPilotTask(process.ProcessName, windowTitle));
                        }
                    }
                }
            }
        }
        #endregion Public Methods

        #region Public Event-Trigger Method Definitions

        protected virtual void OnAutoPilotDisengaged(AutoPilotDisengagedEventArgs e)
        {
            if (AutoPilotDisengaged != null)
            {
                AutoPilotDisengaged(this, e);
            }
        }

        protected virtual void OnAutoPilotEngaged(AutoPilotEngagedEventArgs e)
        {
            if (AutoPilotEngaged != null)
            {
                AutoPilotEngaged(this, e);
            }
        }

        protected virtual void OnAutoPilotTaskCreated(AutoPilotTaskCreatedEventArgs e)
        {
            if (AutoPilotTaskCreated != null)
            {
                AutoPilotTaskCreated(this, e);
            }
        }

        protected virtual void OnFocusChanged(FocusChangedEventArgs e)
        {
            if (FocusChanged != null)
            {
                FocusChanged(this, e);
            }
        }
        #endregion Public Event-Trigger Method Definitions

        #region Private Methods

        /// <summary>
        /// Take(1).Single() returns the first task that matches. It throws
        /// InvalidOperationException when none match, and that exception is the signal to create a
        /// task. The new task is named after the window title, or after the process when the title
        /// is empty. Example: process notepad with an empty title creates a task named notepad. An
        /// empty title is stored as an empty string, which is a different match key from null.
        /// </summary>
        private Task GetAutoPilotTask(String process, String window)
        {
            var computer = Environment.MachineName;
            // Mono gives the text "null" for a title it cannot read: that counts as no title.
            if (window == "null")
                window = null;

            try
            {
                return _AutoPilotProfile.Tasks.Where(task => task.Computer == computer && task.Process == process && task.Window == window).Take(1).Single();
            }
            catch (InvalidOperationException)
            {
                var task = new Task { Name = ((String.IsNullOrEmpty(window)) ? process : window), Computer = computer, Process = process, Window = window };

                _AutoPilotProfile.Tasks.Add(task);

                OnAutoPilotTaskCreated(new AutoPilotTaskCreatedEventArgs { Task = task });

                return task;
            }
        }
        #endregion Private Methods
    }
}
