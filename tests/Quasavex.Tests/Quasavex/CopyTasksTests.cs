/*
 * Drives the Copy Tasks wizard by clicking its buttons and filling its pages, then checks the
 * profiles it changed. The constructor swaps in a fresh Core.Config whose active profile holds two
 * tasks with Client values, and adds a second profile named Other. Dispose closes the wizard and
 * restores the saved Config, so later tests in the "Core" collection start from the process's own
 * configuration. The helpers search the wizard's control tree by type and text. Each click pumps
 * the message loop before the next lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasavex.Wizards;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The Copy Tasks wizard's three methods, driven through its pages and buttons as a user does,
    /// on two tasks of a profile with a Client custom field.
    /// </summary>
    [Collection("Core")]
    public class CopyTasksTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, before the constructor replaces Core.Config, so
        /// Dispose can put the process's configuration back.
        /// </summary>
        readonly Config savedConfig = Core.Config;
        readonly Profile source, other;
        readonly CopyTasks wizard;

        public CopyTasksTests()
        {
            Core.Config = new Config();
            source = Core.Config.GetActiveProfile();
            source.CustomFields.Add(new CustomField { Name = "Client" });
            foreach (var pair in new[] { new[] { "Audit", "Initech" }, new[] { "Backup", "Hooli" } })
            {
                var task = new Task { Name = pair[0], Estimate = TimeSpan.FromHours(2) };
                task.CustomValues["Client"] = pair[1];
                source.Tasks.Add(task);
            }
            other = Profile.CreateWithDefaults("Other");
            Core.Config.Profiles.Add(other);
            wizard = new CopyTasks();
            // Show keeps the wizard modeless, so the test thread stays free to drive it.
            wizard.Show();
        }

        public void Dispose()
        {
            wizard.Dispose();
            Core.Config = savedConfig;
        }

        static IEnumerable<Control> All(Control root)
        {
            // Walks the tree parent first, then each child's subtree in order, so Find returns the
            // first match in that order.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static T Find<T>(Control root, string text = null) where T : Control
        {
            return All(root).OfType<T>().First(c => text == null || c.Text == text);
        }

        void Click(string button)
        {
            Find<Button>(wizard, button).PerformClick();
            // PerformClick only raises the click; DoEvents then lets the wizard handle any queued
            // messages before the test looks at its controls again.
            Application.DoEvents();
        }

        /// <summary>
        /// Next on the fields page shows the summary; Finish then copies and closes the wizard.
        /// </summary>
        string FinishFromFields()
        {
            // The two Next clicks take the wizard from the page the test filled in to the summary
            // page. The summary is read before Finish because the wizard closes afterwards.
            Click("Next >");
            Click("Next >");
            string summary = Find<TextBox>(wizard.Pages[6]).Text;
            Click("Finish");
            // Either state is accepted, because closing may dispose the form or only hide it.
            Assert.True(wizard.IsDisposed || !wizard.Visible);
            return summary;
        }

        [Fact]
        public void SelectedProfilesReceiveTheTasksAndTheirCustomField()
        {
            // The rate exists only in the source profile, so the summary must list copying it as
            // well as the custom field.
            source.Rates.Add(new Rate { Name = "Premium", HourlyCharge = 120 });
            source.Tasks[0].Rate = "Premium";
            Click("Next >");
            Click("Next >");
            // Ticking the first item picks Other, the profile the copied tasks must reach.
            Find<CheckedListBox>(wizard.Pages[2]).SetItemChecked(0, true);
            string summary = FinishFromFields();
            Assert.StartsWith("Using the Other profile:\r\n- Copy the Premium rate to the profile.\r\n- Copy the Client custom field to the profile.", summary);
            Assert.Equal(new[] { "Audit", "Backup" }, other.Tasks.Select(t => t.Name));
            Assert.Equal("Initech", other.Tasks[0].CustomValues["Client"]);
            Assert.Equal(TimeSpan.FromHours(2), other.Tasks[0].Estimate);
            Assert.Equal(new[] { "Client" }, other.CustomFields.Select(cf => cf.Name));
            Assert.Equal(120, other.Rates.GetByName("Premium").HourlyCharge);
            // Copying to another profile leaves the source's two tasks in place.
            Assert.Equal(2, source.Tasks.Count);
        }

        [Fact]
        public void NewProfilesAreMadeFromTheSourceProfile()
        {
            Click("Next >");
            Find<RadioButton>(wizard.Pages[1], "Copy them into new profiles").Checked = true;
            Click("Next >");
            // One profile name per line; each new profile must get both tasks and the Client
            // field.
            Find<TextBox>(wizard.Pages[3]).Text = "Alpha\r\nBeta";
            FinishFromFields();
            foreach (var name in new[] { "Alpha", "Beta" })
            {
                var profile = Core.Config.Profiles.Single(p => p.Name == name);
                Assert.Equal(new[] { "Audit", "Backup" }, profile.Tasks.Select(t => t.Name));
                Assert.Equal(new[] { "Client" }, profile.CustomFields.Select(cf => cf.Name));
            }
        }

        [Fact]
        public void NewCustomValuesCopyTheTasksWithinTheProfile()
        {
            Click("Next >");
            Find<RadioButton>(wizard.Pages[1], "Copy them within their profile, with new values of the custom field:").Checked = true;
            Click("Next >");
            Find<TextBox>(wizard.Pages[4]).Text = "Globex";
            FinishFromFields();
            // The two originals keep their values and stay first. A copy of each task is appended
            // with the new value Globex, and no other profile gains tasks.
            Assert.Equal(new[] { "Audit|Initech", "Backup|Hooli", "Audit|Globex", "Backup|Globex" }, source.Tasks.Select(t => t.Name + "|" + t.CustomValues["Client"]));
            Assert.Empty(other.Tasks);
        }
    }
}
