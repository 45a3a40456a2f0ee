/*
 * Saves and restores form position and size separately for each monitor arrangement. CurrentKey
 * hashes every screen's working area into a hex key, and each distinct key gets its own
 * VirtualScreenSettings entry in Core.Config. ManageWindowSettings restores stored bounds, clamped
 * onto the closest screen, or runs a defaults callback if nothing is stored. It then saves on
 * every move or resize while the form is in the Normal state. ImportLegacySettings moves the older
 * flat WindowSettings list into the entry for the current arrangement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Quasavex
{
    public class WindowManager
    {
        private static string CurrentKey
        {
            get
            {
                // Joins top/left/width/height of each screen's working area in Screen.AllScreens
                // order, SHA1-hashes the ASCII text and strips the dashes, giving 40 hex
                // characters. Working areas exclude taskbars, so moving the taskbar, changing
                // resolution or adding a monitor yields a new key.
                return BitConverter.ToString(sha1.ComputeHash(Encoding.ASCII.GetBytes(string.Join("--", Screen.AllScreens.Select(s => string.Format("{0}/{1}/{2}/{3}", s.WorkingArea.Top, s.WorkingArea.Left, s.WorkingArea.Width, s.WorkingArea.Height)).ToArray())))).Replace("-", "");
            }
        }
        /// <summary>
        /// CS0612 warnings are suppressed because obsolete members are accessed here. The legacy
        /// list is emptied afterwards, so calling this again does not append the same settings
        /// twice.
        /// </summary>
        public static void ImportLegacySettings(Config config)
        {
#pragma warning disable 612
            if (config.WindowSettings.Count > 0)
            {
                var virtualScreen = default(VirtualScreenSettings);
                var key = CurrentKey;
                try
                {
                    // A null list is sent to the same catch that First uses when nothing matches,
                    // so both cases share one creation path.
                    if (config.VirtualScreenSettings == null)
                        throw new InvalidOperationException();
                    virtualScreen = config.VirtualScreenSettings.First(vss => vss.Key == key);
                }
                catch (InvalidOperationException)
                {
                    if (config.VirtualScreenSettings == null)
                        config.VirtualScreenSettings = new List<VirtualScreenSettings>();
                    // A new entry gets an empty list so that the AddRange below has a target.
                    virtualScreen = new VirtualScreenSettings { Key = key, WindowSettings = new List<WindowSettings>() };
                    config.VirtualScreenSettings.Add(virtualScreen);
                }
                virtualScreen.WindowSettings.AddRange(config.WindowSettings);
                config.WindowSettings.Clear();
            }
#pragma warning restore 612
        }
        /// <summary>
        /// Returns the entry for the current key, adding one to the config if none exists. With no
        /// Core.Config it returns a detached entry, so anything saved into it is not kept. A newly
        /// created entry leaves WindowSettings null, and both callers check for that.
        /// </summary>
        private static VirtualScreenSettings CurrentVirtualScreenSettings
        {
            get
            {
                var virtualScreenSettings = default(VirtualScreenSettings);
                var key = CurrentKey;
                try
                {
                    if (Core.Config == null || Core.Config.VirtualScreenSettings == null)
                        throw new InvalidOperationException();
                    virtualScreenSettings = Core.Config.VirtualScreenSettings.First(vss => vss.Key == key);
                }
                catch (InvalidOperationException)
                {
                    if (Core.Config == null)
                        return new VirtualScreenSettings { Key = key };
                    if (Core.Config.VirtualScreenSettings == null)
                        Core.Config.VirtualScreenSettings = new List<VirtualScreenSettings>();
                    virtualScreenSettings = new VirtualScreenSettings { Key = key };
                    Core.Config.VirtualScreenSettings.Add(virtualScreenSettings);
                }
                return virtualScreenSettings;
            }
        }
        /// <summary>
        /// Entries are matched by the runtime type's short Name, so all instances of one form class
        /// share a single entry. An existing entry is updated in place; otherwise a new one is
        /// appended.
        /// </summary>
        public static void SaveWindowSettings(Form window)
        {
            var virtualScreenSettings = CurrentVirtualScreenSettings;
            var windowType = window.GetType().Name;
            if (virtualScreenSettings.WindowSettings == null)
                virtualScreenSettings.WindowSettings = new List<WindowSettings>();
            try
            {
                var windowSettings = virtualScreenSettings.WindowSettings.First(ws => ws.WindowType == windowType);
                windowSettings.Top = window.Top;
                windowSettings.Left = window.Left;
                windowSettings.Width = window.Width;
                windowSettings.Height = window.Height;
            }
            catch (InvalidOperationException)
            {
                virtualScreenSettings.WindowSettings.Add(new WindowSettings
                {
                    WindowType = windowType,
                    Top = window.Top,
                    Left = window.Left,
                    Width = window.Width,
                    Height = window.Height
                });
            }
        }
        /// <summary>
        /// Returns false when nothing is stored for this form type, so the caller falls back to
        /// defaults. Restored bounds are then pulled back inside the closest screen.
        /// </summary>
        private static bool ApplyWindowSettings(Form window)
        {
            var virtualScreenSettings = CurrentVirtualScreenSettings;
            if (virtualScreenSettings.WindowSettings == null)
                return false;
            var type = window.GetType();
            var typeName = type.Name;
            try
            {
                var windowSettings = virtualScreenSettings.WindowSettings.First(ws => ws.WindowType == typeName);
                window.Top = windowSettings.Top;
                window.Left = windowSettings.Left;
                window.Width = windowSettings.Width;
                window.Height = windowSettings.Height;
                var screen = Lib.GetClosestScreen(window);
                // A Stopwatch form is clamped to the full screen bounds, which include the
                // taskbar, only when the config exists and StopwatchRestrainedToWorkingArea is
                // false. Every other case is clamped to the working area.
                if (type == typeof(Stopwatch) && Core.Config != null && !Core.Config.StopwatchRestrainedToWorkingArea)
                {
                    if (window.Left < screen.Bounds.Left)
                        window.Left = screen.Bounds.Left;
                    if (window.Left + window.Width > screen.Bounds.Left + screen.Bounds.Width)
                        window.Left = screen.Bounds.Left + screen.Bounds.Width - window.Width;
                    if (window.Top < screen.Bounds.Top)
                        window.Top = screen.Bounds.Top;
                    if (window.Top + window.Height > screen.Bounds.Top + screen.Bounds.Height)
                        window.Top = screen.Bounds.Top + screen.Bounds.Height - window.Height;
                }
                else
                {
                    if (window.Left < screen.WorkingArea.Left)
                        window.Left = screen.WorkingArea.Left;
                    // For example, a working area 1920 wide with a window 400 wide at Left 1700
                    // gives 2100 > 1920, so Left becomes 1520. Because the right-edge check runs
                    // after the left one, a window wider than the area ends up aligned to the
                    // right edge.
                    if (window.Left + window.Width > screen.WorkingArea.Left + screen.WorkingArea.Width)
                        window.Left = screen.WorkingArea.Left + screen.WorkingArea.Width - window.Width;
                    if (window.Top < screen.WorkingArea.Top)
                        window.Top = screen.WorkingArea.Top;
                    if (window.Top + window.Height > screen.WorkingArea.Top + screen.WorkingArea.Height)
                        window.Top = screen.WorkingArea.Top + screen.WorkingArea.Height - window.Height;
                }
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
        /// <summary>
        /// One SHA1 instance is shared by every CurrentKey computation.
        /// </summary>
        private static SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
        public static void ManageWindowSettings(Form window, Action applyDefaults)
        {
            // Bounds are applied before the handlers are attached, so setting Top and Left here
            // does not trigger a save.
            if (!ApplyWindowSettings(window))
                applyDefaults();
            var saveWindowSettings = new Action(() =>
                {
                    // Minimized or maximized bounds are never saved, so the last normal position
                    // survives.
                    if (window.WindowState == FormWindowState.Normal)
                        SaveWindowSettings(window);
                });
            window.LocationChanged += (sender, e) => saveWindowSettings();
            window.SizeChanged += (sender, e) => saveWindowSettings();
        }
        public static void Register(Form window, int defaultTop, int defaultLeft, int defaultWidth, int defaultHeight, FormWindowState defaultState)
        {
            // The defaults callback sets only position and size.
            ManageWindowSettings(window,
                () =>
                {
                    window.Top = defaultTop;
                    window.Left = defaultLeft;
                    window.Width = defaultWidth;
                    window.Height = defaultHeight;
                });
        }
    }
}
