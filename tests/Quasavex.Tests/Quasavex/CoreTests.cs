/*
 * Exercises the program's static core against a private temporary data folder. The constructor
 * points Lib.ApplicationDataPath at that folder and installs a fresh Core.Config; Dispose restores
 * both and deletes the folder. Tests cover timing and its events, the autopilot, discarding short
 * time, saving, restoring a damaged configuration from backups, the background save and away
 * monitors, and the single-instance IPC channel. Private members of Core are reached by
 * reflection. Tests that replace Core.Timing or Core.Splash put them back in finally blocks. The
 * "Core" collection keeps these tests from running at the same time as others that share this
 * static state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The program's core: timing, saving and loading, the recovery of a damaged configuration, the
    /// background services and the single-instance channel. Each test works in its own data folder.
    /// </summary>
    [Collection("Core")]
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives every test instance its own folder, apart from other runs and
        /// from leftovers.
        /// </summary>
        readonly string dataPath = Path.Combine(Path.GetTempPath(), "quasavex-core-" + Guid.NewGuid().ToString("N"));
        readonly string savedDataPath = Lib.ApplicationDataPath;
        readonly Config savedConfig = Core.Config;

        public CoreTests()
        {
            Directory.CreateDirectory(dataPath);
            Lib.ApplicationDataPath = dataPath;
            Core.Config = new Config();
        }

        public void Dispose()
        {
            Core.Config = savedConfig;
            Lib.ApplicationDataPath = savedDataPath;
            Directory.Delete(dataPath, true);
        }

        /// <summary>
        /// Adds to the active profile of whatever Core.Config is current, so it must run after the
        /// constructor has replaced the Config.
        /// </summary>
        static Task AddTask(string name)
        {
            var task = new Task { Name = name };
            Core.Config.GetActiveProfile().Tasks.Add(task);
            return task;
        }

        [Fact]
        public void TimingAddsATimeToTheTaskAndRaisesItsEvents()
        {
            var task = AddTask("Write report");
            var timing = new Timing();
            var events = new List<string>();
            timing.TimeCreated += (s, e) => { lock (events) events.Add("created"); };
            timing.Start += (s, e) => { lock (events) events.Add("start"); };
            // Tick can fire many times during the wait, so only its first occurrence is recorded,
            // which keeps the expected sequence fixed. Every handler locks the list because the
            // test reads it under the same lock.
            timing.Tick += (s, e) => { lock (events) if (!events.Contains("tick")) events.Add("tick"); };
            timing.Stop += (s, e) => { lock (events) events.Add("stop " + e.Task.Name); };

            timing.StartTiming(task.GetProfile(), task);
            Assert.True(timing.IsTiming);
            // StartTiming adds the running Time to the task at once, not only when the timing
            // stops.
            Assert.Same(timing.Time, Assert.Single(task.Time));
            // A 1.5 second wait lets at least one tick happen and gives a duration of a second or
            // more.
            Thread.Sleep(1500);
            timing.StopTiming();

            Assert.False(timing.IsTiming);
            Assert.Same(task, timing.LastTask);
            Assert.True(task.Time[0].Duration >= TimeSpan.FromSeconds(1));
            lock (events)
                Assert.Equal(new[] { "created", "start", "tick", "stop Write report" }, events);
            // Stopping also lists the task among the recently timed tasks.
            Assert.Contains(task, Core.RecentlyTimedTasks.Values);
        }

        [Fact]
        public void AutopilotTimesTheFocusedProgramsTaskUntilDisengaged()
        {
            var savedTiming = Core.Timing;
            // The autopilot works through the shared Core.Timing, so a fresh instance is swapped
            // in and the original is restored in finally.
            Core.Timing = new Timing();
            try
            {
                using (var form = new Form { Text = "Autopilot" })
                {
                    form.Show();
                    Application.DoEvents();
                    // The form is made the foreground window so that the focused program is this
                    // test process.
                    Core.SetForegroundWindow(form.Handle);
                    var monitor = new BackgroundFocusMonitor();

                    Assert.True(monitor.EngageAutoPilot(true));

                    Assert.True(Core.Timing.IsTiming);
                    // The timed task's Process is this process's name, which shows the task was
                    // chosen from the focused program.
                    Assert.Equal(Process.GetCurrentProcess().ProcessName, Core.Timing.Task.Process);
                    monitor.DisengageAutoPilot();
                    Assert.False(Core.Timing.IsTiming);
                }
            }
            finally { Core.Timing = savedTiming; }
        }

        [Fact]
        public void ShortTimeIsDiscardedUnlessKeptToResume()
        {
            // With a one-minute threshold, the near-instant runs below count as short time.
            Core.Config.AutomaticallyDiscardTime = TimeSpan.FromMinutes(1);
            var task = AddTask("Call");
            var timing = new Timing();
            Time deleted = null;
            timing.TimeDeleted += (s, e) => deleted = e.Time;

            timing.StartTiming(task.GetProfile(), task);
            var time = timing.Time;
            // This stop keeps the short entry on the task. Passing that entry back to StartTiming
            // then resumes it instead of adding a second Time.
            timing.StopTiming(false, true);
            Assert.Same(time, Assert.Single(task.Time));

            timing.StartTiming(task.GetProfile(), task, time);
            Assert.Same(time, timing.Time);
            Assert.Single(task.Time);
            // A plain stop applies the discard rule: the entry leaves the task, and TimeDeleted
            // reports that same object.
            timing.StopTiming();
            Assert.Empty(task.Time);
            Assert.Same(time, deleted);
        }

        [Fact]
        public void SaveConfigWritesTheConfigurationThatLoadsBack()
        {
            AddTask("Saved task");
            Core.SaveConfig();

            // Only the XML file has the gsc2 extension; the binary image is written beside it
            // under a name that carries the build number.
            Assert.Equal(new[] { "config.gsc2" }, Directory.GetFiles(dataPath, "*.gsc2").Select(Path.GetFileName));
            var loaded = (Config)Lib.LoadObject(Path.Combine(dataPath, "config.gsc2"), typeof(Config));
            Assert.Contains(loaded.Profiles.SelectMany(p => p.Tasks), t => t.Name == "Saved task");
            Assert.False(loaded.NewUser);
            var image = (Config)Lib.LoadBinaryObject(Path.Combine(dataPath, "config." + Lib.BuildNumber + ".gsc2bin"));
            Assert.Contains(image.Profiles.SelectMany(p => p.Tasks), t => t.Name == "Saved task");
        }

        [Fact]
        public void DamagedConfigurationIsReplacedByTheNewestBackup()
        {
            var backup = new Config();
            backup.GetActiveProfile().Tasks.Add(new Task { Name = "From backup" });
            // The older backup is an empty Config backdated a day, and only the newer one holds
            // the marker task. The restored file's content therefore shows which backup was
            // chosen.
            string older = Path.Combine(dataPath, "older.gcb"), newer = Path.Combine(dataPath, "newer.gcb");
            Lib.SaveObject(older, new Config());
            File.SetLastWriteTime(older, DateTime.Now.AddDays(-1));
            Lib.SaveObject(newer, backup);
            // XML cut off mid-document, so it cannot be parsed as a Config.
            File.WriteAllText(Path.Combine(dataPath, "config.gsc2"), "<?xml version=\"1.0\"?><Config><Profiles>");
            Core.Config = null;
            // Startup stops after the restore and asks for a reinitialisation; with
            // ReinitializeInstance set, it leaves the UI alone.
            Core.ReinitializeInstance = true;
            // Startup's dialogs are shown through the splash. Reading Handle creates its window on
            // this thread, which pumps messages below.
            Core.Splash = new Splash();
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            try
            {
                var handle = Core.Splash.Handle;
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                // Yes to "restore the most recent automatic backup?".
                answer.Tick += delegate
                {
                    // ToArray takes a snapshot, because answering a dialog can close it and change
                    // OpenForms during the loop.
                    foreach (var dialog in Application.OpenForms.OfType<WarningDialog>().ToArray())
                        dialog.DialogResult = DialogResult.OK;
                };
                answer.Start();
                // StartupThread is private, so it is invoked by reflection on its own thread while
                // this thread keeps the splash and the answering timer running.
                var startup = new Thread(() => typeof(Core).GetMethod("StartupThread", flags).Invoke(null, null));
                startup.Start();
                var until = DateTime.Now.AddSeconds(60);
                // Polls for up to 60 seconds; DoEvents keeps the timer ticking and the dialogs
                // responsive.
                while (startup.IsAlive && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                answer.Dispose();

                Assert.False(startup.IsAlive);
                // Startup ended by setting its private flag to request a reinitialisation instead
                // of carrying on.
                Assert.True((bool)typeof(Core).GetField("ReinitializeInstanceDuringStartup", flags).GetValue(null));
                // config.gsc2 now holds exactly the newer backup's text.
                Assert.Equal(File.ReadAllText(newer), File.ReadAllText(Path.Combine(dataPath, "config.gsc2")));
            }
            finally
            {
                // Private static state is reset by reflection, so later tests find no pending
                // reinitialisation and a restore index of 0.
                typeof(Core).GetField("ReinitializeInstanceDuringStartup", flags).SetValue(null, false);
                typeof(Core).GetField("AutoBackupRestoreIndex", flags).SetValue(null, 0);
                Core.ReinitializeInstance = false;
                Core.Splash.Dispose();
                Core.Splash = null;
            }
        }

        [Fact]
        public void BackgroundSaveTriggersASaveOnItsOwnThread()
        {
            Core.Config.BackgroundSave = true;
            // A very small interval, so the first save falls well inside the ten-second wait
            // below.
            Core.Config.BackgroundSaveInterval = 0.002;
            var save = new BackgroundSave();
            // Calibrate starts the service with the settings above; Deactivate in finally stops it
            // even if the file never appears.
            save.Calibrate();
            try
            {
                var until = DateTime.Now.AddSeconds(10);
                while (!File.Exists(Path.Combine(dataPath, "config.gsc2")) && DateTime.Now < until)
                    Thread.Sleep(20);
                Assert.True(File.Exists(Path.Combine(dataPath, "config.gsc2")));
            }
            finally { save.Deactivate(); }
            Assert.False(save.Active);
        }

        [Fact]
        public void ReturnAfterTheAwayDurationIsReportedWithTheWholeAbsence()
        {
            // A small away duration that the 700 ms pauses below exceed.
            Core.Config.AwayDetectionDuration = 0.005;
            var monitor = new BackgroundUserActivityMonitor();
            var reported = new List<TimeSpan>();
            // The first return is left unhandled, so the second reports the absence from its start.
            monitor.UserReturned += (s, e) => { reported.Add(e.TimeAway); e.Succeeded = reported.Count > 1; };
            Action away = () => { Thread.Sleep(700); monitor.Trigger(); };
            // xdotool moves the pointer by one pixel to create real input on the X display;
            // Trigger then samples activity.
            Action back = () => { Process.Start("xdotool", "mousemove_relative -- 1 1").WaitForExit(); Thread.Sleep(100); monitor.Trigger(); };

            // The first return follows no absence, so nothing is reported.
            back();
            Assert.Empty(reported);
            away();
            back();
            away();
            back();

            Assert.Equal(2, reported.Count);
            Assert.True(reported[0] >= TimeSpan.FromSeconds(0.5));
            // The second report covers both 700 ms pauses, so it is at least half a second longer
            // than the first.
            Assert.True(reported[1] >= reported[0] + TimeSpan.FromSeconds(0.5));
        }

        [Fact]
        public void SecondInstanceFindsTheRunningOneOverTheIpcChannel()
        {
            var create = typeof(Core).GetMethod("CreateApiIpcChannel", BindingFlags.NonPublic | BindingFlags.Static);
            // The session number comes from this process's id, so separate test processes use
            // different channels.
            uint session = (uint)(90000 + Process.GetCurrentProcess().Id);
            var channel = (IpcChannel)create.Invoke(null, new object[] { session });
            ChannelServices.RegisterChannel(channel);
            try
            {
                // SingleCall creates a new CoreAccess for each remote call.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(CoreAccess), "Core Access", WellKnownObjectMode.SingleCall);
                // The port is taken: this is how Main knows another instance is running.
                var taken = Assert.Throws<TargetInvocationException>(() => create.Invoke(null, new object[] { session }));
                Assert.IsType<RemotingException>(taken.InnerException);

                var running = (QuasavexIPC.ICoreAccess)Activator.GetObject(typeof(QuasavexIPC.ICoreAccess), channel.GetUrlsForUri("Core Access").First(url => url.StartsWith("ipc://")));
                Core.IPCResponse = false;
                running.ShowTaskList();
                // Before startup has completed, the running instance refuses to exit.
                Assert.False(running.Exit());
            }
            finally { ChannelServices.UnregisterChannel(channel); }
        }
    }
}
