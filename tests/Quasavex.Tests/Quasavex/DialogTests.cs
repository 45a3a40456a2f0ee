/*
 * Drives the small dialogs as a user would, under a virtual X display, through their static Show
 * methods, which run modal loops on the test thread. Drive starts a WinForms timer and then calls
 * the show action. On each tick the timer takes the newest visible form opened since the start; if
 * it differs from the form last handled, Drive records its title and hands it to the answer
 * callback. Answers reach private controls through Field and press buttons through Click. The
 * constructor installs a fresh Core.Config holding a Work profile with a Coding task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The small dialogs, driven through their own static Show methods under xvfb. A timer hands
    /// each window that comes to the top to the test's answer, which sets fields and clicks
    /// buttons as a user would.
    /// </summary>
    [Collection("Core")]
    public class DialogTests : IDisposable
    {
        private readonly Profile Work;
        private readonly Task Coding;

        public DialogTests()
        {
            Core.Config = new Config();
            Core.ResourceDamage = true;
            Core.Splash = null;
            Work = Profile.CreateWithDefaults("Work");
            Work.Tasks.Add(Coding = new Task { Name = "Coding" });
            Core.Config.Profiles.Add(Work);
        }

        public void Dispose()
        {
            Core.Config = null;
        }

        #region Helpers

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and
        /// GetValue then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Clicks after the timer's tick has returned, so a dialog the click opens runs its own
        /// modal loop without blocking the timer.
        /// </summary>
        private static void Click(Form form, string button) =>
            form.BeginInvoke(new MethodInvoker(Field<Button>(form, button).PerformClick));

        /// <summary>
        /// Runs show while every window of this thread that it opens and that comes to the top
        /// (again) is handed to answer. Returns the titles of the windows seen, in order; after 20
        /// seconds the windows are closed and "timeout" is added.
        /// </summary>
        private static List<string> Drive(Action show, Action<Form> answer)
        {
            // Forms already open are excluded, so only windows that the show action opens are
            // answered.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var seen = new List<string>();
            var deadline = DateTime.Now.AddSeconds(20);
            Form top = null;
            // A WinForms timer ticks on this thread's message loop, which the dialog's modal loop
            // keeps pumping, so answers run on the UI thread without Invoke.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var opened = Application.OpenForms.Cast<Form>().Except(before).ToList();
                // After 20 seconds the opened forms are closed by posted Close calls so that the
                // modal loops end and show returns. "timeout" in the titles lets the caller's
                // asserts catch this.
                if (DateTime.Now > deadline)
                {
                    timer.Stop();
                    seen.Add("timeout");
                    foreach (var form in opened)
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    return;
                }
                // Takes the last visible form of this thread, which is the newest still showing.
                // When a message box over a dialog closes, the dialog becomes current again and
                // differs from top, so it is answered a second time. That is how titles such as
                // "Modify Time", "End Before Start", "Modify Time" arise.
                var current = opened.LastOrDefault(f => f.Visible && !f.InvokeRequired);
                // A form that is still the one last handled is skipped, so each answer runs once
                // each time a window comes to the top.
                if (current == null || current == top)
                    return;
                top = current;
                seen.Add(current.Text);
                answer(current);
            };
            timer.Start();
            // show blocks inside the dialog's modal loop; the timer is disposed even if show
            // throws.
            try { show(); }
            finally { timer.Dispose(); }
            return seen;
        }

        #endregion

        [Fact]
        public void TimeDialogReturnsTheEnteredEntry()
        {
            var start = new DateTime(2024, 3, 4, 9, 0, 0);
            Time time = null;
            Drive(() => time = TimeDialog.ShowNewDialog(null), form =>
            {
                Field<DateTimePicker>(form, "start").Value = start;
                Field<DateTimePicker>(form, "end").Value = start.AddHours(2);
                Field<TextBox>(form, "notes").Text = "Review";
                Click(form, "ok");
            });
            Assert.Equal(start, time.StartTime);
            Assert.Equal(TimeSpan.FromHours(2), time.Duration);
            Assert.Equal("Review", time.Notes);
        }

        [Fact]
        public void TimeDialogRefusesAnEndBeforeTheStart()
        {
            var time = new Time { StartTime = new DateTime(2024, 3, 4, 9, 0, 0), EndTime = new DateTime(2024, 3, 4, 10, 0, 0) };
            bool modified = true;
            var seen = Drive(() => modified = TimeDialog.ShowModifyDialog(null, time), form =>
            {
                // The first visit sets an end five minutes before the start, and OK brings up the
                // InfoDialog. After that closes, the Modify Time window is current again with the
                // changed end, so the last branch cancels it.
                if (form is InfoDialog)
                    Click(form, "ok");
                else if (Field<DateTimePicker>(form, "end").Value == time.EndTime)
                {
                    Field<DateTimePicker>(form, "end").Value = time.StartTime.AddMinutes(-5);
                    Click(form, "ok");
                }
                else
                    Click(form, "cancel");
            });
            Assert.Equal(new[] { "Modify Time", "End Before Start", "Modify Time" }, seen);
            Assert.False(modified);
            // Cancelling leaves the Time untouched, even though the picker had shown an earlier
            // end.
            Assert.Equal(new DateTime(2024, 3, 4, 10, 0, 0), time.EndTime);
        }

        [Fact]
        public void RateDialogProducesTheRateItsFieldsDescribe()
        {
            Rate rate = null;
            // The empty array lists the taken rate names, and "$" becomes the new rate's symbol.
            Drive(() => rate = RateDialog.ShowNewDialog(null, new string[0], "$"), form =>
            {
                // The surrounding spaces are trimmed from the name.
                Field<TextBox>(form, "name").Text = " Consulting ";
                Field<NumericUpDown>(form, "charge").Value = 60;
                // Ticking blocksSet turns on block billing, and the blocks value becomes
                // BlocksPerHour.
                Field<CheckBox>(form, "blocksSet").Checked = true;
                Field<NumericUpDown>(form, "blocks").Value = 4;
                Click(form, "ok");
            });
            Assert.Equal("Consulting", rate.Name);
            Assert.Equal("$", rate.Symbol);
            Assert.False(rate.Fixed);
            Assert.Equal(4d, rate.BlocksPerHour);
            // 20 minutes bill as two quarter-hour blocks at 60 an hour.
            Assert.Equal(30d, rate.ChargeFor(TimeSpan.FromMinutes(20)), 6);
        }

        [Fact]
        public void RateDialogRefusesATakenName()
        {
            var rate = new Rate { Name = "Old", HourlyCharge = 10 };
            // "Standard " is trimmed and matches the taken name "standard" regardless of case, so
            // the dialog refuses it and the test cancels on the next visit.
            var seen = Drive(() => Assert.False(RateDialog.ShowModifyDialog(null, new[] { "standard" }, rate)), form =>
            {
                if (form is InfoDialog)
                    Click(form, "ok");
                else if (Field<TextBox>(form, "name").Text == "Old")
                {
                    Field<TextBox>(form, "name").Text = "Standard ";
                    Click(form, "ok");
                }
                else
                    Click(form, "cancel");
            });
            Assert.Contains("Rate Name Taken", seen);
            Assert.Equal("Old", rate.Name);
        }

        [Fact]
        public void CustomFieldDialogPatternsParseNewTaskText()
        {
            CustomField field = null;
            // "Client" is already taken; "Ticket" is not, so the dialog accepts it.
            Drive(() => field = CustomFieldDialog.ShowNewDialog(null, new[] { "Client" }), form =>
            {
                Field<TextBox>(form, "name").Text = "Ticket";
                Field<TextBox>(form, "matchPattern").Text = @"#(\d+)";
                Field<TextBox>(form, "formatPattern").Text = "T-$1";
                Field<CheckBox>(form, "removeMatch").Checked = true;
                Click(form, "ok");
            });
            Work.CustomFields.Add(field);
            var text = "Fix login #42 today";
            // ParseAdvancedDataEntry changes the text through ref. "#42" becomes "T-42" through $1
            // and is removed from the text, leaving single spaces between the words.
            var values = Work.ParseAdvancedDataEntry(ref text);
            Assert.Equal("T-42", values["Ticket"]);
            Assert.Equal("Fix login today", text);
        }

        [Fact]
        public void CustomFieldDialogRefusesAnInvalidMatchPattern()
        {
            // The variable starts non-null, so the Null check proves that cancelling returns null.
            CustomField field = new CustomField();
            var seen = Drive(() => field = CustomFieldDialog.ShowNewDialog(null, new string[0]), form =>
            {
                if (form is ErrorDialog)
                    Click(form, "ok");
                else if (Field<TextBox>(form, "name").Text == "")
                {
                    Field<TextBox>(form, "name").Text = "Ticket";
                    // "#(" has an unclosed group, so it is not a valid regular expression.
                    Field<TextBox>(form, "matchPattern").Text = "#(";
                    Click(form, "ok");
                }
                else
                    Click(form, "cancel");
            });
            Assert.Contains("Invalid Match Pattern", seen);
            Assert.Null(field);
        }

        [Fact]
        public void CalculateRateDividesTheAmountByTheRecordedHours()
        {
            // 2.5 hours are recorded, so 300 over 2.5 gives the hourly charge of 120.
            Coding.Time.Add(new Time { StartTime = new DateTime(2024, 3, 4, 9, 0, 0), EndTime = new DateTime(2024, 3, 4, 11, 30, 0) });
            Drive(() => CalculateRateDialog.ShowDialog(null, Coding), form =>
            {
                Field<NumericUpDown>(form, "amount").Value = 300;
                Click(form, "ok");
            });
            // The calculated rate is added to the task's profile under the task's name and
            // assigned to the task.
            var rate = Assert.Single(Work.Rates);
            Assert.Equal(120d, rate.HourlyCharge);
            Assert.Equal("Coding", rate.Name);
            Assert.Equal("Coding", Coding.Rate);
        }

        [Fact]
        public void TimeSpanDialogRefusesZeroAndReturnsTheLength()
        {
            TimeSpan? length = null;
            int visits = 0;
            Drive(() => length = TimeSpanDialog.ShowDialog(null, "Quickly Add Time", "How long?"), form =>
            {
                Click(form, "ok");
                // The refused OK leaves the window open; the length is entered afterwards.
                form.BeginInvoke(new MethodInvoker(() =>
                {
                    Assert.True(form.Visible);
                    Field<NumericUpDown>(form, "hours").Value = 25;
                    Field<NumericUpDown>(form, "minutes").Value = 30;
                    visits++;
                    Click(form, "ok");
                }));
            });
            Assert.Equal(1, visits);
            // 25 hours 30 minutes comes back as 1 day, 1 hour and 30 minutes, so the hours field
            // is not capped at 23.
            Assert.Equal(new TimeSpan(1, 1, 30, 0), length);
        }

        [Fact]
        public void SelectTaskDialogOpensOnTheGivenTaskAndReturnsTheChoice()
        {
            var other = Profile.CreateWithDefaults("Home");
            var garden = new Task { Name = "Garden" };
            other.Tasks.Add(garden);
            Core.Config.Profiles.Add(other);
            Task chosen = null;
            Drive(() => chosen = SelectTaskDialog.ShowSelectDialog(null, garden), form =>
            {
                // The dialog opens on the given task's profile, Home, not on the active one.
                Assert.Same(other, Field<ComboBox>(form, "profile").SelectedItem);
                Assert.Same(garden, Field<ListBox>(form, "tasks").SelectedItem);
                Field<ComboBox>(form, "profile").SelectedItem = Work;
                Field<ListBox>(form, "tasks").SelectedItem = Coding;
                Click(form, "ok");
            });
            Assert.Same(Coding, chosen);
        }

        [Fact]
        public void SelectProfilesDialogReturnsTheTickedProfiles()
        {
            var other = Profile.CreateWithDefaults("Home");
            Core.Config.Profiles.Add(other);
            Profile[] chosen = null;
            Drive(() => chosen = SelectProfilesDialog.ShowSelectProfilesDialog(null), form =>
            {
                Field<CheckedListBox>(form, "profiles").SetItemChecked(1, true);
                Click(form, "ok");
            });
            // Ticking item 1 must return exactly the Home profile and nothing else.
            Assert.Equal(new[] { other }, chosen);
        }

        [Fact]
        public void InputBoxReturnsTheTextOrNullWhenCancelled()
        {
            string answer = null;
            Drive(() => answer = InputBox.ShowInputBox(null, "Name?", "Old"), form =>
            {
                Field<TextBox>(form, "input").Text = "New view";
                Click(form, "ok");
            });
            Assert.Equal("New view", answer);
            // Cancel gives null even though the box started with text.
            Drive(() => answer = MultilineInputBox.ShowDialog(null, "Notes?", "x"), form => Click(form, "cancel"));
            Assert.Null(answer);
        }

        [Fact]
        public void ProcessDialogRunsTheWorkOffTheUIThreadUntilClosed()
        {
            var uiThread = Thread.CurrentThread;
            Thread workThread = null;
            string status = null;
            // The work action runs on another thread, changes the status and closes the window.
            // NewWindow returns only after that, so the captured values can be checked here.
            ProcessDialog.NewWindow(null, "Working", "Starting...", () =>
            {
                workThread = Thread.CurrentThread;
                ProcessDialog.Window.ChangeStatus("Half way");
                status = Field<Label>(ProcessDialog.Window, "status").Text;
                ProcessDialog.CloseWindow();
            });
            Assert.NotNull(workThread);
            Assert.NotSame(uiThread, workThread);
            Assert.Equal("Half way", status);
            Assert.Null(ProcessDialog.Window);
        }

        [Fact]
        public void CommonDialogsCalledFromAWorkerShowOnTheSplashThread()
        {
            using (var splash = new Splash())
            {
                // Reading Handle creates the splash window on this thread, so dialogs routed
                // through the splash open here.
                var handle = splash.Handle;
                Core.Splash = splash;
                try
                {
                    bool? answer = null;
                    // The question is asked from a worker thread, but the dialog must appear on
                    // the splash's thread.
                    var worker = new Thread(() => answer = QuestionDialog.ShowDialog(null, "Go on?", "Carry on working?", true));
                    bool onUIThread = false;
                    Drive(() =>
                    {
                        worker.Start();
                        // DoEvents keeps this thread pumping, so the marshalled dialog can appear
                        // and the timer can answer it while the worker waits.
                        while (worker.IsAlive)
                            Application.DoEvents();
                    }, form =>
                    {
                        // InvokeRequired is false only for forms created on this thread, so this
                        // shows the dialog was marshalled here.
                        onUIThread = form is QuestionDialog && !form.InvokeRequired;
                        Click(form, "ok");
                    });
                    Assert.True(onUIThread);
                    Assert.True(answer);
                }
                finally
                {
                    // The splash is detached before the using block disposes it, so Core keeps no
                    // disposed window.
                    Core.Splash = null;
                }
            }
        }

        [Fact]
        public void FatalErrorDialogIsCurrentWhileOpen()
        {
            bool current = false;
            string details = null;
            Drive(() => FatalErrorDialog.ShowDialog(new InvalidOperationException("boom")), form =>
            {
                // Current refers to the dialog while it is open and becomes null once it closes.
                current = FatalErrorDialog.Current == form;
                details = Field<TextBox>(form, "details").Text;
                Click(form, "close");
            });
            Assert.True(current);
            Assert.Contains("boom", details);
            Assert.Null(FatalErrorDialog.Current);
        }
    }
}
