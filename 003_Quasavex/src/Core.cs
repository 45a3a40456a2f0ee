/*
 * Hosts the program's entry point and its process-wide state. Main reads the logon session, then
 * either claims a per-session IPC port or hands the request to the instance that already holds
 * that port. InitializeInstance shows the splash form, runs StartupThread on a background thread
 * and pumps messages until Application.Exit. StartupThread loads the configuration (binary
 * snapshot first, then the newest readable XML file, then automatic backups) and creates the
 * background services, after which CompleteStartup builds the tray icon on the UI thread. When the
 * message loop ends, Shutdown either saves and exits or, with ReinitializeInstance set, tears
 * everything down and calls InitializeInstance again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Quasavex
{
    /// <summary>
    /// All members are static, so the process holds one copy of every window, service and flag; a
    /// reinitialisation replaces these fields in place rather than creating anything new to hold
    /// them.
    /// </summary>
    public static class Core
    {
        #region DLL Methods
        #region User Interface Methods
        /// <summary>
        /// Brings a window to the front by its handle; each Show method calls it after showing or
        /// restoring its form, so a reused window also comes forward.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(System.IntPtr hWnd);
        #endregion
        /// <summary>
        /// Holds the session lookup that Main needs before it can build the IPC port name.
        /// </summary>
        private class NativeMethods
        {
            /// <summary>
            /// Returns false when the lookup fails; Main then shows an error and returns 0 instead
            /// of building a port name from an unset session ID.
            /// </summary>
            [DllImport("kernel32.dll")]
            public static extern bool ProcessIdToSessionId(uint dwProcessId, out uint pSessionId);
        }
        #endregion
        #region Constants
        /// <summary>
        /// Grindstone 2's web service URL.
        /// </summary>
        public const string Grindstone2ServiceUrl = "https://www.valdeno.com/API/Grindstone2.aspx";
        #endregion
        #region Shared State
        public static string SupportTransmissionStackTrace;
        public static string SupportTransmissionText;
        public static SupportTransmissionType SupportTransmissionType;
        public static string SupportTransmissionUserEmail;
        public static string SupportTransmissionUserName;
        public static BackgroundBackup BackgroundBackup = null;
        public static BackgroundBreakTime BackgroundBreakTime = null;
        public static BackgroundFocusMonitor BackgroundFocusMonitor = null;
        public static BackgroundFullScreenMonitor BackgroundFullScreenMonitor = null;
        public static BackgroundCaltevanUpdate BackgroundCaltevanUpdate = null;
        public static BackgroundHolidayMonitor BackgroundHolidayMonitor = null;
        public static BackgroundProductivityProdding BackgroundProductivityProdding = null;
        public static BackgroundRemovableDriveMonitor BackgroundRemovableDriveMonitor = null;
        public static BackgroundSave BackgroundSave = null;
        public static BackgroundTaskAlertSystem BackgroundTaskAlertSystem = null;
        public static BackgroundUpdateCheck BackgroundUpdateCheck = null;
        public static BackgroundUserActivityMonitor BackgroundUserActivityMonitor = null;
        public static BackgroundWorkaholicDeterrent BackgroundWorkaholicDeterrent = null;
        public static Breakdown Breakdown = null;
        /// <summary>
        /// When true, CompleteStartup exits at once and the exit path in Shutdown skips SaveConfig;
        /// the startup paths that cancel over a damaged configuration set it so nothing overwrites
        /// the files left on disk.
        /// </summary>
        public static bool CancelConfigurationSaveOnExit = false;
        public static Config Config = null;
        /// <summary>
        /// Screen DPI divided by 96, measured from the splash form in InitializeInstance; a 144 DPI
        /// screen gives 1.5, and the default 96 DPI leaves 1.0.
        /// </summary>
        public static double DPIMultiplier = 1.0;
        /// <summary>
        /// Every egg timer window opened by ShowEggTimer; the restart path in Shutdown closes,
        /// disposes and removes them until the list is empty.
        /// </summary>
        public static List<EggTimerDisplay> EggTimers = new List<EggTimerDisplay>();
        public static System.Drawing.Text.PrivateFontCollection Fonts = null;
        public static Invoice Invoice = null;
        public static NotifyIcon NotifyIcon = null;
        /// <summary>
        /// Read by Shutdown after the message loop ends: true selects the teardown-and-restart path
        /// instead of saving and exiting, and Shutdown clears it before calling InitializeInstance
        /// again.
        /// </summary>
        public static bool ReinitializeInstance = false;
        /// <summary>
        /// Set by StartupThread after it copies a backup into place; CompleteStartup turns it into
        /// ReinitializeInstance and ends the message loop, so a fresh startup loads the restored
        /// file.
        /// </summary>
        private static bool ReinitializeInstanceDuringStartup = false;
        /// <summary>
        /// True when started with -travel or from a drive that is not fixed. It moves configuration
        /// files to the binaries path, clears window settings, skips the update manifest write and
        /// the update page, and changes the exit menu text.
        /// </summary>
        public static bool RemovableExecution = false;
        /// <summary>
        /// Set when graphics or font files are missing; the tray menu then builds most of its items
        /// without images instead of reading from the cache that failed to load.
        /// </summary>
        public static bool ResourceDamage = false;
        public static SelectionExchange SelectionExchange = null;
        public static Splash Splash = null;
        public static Stopwatch Stopwatch = null;
        public static Summary Summary = null;
        public static TaskList TaskList = null;
        public static Timesheet Timesheet = null;
        public static TimesheetEx TimesheetEx = null;
        public static Timing Timing = null;
        /// <summary>
        /// Filled by the configuration migrations; when it is non-empty, StartupThread opens it at
        /// the end of startup outside travel mode.
        /// </summary>
        public static string UpdateInfoUrl = null;
        public static UpdateManifest UpdateManifest = null;
        #endregion
        #region Other Methods & Properties
        #region Recently Timed Tasks
        /// <summary>
        /// When a task was last timed.
        /// </summary>
        public static Dictionary<DateTime, Task> RecentlyTimedTasks = new Dictionary<DateTime, Task>();
        /// <summary>
        /// Revises the list of recently timed tasks when the underlying profile or task is deleted.
        /// </summary>
        public static void ReviseRecentlyTimedTasks()
        {
            // The query is turned into an array before anything is removed, because removing keys
            // from a Dictionary while enumerating it throws. The entries dropped are those whose
            // task no longer resolves to a profile.
            foreach (DateTime key in (from item in RecentlyTimedTasks where item.Value.GetProfile() == null select item.Key).ToArray<DateTime>())
                RecentlyTimedTasks.Remove(key);
        }
        /// <summary>
        /// Notes a task currently being timed.
        /// </summary>
        /// <param name="task">The task currently being timed.</param>
        public static void NoteRecentlyTimedTask(Task task)
        {
            try
            {
                // Single throws InvalidOperationException when the task has no entry, as on its
                // first timing, or has more than one; both cases are caught and leave the existing
                // keys alone. The usual case moves the task to a fresh timestamp, keeping one
                // entry per task.
                KeyValuePair<DateTime, Task> oldPair = (from pair in RecentlyTimedTasks where pair.Value == task select pair).Single();
                RecentlyTimedTasks.Remove(oldPair.Key);
            }
            catch (InvalidOperationException) { }
            // The key is the current time, so a task timed again moves to the newest position; Add
            // throws if another entry already has an identical timestamp.
            RecentlyTimedTasks.Add(DateTime.Now, task);
        }
        #endregion
        #region Presentation Mode
        /// <summary>
        /// The Presentation Mode menu item.
        /// </summary>
        public static ToolStripMenuItem PresentationModeMenuItem = null;
        /// <summary>
        /// A value indicating whether Presentation Mode is active.
        /// </summary>
        public static bool PresentationMode = false;
        /// <summary>
        /// Enters Presentation Mode.
        /// </summary>
        public static void EnterPresentationMode()
        {
            // Nothing changes unless the user answers yes. The Stopwatch field is nulled after
            // closing so that ShowStopwatch builds a new window later, and
            // PresentationModeMenuItem must already exist; CompleteStartup creates it.
            if (WarningDialog.ShowDialog("Enter Presentation Mode?", "The Stopwatch will be hidden regardless of your normal preferences and away detection and notifications will be suspended until you exit presentation mode. Are you sure you want to do this?", WarningDialog.WarningType.YesNo, false))
            {
                PresentationMode = true;
                Notification.DismissAll();
                if (Stopwatch != null)
                {
                    Stopwatch.Close();
                    Stopwatch = null;
                }
                if (TaskList != null)
                    TaskList.UpdatePresentationStatus();
                PresentationModeMenuItem.Checked = true;
            }
        }
        /// <summary>
        /// Exits Presentation Mode.
        /// </summary>
        public static void ExitPresentationMode()
        {
            // The flag is cleared first, so the UserReturned handler stops ignoring returns. The
            // Stopwatch comes back only when timing is running and the configuration asks to show
            // it while timing.
            PresentationMode = false;
            if (Timing != null && Timing.IsTiming)
                if (Config != null && Config.ShowStopwatchWhileTiming)
                    ShowStopwatch();
            if (TaskList != null)
                TaskList.UpdatePresentationStatus();
            PresentationModeMenuItem.Checked = false;
        }
        #endregion
        #region Saving Configuration
        /// <summary>
        /// Configures the .NET Framework to use the proxy server in the current configuration.
        /// </summary>
        public static void ConfigureGlobalProxy()
        {
            // With no configuration loaded, the global proxy is left as it was; otherwise every
            // branch assigns GlobalProxySelection.Select, which web requests in the process use
            // from then on.
            if (Config != null)
                switch (Config.UseProxyServer)
                {
                    // A specific server is built from the configured address and the port cast to
                    // int; a credential source other than Default or Specific leaves Credentials
                    // unset on the proxy.
                    case ProxyMode.Specific:
                        try
                        {
                            System.Net.WebProxy proxy = new System.Net.WebProxy(Config.UseProxyServerAddress, (int)Config.UseProxyServerPort);
                            switch (Config.UseProxyServerCredentialSource)
                            {
                                case ProxyServerCredentialSource.Default:
                                    proxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                                    break;
                                case ProxyServerCredentialSource.Specific:
                                    proxy.Credentials = new System.Net.NetworkCredential(Config.UseProxyServerUsername, Config.UseProxyServerPassword);
                                    break;
                            }
                            System.Net.GlobalProxySelection.Select = proxy;
                        }
                        catch (Exception ex)
                        {
                            // Any failure while building the proxy, such as an address the
                            // WebProxy constructor rejects, falls back to the empty proxy and
                            // shows the system's message in a warning.
                            System.Net.GlobalProxySelection.Select = System.Net.GlobalProxySelection.GetEmptyWebProxy();
                            Notification.ShowNotification("Failed to Set Proxy Server", "The system returned this error message: " + ex.Message, NotificationType.Warning, Notification.DefaultTimeOut);
                        }
                        break;
                    // None and any unrecognised mode both use the empty proxy, so requests go out
                    // without a proxy server.
                    case ProxyMode.None:
                        System.Net.GlobalProxySelection.Select = System.Net.GlobalProxySelection.GetEmptyWebProxy();
                        break;
                    default:
                        System.Net.GlobalProxySelection.Select = System.Net.GlobalProxySelection.GetEmptyWebProxy();
                        break;
                }
        }
        /// <summary>
        /// Saves the configuration file.
        /// </summary>
        public static void SaveConfig()
        {
            // Does nothing when no configuration is loaded. The order is: purge, record focuses,
            // delete old binary snapshots, write the XML file, and write the new binary snapshot
            // last.
            if (Config != null)
            {
                Config.NewUser = false;
                // PurgeEmptyTime is tried up to ten times with its exceptions swallowed: each
                // failure takes the counter from 10 down toward 0, and after the tenth failure the
                // save carries on without the purge.
                int attempt = 10;
                while (attempt > 0)
                {
                    try
                    {
                        Config.PurgeEmptyTime();
                        attempt = 0;
                    }
                    catch { attempt--; }
                }
                Config.SetFocuses();
                // Every existing *.gsc2bin snapshot is removed first, so the only snapshot left
                // afterwards is the one written below, named with the current build number.
                string[] files = Directory.GetFiles(RemovableExecution ? Lib.ApplicationBinariesPath : Lib.ApplicationDataPath, "*.gsc2bin");
                foreach (string file in files)
                    File.Delete(file);
                if (RemovableExecution)
                {
                    // In travel mode, window positions are cleared before saving, and config.gsc2
                    // is overwritten directly beside the binaries instead of going through a
                    // timestamped file.
                    Config.WindowSettings.Clear();
                    string filename = Lib.ApplicationBinariesPath + (Lib.ApplicationBinariesPath.EndsWith("\\") ? "" : "\\") + "config.gsc2";
                    Lib.SaveObject(filename, Config);
                    Lib.SaveBinaryObject(Lib.ApplicationBinariesPath + (Lib.ApplicationBinariesPath.EndsWith("\\") ? "" : "\\") + "config." + Lib.BuildNumber + ".gsc2bin", Config);
                }
                else
                {
                    // The XML first goes to a new file named with the time down to the
                    // microsecond, so an interrupted write leaves the previous config.gsc2 intact.
                    // StartupThread tries the newest *.gsc2 first and falls back to older files
                    // when one fails to parse.
                    string filename = Lib.ApplicationDataPath + string.Format("\\config.{0:yyyy-MM-dd-HH-mm-ss-ffffff}.gsc2", DateTime.Now);
                    // Recording the running version lets StartupThread compare LastBuildNumber
                    // with the current build and clear DelayUpdateCheck after an upgrade.
                    Config.LastMajorVersion = Lib.MajorVersion;
                    Config.LastMinorVersion = Lib.MinorVersion;
                    Config.LastBuildNumber = Lib.BuildNumber;
                    Lib.SaveObject(filename, Config);
                    // Create new binary
                    {
                        // The newest file other than config.gsc2 (compared ignoring case) is
                        // copied over config.gsc2, and then the timestamped files it was chosen
                        // from are deleted.
                        List<FileInfo> files2 = new List<FileInfo>((from file in Directory.GetFiles(Lib.ApplicationDataPath, "*.gsc2") select new FileInfo(file)).ToArray<FileInfo>());
                        files2 = new List<FileInfo>((from config in files2 where config.Name.ToLower() != "config.gsc2" orderby config.LastWriteTime select config).ToArray<FileInfo>());
                        files2[files2.Count - 1].CopyTo(Lib.ApplicationDataPath + "\\config.gsc2", true);
                        foreach (FileInfo file in files2)
                            if (file.Name != "config.gsc2")
                                file.Delete();
                        // The binary snapshot is written after the XML is in place. Its name
                        // carries the build number, so a different build looks for another name
                        // and reads the XML instead.
                        Lib.SaveBinaryObject(Lib.ApplicationDataPath + (Lib.ApplicationDataPath.EndsWith("\\") ? "" : "\\") + "config." + Lib.BuildNumber + ".gsc2bin", Config);
                    }
                }
            }
        }
        #endregion
        #region Showing User Interface
        #region Breakdown
        /// <summary>
        /// Shows the Breakdown window.
        /// </summary>
        public static void ShowBreakdown()
        {
            // Splash is created on the thread that runs the message loop, so calls from other
            // threads are re-run there through Invoke, which waits until the window work is done.
            if (Splash.InvokeRequired)
                Splash.Invoke((MethodInvoker)delegate { ShowBreakdown(); });
            else
                try
                {
                    // A closed form is disposed but the field still points at it; checking
                    // IsDisposed makes the method build a new window instead of touching the dead
                    // one. A live window is restored if minimised and then brought forward.
                    if (Breakdown != null)
                        if (Breakdown.IsDisposed)
                            Breakdown = null;
                    if (Breakdown == null)
                    {
                        Breakdown = new Breakdown();
                        Breakdown.Show();
                    }
                    else if (Breakdown.WindowState == FormWindowState.Minimized)
                        Breakdown.WindowState = FormWindowState.Normal;
                    Core.SetForegroundWindow(Breakdown.Handle);
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        #endregion
        #region Egg Timers
        /// <summary>
        /// Shows an egg timer.
        /// </summary>
        public static void ShowEggTimer()
        {
            // Passing null opens a timer without a preset.
            ShowEggTimer(null);
        }
        /// <summary>
        /// An <see cref="ShowEggTimer"/> invoker.
        /// </summary>
        /// <param name="preset">An egg timer preset.</param>
        public delegate void ShowEggTimerInvoker(EggTimerPreset preset);
        /// <summary>
        /// Shows an egg timer.
        /// </summary>
        public static void ShowEggTimer(EggTimerPreset preset)
        {
            // Invoke with an argument needs a delegate whose signature matches, hence
            // ShowEggTimerInvoker instead of the MethodInvoker the other Show methods use.
            if (Splash.InvokeRequired)
                Splash.Invoke(new ShowEggTimerInvoker(ShowEggTimer), new object[] { preset });
            else
                try
                {
                    // Unlike the other Show methods, this creates a new window on every call, so
                    // several timers can run at once; each one is kept in EggTimers for shutdown.
                    EggTimerDisplay eggTimerDisplay = new EggTimerDisplay();
                    eggTimerDisplay.Preset = preset;
                    EggTimers.Add(eggTimerDisplay);
                    eggTimerDisplay.Show();
                    Core.SetForegroundWindow(eggTimerDisplay.Handle);
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        #endregion
        #region Invoice
        /// <summary>
        /// Shows the Invoice window.
        /// </summary>
        public static void ShowInvoice()
        {
            // Uses the same pattern as ShowBreakdown: recreate the form if it is disposed,
            // otherwise restore it from minimised, then bring it to the front.
            if (Splash.InvokeRequired)
                Splash.Invoke((MethodInvoker)delegate { ShowInvoice(); });
            else
                try
                {
                    if (Invoice != null)
                        if (Invoice.IsDisposed)
                            Invoice = null;
                    if (Invoice == null)
                    {
                        Invoice = new Invoice();
                        Invoice.Show();
                    }
                    else if (Invoice.WindowState == FormWindowState.Minimized)
                        Invoice.WindowState = FormWindowState.Normal;
                    Core.SetForegroundWindow(Invoice.Handle);
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        #endregion
        #region Stopwatch
        /// <summary>
        /// Shows the Stopwatch window.
        /// </summary>
        public static void ShowStopwatch()
        {
            if (Splash.InvokeRequired)
                Splash.Invoke((MethodInvoker)delegate { ShowStopwatch(); });
            else
                try
                {
                    if (Stopwatch != null)
                        if (Stopwatch.IsDisposed)
                            Stopwatch = null;
                    if (Stopwatch == null)
                    {
                        Stopwatch = new Stopwatch();
                        Stopwatch.Show();
                    }
                    Core.SetForegroundWindow(Stopwatch.Handle);
                    // The Stopwatch is not restored from minimised here; TopMost is set after the
                    // window is brought forward, so it stays above ordinary windows.
                    Stopwatch.TopMost = true;
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        #endregion
        #region Summary
        /// <summary>
        /// Shows the Summary window.
        /// </summary>
        public static void ShowSummary()
        {
            if (Splash.InvokeRequired)
                Splash.Invoke((MethodInvoker)delegate { ShowSummary(); });
            else
                try
                {
                    if (Summary != null)
                        if (Summary.IsDisposed)
                            Summary = null;
                    if (Summary == null)
                    {
                        Summary = new Summary();
                        Summary.Show();
                    }
                    else if (Summary.WindowState == FormWindowState.Minimized)
                        Summary.WindowState = FormWindowState.Normal;
                    Core.SetForegroundWindow(Summary.Handle);
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        #endregion
        #region Task List
        /// <summary>
        /// Shows the Task List window.
        /// </summary>
        public static void ShowTaskList()
        {
            // Returns without doing anything when no splash form exists yet, since there is no UI
            // thread to marshal onto.
            if (Splash == null)
                return;
            if (Splash.InvokeRequired)
                Splash.Invoke((MethodInvoker)delegate { ShowTaskList(); });
            else
                try
                {
                    if (TaskList != null)
                        if (TaskList.IsDisposed)
                            TaskList = null;
                    // The shared selection is reset when the list is absent or hidden and no
                    // report window is using it (ActiveReports is zero), so a list that opens
                    // again starts without a stale selection.
                    if (TaskList == null || !TaskList.Visible)
                        if (SelectionExchange != null)
                            if (SelectionExchange.ActiveReports == 0)
                                SelectionExchange.Clear();
                    if (TaskList == null)
                    {
                        TaskList = new TaskList();
                        TaskList.Show();
                    }
                    else if (!TaskList.Visible)
                    {
                        // A hidden list is shown again and fully refreshed, because it may have
                        // missed changes while hidden; a visible one is only restored from
                        // minimised.
                        TaskList.Show();
                        TaskList.CompleteRefresh();
                    }
                    else if (TaskList.WindowState == FormWindowState.Minimized)
                        TaskList.WindowState = FormWindowState.Normal;
                    Core.SetForegroundWindow(TaskList.Handle);
                    // Keyboard focus goes to the task view after the window is in front.
                    TaskList.FocusTaskListView();
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        #endregion
        #region Timesheet
        /// <summary>
        /// Shows the Timesheet window.
        /// </summary>
        public static void ShowTimesheet()
        {
            if (Splash.InvokeRequired)
                Splash.Invoke((MethodInvoker)delegate { ShowTimesheet(); });
            else
                try
                {
                    // The configured TimesheetVersion chooses between two separate windows: the
                    // string "ex" opens TimesheetEx and any other value opens Timesheet, each with
                    // its own reuse check. Config must be loaded before this is called.
                    if (Config.TimesheetVersion == "ex")
                    {
                        if (TimesheetEx != null)
                            if (TimesheetEx.IsDisposed)
                                TimesheetEx = null;
                        if (TimesheetEx == null)
                        {
                            TimesheetEx = new TimesheetEx();
                            TimesheetEx.Show();
                        }
                        else if (TimesheetEx.WindowState == FormWindowState.Minimized)
                            TimesheetEx.WindowState = FormWindowState.Normal;
                        Core.SetForegroundWindow(TimesheetEx.Handle);
                    }
                    else
                    {
                        if (Timesheet != null)
                            if (Timesheet.IsDisposed)
                                Timesheet = null;
                        if (Timesheet == null)
                        {
                            Timesheet = new Timesheet();
                            Timesheet.Show();
                        }
                        else if (Timesheet.WindowState == FormWindowState.Minimized)
                            Timesheet.WindowState = FormWindowState.Normal;
                        Core.SetForegroundWindow(Timesheet.Handle);
                    }
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        #endregion
        #endregion
        #region Event Handlers
        /// <summary>
        /// Handles exceptions raised on the UI thread, with the tests run in order. Stack traces
        /// that mention PieChartControl Dispose or OnMouseMove are ignored. Memory, pie chart,
        /// report, Win32 or access-violation, and thread-state failures show a message and keep
        /// running. Anything else goes to the fatal error dialog. Because OutOfMemoryException is
        /// tested before the pie chart text, a pie chart that runs out of memory shows the memory
        /// message.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (e.Exception.StackTrace.Contains("PieChartControl.Dispose") || e.Exception.StackTrace.Contains("PieChartControl.OnMouseMove"))
                return;
            else if (e.Exception is OutOfMemoryException)
                MessageBox.Show("I ran out of memory while trying to do display parts of the graphical user interface. Please close and re-open Grindstone and at your earliest convenience.", "Grindstone: Memory Allocation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (e.Exception.StackTrace.Contains("System.Drawing.PieChart"))
                MessageBox.Show("I got so excited making this amazing pie chart for you that I accidentally spilled paint all over it. Sorry about that, pal. Please close the Breakdown window and try again. I'll try to settle down.", "Grindstone: Breakdown Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (e.Exception is System.Data.RowNotInTableException)
                MessageBox.Show("I ran into a little confusion generating your report. Could you please close the report window and try again?", "Grindstone: Reporting Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (e.Exception is System.ComponentModel.Win32Exception || e.Exception is AccessViolationException)
                MessageBox.Show("Windows just got a little rambunctious, broke the top off of a beer bottle, and gave the .NET Framework a dirty look. I think I broke it up, but if you experience any odd behavior while working with Grindstone from this point on, consider closing and re-opening it.", "Grindstone: Memory Access Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (e.Exception is ThreadStateException)
                MessageBox.Show("Some trouble-maker just tied Microsoft Windows' shoes together and it tripped and fell on the floor. As amusing at that might be, Windows may have hurt itself when it fell over just now. If you experience any odd behavior while working with Grindstone from this point on, consider closing and re-opening it.", "Grindstone: OLE Thread Marshalling Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                FatalErrorDialog.ShowDialog(e.Exception);
        }
        /// <summary>
        /// Serialises UserReturned handling, so two return events cannot open two away dialogs at
        /// once.
        /// </summary>
        private static object AwayLock = new object();
        /// <summary>
        /// AwayInProgress blocks re-entry while a dialog is open; LastAwayConcluded is stamped when
        /// a dialog closes and starts a five-second window in which further returns are ignored.
        /// </summary>
        public static bool AwayInProgress = false;
        public static DateTime LastAwayConcluded = DateTime.MinValue;
        private delegate void BackgroundUserActivityMonitor_UserReturnedInvoker(object sender, BackgroundUserActivityMonitor.UserReturnedEventArgs e);
        private static void BackgroundUserActivityMonitor_UserReturned(object sender, BackgroundUserActivityMonitor.UserReturnedEventArgs e)
        {
            lock (AwayLock)
                try
                {
                    // The event is ignored when timing or the configuration is missing, a dialog
                    // is already open, presentation mode is on, or the last dialog closed less
                    // than five seconds ago. A dialog ending at t = 0 s suppresses a return at t =
                    // 3 s but not one at t = 6 s.
                    if ((Timing == null) || (Config == null) || (e == null) || AwayInProgress || ((LastAwayConcluded.AddSeconds(5) > DateTime.Now)) || PresentationMode)
                        return;
                    AwayInProgress = true;
                    // Productivity prodding is disabled for as long as the dialog is open and
                    // enabled again afterwards.
                    if (BackgroundProductivityProdding != null)
                        BackgroundProductivityProdding.Disabled = true;
                    // Invoke runs the dialog on the UI thread and waits for it, so e.Succeeded is
                    // set before this handler returns to the monitor; an ArgumentException from
                    // the dialog reports failure instead of reaching the fatal dialog.
                    Splash.Invoke((MethodInvoker)delegate
                    {
                        try
                        {
                            e.Succeeded = AwayDialog.ShowAwayDialog(e.TimeAway);
                        }
                        catch (ArgumentException) { e.Succeeded = false; }
                    });
                    if (BackgroundProductivityProdding != null)
                        BackgroundProductivityProdding.Disabled = false;
                    LastAwayConcluded = DateTime.Now;
                    AwayInProgress = false;
                }
                catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
        }
        /// <summary>
        /// Runs on the UI thread after StartupThread finishes. If a backup restore requested a
        /// restart, it turns that request into ReinitializeInstance and exits the message loop. If
        /// startup was cancelled, it exits. Otherwise it hides the splash, builds the tray icon and
        /// menu, opens the windows chosen in the configuration and shows start-up notifications.
        /// </summary>
        private static void CompleteStartup()
        {
            if (!ReinitializeInstanceDuringStartup)
            {
                if (CancelConfigurationSaveOnExit)
                    Application.Exit();
                else
                {
                    Splash.Visible = false;
                    // Notify icon menu
                    NotifyIcon_ContextMenuStrip_StopTiming = new ToolStripMenuItem("Stop Timing", ResourceDamage ? null : GraphicsCache.StopTiming, new EventHandler(NotifyIcon_ContextMenu_StopTiming));
                    NotifyIcon = new NotifyIcon()
                    {
                        ContextMenuStrip = new ContextMenuStrip(),
                        Icon = Lib.GetResourceSmallIcon("Graphics.Icon.ico"),
                        Text = Application.ProductName
                    };
                    // A single item toggles presentation mode in both directions by reading the
                    // current flag when it is clicked.
                    PresentationModeMenuItem = new ToolStripMenuItem("Presentation Mode", GraphicsCache.Presentation16, delegate(object sender, EventArgs e)
                    {
                        if (PresentationMode) ExitPresentationMode(); else EnterPresentationMode();
                    });
                    NotifyIcon.ContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                        new ToolStripMenuItem("Show Stopwatch", ResourceDamage ? null : GraphicsCache.Stopwatch, new EventHandler(NotifyIcon_ContextMenuStrip_ShowStopwatch)),
                        new ToolStripMenuItem("Show Task List", ResourceDamage ? null : GraphicsCache.Columns, new EventHandler(NotifyIcon_ContextMenuStrip_ShowTaskList)),
                        NotifyIcon_ContextMenuStrip_StopTiming,
                        new ToolStripSeparator(), PresentationModeMenuItem,
                        new ToolStripMenuItem("Disable Notifications...", ResourceDamage ? null : GraphicsCache.Close16, delegate(object sender, EventArgs e)
                        {
                            // A null result means the dialog was cancelled; otherwise
                            // notifications are disabled for the chosen length, with one hour
                            // offered as the default.
                            TimeSpan? length = TimeSpanDialog.ShowDialog(null, "Disable Notifications", "How long would you like to disable notifications?", TimeSpan.FromHours(1));
                            if (length != null)
                                Notification.Disable(length.Value);
                        }),
                        new ToolStripSeparator(),
                        new ToolStripMenuItem("Options...", ResourceDamage ? null : GraphicsCache.Options16, new EventHandler(NotifyIcon_ContextMenuStrip_Options)), new ToolStripSeparator(),
                        new ToolStripMenuItem((RemovableExecution ? "Save Data and " : "") + "Exit Grindstone", ResourceDamage ? null : GraphicsCache.Exit16, new EventHandler(NotifyIcon_ContextMenuStrip_Exit))
                    });
                    NotifyIcon.BalloonTipClicked += NotifyIcon_BalloonTipClicked;
                    NotifyIcon.DoubleClick += NotifyIcon_DoubleClick;
                    NotifyIcon.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
                    NotifyIcon.ContextMenuStrip.Closed += ContextMenuStrip_Closed;
                    // The icon and its menu are built and wired even when the configuration hides
                    // the icon, so the menu items used by presentation mode and Stop Timing always
                    // exist after this point.
                    NotifyIcon.Visible = Config.ShowSystemTrayIcon;
                    // Automatic engagings
                    Profile profile = Config.GetAutopilotOnStartProfile();
                    // The start-up profile becomes active before any window opens, and AutoPilot
                    // is engaged only after the windows are shown, using the same profile.
                    if (profile != null)
                        Config.ActiveProfile = profile.Name;
                    // Initial user interface
                    if (Config.TaskListAtStart)
                    {
                        Splash.ChangeStatus("Displaying Task List");
                        ShowTaskList();
                    }
                    if (Config.StopwatchAtStart)
                    {
                        Splash.ChangeStatus("Displaying Stopwatch");
                        ShowStopwatch();
                    }
                    // Engage AutoPilot
                    if (profile != null)
                        BackgroundFocusMonitor.EngageAutoPilot(true);
                    // Removable execution notification
                    if (RemovableExecution)
                        Notification.ShowNotification("Grindstone is in Travel Mode", "Do not unplug any removable drives until you completely exit Grindstone. Automatic save and all backup functions are disabled, and resources from the drive will be required while Grindstone operates.", NotificationType.Warning, Notification.DefaultTimeOut);
                    // New user X-period
                    if (Config.NewUser)
                        Notification.ShowNotification("Welcome to Grindstone!", "We have a collection of tutorial videos designed to help newcommers get started!", "Watch Tutorials", new Action(() => WatchTutorialVideos()));
                    // Task Force note for users without a Task Force profile
                    bool showCaltevanTrial = !Config.Profiles.Any(p => p.ClientAccessKey != null && p.TaskForceUrl != null);
                    // The notice is due when no date is stored or the stored date has passed, and
                    // it appears only when no profile has both a ClientAccessKey and a
                    // TaskForceUrl. Showing it moves the next date three days ahead; when it is
                    // suppressed, the date stays due and is checked again at the next start.
                    if (!Config.NextCaltevanNote.HasValue || DateTime.Now >= Config.NextCaltevanNote.Value)
                    {
                        if (showCaltevanTrial)
                        {
                            Config.NextCaltevanNote = DateTime.Now.AddDays(3.0);
                            Notification.ShowNotification("Collaborate with Grindstone!", "Valdeno Task Force lets you and your team manage tasks and track time in Grindstone together! Now starting at just $10 per month!", NotificationType.Warning, 20000, "Learn More", new Action(() => Lib.ShellExecuteOpen("http://www.valdeno.com/TaskForce/")));
                        }
                    }
                }
            }
            else
            {
                // Setting ReinitializeInstance before Application.Exit makes Shutdown, which runs
                // when Application.Run returns, take the restart path; the startup flag is cleared
                // so that the next pass does not request another restart.
                ReinitializeInstance = true;
                ReinitializeInstanceDuringStartup = false;
                Application.Exit();
            }
        }
        private static void ContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            NotifyIconMenuOpen = false;
        }
        /// <summary>
        /// NotifyIconMenuOpen tracks whether the tray menu is showing, and Closed resets it;
        /// Opening also greys out Stop Timing unless timing is active.
        /// </summary>
        private static void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NotifyIconMenuOpen = true;
            NotifyIcon_ContextMenuStrip_StopTiming.Enabled = Timing.IsTiming;
        }
        /// <summary>
        /// Shows the splash on the calling thread, which becomes the UI thread, and measures DPI
        /// from it. It then starts StartupThread at lowest priority as a background thread, so that
        /// thread cannot keep the process alive. Application.Run has no main form, so closing
        /// windows does not end it; Application.Exit does, after which Shutdown runs. The restart
        /// path in Shutdown calls this method again, so each reinitialisation nests one level
        /// deeper on the stack.
        /// </summary>
        private static int InitializeInstance()
        {
            if (Splash == null || Splash.IsDisposed)
                Splash = new Splash();
            Splash.Show();
            Splash.Refresh();
            using (System.Drawing.Graphics graphics = Splash.CreateGraphics())
                DPIMultiplier = graphics.DpiX / 96.0;
            Thread startupThread = new Thread(StartupThread);
            startupThread.IsBackground = true;
            startupThread.Priority = ThreadPriority.Lowest;
            startupThread.Start();
            Application.Run();
            return Shutdown();
        }
        /// <summary>
        /// Runs after the message loop ends. Binary snapshots are deleted on both paths: on exit
        /// SaveConfig writes a fresh one, and on restart none is left, so the next StartupThread
        /// reads the XML files. It then either tears everything down and runs InitializeInstance
        /// again, or saves the configuration and returns 0.
        /// </summary>
        private static int Shutdown()
        {
            // Mono's Application.Exit disposes every form, the hidden Splash too; the shutdown
            // status then goes to a new one.
            if (Splash.IsDisposed)
                (Splash = new Splash()).Show();
            // Each block runs through Splash.Invoke, so the form work happens on the splash form's
            // thread even when Shutdown is called from the thread started by the session-ending
            // handler.
            Splash.Invoke((MethodInvoker)delegate
            {
                Splash.Text = "Grindstone is shutting down";
                Splash.ChangeStatus("Destroying Swift Start images");
                Splash.Show();
                Splash.Refresh();
                string[] files = Directory.GetFiles(RemovableExecution ? Lib.ApplicationBinariesPath : Lib.ApplicationDataPath, "*.gsc2bin");
                foreach (string file in files)
                    File.Delete(file);
            });
            if (ReinitializeInstance)
            {
                Splash.Invoke((MethodInvoker)delegate
                {
                    Splash.ChangeStatus("Disposing of user interface objects");
                    // Closing and disposing leaves the form fields set; the Show methods treat a
                    // disposed form as absent and build a new one after the restart.
                    if (Breakdown != null)
                        try
                        {
                            Breakdown.Close();
                            Breakdown.Dispose();
                        }
                        catch (NullReferenceException) { }
                    if (Invoice != null)
                        try
                        {
                            Invoice.Close();
                            Invoice.Dispose();
                        }
                        catch (NullReferenceException) { }
                    if (Summary != null)
                        try
                        {
                            Summary.Close();
                            Summary.Dispose();
                        }
                        catch (NullReferenceException) { }
                    if (Timesheet != null)
                        try
                        {
                            Timesheet.Close();
                            Timesheet.Dispose();
                        }
                        catch (NullReferenceException) { }
                    if (TimesheetEx != null)
                        try
                        {
                            TimesheetEx.Close();
                            TimesheetEx.Dispose();
                        }
                        catch (NullReferenceException) { }
                    // Items are taken from the front and removed only after disposal; a failing
                    // item is swallowed and tried again, so the loop continues until every removal
                    // has succeeded.
                    while (EggTimers.Count > 0)
                        try
                        {
                            EggTimerDisplay eggTimer = EggTimers[0];
                            eggTimer.Close();
                            eggTimer.Dispose();
                            EggTimers.RemoveAt(0);
                        }
                        catch { }
                    // Open notifications are drained the same way, front first, until the shared
                    // list is empty.
                    while (Notification.ActiveNotifications.Count > 0)
                        try
                        {
                            Notification notification = Notification.ActiveNotifications[0];
                            notification.Close();
                            notification.Dispose();
                            Notification.ActiveNotifications.RemoveAt(0);
                        }
                        catch { }
                    if (NotifyIcon != null)
                    {
                        try
                        {
                            NotifyIcon.Visible = false;
                            NotifyIcon.Dispose();
                        }
                        catch (ObjectDisposedException) { }
                        catch (NullReferenceException) { }
                        NotifyIcon = null;
                    }
                    if (NotifyIcon_ContextMenuStrip_StopTiming != null)
                    {
                        try
                        {
                            NotifyIcon_ContextMenuStrip_StopTiming.Dispose();
                        }
                        catch (NullReferenceException) { }
                        NotifyIcon_ContextMenuStrip_StopTiming = null;
                    }
                    if (Fonts != null)
                    {
                        try
                        {
                            Fonts.Dispose();
                        }
                        catch (NullReferenceException) { }
                        Fonts = null;
                    }
                    if (Stopwatch != null)
                        try
                        {
                            Stopwatch.Close();
                            Stopwatch.Dispose();
                        }
                        catch (NullReferenceException) { }
                    if (TaskList != null)
                        try
                        {
                            TaskList.Close();
                            TaskList.Dispose();
                        }
                        catch (NullReferenceException) { }
                    // Each background service is deactivated only if it is active and then
                    // dropped; a NullReferenceException from any one of them is swallowed, so the
                    // rest still shut down.
                    if (BackgroundBreakTime != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating break time");
                            if (BackgroundBreakTime.Active)
                                BackgroundBreakTime.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundBreakTime = null;
                    }
                    if (BackgroundCaltevanUpdate != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating Task Force synchronizer");
                            if (BackgroundCaltevanUpdate.Active)
                                BackgroundCaltevanUpdate.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundCaltevanUpdate = null;
                    }
                    if (BackgroundBackup != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating automatic backup");
                            if (BackgroundBackup.Active)
                                BackgroundBackup.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundBackup = null;
                    }
                    if (BackgroundUpdateCheck != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating background update checks");
                            if (BackgroundUpdateCheck.Active)
                                BackgroundUpdateCheck.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundUpdateCheck = null;
                    }
                    // Field-change events are switched off before the remaining services and
                    // timing stop; StartupThread switches them back on once the new services
                    // exist.
                    Splash.ChangeStatus("Disconnecting task field change interlocks");
                    Task.RaiseFieldChangedEvent = false;
                    if (BackgroundProductivityProdding != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating productivity prodding");
                            if (BackgroundProductivityProdding.Active)
                                BackgroundProductivityProdding.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundProductivityProdding = null;
                    }
                    if (BackgroundWorkaholicDeterrent != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating work-a-holic deterrent");
                            if (BackgroundWorkaholicDeterrent.Active)
                                BackgroundWorkaholicDeterrent.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundWorkaholicDeterrent = null;
                    }
                    if (BackgroundTaskAlertSystem != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating task alert system");
                            if (BackgroundTaskAlertSystem.Active)
                                BackgroundTaskAlertSystem.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundTaskAlertSystem = null;
                    }
                    // Running timing is stopped before the activity monitors are removed.
                    if (Timing != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating timing system");
                            if (Timing.IsTiming)
                                Timing.StopTiming();
                        }
                        catch (NullReferenceException) { }
                        Timing = null;
                    }
                    if (BackgroundUserActivityMonitor != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating background user activity monitor");
                            // The away handler is unhooked from the old monitor before that
                            // monitor is dropped; StartupThread attaches it to the new monitor it
                            // creates.
                            BackgroundUserActivityMonitor.UserReturned -= BackgroundUserActivityMonitor_UserReturned;
                            if (BackgroundUserActivityMonitor.Active)
                                BackgroundUserActivityMonitor.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundUserActivityMonitor = null;
                    }
                    if (BackgroundFullScreenMonitor != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating background full screen monitor");
                            if (BackgroundFullScreenMonitor.Active)
                                BackgroundFullScreenMonitor.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundFullScreenMonitor = null;
                    }
                    if (BackgroundFocusMonitor != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating background focus monitor");
                            if (BackgroundFocusMonitor.Active)
                                BackgroundFocusMonitor.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundFocusMonitor = null;
                    }
                    if (BackgroundSave != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating background save");
                            if (BackgroundSave.Active)
                                BackgroundSave.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundSave = null;
                    }
                    if (BackgroundRemovableDriveMonitor != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating background removable drive monitor");
                            if (BackgroundRemovableDriveMonitor.Active)
                                BackgroundRemovableDriveMonitor.Deactivate();
                        }
                        catch (NullReferenceException) { }
                        BackgroundRemovableDriveMonitor = null;
                    }
                    if (SelectionExchange != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Deactivating selection exchange");
                        }
                        catch (NullReferenceException) { }
                        SelectionExchange = null;
                    }
                    if (UpdateManifest != null)
                    {
                        try
                        {
                            Splash.ChangeStatus("Clearing update manifest");
                        }
                        catch (NullReferenceException) { }
                        UpdateManifest = null;
                    }
                });
                // Polls up to 40 minus MinimumShutdownThreads times. With the default of 1, the
                // body runs for attempt 1 to 39, and each pass that counts more than one running
                // thread pumps messages and sleeps 250 ms, so the wait tops out near ten seconds.
                // It stops early once the count is at most MinimumShutdownThreads; with a minimum
                // of 3 and two running threads, there is one 250 ms pause before the break.
                int threads;
                int attempt = MinimumShutdownThreads;
                do
                {
                    // Only threads the OS reports as Running are counted, so waiting and sleeping
                    // threads do not delay the restart. Mono lists threads it cannot describe as null.
                    threads = System.Diagnostics.Process.GetCurrentProcess().Threads.Cast<System.Diagnostics.ProcessThread>().Where(t => t != null && t.ThreadState == System.Diagnostics.ThreadState.Running).Count();
                    if (threads > 1)
                    {
                        Splash.ChangeStatus("Waiting for spawned threads to terminate: " + threads);
                        Application.DoEvents();
                        Thread.Sleep(250);
                    }
                    if (threads <= MinimumShutdownThreads) break;
                } while (++attempt < 40);
                Splash.ChangeStatus("Freeing memory");
                // A forced full collection and a wait for finalizers free the old windows and
                // services before the new instance builds its own.
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                GC.WaitForPendingFinalizers();
                // The flag is cleared before re-entry, so the next Shutdown saves and exits unless
                // something requests another restart.
                ReinitializeInstance = false;
                if (NotifyIcon != null)
                    NotifyIcon.Visible = false;
                Splash.Text = "Grindstone is reinitialzing";
                Splash.ChangeStatus("Restarting Grindstone core");
                Thread.Sleep(1000);
                return InitializeInstance();
            }
            else
            {
                // Saving repeats until it succeeds or is given up. Outside travel mode any failure
                // gives up at once; in travel mode the user can plug the drive back in and choose
                // Yes to retry, or No to give up.
                Splash.Invoke((MethodInvoker)delegate
                {
                    Splash.ChangeStatus("Saving configuration");
                    bool saved = false;
                    while (!saved)
                        try
                        {
                            if (!CancelConfigurationSaveOnExit)
                                SaveConfig();
                            saved = true;
                        }
                        catch
                        {
                            if (RemovableExecution)
                                if (MessageBox.Show("Yeah, you unplugged it before I saved my configuration data. Do you think you could plug it back in and let me save?", "Hey, remember that removable drive you had?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                    saved = true;
                                else ;
                            else
                                saved = true;
                        }
                    // Unregistering frees the IPC port, so a later instance can claim it,
                    // including one that Main has left waiting after -exit.
                    ChannelServices.UnregisterChannel(ApiIpcChannel);
                    if (NotifyIcon != null)
                        NotifyIcon.Visible = false;    
                });
                // Main adds these handlers once per process and the restart path keeps them; this
                // path ends the process, so they are removed here.
                SystemEvents.SessionEnding -= SystemEvents_SessionEnding;
                SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
                return 0;
            }
        }
        /// <summary>
        /// The server channel that Main registers; the exit path of Shutdown unregisters it.
        /// </summary>
        private static IpcChannel ApiIpcChannel = null;
        /// <summary>
        /// The port name joins the product name, major version and session ID with spaces, so each
        /// logon session and major version gets its own port. Main builds the client URL from the
        /// same parts, so the two must stay identical.
        /// </summary>
        private static IpcChannel CreateApiIpcChannel(uint sessionId)
        {
            System.Collections.Hashtable properties = new System.Collections.Hashtable();
            properties["portName"] = Application.ProductName + " " + Lib.MajorVersion + " " + sessionId;
            // Only the current user's account may connect to the port. Mono has no Windows
            // accounts (its socket is the user's own file), so the property is Windows-only.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                properties["authorizedGroup"] = System.Security.Principal.WindowsIdentity.GetCurrent().User.Translate(typeof(System.Security.Principal.NTAccount)).Value;
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // The Low filter level limits which types the server-side binary formatter will
            // deserialize from incoming calls.
            serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
            // Mono reports a port already in use from the constructor, wrapped; Main expects it
            // as the RemotingException that Windows throws.
            try { return new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider); }
            catch (System.Reflection.TargetInvocationException ex) { throw new RemotingException(ex.InnerException.Message, ex); }
        }
        /// <summary>
        /// Counts how many backups have been offered in this process. Because it is static, it
        /// survives a reinitialisation, which lets StartupThread skip backups already tried and
        /// tell the user when a restored one was also damaged.
        /// </summary>
        private static int AutoBackupRestoreIndex = 0;
        /// <summary>
        /// Shutdown's restart wait stops once the number of running threads is at or below this
        /// value; the wait's attempt counter also starts from it.
        /// </summary>
        public static int MinimumShutdownThreads = 1;
        [STAThread]
        private static int Main(string[] args)
        {
            // Determine which NT session we're running in
            uint sessionId;
            // Returns 0 when the session ID cannot be read.
            if (!NativeMethods.ProcessIdToSessionId((uint)System.Diagnostics.Process.GetCurrentProcess().Id, out sessionId))
            {
                MessageBox.Show("Failed to retrieve the NT session ID.", "Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            // Get Core Access from remotely running instance
            try
            {
                // Registering the channel claims this session's port. A RemotingException means
                // another instance already holds it, and the catch block then talks to that
                // instance instead of starting a second one.
                ApiIpcChannel = CreateApiIpcChannel(sessionId);
                ChannelServices.RegisterChannel(ApiIpcChannel);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(CoreAccess), "Core Access", WellKnownObjectMode.SingleCall);
            }
            catch (RemotingException)
            {
                try
                {
                    QuasavexIPC.ICoreAccess alreadyRunning = (QuasavexIPC.ICoreAccess)Activator.GetObject(typeof(QuasavexIPC.ICoreAccess), "ipc://" + Application.ProductName + " " + Lib.MajorVersion + " " + sessionId + "/Core Access");
                    // With -exit, the running instance is asked to exit, passing the argument that
                    // follows -exit when there is one. A remoting error whose innermost message
                    // says the pipe has ended is taken to mean the other process has already gone,
                    // and this one returns 0.
                    if (args.Contains("-exit"))
                    {
                        int indexOfExit = ((IEnumerable<string>)args).IndexOf("-exit");
                        bool result = false;
                        try
                        {
                            if (args.Length > (indexOfExit + 1))
                                result = alreadyRunning.Exit(args[indexOfExit + 1]);
                            else
                                result = alreadyRunning.Exit();
                        }
                        catch (RemotingException ex)
                        {
                            Exception inner = ex;
                            while (inner.InnerException != null)
                                inner = inner.InnerException;
                            if (!inner.Message.StartsWith("Failed to read from an IPC Port: The pipe has been ended."))
                                throw ex;
                            else return 0;
                        }
                        // After a successful request, this process tries every 500 ms to register
                        // the port until the other instance releases it, and then returns 0
                        // without starting up; a false result returns 1.
                        if (result)
                        {
                            bool done = false;
                            while (!done)
                            {
                                Thread.Sleep(500);
                                try
                                {
                                    ApiIpcChannel = CreateApiIpcChannel(sessionId);
                                    ChannelServices.RegisterChannel(ApiIpcChannel);
                                    RemotingConfiguration.RegisterWellKnownServiceType(typeof(CoreAccess), "Core Access", WellKnownObjectMode.SingleCall);
                                    done = true;
                                }
                                catch (RemotingException) { }
                            }
                        }
                        else
                            return 1;
                    }
                    else
                    {
                        // Without -exit, the running instance is asked to show its Task List, and
                        // this process returns 0 whether or not that worked.
                        try
                        {
                            alreadyRunning.ShowTaskList();
                        }
                        catch (RemotingException)
                        {
                            MessageBox.Show("I tried to open the Grindstone Task List and failed. If this is not the first time you have seen this message, you may need to close Grindstone with the Windows Task Manager, or reboot your computer.", "Grindstone: Interprocess Communication Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    return 0;
                }
                catch (Exception ex)
                {
                    // Other failures go to the fatal error dialog, after which execution continues
                    // into normal startup below.
                    FatalErrorDialog.ShowDialog(ex);
                }
            }
            #region Check for -exit argument
            // -exit with no running instance to stop ends the process here.
            if (args.Contains("-exit"))
                return 0;
            #endregion
            #region Check for -travel argument
            if (args.Contains("-travel"))
                RemovableExecution = true;
            #endregion
            #region Removable drive witchery
            else
                try
                {
                    // The drive is the executable path up to the first backslash, so E:\Apps\x.exe
                    // gives E:. With no backslash at all, Substring throws
                    // ArgumentOutOfRangeException, which derives from ArgumentException. A path
                    // starting with a backslash gives an empty string, which DriveInfo rejects
                    // with ArgumentException. In both cases travel mode stays off.
                    DriveInfo drive = new DriveInfo(Application.ExecutablePath.Substring(0, Application.ExecutablePath.IndexOf("\\")));
                    if (drive.DriveType != DriveType.Fixed)
                        RemovableExecution = true;
                }
                catch (ArgumentException) { }
            #endregion
            // Listen for the system's session ending events
            SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);
            // Both handlers stay attached for the life of the process, across reinitialisations;
            // only the exit path in Shutdown removes them.
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            // Required by .NET Framework
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Use our own exception handling routine when handling exceptions
            Application.ThreadException += Application_ThreadException;
            // Windows Forms relies on a single-threaded apartment for COM-based features such as
            // the clipboard and drag-and-drop, so startup stops here without one.
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                MessageBox.Show("Grindstone cannot start because it was unable to set the proper thread appartment state. If restarting your computer does not solve the problem, please contact Valdeno Support using the link in your Start Menu programs.", "Grindstone: STA Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            return InitializeInstance();
        }
        /// <summary>
        /// Moves each open form back inside the working area of its closest screen after a display
        /// change. With an area from 0 to 1920, a window at Left 1800 and 400 wide moves to Left
        /// 1520. The right and bottom rules run after the left and top ones, so a window larger
        /// than the area ends up aligned to the right or bottom edge.
        /// </summary>
        private static void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            Screen screen;
            foreach (var window in Application.OpenForms.Cast<Form>())
            {
                screen = Lib.GetClosestScreen(window);
                if (window.Left < screen.WorkingArea.Left) window.Left = screen.WorkingArea.Left;
                if (window.Left + window.Width > screen.WorkingArea.Left + screen.WorkingArea.Width) window.Left = (screen.WorkingArea.Left + screen.WorkingArea.Width) - window.Width;
                if (window.Top < screen.WorkingArea.Top) window.Top = screen.WorkingArea.Top;
                if (window.Top + window.Height > screen.WorkingArea.Top + screen.WorkingArea.Height) window.Top = (screen.WorkingArea.Top + screen.WorkingArea.Height) - window.Height;
            }
        }
        /// <summary>
        /// Balloons raised by productivity prodding get special handling. If the Task List object
        /// exists, it is shown; otherwise the user is asked, and declining disables prodding and
        /// says so in a new balloon. Any other balloon opens the Task List.
        /// </summary>
        private static void NotifyIcon_BalloonTipClicked(object sender, System.EventArgs e)
        {
            if (BackgroundProductivityProdding.MyBalloon)
            {
                if (TaskList != null)
                    ShowTaskList();
                else
                    if (QuestionDialog.ShowDialog(TaskList, "Productivity Prodding", "Would you like to open the Task List and start working now?", true))
                        ShowTaskList();
                    else
                    {
                        NotifyIcon.ShowBalloonTip(2000, "Productivity Prodding Temporarily Disabled", "Productivity Prdding will be temporarily disabled until you've left your computer and returned, or started timing on your own.", ToolTipIcon.Warning);
                        BackgroundProductivityProdding.Disabled = true;
                    }
            }
            else
                ShowTaskList();
        }
        public static ToolStripMenuItem NotifyIcon_ContextMenuStrip_StopTiming = null;
        private static void NotifyIcon_ContextMenu_StopTiming(object sender, System.EventArgs e)
        {
            Timing.StopTiming();
        }
        private static void NotifyIcon_ContextMenuStrip_Exit(object sender, System.EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// An options dialog that is already open is activated instead of a second one being
        /// created.
        /// </summary>
        private static void NotifyIcon_ContextMenuStrip_Options(object sender, System.EventArgs e)
        {
            foreach (var window in Application.OpenForms.Cast<Form>())
                if (window is OptionsDialog)
                {
                    window.Activate();
                    return;
                }
            OptionsDialog.ShowOptionsDialog();
        }
        private static void NotifyIcon_ContextMenuStrip_ShowStopwatch(object sender, System.EventArgs e)
        {
            ShowStopwatch();
        }
        private static void NotifyIcon_ContextMenuStrip_ShowTaskList(object sender, System.EventArgs e)
        {
            ShowTaskList();
        }
        private static void NotifyIcon_DoubleClick(object sender, System.EventArgs e)
        {
            ShowTaskList();
        }
        public static bool NotifyIconMenuOpen = false;
        public static bool FlashHost = false;
        /// <summary>
        /// Runs on the background thread started by InitializeInstance and performs startup in
        /// order: clean-up, update manifest, graphics and fonts, configuration, then services. The
        /// finally block hands over to CompleteStartup on the UI thread unless a restart is already
        /// pending, which is how the early returns for cancellation and backup restoration still
        /// reach it.
        /// </summary>
        private static void StartupThread()
        {
            try
            {
                // Stays false until every service has been created, and remains false if startup
                // throws before that point.
                IPCResponse = false;
                // Create AppData directory
                if (!Directory.Exists(Lib.ApplicationDataPath))
                    Directory.CreateDirectory(Lib.ApplicationDataPath);
                // Clean up after update
                string[] prepaths = Directory.GetFiles(Lib.ApplicationDataPath, "*.exe");
                // Leftover executables in the data folder are deleted, retrying once a second for
                // each file until its deletion succeeds, so a file that stays locked holds startup
                // at this step.
                if (prepaths.Length > 0)
                {
                    Splash.ChangeStatus("Cleaning up after update");
                    foreach (string file in prepaths)
                    {
                        bool deleted = false;
                        while (!deleted)
                            try
                            {
                                File.Delete(file);
                                deleted = true;
                            }
                            catch { Thread.Sleep(1000); }
                    }
                }
                // Update manifest
                Splash.ChangeStatus("Initializing update manifest");
                UpdateManifest = UpdateManifest.FromThisInstance();
                // Create selection exchange
                Splash.ChangeStatus("Activating selection exchange");
                SelectionExchange = new SelectionExchange();
                // Load graphics
                Splash.ChangeStatus("Loading graphics resources");
                // A missing file only sets ResourceDamage and pauses for six seconds over two
                // status messages; startup then carries on without those resources.
                try
                {
                    GraphicsCache.LoadFromDisk();
                }
                catch (FileNotFoundException)
                {
                    ResourceDamage = true;
                    Splash.ChangeStatus("Graphics resources are missing");
                    Thread.Sleep(3000);
                    Splash.ChangeStatus("Perform a full update to fix this");
                    Thread.Sleep(3000);
                }
                // Load fonts
                Splash.ChangeStatus("Loading font resources");
                try
                {
                    Fonts = new System.Drawing.Text.PrivateFontCollection();
                    Fonts.AddFontFile(Lib.ApplicationBinariesPath + "\\Fonts\\DS-DIGI.TTF");
                    Fonts.AddFontFile(Lib.ApplicationBinariesPath + "\\Fonts\\DS-DIGIB.TTF");
                    Fonts.AddFontFile(Lib.ApplicationBinariesPath + "\\Fonts\\DS-DIGII.TTF");
                    Fonts.AddFontFile(Lib.ApplicationBinariesPath + "\\Fonts\\DS-DIGIT.TTF");
                }
                catch (FileNotFoundException)
                {
                    ResourceDamage = true;
                    Splash.ChangeStatus("Font resources are missing");
                    Thread.Sleep(3000);
                    Splash.ChangeStatus("Perform a full update to fix this");
                    Thread.Sleep(3000);
                }
                // Load configuration
                Splash.ChangeStatus("Attempting to load Swift Start image");
                // The binary snapshot for this exact build is tried first, and any failure,
                // including a missing file, falls through to the XML path. Migrations and the
                // integrity check below run only on the XML path, not for a configuration loaded
                // from a snapshot.
                try
                {
                    // Black magic.
                    Config = (Config)Lib.LoadBinaryObject(Path.Combine(RemovableExecution ? Lib.ApplicationBinariesPath : Lib.ApplicationDataPath, "config." + Lib.BuildNumber + ".gsc2bin"));
                }
                catch
                {
                    // Load XML
                    Splash.ChangeStatus("Parsing XML configuration");
                    string configFile = null;
                    DateTime? autoBackup = null;
                    DateTime configBackupDate = DateTime.Now;
                    // Deserialize
                    try
                    {
                        List<FileInfo> allFiles = new List<FileInfo>();
                        string filename;
                        // In travel mode, only config.gsc2 beside the binaries is considered.
                        // Otherwise every *.gsc2 in the data folder is tried newest first, so a
                        // half-written timestamped file left by SaveConfig is tried before the
                        // last good config.gsc2.
                        if (RemovableExecution)
                        {
                            filename = Lib.ApplicationBinariesPath + (Lib.ApplicationBinariesPath.EndsWith("\\") ? "" : "\\") + "config.gsc2";
                            if (File.Exists(filename))
                                allFiles.Add(new FileInfo(filename));
                        }
                        else
                        {
                            allFiles.AddRange((from file in Directory.GetFiles(Lib.ApplicationDataPath, "*.gsc2") select new FileInfo(file)).ToArray<FileInfo>());
                            allFiles = new List<FileInfo>((from config in allFiles orderby config.LastWriteTime descending select config).ToArray<FileInfo>());
                        }
                        // Having no candidates means there is no saved configuration, and the
                        // FileNotFoundException handler creates a new empty Config.
                        if (allFiles.Count == 0)
                            throw new FileNotFoundException();
                        foreach (var file in allFiles)
                        {
                            configFile = file.FullName;
                            configBackupDate = file.LastWriteTime;
                            // A StructuralException records the failure time and moves on to the
                            // next older file, and the first file that parses ends the loop. An
                            // ExternalException shows an error and exits without trying any
                            // further files.
                            try
                            {
                                Config = (Config)Lib.LoadObject(configFile, typeof(Config));
                                break;
                            }
                            catch (StructuralException) { autoBackup = DateTime.Now; }
                            catch (System.Runtime.InteropServices.ExternalException ex)
                            {
                                Splash.ChangeStatus("Internal system error has halted startup");
                                ErrorDialog.ShowDialog(Splash, "Internal System Error", "There was a system error that interrupted Grindstone: \"" + ex.Message + "\". Please try again after fixing this.");
                                Thread.Sleep(5000);
                                Application.Exit();
                                return;
                            }
                        }
                        // If every file failed structurally, the backup-restore handling below
                        // takes over.
                        if (Config == null)
                            throw new StructuralException();
                        // The lost span is the failure time minus the write time of the file that
                        // did load, rounded up to whole minutes: a gap of 7.2 minutes is reported
                        // as 8 minute(s).
                        if (autoBackup.HasValue)
                            InfoDialog.ShowDialog(Splash, "Grindstone was Unable to Save Correctly", "Grindstone was interrupted while saving data to disk in the previous session. An automatic back-up has been restored, but changes made in the last " + Math.Ceiling(autoBackup.Value.Subtract(configBackupDate).TotalMinutes).ToString("N0") + " minute(s) of the previous session have been lost.");
                    }
                    catch (FileNotFoundException)
                    {
                        // Configuration file could not be found
                        Config = new Config();
                    }
                    catch (StructuralException)
                    {
                        // Configuration file is structurally damaged
                        if (!RemovableExecution)
                            try
                            {
                                // Backups (*.gcb) are offered newest first, skipping those already
                                // tried. Accepting one copies it over config.gsc2 and returns with
                                // a restart requested, so the next pass tries to load it. Running
                                // out of backups makes Single throw InvalidOperationException,
                                // which falls through to discarding. Travel mode skips this step
                                // entirely.
                                List<FileInfo> backupFiles = new List<FileInfo>((from file in Directory.GetFiles(Lib.ApplicationDataPath, "*.gcb") select new FileInfo(file)).ToArray<FileInfo>());
                                // A nonzero index means the previous restart loaded a restored
                                // backup that was also damaged.
                                if (AutoBackupRestoreIndex != 0)
                                    ErrorDialog.ShowDialog(Splash, "Grindstone: Structural Damage Detected", "The attempt to restore that backup file failed. It was also structurally damaged.");
                                FileInfo restoreFile = (from backup in backupFiles orderby backup.LastWriteTime descending select backup).Skip<FileInfo>(AutoBackupRestoreIndex).Take<FileInfo>(1).Single<FileInfo>();
                                if (WarningDialog.ShowDialog(Splash, "Grindstone: Structural Damage Detected", (AutoBackupRestoreIndex == 0 ? "The current configuration has been damaged beyond repair somehow. " : "") + "Would you like to restore the " + (AutoBackupRestoreIndex > 0 ? "next " : "") + "most recent automatic backup (made " + restoreFile.LastWriteTime.ToString() + ")?", WarningDialog.WarningType.YesNo, true))
                                {
                                    restoreFile.CopyTo(Lib.ApplicationDataPath + (Lib.ApplicationDataPath.Replace("/", "\\").EndsWith("\\") ? "" : "\\") + "config.gsc2", true);
                                    AutoBackupRestoreIndex++;
                                    ReinitializeInstanceDuringStartup = true;
                                    return;
                                }
                            }
                            catch (InvalidOperationException) { }
                        ErrorDialog.ShowDialog(Splash, "Grindstone: Structural Damage Detected", "The current configuration must be discarded before Grindstone can start, however you will lose all your data. You may choose to contact support instead.");
                        Splash.ChangeStatus("Discarding current configuration");
                        // Cancel leaves the files as they are and marks the run so that neither
                        // CompleteStartup nor Shutdown saves over them.
                        if (!WarningDialog.ShowDialog(Splash, "Grindstone: Discard Current Configuration?", "Click OK to discard the current configuration and continue starting Grindstone. Click CANCEL to cancel making any changes at this time and close Grindstone.", WarningDialog.WarningType.OKCancel))
                        {
                            Splash.ChangeStatus("Startup cancelled: structural damage");
                            InfoDialog.ShowDialog(Splash, "Grindstone: Structural Damage", "If you decide to discard the current configuration later, just start Grindstone again. Otherwise, please contact support for individual assistance.");
                            Thread.Sleep(3000);
                            CancelConfigurationSaveOnExit = true;
                            return;
                        }
                        // Save backup
                        string backupFile = configFile + ".bak";
                        // The copy goes to configFile plus .bak, or, if that exists, to the first
                        // free .bak1, .bak2 and so on: with .bak and .bak1 present, .bak2 is used.
                        // configFile names the last file the loading loop tried.
                        if (File.Exists(backupFile))
                        {
                            int index = 1;
                            while (File.Exists(configFile + ".bak" + index))
                                index++;
                            backupFile = configFile + ".bak" + index;
                        }
                        File.Copy(configFile, backupFile, true);
                        InfoDialog.ShowDialog(Splash, "Grindstone: Old Configuration Backed Up", "If discarding caused unacceptable data loss, a back-up made before the discard may be found here: " + backupFile);
                        // Create new configuration
                        Config = new Config();
                    }
                    // Reaching this point with a nonzero index means a restored backup loaded, so
                    // the user is told and the counter is reset.
                    if (AutoBackupRestoreIndex > 0)
                    {
                        InfoDialog.ShowDialog(Splash, "Grindstone: Backup Restored Successfully", "A structurally intact backup file was successfully restored!");
                        AutoBackupRestoreIndex = 0;
                    }
                    // Apply migrations to configuration
                    Splash.ChangeStatus("Performing configuration migrations");
                    // Migrations may set UpdateInfoUrl, which is opened at the end of startup
                    // outside travel mode.
                    ConfigMigrations.Apply(Config, ref UpdateInfoUrl);
                    // After a change of build, any postponed update check is cleared.
                    if (Config.LastBuildNumber != Lib.BuildNumber)
                        Config.DelayUpdateCheck = null;
                    // Verify configuration integrity
                    Splash.ChangeStatus("Verifying data integrity");
                    // Declining the repair cancels startup in the same way as structural damage
                    // does; accepting it backs up the file under the same naming scheme before
                    // startup continues.
                    if (!Config.VerifyDataIntegrity())
                    {
                        ErrorDialog.ShowDialog(Splash, "Grindstone: Data Integrity Damage Detected", "Damage to configuration data must be repaired before Grindstone can start, however repairing it may cause data loss. You may choose to contact support instead.");
                        Splash.ChangeStatus("Repairing data integrity damage");
                        if (!WarningDialog.ShowDialog(Splash, "Grindstone: Repair Data Integrity Damage", "Click OK to repair the damage to configuration data and continue starting Grindstone. Click CANCEL to cancel making any changes at this time and close Grindstone.", WarningDialog.WarningType.OKCancel, true))
                        {
                            Splash.ChangeStatus("Startup cancelled: data integrity damage");
                            InfoDialog.ShowDialog(Splash, "Grindstone: Data Integrity Damage", "If you decide to repair the damage later, just start Grindstone again. Otherwise, please contact support for individual assistance.");
                            Thread.Sleep(3000);
                            CancelConfigurationSaveOnExit = true;
                            return;
                        }
                        // Save backup
                        string backupFile = configFile + ".bak";
                        if (File.Exists(backupFile))
                        {
                            int index = 1;
                            while (File.Exists(configFile + ".bak" + index))
                                index++;
                            backupFile = configFile + ".bak" + index;
                        }
                        File.Copy(configFile, backupFile, true);
                        InfoDialog.ShowDialog(Splash, "Grindstone: Old Configuration Backed Up", "If the repair caused unacceptable data loss, a back-up made before the repair may be found here: " + backupFile);
                    }
                }
                if (RemovableExecution)
                    Config.WindowSettings.Clear();
                // Load statistics identifier
                if (Config.StatIdentifier == 0)
                {
                    Splash.ChangeStatus("Generating usage statistics identifier");
                    Random rnd = new Random();
                    // A zero identifier is replaced with a random value, scaled from NextDouble
                    // across the positive long range.
                    Config.StatIdentifier = (long)(rnd.NextDouble() * Int64.MaxValue);
                }
                // Write update manifest
                if (Config.WriteLocalUpdateManifest && !RemovableExecution)
                {
                    Splash.ChangeStatus("Committing update manifest to disk");
                    Lib.SaveObject(Lib.ApplicationDataPath + "\\updatemanifest.xml", UpdateManifest, false);
                }
                // Import campaing ID from file
                string campaignFile = System.IO.Path.Combine(Lib.ApplicationDataPath, "campaign.dat");
                // The campaign file is used once: a whole number in it is stored as CampaignId,
                // and the file is then deleted whether or not it parsed.
                if (System.IO.File.Exists(campaignFile))
                {
                    StreamReader reader = null;
                    try
                    {
                        reader = new StreamReader(campaignFile);
                        int campaignId;
                        if (Int32.TryParse(reader.ReadToEnd(), out campaignId))
                            Config.CampaignId = campaignId;
                    }
                    finally { if (reader != null) reader.Dispose(); }
                    System.IO.File.Delete(campaignFile);
                }
                // Create background save
                Splash.ChangeStatus("Calibrating background save");
                // Services are created in a fixed order. The three monitors are started with
                // Activate(100) before the away handler is attached and before Timing exists, and
                // the calibrated services follow, with the proxy configured before the update
                // check is calibrated.
                BackgroundSave = new BackgroundSave();
                BackgroundSave.Calibrate();
                // Initialize focus monitor
                Splash.ChangeStatus("Initializing background focus monitor");
                BackgroundFocusMonitor = new BackgroundFocusMonitor();
                BackgroundFocusMonitor.Activate(100);
                // Initialize full screen monitor
                Splash.ChangeStatus("Initializing background full screen monitor");
                BackgroundFullScreenMonitor = new BackgroundFullScreenMonitor();
                BackgroundFullScreenMonitor.Activate(100);
                // Initialize user activity monitor
                Splash.ChangeStatus("Initializing background user activity monitor");
                BackgroundUserActivityMonitor = new BackgroundUserActivityMonitor();
                BackgroundUserActivityMonitor.Activate(100);
                // Connect user reurned event to away modal
                Splash.ChangeStatus("Initializing away detection");
                // The handler is attached only after the monitor is active; the restart path in
                // Shutdown detaches it from the old monitor.
                BackgroundUserActivityMonitor.UserReturned += BackgroundUserActivityMonitor_UserReturned;
                // Create timing
                Splash.ChangeStatus("Initializing timing system");
                Timing = new Timing();
                // Create background productivity prodding
                Splash.ChangeStatus("Calibrating productivity prodding");
                BackgroundProductivityProdding = new BackgroundProductivityProdding();
                BackgroundProductivityProdding.Calibrate();
                // Create background work-a-holic deterrent
                Splash.ChangeStatus("Calibrating work-a-holic deterrent");
                BackgroundWorkaholicDeterrent = new BackgroundWorkaholicDeterrent();
                BackgroundWorkaholicDeterrent.Calibrate();
                // Create background task alert system
                Splash.ChangeStatus("Calibrating task alert system");
                BackgroundTaskAlertSystem = new BackgroundTaskAlertSystem();
                BackgroundTaskAlertSystem.Calibrate();
                // Reconnect task field change interlocks
                Splash.ChangeStatus("Establishing task field change interlocks");
                // Turns back on the field-change events that the restart path in Shutdown switches
                // off.
                Task.RaiseFieldChangedEvent = true;
                // Configure proxy
                Splash.ChangeStatus("Configuring proxy settings");
                ConfigureGlobalProxy();
                // Create background update check
                Splash.ChangeStatus("Calibrating background update checks");
                BackgroundUpdateCheck = new BackgroundUpdateCheck();
                BackgroundUpdateCheck.Calibrate();
                // Create background backup
                Splash.ChangeStatus("Calibrating automatic backup");
                BackgroundBackup = new BackgroundBackup();
                BackgroundBackup.Calibrate();
                // Create background Task Force synchronizer
                Splash.ChangeStatus("Activating Task Force synchronizer");
                BackgroundCaltevanUpdate = new BackgroundCaltevanUpdate();
                BackgroundCaltevanUpdate.Calibrate(true);
                // Create background removable drive monitor
                Splash.ChangeStatus("Calibrating background removable drive monitor");
                BackgroundRemovableDriveMonitor = new BackgroundRemovableDriveMonitor();
                BackgroundRemovableDriveMonitor.Calibrate();
                // Create break time
                Splash.ChangeStatus("Calibrating break time");
                BackgroundBreakTime = new BackgroundBreakTime();
                BackgroundBreakTime.Calibrate();
                // Restore task Focuses
                Splash.ChangeStatus("Restoring task focus parameters");
                Config.GetFocuses();
                // Register timing hot key
                Splash.ChangeStatus("Registering timing global hot key");
                Splash.SetGlobalHotKey();
                // Startup complete
                IPCResponse = true;
                Splash.ChangeStatus("Startup complete");
                // Welcome to new version
                if (!RemovableExecution)
                    if (!string.IsNullOrEmpty(UpdateInfoUrl))
                        Lib.ShellExecuteOpen(UpdateInfoUrl);
            }
            catch (Exception ex)
            {
                FatalErrorDialog.ShowDialog(ex);
            }
            finally
            {
                // Skipped when a restart is already under way, because Shutdown builds a new
                // instance that runs its own startup.
                if (!ReinitializeInstance)
                    Splash.Invoke((MethodInvoker)delegate { CompleteStartup(); });
            }
        }
        #region Events: System Session Ending
        /// <summary>
        /// On major version 6 and later, the session end is cancelled and Shutdown runs on a new
        /// thread, after which the process is killed; on earlier versions, Shutdown runs directly
        /// inside the handler.
        /// </summary>
        private static void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Shutdown gracefully only on Windows Vista & later
            if (Environment.OSVersion.Version.Major >= 6)
            {
                e.Cancel = true;
                new Thread(delegate()
                {
                    Shutdown();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }).Start();
            }
            else
                Shutdown();
        }
        #endregion
        /// <summary>
        /// Opens a fixed link through the shell; the new-user notification in CompleteStartup calls
        /// it from its action button.
        /// </summary>
        public static void WatchTutorialVideos()
        {
            Lib.ShellExecuteOpen("http://www.youtube.com/watch?v=5w6ZzipVo6k&feature=PlayList&p=274B1AA96A1E038E&index=0&playnext=1");
        }
        #endregion
        #endregion

        /// <summary>
        /// Set to false at the start of StartupThread and to true once all services exist.
        /// </summary>
        public static bool IPCResponse = false;
    }
}
