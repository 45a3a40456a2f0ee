/*
 * Drives pairing and synchronization through the program's profile and dialog code against a local
 * service, started on a fresh port with its own temporary data folder for each test instance. The
 * constructor starts the server and Dispose stops it and deletes the folder, so no test sees
 * another's service data. Paired gets a client access key for one user, and WithSubmittedTask
 * builds on it by submitting a field, a task and a time. The tests then pull updates into a second
 * paired profile, push edits and deletions, and check conflicts, error texts and the background
 * update.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Caltevan.Client;
using Scaffold.Client;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// Pairing and synchronization through the program's own code, against the Task Force
    /// stand-in (stubs/ServiceStub) started on a free port of 127.0.0.1 for each test.
    /// </summary>
    public class TaskForceTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format makes the folder name unique, so repeated or parallel runs never
        /// share stored data.
        /// </summary>
        private readonly string DataFolder = Path.Combine(Path.GetTempPath(), "taskforce-" + Guid.NewGuid().ToString("N"));
        private readonly ServiceStub.Host Server;

        public TaskForceTests()
        {
            // Each credential string holds account, user and password separated by colons,
            // matching the three values Paired passes when it requests access.
            Server = ServiceStub.Program.Start(FreePort(), DataFolder, new[] { "acme:alice:secret", "acme:bob:secret" });
        }

        private static int FreePort()
        {
            // Port 0 makes the operating system pick a free port. The probe is stopped at once so
            // the server can bind it, and some tests use such a port as an address where nothing
            // listens.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            Server.Stop();
            // The true argument deletes the folder with everything the server wrote into it.
            Directory.Delete(DataFolder, true);
        }

        private Profile Paired(string user)
        {
            var profile = Profile.CreateWithDefaults(user);
            profile.TaskForceUrl = Server.Prefix;
            // The endpoint path is appended straight to Prefix, so the prefix must end with a
            // slash, as the URLs built in the tests do.
            profile.ClientAccessKey = new ServiceClient<ISynchronization>(Server.Prefix + "API/Synchronization.aspx").Invoke(s => s.RequestClientAccess("acme", user, "secret", "test", user));
            return profile;
        }

        /// <summary>
        /// Alice's profile with a submitted custom field, a task valued in it and one time.
        /// </summary>
        private Profile WithSubmittedTask(out Task task)
        {
            var alice = Paired("alice");
            var client = new CustomField { Name = "Client" };
            alice.CustomFields.Add(client);
            task = new Task { Name = "Write report" };
            // The value is keyed by the field's name, which links the task to the Client field
            // added above.
            task.CustomValues["Client"] = "Initech";
            // 9:00 to 10:30 is the 90 minutes that SecondClientGetsTheFirstOnesTasksAndTimes
            // checks on the copied entry.
            task.Time.Add(new Time { StartTime = new DateTime(2024, 3, 4, 9, 0, 0), EndTime = new DateTime(2024, 3, 4, 10, 30, 0) });
            alice.Tasks.Add(task);
            // Submission goes field, then task, then time, each referring to the one before it.
            alice.SubmitCustomFieldsToTaskForce(out string e1, new[] { client });
            alice.SubmitTasksToTaskForce(out string e2, new[] { task });
            alice.SubmitTimesToTaskForce(out string e3, new[] { new TaskTimePair { Task = task, Time = task.Time[0] } });
            // The ?? chain yields the first non-null error, so the assertion fails if any of the
            // three submissions reported one.
            Assert.Null(e1 ?? e2 ?? e3);
            return alice;
        }

        [Fact]
        public void PairingDialogGetsAKeyThatRefreshes()
        {
            using (var dialog = new Quasavex.Synchronization.TaskForceRequestAccess())
            {
                dialog.Show();
                dialog.Controls["url"].Text = Server.Prefix;
                dialog.Controls["account"].Text = "acme";
                dialog.Controls["user"].Text = "alice";
                dialog.Controls["password"].Text = "secret";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Request").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // The key is read from the dialog's private Parameters field by reflection and
                // used for a full refresh; an empty task list from the new server shows the key
                // was accepted.
                var parameters = (Quasavex.Synchronization.TaskForceAccessParameters)typeof(Quasavex.Synchronization.TaskForceRequestAccess).GetField("Parameters", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                var package = new ServiceClient<ISynchronization>(parameters.Url + "API/Synchronization.aspx").Invoke(s => s.FullRefresh(parameters.AccessKey));
                Assert.Empty(package.Tasks);
            }
        }

        [Fact]
        public void SubmittedItemsGetTheServiceIds()
        {
            var alice = WithSubmittedTask(out Task task);
            Assert.True(alice.CustomFields[0].TaskForceId.HasValue);
            Assert.True(task.TaskForceId.HasValue);
            Assert.True(task.Time[0].TaskForceId.HasValue);
            Assert.False(alice.ContainsTimeUnsubmittedToTaskForce());
        }

        [Fact]
        public void SecondClientGetsTheFirstOnesTasksAndTimes()
        {
            var bob = Paired("bob");
            // The second user is paired before the first submits, so the following update has to
            // bring in the task, its custom value and its time.
            WithSubmittedTask(out Task task);
            bob.GetTaskForceUpdates(out string error, out bool changesMade);
            Assert.Null(error);
            Assert.True(changesMade);
            var copy = bob.Tasks.Single();
            Assert.Equal("Write report", copy.Name);
            Assert.Equal("Initech", copy.CustomValues["Client"]);
            Assert.Equal(TimeSpan.FromMinutes(90), copy.Time.Single().EndTime - copy.Time.Single().StartTime);
        }

        [Fact]
        public void ChangesAndDeletionsAreSent()
        {
            var bob = Paired("bob");
            var alice = WithSubmittedTask(out Task task);
            bob.GetTaskForceUpdates(out _, out _);
            task.Name = "Write final report";
            // A deletion is sent only if its service id is recorded as well as the entry being
            // removed locally; both steps are done here.
            alice.DeletedTaskForceTimes.Add(task.Time[0].TaskForceId.Value);
            task.Time.Clear();
            alice.UpdateTaskForce(out string error, out bool rejected);
            Assert.Null(error);
            Assert.False(rejected);
            bob.GetTaskForceUpdates(out _, out _);
            Assert.Equal("Write final report", bob.Tasks.Single().Name);
            Assert.Empty(bob.Tasks.Single().Time);
            // Changes and deletions sent while the service cannot be reached are sent again.
            var other = new Task { Name = "Plan" };
            other.Time.Add(new Time { StartTime = new DateTime(2024, 3, 5, 9, 0, 0), EndTime = new DateTime(2024, 3, 5, 10, 0, 0) });
            alice.Tasks.Add(other);
            alice.SubmitTasksToTaskForce(out _, new[] { other });
            alice.SubmitTimesToTaskForce(out _, new[] { new TaskTimePair { Task = other, Time = other.Time[0] } });
            bob.GetTaskForceUpdates(out _, out _);
            alice.DeletedTaskForceTasks.Add(task.TaskForceId.Value);
            alice.Tasks.Remove(task);
            alice.DeletedTaskForceTimes.Add(other.Time[0].TaskForceId.Value);
            other.Time.Clear();
            other.Notes = "Agenda";
            var url = alice.TaskForceUrl;
            // Pointing the profile at an unused port makes the update fail with an error. After
            // the real URL is restored, the next update must still deliver the task deletion, the
            // time deletion and the new notes.
            alice.TaskForceUrl = "http://127.0.0.1:" + FreePort() + "/";
            alice.UpdateTaskForce(out error, out _);
            Assert.NotNull(error);
            alice.TaskForceUrl = url;
            alice.UpdateTaskForce(out _, out _);
            bob.GetTaskForceUpdates(out _, out _);
            Assert.Equal("Agenda", bob.Tasks.Single().Notes);
            Assert.Empty(bob.Tasks.Single().Time);
        }

        [Fact]
        public void ConflictingChangeComesBackRejectedWithTheServiceState()
        {
            var bob = Paired("bob");
            var alice = WithSubmittedTask(out Task task);
            bob.GetTaskForceUpdates(out _, out _);
            // The second user changes the name first, so the first user's later edit to the same
            // task is reported as rejected rather than as an error, and the local task takes the
            // service's name.
            bob.Tasks[0].Name = "Bob's name";
            bob.UpdateTaskForce(out _, out _);
            task.Name = "Alice's name";
            alice.UpdateTaskForce(out string error, out bool rejected);
            Assert.Null(error);
            Assert.True(rejected);
            Assert.Equal("Bob's name", task.Name);
        }

        [Fact]
        public void RefusedKeyIsAnErrorMessage()
        {
            var stranger = Profile.CreateWithDefaults("stranger");
            stranger.TaskForceUrl = Server.Prefix;
            // A random key was never issued by the server, so the update comes back with a refusal
            // message.
            stranger.ClientAccessKey = Guid.NewGuid();
            stranger.GetTaskForceUpdates(out string error, out _);
            Assert.Contains("denied", error);
            // Nothing listens on a port freed just now: the failure comes back as the error text.
            stranger.TaskForceUrl = "http://127.0.0.1:" + FreePort() + "/";
            stranger.GetTaskForceUpdates(out error, out _);
            Assert.StartsWith("Could not get updates for stranger: ", error);
            Assert.DoesNotContain("denied", error);
        }

        [Fact]
        public void BackgroundSyncGetsUpdatesAndSendsChangesForEachPairedProfile()
        {
            // Core.Config is process-wide, so it is saved here and put back in finally to keep
            // other tests working from the original configuration.
            var saved = Core.Config;
            try
            {
                var alice = WithSubmittedTask(out Task task);
                var bob = Paired("bob");
                Core.Config = new Config();
                Core.Config.Profiles.Add(alice);
                Core.Config.Profiles.Add(bob);
                task.Notes = "Draft done";
                // The assertion right after Trigger relies on the update having finished by the
                // time Trigger returns.
                new BackgroundCaltevanUpdate().Trigger();
                Assert.Equal("Draft done", bob.Tasks.Single().Notes);
            }
            finally
            {
                Core.Config = saved;
            }
        }
    }
}
