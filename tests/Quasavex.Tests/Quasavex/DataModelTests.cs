/*
 * Checks Config and its parts without changing Core's shared state. It covers saving and loading
 * through Lib as XML and as a binary image, a truncated file, ConfigMigrations on old and current
 * configurations, VerifyDataIntegrity, parsing task text with custom field patterns, and Rate
 * charges. Each test instance gets its own temporary folder, deleted in Dispose. Sample builds one
 * fully populated Config. AsXml serialises a Config with XmlSerializer so that two configurations
 * can be compared as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The data model and its storage: Config saved and loaded as XML and as a binary image,
    /// damaged files, migrations of older configurations, integrity repair, advanced data entry
    /// and rates.
    /// </summary>
    public class DataModelTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps each test instance's files apart.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "datamodel-" + Guid.NewGuid().ToString("N"));

        public DataModelTests() { Directory.CreateDirectory(Folder); }

        public void Dispose() { Directory.Delete(Folder, true); }

        /// <summary>
        /// Fills in every part the round-trip test compares. These are global settings, a custom
        /// field, a rate, a saved view, a task with a custom value, due date and a 90-minute time,
        /// a second profile, an egg timer preset and a skipped warning.
        /// </summary>
        private static Config Sample()
        {
            var config = new Config { ActiveProfile = "Work", BreakTime = TimeSpan.FromMinutes(25), StopwatchBackColor = Color.Navy, GlobalHotKey = System.Windows.Forms.Keys.K };
            var profile = Profile.CreateWithDefaults("Work");
            profile.CustomFields.Add(new CustomField { Name = "Client", MatchPattern = @"#\w+", FormatPattern = "", RemoveMatch = true, TaskForceId = 7 });
            profile.Rates.Add(new Rate { Name = "Hourly", HourlyCharge = 80, BlocksPerHour = 4 });
            profile.Rate = "Hourly";
            profile.SaveView("Compact", true, 400, 120, 500);
            var task = new Task { Name = "Write report", Notes = "Quarterly", Rate = "Hourly", Estimate = TimeSpan.FromHours(3), Due = new DateTime(2026, 12, 24, 17, 0, 0) };
            task.CustomValues.Add("Client", "#acme");
            task.Time.Add(new Time { StartTime = new DateTime(2026, 12, 1, 9, 0, 0), EndTime = new DateTime(2026, 12, 1, 10, 30, 0), Notes = "Draft" });
            profile.Tasks.Add(task);
            config.Profiles = new List<Profile> { profile, Profile.CreateWithDefaults("Home") };
            config.EggTimerPresets.Add(new EggTimerPreset { Name = "Tea", Alert = "Tea is ready", Length = TimeSpan.FromMinutes(4) });
            config.SkipWarnings.Add(new SkipWarning { Title = "Delete?", Text = "Sure?" });
            return config;
        }

        private static string AsXml(Config config)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(Config)).Serialize(writer, config);
            return writer.ToString();
        }

        [Fact]
        public void ConfigSavesAndLoadsBackEqualAsXmlAndAsBinaryImage()
        {
            var config = Sample();
            // FocusedTasks is keyed by Profile objects. SetFocuses before saving and GetFocuses
            // after loading carry it across, and the final Same check proves it points at the
            // loaded objects.
            config.FocusedTasks.Add(config.Profiles[0], config.Profiles[0].Tasks.ToList());
            config.SetFocuses();
            var xmlFile = Path.Combine(Folder, "config.gsc2");
            var binaryFile = Path.Combine(Folder, "config." + Lib.BuildNumber + ".gsc2bin");
            Lib.SaveObject(xmlFile, config);
            Lib.SaveBinaryObject(binaryFile, config);

            var fromXml = (Config)Lib.LoadObject(xmlFile, typeof(Config));
            var fromBinary = (Config)Lib.LoadBinaryObject(binaryFile);

            // Comparing the serialised text checks every serialised member at once, for both
            // formats.
            Assert.Equal(AsXml(config), AsXml(fromXml));
            Assert.Equal(AsXml(config), AsXml(fromBinary));
            var task = fromXml.GetActiveProfile().Tasks.Single();
            Assert.Equal(TimeSpan.FromHours(1.5), task.Time.Sum());
            Assert.Equal("#acme", task.CustomValues["Client"]);
            // The view saved as "Compact" is found as "compact", so view names match regardless of
            // case.
            Assert.Equal(500, fromXml.GetActiveProfile().Views.GetByName("compact").TaskListHeight);
            // Colours are compared as ARGB values, because a named Color and one rebuilt from its
            // value are not equal as Color objects.
            Assert.Equal(Color.Navy.ToArgb(), fromBinary.StopwatchBackColor.ToArgb());
            fromXml.GetFocuses();
            Assert.Same(task, fromXml.FocusedTasks[fromXml.Profiles[0]].Single());
        }

        [Fact]
        public void DamagedXmlFileLoadsAsStructuralException()
        {
            var file = Path.Combine(Folder, "config.gsc2");
            Lib.SaveObject(file, Sample());
            var text = File.ReadAllText(file);
            // A save interrupted half way.
            File.WriteAllText(file, text.Substring(0, text.Length / 2));

            // Lib.LoadObject reports the unreadable file as StructuralException.
            Assert.Throws<StructuralException>(() => Lib.LoadObject(file, typeof(Config)));
        }

        [Fact]
        public void OldConfigurationIsMigratedAndNewOneIsNot()
        {
            // An old LastBuildNumber makes Apply run its steps; 7 is the value one of those steps
            // must replace.
            var old = new Config { LastBuildNumber = 5000, AutomaticBackupWindowsKeep = 7 };
            var file = Path.Combine(Folder, "config.gsc2");
            Lib.SaveObject(file, old);
            var loaded = (Config)Lib.LoadObject(file, typeof(Config));
            string releaseNotes = null;

            var steps = ConfigMigrations.Apply(loaded, ref releaseNotes);

            Assert.True(steps > 0);
            Assert.Equal(224, loaded.AutomaticBackupWindowsKeep);
            Assert.False(loaded.NewUser);
            Assert.True(loaded.NextCaltevanNote < DateTime.Now);
            // The release notes passed by ref collect text from the steps applied, including the
            // "2-2-6033" entry.
            Assert.Contains("2-2-6033", releaseNotes);
            // A configuration saved by this build has had every step.
            var fresh = new Config { AutomaticBackupWindowsKeep = 7 };
            Assert.Equal(0, ConfigMigrations.Apply(fresh));
            Assert.True(fresh.NewUser);
            Assert.Equal(7, fresh.AutomaticBackupWindowsKeep);
        }

        [Fact]
        public void VerifyDataIntegrityFindsAndRepairsDamage()
        {
            var config = Sample();
            var work = config.Profiles[0];
            var task = work.Tasks[0];
            // Four kinds of damage: two profiles named Work, one task in two profiles, a time
            // ending before it starts, and an active profile that does not exist.
            config.Profiles[1].Name = "Work";
            config.Profiles[1].Tasks.Add(task);
            var reversed = new Time { StartTime = new DateTime(2026, 12, 2, 12, 0, 0), EndTime = new DateTime(2026, 12, 2, 11, 0, 0) };
            task.Time.Add(reversed);
            config.ActiveProfile = "Gone";

            // False means damage was found. The repairs happen in this same call, which is why the
            // second call returns true.
            Assert.False(config.VerifyDataIntegrity());

            // After repair the profile names differ ignoring case, the shared task remains only in
            // the first profile, and the reversed time lasts one hour. The active profile also
            // falls back to Work.
            Assert.Equal(2, config.Profiles.Select(p => p.Name.ToLower()).Distinct().Count());
            Assert.Empty(config.Profiles[1].Tasks);
            Assert.Equal(TimeSpan.FromHours(1), reversed.Duration);
            Assert.Equal("Work", config.ActiveProfile);
            Assert.True(config.VerifyDataIntegrity());
            // A new user's configuration gets its first profile without counting as damage.
            var fresh = new Config();
            Assert.True(fresh.VerifyDataIntegrity());
            Assert.Single(fresh.Profiles);
        }

        [Fact]
        public void ProduceTaskFromTextAppliesMatchAndFormatPatterns()
        {
            var profile = Profile.CreateWithDefaults("Work");
            // Ticket removes its match from the name and rewrites it through $1. Client keeps its
            // match in the name. Stage has no match and takes its LocalDefault.
            profile.CustomFields.Add(new CustomField { Name = "Ticket", MatchPattern = @"T-(\d+)", FormatPattern = "Ticket $1", RemoveMatch = true });
            profile.CustomFields.Add(new CustomField { Name = "Client", MatchPattern = @"@\w+", RemoveMatch = false });
            profile.CustomFields.Add(new CustomField { Name = "Stage", MatchPattern = @"!\w+", LocalDefault = "Open" });

            var task = profile.ProduceTaskFromText("Fix login for @acme T-42");

            // Only "T-42" is removed from the name, and the space left before it is trimmed.
            Assert.Equal("Fix login for @acme", task.Name);
            Assert.Equal("Ticket 42", task.CustomValues["Ticket"]);
            Assert.Equal("@acme", task.CustomValues["Client"]);
            Assert.Equal("Open", task.CustomValues["Stage"]);
        }

        [Fact]
        public void RatesChargeByHourByBlockOrFixed()
        {
            var twentyMinutes = TimeSpan.FromMinutes(20);
            // 20 minutes at 60 an hour is a third of 60, which is 20.
            Assert.Equal(20.0, new Rate { HourlyCharge = 60 }.ChargeFor(twentyMinutes), 6);
            // Four blocks an hour: 20 minutes is charged as two started quarter hours.
            Assert.Equal(30.0, new Rate { HourlyCharge = 60, BlocksPerHour = 4 }.ChargeFor(twentyMinutes), 6);
            // A fixed rate charges the whole hourly charge whatever the length.
            Assert.Equal(60.0, new Rate { HourlyCharge = 60, Fixed = true }.ChargeFor(twentyMinutes), 6);
            // Zero blocks per hour throws; Assert.Throws requires exactly Exception, not a
            // subclass.
            Assert.Throws<Exception>(() => new Rate { HourlyCharge = 60, BlocksPerHour = 0 }.ChargeFor(twentyMinutes));
        }
    }
}
