/*
 * Tests the global hot key end to end. The constructor puts a new Config with Q as the hot key, a
 * new Timing and a new Splash into the shared Core statics. The test registers the key through
 * Splash, and PressUntil sends super+q with xdotool, then pumps Windows Forms messages until the
 * expected timing state appears. Dispose unregisters id 1 from the Splash handle, stops any timing
 * and restores the saved Config and Timing for later tests in the Core collection.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The timing global hot key that Splash registers, pressed as a user would under Xvfb.
    /// </summary>
    [Collection("Core")]
    public class TrayTests : IDisposable
    {
        [DllImport("user32.dll")]
        static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Field initializers run before the constructor body replaces these, so the previous
        /// shared values are captured for Dispose to put back.
        /// </summary>
        readonly Config savedConfig = Core.Config;
        readonly Timing savedTiming = Core.Timing;

        public TrayTests()
        {
            Core.Config = new Config { GlobalHotKey = Keys.Q, ShowStopwatchWhileTiming = false };
            Core.Timing = new Timing();
            Core.Splash = new Splash();
        }

        public void Dispose()
        {
            UnregisterHotKey(Core.Splash.Handle, 1);
            Core.Splash.Dispose();
            Core.Splash = null;
            if (Core.Timing.IsTiming)
                Core.Timing.StopTiming();
            Core.Timing = savedTiming;
            Core.Config = savedConfig;
        }

        static bool PressUntil(Func<bool> done)
        {
            // WaitForExit only waits for xdotool to finish, not for the hot key message to arrive,
            // which is why the polling loop follows.
            Process.Start("xdotool", "key super+q").WaitForExit();
            // Polls every 20 ms for up to five seconds; DoEvents is what lets the Splash window
            // receive the hot key message on this thread.
            for (var until = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < until; Thread.Sleep(20))
                Application.DoEvents();
            // Checks once more after the loop, so a condition that becomes true right at the
            // deadline still counts.
            return done();
        }

        [Fact]
        public void HotKeyResumesTheLastTimedTaskAndThenStopsIt()
        {
            var task = new Task { Name = "Hot key" };
            Core.Config.GetActiveProfile().Tasks.Add(task);
            // Starting and then stopping leaves one segment and makes this the last timed task,
            // which is what the hot key resumes.
            Core.Timing.StartTiming(task.GetProfile(), task);
            Core.Timing.StopTiming();
            Core.Splash.SetGlobalHotKey();

            Assert.True(PressUntil(() => Core.Timing.IsTiming));
            Assert.Same(task, Core.Timing.Task);
            Assert.True(PressUntil(() => !Core.Timing.IsTiming));
            // One segment from the manual start and one from the hot key resume.
            Assert.Equal(2, task.Time.Count);
        }
    }
}
