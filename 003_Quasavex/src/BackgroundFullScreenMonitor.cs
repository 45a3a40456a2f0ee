/*
 * Watches whether the foreground window covers its whole screen and raises FullScreenEnter or
 * FullScreenExit only when that state flips between polls. The desktop and shell windows are never
 * treated as full screen.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasavex
{
    public class BackgroundFullScreenMonitor : BackgroundOperation
    {
        #region Structures

        /// <summary>
        /// The field order matches the Win32 RECT that GetWindowRect fills.
        /// </summary>
        private struct RECT
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }
        #endregion Structures

        #region DLL Imports

        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern IntPtr GetShellWindow();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern Int32 GetWindowRect(IntPtr hwnd, out RECT rc);
        #endregion DLL Imports

        #region Public Properties

        public Boolean FullScreenHasFocus
        {
            get
            {
                var foreGroundWindowHandle = GetForegroundWindow();
                // A missing foreground window, the desktop and the shell all report false.
                if (!foreGroundWindowHandle.Equals(IntPtr.Zero) && !foreGroundWindowHandle.Equals(DesktopHandle) && !foreGroundWindowHandle.Equals(ShellHandle))
                {
                    RECT foreGroundWindowRectangle;
                    // The return value is not checked.
                    GetWindowRect(foreGroundWindowHandle, out foreGroundWindowRectangle);
                    var screenBounds = Screen.FromHandle(foreGroundWindowHandle).Bounds;
                    // Only the size is compared, not the position. Example: a 1920x1080 window on
                    // a 1920x1080 screen counts as full screen. The screen used is the one
                    // Screen.FromHandle picks for the window.
                    if ((foreGroundWindowRectangle.Bottom - foreGroundWindowRectangle.Top) == screenBounds.Height && (foreGroundWindowRectangle.Right - foreGroundWindowRectangle.Left) == screenBounds.Width)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion Public Properties

        #region Instance Variables

        /// <summary>
        /// Starts false, so if the first poll finds no full-screen window, no event is raised.
        /// </summary>
        private Boolean LastFullScreenStatus;
        #endregion Instance Variables

        #region Public Events

        public event EventHandler FullScreenEnter;

        public event EventHandler FullScreenExit;
        #endregion Public Events

        #region Public Methods

        public override void Trigger()
        {
            bool fullScreenHasFocus = FullScreenHasFocus;
            // Events fire only on transitions, never on repeated polls in the same state.
            if (fullScreenHasFocus != LastFullScreenStatus)
            {
                if (fullScreenHasFocus)
                {
                    OnFullScreenEnter(new EventArgs { });
                }
                else
                {
                    OnFullScreenExit(new EventArgs { });
                }

                LastFullScreenStatus = fullScreenHasFocus;
            }
        }

        protected virtual void OnFullScreenEnter(EventArgs e)
        {
            if (FullScreenEnter != null)
            {
                FullScreenEnter(this, e);
            }
        }

        protected virtual void OnFullScreenExit(EventArgs e)
        {
            if (FullScreenExit != null)
            {
                FullScreenExit(this, e);
            }
        }
        #endregion Public Methods

        #region Window Handles

        /// <summary>
        /// Both handles are read once, when the instance is created, and reused on every poll.
        /// </summary>
        private IntPtr DesktopHandle = GetDesktopWindow();
        private IntPtr ShellHandle = GetShellWindow();
        #endregion Window Handles
    }
}
