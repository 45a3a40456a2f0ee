/*
 * Drives the update check, usage statistics, friend invitation, support and crash reports, and the
 * twitter account flow through the program's own classes against a local server started from
 * ServiceStub. Each test then reads the files that server wrote into its folder to check what was
 * sent. Modal dialogs are answered by Answer timers, whose ticks run inside each dialog's own
 * message loop. PumpUntil keeps the thread processing messages while the program raises
 * notifications, which Notified then looks for. The constructor must finish setting up the server
 * and the splash before any test runs, and Dispose undoes that setup in reverse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The outside-service jobs through the program's own code, against the service stand-in
    /// (stubs/ServiceStub) on a free port of 127.0.0.1, to which Lib.VendorServiceUrl points the
    /// fixed addresses. Dialogs are answered by a timer; each test has its own data folders.
    /// </summary>
    [Collection("Core")]
    public class ServicesTests : IDisposable
    {
        /// <summary>
        /// dataPath is where the program puts downloaded updates, under Update; serverPath is the
        /// server's root, where Publish puts files and the server writes the records that Recorded
        /// reads.
        /// </summary>
        readonly string dataPath = Path.Combine(Path.GetTempPath(), "quasavex-services-" + Guid.NewGuid().ToString("N"));
        readonly string serverPath = Path.Combine(Path.GetTempPath(), "quasavex-vendor-" + Guid.NewGuid().ToString("N"));
        readonly string savedDataPath = Lib.ApplicationDataPath, savedVendorUrl = Lib.VendorServiceUrl;
        readonly Config savedConfig = Core.Config;
        readonly ServiceStub.Host Server;
        readonly Form owner = new Form();

        public ServicesTests()
        {
            Directory.CreateDirectory(dataPath);
            Lib.ApplicationDataPath = dataPath;
            // 4711 is the identifier that the recorded usage lines must echo.
            Core.Config = new Config { StatIdentifier = 4711 };
            // The running build's manifest is the baseline: in the tests below, a published Core
            // revision of 320 counts as newer and 319 does not.
            Core.UpdateManifest = UpdateManifest.FromThisInstance();
            // Binding to port 0 lets the system choose a free port, and stopping the listener at
            // once releases it for the server.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = ServiceStub.Program.Start(port, serverPath, new string[0]);
            Lib.VendorServiceUrl = Server.Prefix;
            Core.Splash = new Splash();
            // Reading Handle creates the splash's window without showing it.
            var handle = Core.Splash.Handle;
            owner.Show();
        }

        public void Dispose()
        {
            // ToArray copies the list first, so closing a notification cannot change the
            // collection being enumerated.
            foreach (var notification in Notification.ActiveNotifications.ToArray())
                notification.Close();
            owner.Dispose();
            Core.Splash.Dispose();
            Core.Splash = null;
            Server.Stop();
            Core.Config = savedConfig;
            Lib.ApplicationDataPath = savedDataPath;
            Lib.VendorServiceUrl = savedVendorUrl;
            Directory.Delete(dataPath, true);
            Directory.Delete(serverPath, true);
        }

        /// <summary>
        /// Puts this build's manifest with the Core revision given on the stand-in, and the
        /// installer stand-in under every component's update name.
        /// </summary>
        void Publish(int coreRevision)
        {
            // The copied manifest differs only in Core's revision. File.Copy does not overwrite,
            // so a second Publish call in the same test would throw.
            var manifest = UpdateManifest.FromThisInstance();
            manifest.Components.Single(c => c.Name == "Core").Revision = coreRevision;
            Lib.SaveObject(Path.Combine(serverPath, "Update", "Grindstone2.xml"), manifest);
            foreach (var component in manifest.Components)
                File.Copy(Path.Combine(Lib.ApplicationBinariesPath, "UpdateInstaller.exe"), Path.Combine(serverPath, "Update", "Grindstone2Update-" + component.Name + ".exe"));
        }

        string Recorded(string file)
        {
            string path = Path.Combine(serverPath, file);
            // Returns an empty string when nothing was recorded, so a missing record fails the
            // assertion on its content rather than with an IO exception.
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        static bool Notified(string title)
        {
            // Holds the same lock as the notification code while scanning, and reads each
            // notification's private title label.
            lock (Notification.ActiveNotificationsLock)
                return Notification.ActiveNotifications.Any(n => Field<Label>(n, "title").Text == title);
        }

        /// <summary>
        /// Keeps the UI thread going until done holds or 30 seconds pass.
        /// </summary>
        static bool PumpUntil(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            // DoEvents lets timer ticks and posted work run between checks; the final done()
            // reports the state after the last pump, so a timeout returns false and the caller's
            // Assert.True fails.
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Runs answer on every open form of type T every 100 ms while the returned timer lives.
        /// </summary>
        static System.Windows.Forms.Timer Answer<T>(Action<T> answer) where T : Form
        {
            // A forms Timer ticks on the UI thread only while messages are pumped, which
            // ShowDialog's modal loop does. Setting DialogResult ends a modal dialog, and
            // disposing the timer at the end of a using block stops further answers.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Snapshots the open forms because an answer may close one; forms that are not
                // visible are skipped.
                foreach (var form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToArray())
                    answer(form);
            };
            timer.Start();
            return timer;
        }

        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        static void Type(Form form, string name, string text)
        {
            Field<Control>(form, name).Text = text;
        }

        [Fact]
        public void BackgroundCheckAfterStartNotifiesOfNewerUpdatesAndSendsAHeartbeat()
        {
            Publish(320);
            Core.Config.AutomaticallyCheckForUpdates = true;
            var check = new BackgroundUpdateCheck();
            // Calibrate starts the background check, and the finally block deactivates it even
            // when the wait times out.
            check.Calibrate();
            try { Assert.True(PumpUntil(() => Notified("New Updates Available"))); }
            finally { check.Deactivate(); }
            Assert.Equal("heartbeat\t4711\n", Recorded("usage.txt"));
        }

        [Fact]
        public void UsageStatisticsAreSentWhenReportingIsEnabled()
        {
            Publish(319);
            Core.Config.StatReportEnabled = true;
            var task = new Task { Name = "Report" };
            task.Time.Add(new Time { StartTime = new DateTime(2024, 1, 1, 9, 0, 0), EndTime = new DateTime(2024, 1, 1, 10, 30, 0) });
            Core.Config.GetActiveProfile().Tasks.Add(task);
            // Reading usage.txt straight after Trigger relies on Trigger finishing the send before
            // it returns; with 319 published, nothing counts as newer.
            new BackgroundUpdateCheck().Trigger();
            var fields = Recorded("usage.txt").TrimEnd('\n').Split('\t');
            Assert.Equal(new[] { "stats", "4711" }, fields.Take(2));
            // One task with a single 1.5 h entry must yield "1", "1" and "1.5" at fields 6, 9 and
            // 10 of the stats line.
            Assert.Equal(new[] { "1", "1", "1.5" }, new[] { fields[6], fields[9], fields[10] });
            Assert.False(Notified("New Updates Available"));
        }

        [Fact]
        public void CheckForUpdatesDownloadsTheNewerComponentsAndUnpacksThem()
        {
            Publish(320);
            string asked = null;
            // The answer records the question's text and accepts it.
            using (Answer<QuestionDialog>(q => { asked = q.Text; q.DialogResult = DialogResult.OK; }))
            {
                new BackgroundUpdateCheck().ProposeUpdate(owner);
                Assert.True(PumpUntil(() => Notified("Ready to Install Updates")));
            }
            Assert.Equal("Download New Updates?", asked);
            // Only Core is newer, so only Core's file reaches the data path's Update folder.
            Assert.Equal(new[] { "Core.txt" }, Directory.GetFiles(Path.Combine(dataPath, "Update")).Select(Path.GetFileName));
        }

        [Fact]
        public void FailedUpdateDownloadIsOfferedAgain()
        {
            Publish(320);
            // Deleting Core's installer makes its download fail; the second ProposeUpdate must ask
            // again, and the set counts the two distinct dialog instances.
            File.Delete(Path.Combine(serverPath, "Update", "Grindstone2Update-Core.exe"));
            var check = new BackgroundUpdateCheck();
            var asked = new HashSet<Form>();
            using (Answer<QuestionDialog>(q => { asked.Add(q); q.DialogResult = DialogResult.OK; }))
            using (Answer<InfoDialog>(i => i.DialogResult = DialogResult.OK))
            {
                check.ProposeUpdate(owner);
                Assert.True(PumpUntil(() => Notified("Update Download Failed")));
                check.ProposeUpdate(owner);
                Assert.True(PumpUntil(() => asked.Count == 2));
            }
        }

        [Fact]
        public void CheckForUpdatesWhenUpToDateOffersAFullUpdate()
        {
            Publish(319);
            string asked = null;
            using (Answer<QuestionDialog>(q => { asked = q.Text; q.DialogResult = DialogResult.OK; }))
            {
                new BackgroundUpdateCheck().ProposeUpdate(owner);
                Assert.True(PumpUntil(() => Notified("Ready to Install Updates")));
            }
            Assert.Equal("No New Updates - Update Anyway?", asked);
            // Accepting the full update downloads files for the components whether or not they are
            // newer, unlike the single Core file above.
            Assert.Equal(12, Directory.GetFiles(Path.Combine(dataPath, "Update")).Length);
        }

        [Fact]
        public void TellAFriendChecksItsFieldsAndSendsTheMessage()
        {
            // On the first tick Send is clicked with empty fields, and the dialog staying open
            // marks the refusal; the fields are then filled and Send is clicked again.
            bool refused = false;
            using (Answer<TellAFriend>(dialog =>
            {
                var send = Field<Button>(dialog, "send");
                if (!refused)
                {
                    send.PerformClick();
                    refused = dialog.DialogResult == DialogResult.None;
                    Type(dialog, "fromName", "Ann");
                    Type(dialog, "fromEmail", "ann@example.com");
                    Type(dialog, "toEmail2", "bob@example.com");
                    Type(dialog, "subject", "Try it");
                    Type(dialog, "customMessage", "It keeps my hours.");
                }
                send.PerformClick();
            }))
            using (Answer<InfoDialog>(info => info.DialogResult = DialogResult.OK))
                TellAFriend.ShowFriendDialog(owner);
            Assert.True(refused);
            Assert.Equal("From: Ann <ann@example.com>\nTo: bob@example.com\nSubject: Try it\nIt keeps my hours.\n\n", Recorded("tellafriend.txt"));
            // The sender's name is kept in Config for later forms.
            Assert.Equal("Ann", Core.Config.SupportUserName);
        }

        [Fact]
        public void ContactSupportSendsTheBugReport()
        {
            string told = null;
            using (Answer<UserSubmission>(dialog =>
            {
                // The boxes are found by their position in Controls; the name box stays empty,
                // which gives two spaces after "From:" in the record.
                var boxes = dialog.Controls.OfType<TextBox>().ToArray();
                boxes[1].Text = "ann@example.com";
                boxes[2].Text = "The totals are wrong.";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Send").PerformClick();
            }))
            using (Answer<InfoDialog>(info => { told = info.Text; info.DialogResult = DialogResult.OK; }))
                UserSubmission.ShowDialog(owner, "Bug");
            Assert.Equal("Support Transmission Complete", told);
            Assert.Equal("Type: Bug\nFrom:  <ann@example.com>\nThe totals are wrong.\n\n", Recorded("support.txt"));
        }

        [Fact]
        public void FatalErrorReportIsSent()
        {
            using (Answer<FatalErrorDialog>(dialog =>
            {
                // The report records "Type: Crash", the typed description, and the exception's
                // ToString after "Stack trace:".
                Type(dialog, "description", "Deleting a task.");
                dialog.DialogResult = DialogResult.OK;
            }))
            using (Answer<InfoDialog>(info => info.DialogResult = DialogResult.OK))
                FatalErrorDialog.ShowDialog(new InvalidOperationException("boom"));
            string report = Recorded("support.txt");
            Assert.StartsWith("Type: Crash\n", report);
            Assert.Contains("Deleting a task.\nStack trace:\nSystem.InvalidOperationException: boom", report);
        }

        [Fact]
        public void TwitterAccessIsGrantedAndTimingStartsAreAnnounced()
        {
            var profile = Core.Config.GetActiveProfile();
            bool asked = false;
            using (Answer<ProfileDialog>(dialog =>
            {
                // The first tick opens the twitter tab, enables posting, sets the format and
                // requests access; later ticks press OK only once the button offers to revoke
                // access and no ProcessDialog is open.
                var access = Field<Button>(dialog, "twitterAccess");
                if (!asked)
                {
                    asked = true;
                    Field<TabControl>(dialog, "tabs").SelectedTab = Field<TabPage>(dialog, "twitterTab");
                    Field<CheckBox>(dialog, "tweetsEnabled").Checked = true;
                    Type(dialog, "tweetFormatText", "Now on {task}");
                    access.PerformClick();
                }
                else if (access.Text == "Revoke Twitter Access" && ProcessDialog.Window == null)
                    Field<Button>(dialog, "ok").PerformClick();
            }))
                Assert.True(ProfileDialog.ShowConfigureDialog(owner, profile));
            // The token pair recorded by the server must match the one the profile now holds.
            Assert.StartsWith("token\t" + profile.TwitterAccessToken + "\t" + profile.TwitterAccessTokenSecret + "\n", Recorded("twitter.txt"));
            var task = new Task { Name = "Invoices" };
            profile.Tasks.Add(task);
            // Starting and then stopping timing posts the format with {task} replaced by the
            // task's name; the post is waited for with PumpUntil.
            var timing = new Timing();
            timing.StartTiming(profile, task);
            timing.StopTiming(false, true);
            Assert.True(PumpUntil(() => Recorded("twitter.txt").Contains("status\t" + profile.TwitterAccessToken + "\tNow on Invoices\n")));
        }
    }
}
