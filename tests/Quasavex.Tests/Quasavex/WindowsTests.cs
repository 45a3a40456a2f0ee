/*
 * Drives the stopwatch, away dialog, gap detector, options and profile dialogs against shared Core
 * state that is rebuilt for each test: a temporary data folder, a fresh Config and a Work profile
 * holding Coding and Meeting. Private controls and handlers are reached by reflection through
 * Field and Call. Modal dialogs are answered by WhenShown, which must be armed before the blocking
 * call so that its timer fires from inside that dialog's message loop. Dispose stops timing and
 * deletes the data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The Stopwatch, away dialog, gap detector, Options and profile dialog, driven through their
    /// own code under xvfb. Modal dialogs are answered by a timer that finds the open window.
    /// </summary>
    [Collection("Core")]
    public class WindowsTests : IDisposable
    {
        /// <summary>
        /// These are rebuilt for every test, because xUnit creates a new instance per test; tests
        /// add time segments to these tasks directly.
        /// </summary>
        private readonly Profile Work;
        private readonly Task Coding, Meeting;

        /// <summary>
        /// Runs once for the whole class, not once per test.
        /// </summary>
        static WindowsTests()
        {
            GraphicsCache.LoadFromDisk();
        }

        public WindowsTests()
        {
            // The font collection is process-wide, so only the first test that finds it missing
            // loads it, adding every TTF file from the Fonts folder beside the binaries.
            if (Core.Fonts == null)
            {
                Core.Fonts = new System.Drawing.Text.PrivateFontCollection();
                foreach (var font in Directory.GetFiles(Path.Combine(Lib.ApplicationBinariesPath, "Fonts"), "*.TTF"))
                    Core.Fonts.AddFontFile(font);
            }
            // Each test gets its own folder, so files saved by one test cannot be seen by another;
            // Dispose deletes it.
            Lib.ApplicationDataPath = Path.Combine(Path.GetTempPath(), "windows-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Lib.ApplicationDataPath);
            // A new Config for each test keeps settings that one test changes, such as the gap
            // window, the display mode or presets, from carrying into the next test.
            Core.Config = new Config { NotePrompt = 0, AutomaticallyDiscardTime = TimeSpan.Zero, AutomaticallyCheckForUpdates = false, ShowStopwatchWhileTiming = false };
            Work = Profile.CreateWithDefaults("Work");
            Work.Tasks.Add(Coding = new Task { Name = "Coding" });
            Work.Tasks.Add(Meeting = new Task { Name = "Meeting" });
            Core.Config.Profiles = new List<Profile> { Work };
            Core.ResourceDamage = false;
            // The timing object and the background monitors are recreated so that each test starts
            // from their initial state.
            Core.Timing = new Timing();
            Core.BackgroundFocusMonitor = new BackgroundFocusMonitor();
            Core.BackgroundFullScreenMonitor = new BackgroundFullScreenMonitor();
            Core.BackgroundBreakTime = new BackgroundBreakTime();
            // Clears the suppression that NeverAgainTodaySuppressesTheDialogUntilMidnight sets
            // until tomorrow's midnight; otherwise later away tests would get no dialog to answer.
            AwayDialog.NoNag = null;
        }

        public void Dispose()
        {
            // Called unconditionally, to stop whatever a test left running.
            Core.Timing.StopTiming();
            // An IOException is ignored, so a file that is still held open does not fail a test
            // whose asserts have already passed.
            try { Directory.Delete(Lib.ApplicationDataPath, true); } catch (IOException) { }
        }

        #region Helpers

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// call then throws a NullReferenceException, which surfaces as a test error.
        /// </summary>
        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Invokes a private instance method; args must match its parameters, for example (sender,
        /// EventArgs) for the click handlers.
        /// </summary>
        private static void Call(object form, string method, params object[] args) =>
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

        /// <summary>
        /// Runs the answer on the first visible window of type T that the modal call opens.
        /// </summary>
        private static void WhenShown<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so while a modal loop runs, this
            // handler can find and drive the dialog; the test stays blocked in the modal call
            // until the dialog closes.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms count. The optional filter separates forms of the same type,
                // as with the file dialog in ManualBackupSavesTheConfiguration, where every open
                // form is a Form.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null) return;
                // The timer is stopped before answer runs, because answer may open a nested modal
                // dialog, and during that dialog the timer could tick again.
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// PerformClick runs the button's own Click handler, so the dialog's result and closing
        /// logic run as they would for a real click.
        /// </summary>
        private static void Click(Form form, string button) => Field<Button>(form, button).PerformClick();

        /// <summary>
        /// Adds a closed segment straight to the task's list, without going through Timing.
        /// </summary>
        private static Time Segment(Task task, DateTime start, DateTime end)
        {
            var time = new Time { StartTime = start, EndTime = end };
            task.Time.Add(time);
            return time;
        }

        /// <summary>
        /// Allows five seconds either side, for asserts against DateTime.Now taken while a dialog
        /// was running.
        /// </summary>
        private static void AssertNear(DateTime expected, DateTime actual) =>
            Assert.InRange(actual, expected.AddSeconds(-5), expected.AddSeconds(5));

        #endregion

        #region Gap detector

        /// <summary>
        /// Opens the gap detector on the current Config and returns the gaps it lists, oldest first.
        /// </summary>
        private static List<Time> FindGaps()
        {
            // Polls up to 100 times at 20 ms for the list to fill, since the gaps may appear after
            // Show returns; a test that expects no gaps therefore waits the full two seconds.
            using (var detector = new GapDetector())
            {
                detector.Show();
                var list = Field<ListView>(detector, "gaps");
                for (var i = 0; i < 100 && list.Items.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                // Each item's Tag holds the gap's Time; the list is reversed to put the oldest
                // first, so the detector shows the newest at the top.
                return list.Items.Cast<ListViewItem>().Select(item => (Time)item.Tag).Reverse().ToList();
            }
        }

        /// <summary>
        /// A Monday, which anchors the weekday-dependent gap tests.
        /// </summary>
        private static readonly DateTime Monday = new DateTime(2024, 3, 4);

        [Fact]
        public void GapsLieBetweenMergedSegments()
        {
            // Coding 9-10 overlaps Meeting 9:30-11, and Coding 11-12 touches it, so they merge
            // into 9-12; Meeting 13-14 then leaves 12-13 as the only uncovered span, and with no
            // daily window set, nothing before 9 or after 14 is listed.
            Segment(Coding, Monday.AddHours(9), Monday.AddHours(10));
            Segment(Meeting, Monday.AddHours(9.5), Monday.AddHours(11));
            Segment(Coding, Monday.AddHours(11), Monday.AddHours(12));
            Segment(Meeting, Monday.AddHours(13), Monday.AddHours(14));
            var gaps = FindGaps();
            var gap = Assert.Single(gaps);
            Assert.Equal(Monday.AddHours(12), gap.StartTime);
            Assert.Equal(Monday.AddHours(13), gap.EndTime);
        }

        [Fact]
        public void UncheckedWeekdaysAndTheDailyWindowBlockGaps()
        {
            // Friday 9-10 and 16-17, Saturday 10-11, Monday 9-10: the weekend is unchecked, so the
            // Saturday time hides no gap, and every gap is cut to the window 08:00-18:00.
            var friday = Monday.AddDays(-3);
            Segment(Coding, friday.AddHours(9), friday.AddHours(10));
            Segment(Coding, friday.AddHours(16), friday.AddHours(17));
            Segment(Coding, friday.AddDays(1).AddHours(10), friday.AddDays(1).AddHours(11));
            Segment(Coding, Monday.AddHours(9), Monday.AddHours(10));
            // The window clips gaps within a day, and it also adds the stretch from its start to
            // the first segment and from the last segment to its end, as with Fri 08:00-09:00 and
            // Mon 10:00-18:00.
            Core.Config.GapDetectorStarting = TimeSpan.FromHours(8);
            Core.Config.GapDetectorEnding = TimeSpan.FromHours(18);
            // The window opens the same under a culture that reads no English dates.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-SA");
            List<Time> found;
            try { found = FindGaps(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            // Formatting happens after the culture is restored, so the expected strings assume
            // English day names in the test's own culture.
            var gaps = found.Select(g => g.StartTime.ToString("ddd HH:mm") + "-" + g.EndTime.ToString("ddd HH:mm")).ToArray();
            // Friday 18:00 to Monday 08:00 produces nothing, even though the Saturday segment lies
            // inside it.
            Assert.Equal(new[] { "Fri 08:00-Fri 09:00", "Fri 10:00-Fri 16:00", "Fri 17:00-Fri 18:00", "Mon 08:00-Mon 09:00", "Mon 10:00-Mon 18:00" }, gaps);
        }

        [Fact]
        public void LengthFiltersDropShortAndLongGaps()
        {
            // The gaps are 10:00-10:05 (5 min), 11-12 (1 h) and 13-16 (3 h); the 10-minute lower
            // limit drops the first and the 2-hour upper limit drops the last.
            Segment(Coding, Monday.AddHours(9), Monday.AddHours(10));
            Segment(Coding, Monday.AddHours(10).AddMinutes(5), Monday.AddHours(11));
            Segment(Coding, Monday.AddHours(12), Monday.AddHours(13));
            Segment(Coding, Monday.AddHours(16), Monday.AddHours(17));
            Core.Config.GapDetectorLessThan = TimeSpan.FromMinutes(10);
            Core.Config.GapDetectorMoreThan = TimeSpan.FromHours(2);
            var gap = Assert.Single(FindGaps());
            Assert.Equal(TimeSpan.FromHours(1), gap.Duration);
        }

        [Fact]
        public void SelectedGapsAreAssignedToTheChosenTask()
        {
            // Leaves one gap, 10-11, between the two segments.
            Segment(Coding, Monday.AddHours(9), Monday.AddHours(10));
            Segment(Coding, Monday.AddHours(11), Monday.AddHours(12));
            using (var detector = new GapDetector())
            {
                detector.Show();
                var list = Field<ListView>(detector, "gaps");
                for (var i = 0; i < 100 && list.Items.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                // The selection tells the assign button which gaps to act on.
                list.Items[0].Selected = true;
                // The task chosen last is offered again, so OK takes it.
                detector.LastTask = Meeting;
                // Armed before the click, because assignTime opens the task chooser modally and
                // would block this thread.
                WhenShown<SelectTaskDialog>(dialog => Click(dialog, "ok"));
                Click(detector, "assignTime");
                // Gaps that have been assigned are removed from the list.
                Assert.Empty(list.Items);
            }
            // The gap becomes one new segment on Meeting with exactly the gap's bounds.
            var assigned = Assert.Single(Meeting.Time);
            Assert.Equal(Monday.AddHours(10), assigned.StartTime);
            Assert.Equal(Monday.AddHours(11), assigned.EndTime);
        }

        #endregion

        #region Away dialog

        /// <summary>
        /// Times Coding from two hours ago and answers the away dialog for 30 minutes away.
        /// </summary>
        private bool AwayFromCoding(Action<AwayDialog> answer)
        {
            // Backdating the start makes the running segment two hours long, so that cutting 30
            // minutes from its end still leaves a positive span.
            Core.Timing.StartTiming(Work, Coding);
            Core.Timing.Time.StartTime = DateTime.Now.AddHours(-2);
            // Armed before the blocking call; the answer runs inside the away dialog's modal loop.
            WhenShown(answer);
            // The tests expect true when the dialog is answered with OK and false when it times
            // out.
            return AwayDialog.ShowAwayDialog(TimeSpan.FromMinutes(30));
        }

        [Fact]
        public void AwayTimeSavedToAnotherTaskIsCutFromTheTimedSegmentAndResumed()
        {
            // awaySave with Meeting moves the last 30 minutes to Meeting, and resumeAway continues
            // timing that moved segment rather than Coding.
            var result = AwayFromCoding(dialog =>
            {
                Field<RadioButton>(dialog, "awaySave").Checked = true;
                Field<ComboBox>(dialog, "awayTask").SelectedItem = Meeting;
                Field<RadioButton>(dialog, "resumeAway").Checked = true;
                Click(dialog, "ok");
            });
            Assert.True(result);
            // Coding's segment now ends where the away period began, about 30 minutes ago.
            AssertNear(DateTime.Now.AddMinutes(-30), Coding.Time[0].EndTime);
            var away = Assert.Single(Meeting.Time);
            AssertNear(DateTime.Now.AddMinutes(-30), away.StartTime);
            Assert.Same(Meeting, Core.Timing.Task);
            // Timing continues on the away segment itself, not on a new one.
            Assert.Same(away, Core.Timing.Time);
        }

        [Fact]
        public void DiscardedAwayTimeIsCutFromTheTimedSegment()
        {
            var result = AwayFromCoding(dialog =>
            {
                // Discard drops the 30 minutes without creating time anywhere else, and resumeNot
                // leaves timing stopped.
                Field<RadioButton>(dialog, "awayDiscard").Checked = true;
                Field<RadioButton>(dialog, "resumeNot").Checked = true;
                Click(dialog, "ok");
            });
            Assert.True(result);
            Assert.False(Core.Timing.IsTiming);
            var segment = Assert.Single(Coding.Time);
            AssertNear(DateTime.Now.AddMinutes(-30), segment.EndTime);
            Assert.Empty(Meeting.Time);
        }

        [Fact]
        public void NeverAgainTodaySuppressesTheDialogUntilMidnight()
        {
            var result = AwayFromCoding(dialog =>
            {
                // neverAgain sets NoNag to the next midnight while leaving away detection on, so
                // only today's prompts stop.
                Field<CheckBox>(dialog, "neverAgain").Checked = true;
                Click(dialog, "ok");
            });
            Assert.True(result);
            Assert.Equal(DateTime.Today.AddDays(1), AwayDialog.NoNag);
            Assert.True(Core.Config.AwayDetection);
            Assert.Same(Coding, Core.Timing.Task);
            // Suppressed: no dialog opens, and timing carries on.
            Assert.True(AwayDialog.ShowAwayDialog(TimeSpan.FromMinutes(30)));
            // Still a single segment: the suppressed call neither cut nor split Coding's time.
            Assert.Single(Coding.Time);
        }

        [Fact]
        public void UnansweredDialogTimesOutAndResumesTiming()
        {
            var result = AwayFromCoding(dialog =>
            {
                // The answer presses nothing; it only shrinks the five-minute reset timer to 50
                // ms, so the dialog closes by itself quickly.
                var timer = Field<Timer>(dialog, "resetTimer");
                Assert.Equal(5 * 60 * 1000, timer.Interval);
                Assert.True(timer.Enabled);
                timer.Interval = 50;
            });
            // A timed-out dialog returns false and leaves the running segment untouched: there is
            // still one segment, and it is still the current one.
            Assert.False(result);
            Assert.Same(Coding, Core.Timing.Task);
            Assert.Single(Coding.Time);
            Assert.Same(Coding.Time[0], Core.Timing.Time);
        }

        #endregion

        #region Profile dialog

        [Fact]
        public void RenamedAndDeletedCustomFieldsCascadeToTasksColumnsAndViews()
        {
            // Sets up every place that refers to a custom field name: the field list, the task's
            // values, the columns, the group and sort columns, and a saved view.
            Work.CustomFields.Add(new CustomField { Name = "Client" });
            Work.CustomFields.Add(new CustomField { Name = "Ticket" });
            Coding.CustomValues["Client"] = "Initech";
            Coding.CustomValues["Ticket"] = "42";
            Work.Columns.Add(new Column { Name = "Client" });
            Work.Columns.Add(new Column { Name = "Ticket" });
            Work.GroupColumn = "Client";
            Work.SortColumn = "Ticket";
            // The view is saved before the dialog opens, so the test can check that renames and
            // deletions also reach stored views.
            var view = Work.SaveView("Mine", false);
            WhenShown<ProfileDialog>(dialog =>
            {
                var items = Field<ListView>(dialog, "customFields").Items;
                var client = items.Cast<ListViewItem>().Single(i => i.Text == "Client");
                ((RevisedOriginal<CustomField>)client.Tag).Revised.Name = "Customer";
                items.Remove(items.Cast<ListViewItem>().Single(i => i.Text == "Ticket"));
                Click(dialog, "ok");
            });
            Assert.True(ProfileDialog.ShowConfigureDialog(null, Work));
            // A rename moves the value under the new key, and the removal deletes Ticket's value,
            // column and references.
            Assert.Equal(new[] { "Customer" }, Work.CustomFields.Select(cf => cf.Name));
            Assert.Equal(new[] { "Customer" }, Coding.CustomValues.Keys);
            Assert.Equal("Initech", Coding.CustomValues["Customer"]);
            Assert.Contains(Work.Columns, c => c.Name == "Customer");
            Assert.DoesNotContain(Work.Columns, c => c.Name == "Ticket" || c.Name == "Client");
            Assert.Contains(view.Columns, c => c.Name == "Customer");
            Assert.DoesNotContain(view.Columns, c => c.Name == "Ticket" || c.Name == "Client");
            Assert.Equal("Customer", Work.GroupColumn);
            // A sort column whose field was removed falls back to Name, both on the profile and on
            // the view.
            Assert.Equal("Name", Work.SortColumn);
            Assert.Equal("Name", view.SortColumn);
        }

        [Fact]
        public void ModifiedCustomFieldRowShowsTheNewName()
        {
            Work.CustomFields.Add(new CustomField { Name = "Client" });
            WhenShown<ProfileDialog>(dialog =>
            {
                var list = Field<ListView>(dialog, "customFields");
                // Selecting the row gives modifyCustomField a field to edit.
                list.Items[0].Selected = true;
                // Armed inside the profile dialog's answer, so it fires in the field dialog's own
                // modal loop, which the click below starts.
                WhenShown<CustomFieldDialog>(fieldDialog =>
                {
                    Field<TextBox>(fieldDialog, "name").Text = "Customer";
                    Click(fieldDialog, "ok");
                });
                Click(dialog, "modifyCustomField");
                // The row text updates at once, while the profile dialog is still open.
                Assert.Equal("Customer", list.Items[0].Text);
                Click(dialog, "ok");
            });
            Assert.True(ProfileDialog.ShowConfigureDialog(null, Work, ProfileDialog.StartingTab.CustomFields));
            Assert.Equal("Customer", Work.CustomFields.Single().Name);
        }

        [Fact]
        public void RenamedAndDeletedRatesCascadeToTasks()
        {
            Work.Rates.Add(new Rate { Name = "Standard", HourlyCharge = 50 });
            Work.Rates.Add(new Rate { Name = "Rush", HourlyCharge = 90 });
            // The task's rate differs from the rate's name in case and has a trailing space, yet
            // it still follows the rename to Normal.
            Coding.Rate = "standard ";
            Meeting.Rate = "Rush";
            WhenShown<ProfileDialog>(dialog =>
            {
                var items = Field<ListView>(dialog, "rates").Items;
                ((RevisedOriginal<Rate>)items.Cast<ListViewItem>().Single(i => i.Text == "Standard").Tag).Revised.Name = "Normal";
                items.Remove(items.Cast<ListViewItem>().Single(i => i.Text == "Rush"));
                Click(dialog, "ok");
            });
            Assert.True(ProfileDialog.ShowConfigureDialog(null, Work));
            Assert.Equal(new[] { "Normal" }, Work.Rates.Select(r => r.Name));
            Assert.Equal("Normal", Coding.Rate);
            // A task whose rate was deleted is left with no rate.
            Assert.Null(Meeting.Rate);
        }

        [Fact]
        public void NewProfileTakesTheTypedName()
        {
            WhenShown<ProfileDialog>(dialog =>
            {
                // Spaces around the typed name are trimmed, giving "Home".
                Field<TextBox>(dialog, "name").Text = "  Home ";
                Click(dialog, "ok");
            });
            // ShowNewDialog returns the created profile, not a bool.
            var profile = ProfileDialog.ShowNewDialog(null);
            Assert.Equal("Home", profile.Name);
        }

        #endregion

        #region Options

        /// <summary>
        /// Gives the options dialog every background service and a Splash; an existing Splash is
        /// reused when one is already set.
        /// </summary>
        private void ReadyForOptions()
        {
            Core.BackgroundSave = new BackgroundSave();
            Core.BackgroundBackup = new BackgroundBackup();
            Core.BackgroundCaltevanUpdate = new BackgroundCaltevanUpdate();
            Core.BackgroundProductivityProdding = new BackgroundProductivityProdding();
            Core.BackgroundWorkaholicDeterrent = new BackgroundWorkaholicDeterrent();
            Core.BackgroundTaskAlertSystem = new BackgroundTaskAlertSystem();
            Core.BackgroundUpdateCheck = new BackgroundUpdateCheck();
            Core.Splash = Core.Splash ?? new Splash();
        }

        [Fact]
        public void OptionsRoundTripThroughTheDialog()
        {
            ReadyForOptions();
            // These values are set without touching their controls, so they must come through the
            // dialog's load and OK unchanged.
            Core.Config.AwayDetectionDuration = 17;
            Core.Config.AutomaticTaskHideTime = new TimeSpan(2, 3, 4, 0);
            Core.Config.StopwatchTimeDisplayMode = StopwatchTimeDisplayMode.AllTimeToday;
            Core.Config.StopwatchOpacity = 0.85;
            Core.Config.EggTimerPresets.Add(new EggTimerPreset { Name = "Tea", Length = TimeSpan.FromMinutes(4), Alert = "Tea is ready" });
            WhenShown<OptionsDialog>(dialog =>
            {
                Field<CheckBox>(dialog, "workaholic").Checked = true;
                Field<NumericUpDown>(dialog, "workaholicHours").Value = 9;
                Click(dialog, "ok");
            });
            OptionsDialog.ShowOptionsDialog();
            Assert.Equal(17, Core.Config.AwayDetectionDuration);
            Assert.Equal(new TimeSpan(2, 3, 4, 0), Core.Config.AutomaticTaskHideTime);
            Assert.Equal(StopwatchTimeDisplayMode.AllTimeToday, Core.Config.StopwatchTimeDisplayMode);
            Assert.Equal(0.85, Core.Config.StopwatchOpacity, 2);
            var preset = Assert.Single(Core.Config.EggTimerPresets);
            Assert.Equal("Tea is ready", preset.Alert);
            Assert.Equal(TimeSpan.FromMinutes(4), preset.Length);
            Assert.True(Core.Config.WorkaholicDeterrent);
            // The hours control sets the Hours part of the deterrent time.
            Assert.Equal(9, Core.Config.WorkaholicDeterrentTime.Hours);
        }

        [Fact]
        public void ManualBackupSavesTheConfiguration()
        {
            ReadyForOptions();
            // Created inside the per-test data folder, so Dispose removes it.
            var file = Path.Combine(Lib.ApplicationDataPath, "manual.gcb");
            WhenShown<OptionsDialog>(dialog =>
            {
                // Mono's file dialog takes the preset name on its Save button.
                Field<SaveFileDialog>(dialog, "saveConfigurationBackupDialog").FileName = file;
                // The filter picks the framework's own file dialog rather than the options dialog,
                // which is also a Form.
                WhenShown<Form>(fileDialog =>
                {
                    // Armed before Save is pressed, so the information box that follows is closed
                    // from its own modal loop.
                    WhenShown<InfoDialog>(info => info.Close());
                    ((IButtonControl)fileDialog.AcceptButton).PerformClick();
                }, f => f.GetType().Namespace == "System.Windows.Forms");
                Field<TabControl>(dialog, "tabs").SelectedTab = Field<TabPage>(dialog, "backupTab");
                Click(dialog, "saveConfigurationBackup");
                // Cancel closes the options dialog; the backup was already written by the click
                // before it.
                Click(dialog, "cancel");
            });
            OptionsDialog.ShowOptionsDialog();
            // Loading the file back as a Config and finding the Work profile shows that the
            // current configuration was saved.
            Assert.Equal("Work", ((Config)Lib.LoadObject(file, typeof(Config))).Profiles.Single().Name);
        }

        [Fact]
        public void RunAtLogOnWritesAndRemovesTheRunValue()
        {
            ReadyForOptions();
            // This reads and writes the real per-user registry, so the finally block removes the
            // value whatever the outcome.
            const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            Func<object> value = () => { using (var key = Registry.CurrentUser.CreateSubKey(run)) return key.GetValue("Grindstone 2"); };
            try
            {
                WhenShown<OptionsDialog>(dialog =>
                {
                    Field<CheckBox>(dialog, "startGrindstoneWhenWindowsStarts").Checked = true;
                    Click(dialog, "ok");
                });
                OptionsDialog.ShowOptionsDialog();
                // The stored command is the executable path wrapped in quotes.
                Assert.Equal("\"" + Application.ExecutablePath + "\"", value());
                WhenShown<OptionsDialog>(dialog =>
                {
                    // When the dialog reopens, the box must reflect the value that was just
                    // written.
                    Assert.True(Field<CheckBox>(dialog, "startGrindstoneWhenWindowsStarts").Checked);
                    Field<CheckBox>(dialog, "startGrindstoneWhenWindowsStarts").Checked = false;
                    Click(dialog, "ok");
                });
                OptionsDialog.ShowOptionsDialog();
                Assert.Null(value());
            }
            finally
            {
                // Passing false means no exception is thrown when the value is already gone.
                using (var key = Registry.CurrentUser.CreateSubKey(run)) key.DeleteValue("Grindstone 2", false);
            }
        }

        #endregion

        #region Stopwatch

        [Fact]
        public void TypedTaskNameStartsTimingANewTask()
        {
            // Text typed into the task box that names no existing task creates a new task in Work
            // and times it.
            using (var stopwatch = new Stopwatch())
            {
                stopwatch.Show();
                var box = Field<ComboBox>(stopwatch, "task");
                box.Text = "Write report";
                Call(stopwatch, "start_Click", null, EventArgs.Empty);
                Assert.True(Core.Timing.IsTiming);
                Assert.Equal("Write report", Core.Timing.Task.Name);
                Assert.Contains(Core.Timing.Task, Work.Tasks);
                Call(stopwatch, "stop_Click", null, EventArgs.Empty);
                Assert.False(Core.Timing.IsTiming);
                // Start again resumes the task just stopped.
                Call(stopwatch, "start_Click", null, EventArgs.Empty);
                Assert.Equal("Write report", Core.Timing.Task.Name);
                // Three tasks: Coding, Meeting and the created one, because the restart did not
                // add a second copy.
                Assert.Equal(3, Work.Tasks.Count);
                Core.Timing.StopTiming();
                stopwatch.Close();
            }
        }

        [Fact]
        public void TypedNameOfAListedTaskTimesThatTask()
        {
            using (var stopwatch = new Stopwatch())
            {
                stopwatch.Show();
                // Activation lists the active profile's open tasks in the box.
                Call(stopwatch, "Stopwatch_Activated", stopwatch, EventArgs.Empty);
                // A name that matches a listed task reuses that task, so Work still has two tasks.
                Field<ComboBox>(stopwatch, "task").Text = "Coding";
                Call(stopwatch, "start_Click", null, EventArgs.Empty);
                Assert.Same(Coding, Core.Timing.Task);
                Assert.Equal(2, Work.Tasks.Count);
                Core.Timing.StopTiming();
                stopwatch.Close();
            }
        }

        [Fact]
        public void DroppedTextOrTaskListRowsStartTiming()
        {
            using (var stopwatch = new Stopwatch())
            {
                stopwatch.Show();
                // The trailing line break is trimmed from the dropped text, which then becomes the
                // new task's name.
                var text = new DataObject(DataFormats.Text, "Plan sprint\r\n");
                Call(stopwatch, "Stopwatch_DragDrop", stopwatch, new DragEventArgs(text, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal("Plan sprint", Core.Timing.Task.Name);
                // Dropped list rows carry their task in Tag, and timing switches to that task.
                var rows = new DataObject(new[] { new ListViewItem { Tag = Meeting } });
                Call(stopwatch, "Stopwatch_DragDrop", stopwatch, new DragEventArgs(rows, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
                Assert.Same(Meeting, Core.Timing.Task);
                Core.Timing.StopTiming();
                stopwatch.Close();
            }
        }

        [Fact]
        public void CountdownModesShowWhatIsLeft()
        {
            // Estimate 2 h minus 1.5 h already recorded minus a 45-minute current segment gives
            // -15 min, so the countdown shows an overrun.
            Coding.Estimate = TimeSpan.FromHours(2);
            Segment(Coding, DateTime.Now.AddHours(-3), DateTime.Now.AddHours(-1.5));
            Core.Config.StopwatchTimeDisplayMode = StopwatchTimeDisplayMode.CountdownTaskEstimate;
            Core.Config.StopwatchShowSeconds = false;
            using (var stopwatch = new Stopwatch())
            {
                stopwatch.Show();
                Core.Timing.StartTiming(Work, Coding);
                // Moves the start back so the current segment lasts exactly 45 minutes, whenever
                // the test runs.
                Core.Timing.Time.StartTime = Core.Timing.Time.EndTime.AddMinutes(-45);
                // Sums the stored time first, since the countdown subtracts it from the estimate.
                Call(stopwatch, "UpdateTimeSums");
                Call(stopwatch, "RefreshCurrentTime", Coding, Core.Timing.Time.Duration);
                // The expected text comes from the same formatter and has no seconds, matching
                // StopwatchShowSeconds.
                Assert.Equal(Lib.TimeSpanStringSansSeconds(TimeSpan.FromMinutes(-15)), Field<Label>(stopwatch, "currentTime").Text);
                Core.Timing.StopTiming();
                stopwatch.Close();
            }
        }

        #endregion
    }
}
