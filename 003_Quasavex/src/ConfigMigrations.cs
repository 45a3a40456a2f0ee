/*
 * Brings a loaded Config up to date by running migration steps found by reflection on this class.
 * Apply keeps the public static methods whose ConfigMigration attribute has a Build above
 * config.LastBuildNumber and orders them by that Build. It invokes each one that takes a single
 * Config and counts every selected step, invoked or not. When a step's attribute has a Version,
 * Apply rewrites the caller's release-notes URL, so the last such step in the run decides it. The
 * steps edit the shared Config in place, copy backup files, or show dialogs and notifications.
 * Apply never writes LastBuildNumber, so unless the caller advances it the same steps run again on
 * the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Steps are found only if they are public, static and carry ConfigMigrationAttribute. Apply
    /// invokes a step only if its single parameter is a Config. Build values decide order, not
    /// method names or source position.
    /// </summary>
    public class ConfigMigrations
    {
        /// <summary>
        /// Runs all applicable configuration migrations.
        /// </summary>
        public static int Apply(Config config)
        {
            // The URL produced by Apply is thrown away here. u starts as null and changes only if
            // a step with a Version is selected.
            string u = null;
            return Apply(config, ref u);
        }

        /// <summary>
        /// Runs all applicable configuration migrations.
        /// </summary>
        public static int Apply(Config config, ref string updateInfoUrl)
        {
            // Counts selected steps, which is not always the number of methods invoked.
            var count = 0;

            // A step is picked when its Build is above config.LastBuildNumber, so a step whose
            // Build equals the stored build number is not run again. Steps run in ascending Build order.
            // Methods without the attribute are skipped.
            foreach (var method in typeof(ConfigMigrations).GetMethods(BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static).Where(m => m.GetCustomAttributes(typeof(ConfigMigrationAttribute), false).FirstOrDefault() != null && ((ConfigMigrationAttribute)m.GetCustomAttributes(typeof(ConfigMigrationAttribute), false).FirstOrDefault()).Build > config.LastBuildNumber).OrderBy(m => ((ConfigMigrationAttribute)m.GetCustomAttributes(typeof(ConfigMigrationAttribute), false).FirstOrDefault()).Build))
            {
                // A step with any other signature is not invoked. It is still counted below and
                // can still set the URL.
                var parameters = method.GetParameters();
                if (parameters.Length == 1 && parameters[0].ParameterType == typeof(Config))
                    method.Invoke(null, new object[] { config });

                // The attribute is read again rather than reused from the filter. It cannot be
                // null here, because the Where clause kept only methods that have it.
                var attribute = (ConfigMigrationAttribute)method.GetCustomAttributes(typeof(ConfigMigrationAttribute), false).FirstOrDefault();
                // The version's dots become dashes before it goes into the address, e.g.
                // "2.2.6033" becomes "2-2-6033". Because steps run in ascending Build, a config
                // starting at LastBuildNumber 5700 ends with the URL built from Migrate6033's
                // "2.2.6033".
                if (!string.IsNullOrEmpty(attribute.Version))
                    updateInfoUrl = string.Format("http://support.vendor.example/grindstone-{0}-release-notes/", attribute.Version.Replace(".", "-"));
                // Empty steps add to the count just like steps that change settings.
                count++;
            }

            // Zero when LastBuildNumber is already 6033 or more, since 6033 is the highest Build
            // declared here.
            return count;
        }

        #region Migrations
        #region Migrate2002
        /// <summary>
        /// Migration 2002 added window settings for the Stopwatch view, so we'll remove them.
        /// </summary>
        [ConfigMigration(Build = 2002)]
        public static void Migrate2002(Config config)
        {
            // Builds a new list from the entries to keep and assigns it, instead of removing items
            // from the existing one. The match on "Stopwatch" is exact and case-sensitive, so
            // other spellings stay.
            config.WindowSettings = new List<WindowSettings>(config.WindowSettings.Where(ws => ws.WindowType != "Stopwatch"));
        }
        #endregion

        #region Migrate2062
        /// <summary>
        /// Migration 2062 changes the way the background save timer works.
        /// </summary>
        [ConfigMigration(Build = 2062)]
        public static void Migrate2062(Config config)
        {
            // Divides the stored interval by 60, e.g. 300 becomes 5. Running this twice would
            // divide twice, so it depends on LastBuildNumber being advanced after a run.
            config.BackgroundSaveInterval /= 60;
        }
        #endregion

        #region Migrate2888
        /// <summary>
        /// Migration 2888 changes the default value for background save to 3 minutes
        /// </summary>
        [ConfigMigration(Build = 2888)]
        public static void Migrate2888(Config config)
        {
            // Sets a fixed value regardless of the user's setting. When both steps run in one
            // pass, this replaces the result of Migrate2062, because 2888 runs after 2062.
            config.BackgroundSaveInterval = 3;
        }
        #endregion

        #region Migrate3280
        /// <summary>
        /// Shows a message only and changes no setting. Unlike Migrate4166, it passes no
        /// Core.Splash argument.
        /// </summary>
        [ConfigMigration(Build = 3280)]
        public static void Migrate3280(Config config)
        {
            InfoDialog.ShowDialog("Thanks from Sam", "This will be the final update before the full release which has been delayed but will occur soon. Thank-you for all your help in testing. =)");
        }
        #endregion

        #region Migrate3306
        /// <summary>
        /// Empty steps like this one change nothing. Selecting one still adds to Apply's count, and
        /// with a Version it still sets the URL.
        /// </summary>
        [ConfigMigration(Build = 3306)]
        public static void Migrate3306(Config config)
        {
        }
        #endregion

        #region Migrate3314
        [ConfigMigration(Build = 3314)]
        public static void Migrate3314(Config config)
        {
        }
        #endregion

        #region Migrate3320
        [ConfigMigration(Build = 3320)]
        public static void Migrate3320(Config config)
        {
        }
        #endregion

        #region Migrate3321
        [ConfigMigration(Build = 3321)]
        public static void Migrate3321(Config config)
        {
        }
        #endregion

        #region Migrate3329
        [ConfigMigration(Build = 3329)]
        public static void Migrate3329(Config config)
        {
        }
        #endregion

        #region Migrate3353
        [ConfigMigration(Build = 3353)]
        public static void Migrate3353(Config config)
        {
        }
        #endregion

        #region Migrate3358
        [ConfigMigration(Build = 3358)]
        public static void Migrate3358(Config config)
        {
        }
        #endregion

        #region Migrate3360
        [ConfigMigration(Build = 3360)]
        public static void Migrate3360(Config config)
        {
        }
        #endregion

        #region Migrate3362
        [ConfigMigration(Build = 3362)]
        public static void Migrate3362(Config config)
        {
        }
        #endregion

        #region Migrate3385
        [ConfigMigration(Build = 3385)]
        public static void Migrate3385(Config config)
        {
        }
        #endregion

        #region Migrate3471
        [ConfigMigration(Build = 3471)]
        public static void Migrate3471(Config config)
        {
        }
        #endregion

        #region Migrate3474
        [ConfigMigration(Build = 3474)]
        public static void Migrate3474(Config config)
        {
        }
        #endregion

        #region Migrate3535
        [ConfigMigration(Build = 3535)]
        public static void Migrate3535(Config config)
        {
        }
        #endregion

        #region Migrate3611
        [ConfigMigration(Build = 3611)]
        public static void Migrate3611(Config config)
        {
        }
        #endregion

        #region Migrate3617
        [ConfigMigration(Build = 3617)]
        public static void Migrate3617(Config config)
        {
        }
        #endregion

        #region Migrate3633
        /// <summary>
        /// TopicId is never read by Apply, so it has no effect on selection, order or the URL.
        /// </summary>
        [ConfigMigration(Build = 3633, TopicId = 3)]
        public static void Migrate3633(Config config)
        {
        }
        #endregion

        #region Migrate3649
        [ConfigMigration(Build = 3649, TopicId = 19)]
        public static void Migrate3649(Config config)
        {
        }
        #endregion

        #region Migrate3897
        [ConfigMigration(Build = 3897, TopicId = 27)]
        public static void Migrate3897(Config config)
        {
        }
        #endregion

        #region Migrate3910
        [ConfigMigration(Build = 3910, TopicId = 30)]
        public static void Migrate3910(Config config)
        {
        }
        #endregion

        #region Migrate3911
        [ConfigMigration(Build = 3911, TopicId = 32)]
        public static void Migrate3911(Config config)
        {
        }
        #endregion

        #region Migrate3944
        [ConfigMigration(Build = 3944, TopicId = 33)]
        public static void Migrate3944(Config config)
        {
        }
        #endregion

        #region Migrate3988
        [ConfigMigration(Build = 3988, TopicId = 39)]
        public static void Migrate3988(Config config)
        {
            // Turns the prodding feature on for all seven weekdays, overwriting any per-day choice
            // the user had.
            config.ProductivityProddingSun = true;
            config.ProductivityProddingMon = true;
            config.ProductivityProddingTue = true;
            config.ProductivityProddingWed = true;
            config.ProductivityProddingThu = true;
            config.ProductivityProddingFri = true;
            config.ProductivityProddingSat = true;
            // The window runs from midnight to 23:59:59, which covers the whole day.
            config.ProductivityProddingOnTime = new TimeSpan(0, 0, 0);
            config.ProductivityProddingOffTime = new TimeSpan(23, 59, 59);
        }
        #endregion

        #region Migrate4107
        [ConfigMigration(Build = 4107, TopicId = 43)]
        public static void Migrate4107(Config config)
        {
        }
        #endregion

        #region Migrate4121
        [ConfigMigration(Build = 4121, TopicId = 53)]
        public static void Migrate4121(Config config)
        {
        }
        #endregion

        #region Migrate4147
        [ConfigMigration(Build = 4147, TopicId = 58)]
        public static void Migrate4147(Config config)
        {
        }
        #endregion

        #region Migrate4154
        [ConfigMigration(Build = 4154, TopicId = 70)]
        public static void Migrate4154(Config config)
        {
        }
        #endregion

        #region Migrate4166
        [ConfigMigration(Build = 4166, TopicId = 73)]
        public static void Migrate4166(Config config)
        {
            // Passes Core.Splash as the first argument, unlike the two-string call in Migrate3280.
            InfoDialog.ShowDialog(Core.Splash, "Free Training Now Available!", "From time to time, Valdeno will be offering free on-line training sessions for Grindstone. You can check times and dates for these with the new option in the Help menu.");
        }
        #endregion

        #region Migrate4191
        [ConfigMigration(Build = 4191, TopicId = 82)]
        public static void Migrate4191(Config config)
        {
        }
        #endregion

        #region Migrate4322
        [ConfigMigration(Build = 4322)]
        public static void Migrate4322(Config config)
        {
            // Appends without checking for entries already in the list, so an extension already
            // present appears twice afterwards.
            config.UnsafeFileExtensions.AddRange(new string[]
            {
                ".exe", ".bat", ".com", ".vbs", ".js", ".jse", ".scr", ".cpl", ".dll", ".hta", ".lnk", ".msi", ".msp", ".ocx", ".pif", ".reg", ".sct", ".sys", ".url", ".vb", ".vbe", ".wsc", ".wsf", ".wsh", ".cmd"
            });
        }
        #endregion

        #region Migrate4342
        [ConfigMigration(Build = 4342)]
        public static void Migrate4342(Config config)
        {
            // Sets the deterrent time to 8 hours for every upgraded config, replacing any earlier
            // value.
            config.WorkaholicDeterrentTime = new TimeSpan(8, 0, 0);
        }
        #endregion

        #region Migrate4359
        [ConfigMigration(Build = 4359, TopicId = 85)]
        public static void Migrate4359(Config config)
        {
        }
        #endregion

        #region Migrate4461
        [ConfigMigration(Build = 4461, TopicId = 92)]
        public static void Migrate4461(Config config)
        {
        }
        #endregion

        #region Migrate4481
        [ConfigMigration(Build = 4481)]
        public static void Migrate4481(Config config)
        {
            //Before we knew it, users could rename the Notes field to something else. We shouldn't allow this.
            foreach (var profile in config.Profiles)
            {
                // The suffix is the six fractional-second digits of the current time, e.g.
                // 12:00:00.1234567 gives "Notes-123456". The name is computed once per profile, so
                // every field, column, view and task value renamed in that profile gets the same
                // new name and they stay linked. Separate profiles may get different suffixes.
                var newServiceLabel = "Notes-" + DateTime.Now.ToString("ffffff");
                // Matching trims and lower-cases the name, so " NOTES " counts as "notes".
                foreach (var cf in profile.CustomFields)
                    if (cf.Name.Trim().ToLower() == "notes")
                        cf.Name = newServiceLabel;
                foreach (var col in profile.Columns)
                    if (col.Name.Trim().ToLower() == "notes")
                        col.Name = newServiceLabel;
                // GroupColumn and SortColumn are checked for null before Trim, since these
                // references may be unset.
                if (profile.GroupColumn != null && profile.GroupColumn.Trim().ToLower() == "notes")
                    profile.GroupColumn = newServiceLabel;
                if (profile.SortColumn != null && profile.SortColumn.Trim().ToLower() == "notes")
                    profile.SortColumn = newServiceLabel;
                // Each view has its own columns and group/sort settings, renamed the same way as
                // the profile-level ones.
                foreach (var vi in profile.Views)
                {
                    foreach (var col in vi.Columns)
                        if (col.Name.Trim().ToLower() == "notes")
                            col.Name = newServiceLabel;
                    if (vi.GroupColumn != null && vi.GroupColumn.Trim().ToLower() == "notes")
                        vi.GroupColumn = newServiceLabel;
                    if (vi.SortColumn != null && vi.SortColumn.Trim().ToLower() == "notes")
                        vi.SortColumn = newServiceLabel;
                }
                foreach (var ta in profile.Tasks)
                {
                    // Only the first matching key is moved. If a task holds both "Notes" and
                    // "notes ", the second key keeps its old name.
                    if (ta.CustomValues.Keys.Any(k => k.Trim().ToLower() == "notes"))
                    {
                        var key = ta.CustomValues.Keys.Where(k => k.Trim().ToLower() == "notes").First();
                        var value = ta.CustomValues[key];
                        // A dictionary key cannot be renamed, so the entry is removed and added
                        // again under the new name with the same value.
                        ta.CustomValues.Remove(key);
                        ta.CustomValues.Add(newServiceLabel, value);
                    }
                }
            }
        }
        #endregion

        #region Migrate4585
        [ConfigMigration(Build = 4585)]
        public static void Migrate4585(Config config)
        {
            // Read once and used for every task in every profile.
            var machineName = Environment.MachineName;

            //Before we knew it, users could rename the Computer field to something else. We shouldn't allow this.
            foreach (var profile in config.Profiles)
            {
                // Same per-profile suffix scheme as Migrate4481, here for the name "computer".
                var newComputerLabel = "Computer-" + DateTime.Now.ToString("ffffff");
                foreach (var cf in profile.CustomFields)
                    if (cf.Name.Trim().ToLower() == "computer")
                        cf.Name = newComputerLabel;
                foreach (var col in profile.Columns)
                    if (col.Name.Trim().ToLower() == "computer")
                        col.Name = newComputerLabel;
                if (profile.GroupColumn != null && profile.GroupColumn.Trim().ToLower() == "computer")
                    profile.GroupColumn = newComputerLabel;
                if (profile.SortColumn != null && profile.SortColumn.Trim().ToLower() == "computer")
                    profile.SortColumn = newComputerLabel;
                foreach (var vi in profile.Views)
                {
                    foreach (var col in vi.Columns)
                        if (col.Name.Trim().ToLower() == "computer")
                            col.Name = newComputerLabel;
                    if (vi.GroupColumn != null && vi.GroupColumn.Trim().ToLower() == "computer")
                        vi.GroupColumn = newComputerLabel;
                    if (vi.SortColumn != null && vi.SortColumn.Trim().ToLower() == "computer")
                        vi.SortColumn = newComputerLabel;
                }
                foreach (var ta in profile.Tasks)
                {
                    if (ta.CustomValues.Keys.Any(k => k.Trim().ToLower() == "computer"))
                    {
                        var key = ta.CustomValues.Keys.Where(k => k.Trim().ToLower() == "computer").First();
                        var value = ta.CustomValues[key];
                        ta.CustomValues.Remove(key);
                        ta.CustomValues.Add(newComputerLabel, value);
                    }
                    // Any task whose Process has non-blank text gets the current machine's name in
                    // Computer, overwriting the earlier value. A Process of only spaces counts as
                    // blank.
                    if (ta.Process != null && ta.Process.Trim().Length > 0)
                        ta.Computer = machineName;
                }
            }
        }
        #endregion

        #region Migrate4589
        [ConfigMigration(Build = 4589, TopicId = 105)]
        public static void Migrate4589(Config config)
        {
        }
        #endregion

        #region Migrate4619
        [ConfigMigration(Build = 4619, TopicId = 115)]
        public static void Migrate4619(Config config)
        {
        }
        #endregion

        #region Migrate4628
        [ConfigMigration(Build = 4628, TopicId = 122)]
        public static void Migrate4628(Config config)
        {
        }
        #endregion

        #region Migrate4672
        [ConfigMigration(Build = 4672, TopicId = 135)]
        public static void Migrate4672(Config config)
        {
        }
        #endregion

        #region Migrate4694
        [ConfigMigration(Build = 4694, TopicId = 143)]
        public static void Migrate4694(Config config)
        {
            // Acts only when the Config passed in is Core.Config, so migrating any other Config
            // object does nothing here.
            if (config == Core.Config)
            {
                var d = DateTime.Now;
                // Only on the single month and day tested; on other days the step is a no-op but
                // is still counted.
                if (d.Month == 4 && d.Day == 1)
                {
                    // The splash is hidden while the dialog runs, and the using block disposes the
                    // dialog. The splash is then shown and activated again before the next dialog,
                    // which takes it as its first argument.
                    Core.Splash.Hide();
                    using (var job = new Quasavex.Holidays.AprilFoolsDay())
                        job.ShowDialog();
                    Core.Splash.Show();
                    Core.Splash.Activate();
                    // The messages and status text are scripted only; this method deletes no data.
                    // The four 3000 ms sleeps block the calling thread for 12 seconds in all, and
                    // the splash stays hidden for the middle 3 seconds.
                    InfoDialog.ShowDialog(Core.Splash, "You Have Failed to Activate Grindstone", "Grindstone will now close because you failed to activate it. All of your task and timing data has been deleted.");
                    Core.Splash.ChangeStatus("Configuration has been deleted. Shutting down.");
                    System.Threading.Thread.Sleep(3000);
                    Core.Splash.Hide();
                    System.Threading.Thread.Sleep(3000);
                    Core.Splash.ChangeStatus("Just Kidding!");
                    Core.Splash.Show();
                    Core.Splash.Activate();
                    System.Threading.Thread.Sleep(3000);
                    Core.Splash.ChangeStatus("Happy April Fools Day!");
                    System.Threading.Thread.Sleep(3000);
                }
            }
        }
        #endregion

        #region Migrate4696
        [ConfigMigration(Build = 4696, TopicId = 147)]
        public static void Migrate4696(Config config)
        {
        }
        #endregion

        #region Migrate4707
        [ConfigMigration(Build = 4707, TopicId = 168)]
        public static void Migrate4707(Config config)
        {
        }
        #endregion

        #region Migrate4744
        [ConfigMigration(Build = 4744, TopicId = 202)]
        public static void Migrate4744(Config config)
        {
        }
        #endregion

        #region Migrate4802
        [ConfigMigration(Build = 4802, TopicId = 226)]
        public static void Migrate4802(Config config)
        {
        }
        #endregion

        #region Migrate4803
        [ConfigMigration(Build = 4803, TopicId = 226)]
        public static void Migrate4803(Config config)
        {
        }
        #endregion

        #region Migrate4805
        [ConfigMigration(Build = 4805, TopicId = 226)]
        public static void Migrate4805(Config config)
        {
        }
        #endregion

        #region Migrate4888
        [ConfigMigration(Build = 4888, TopicId = 241)]
        public static void Migrate4888(Config config)
        {
        }
        #endregion

        #region Migrate5063
        [ConfigMigration(Build = 5063, TopicId = 255)]
        public static void Migrate5063(Config config)
        {
        }
        #endregion

        #region Migrate5360
        [ConfigMigration(Build = 5360)]
        public static void Migrate5360(Config config)
        {
            // Marks every config that reaches this step as not belonging to a new user, whatever
            // its previous value.
            config.NewUser = false;
        }
        #endregion

        #region Migrate5369
        [ConfigMigration(Build = 5369, TopicId = 285)]
        public static void Migrate5369(Config config)
        {
        }
        #endregion

        #region Migrate5423
        [ConfigMigration(Build = 5423, TopicId = 291)]
        public static void Migrate5423(Config config)
        {
        }
        #endregion

        #region Migrate5489
        [ConfigMigration(Build = 5489, TopicId = 339)]
        public static void Migrate5489(Config config)
        {
        }
        #endregion

        #region Migrate5500
        [ConfigMigration(Build = 5500)]
        public static void Migrate5500(Config config)
        {
            // Convert any profile configured for TaskForce to use HTTPS
            foreach (var profile in config.Profiles.Where(p => p.TaskForceUrl == "http://taskforce.vendor.example").ToArray())
            {
                // Only an exact match of the plain-scheme address is switched to the secure
                // scheme. A trailing slash or different letter case leaves the URL as it was.
                profile.TaskForceUrl = "https://taskforce.vendor.example";
            }

            //Before we knew it, users could rename the Rate field to something else. We shouldn't allow this.
            foreach (var profile in config.Profiles)
            {
                // Same per-profile renaming as Migrate4481, here for the name "rate". The URL
                // switch above runs first, but the two loops touch different properties.
                var newServiceLabel = "Rate-" + DateTime.Now.ToString("ffffff");
                foreach (var cf in profile.CustomFields)
                    if (cf.Name.Trim().ToLower() == "rate")
                        cf.Name = newServiceLabel;
                foreach (var col in profile.Columns)
                    if (col.Name.Trim().ToLower() == "rate")
                        col.Name = newServiceLabel;
                if (profile.GroupColumn != null && profile.GroupColumn.Trim().ToLower() == "rate")
                    profile.GroupColumn = newServiceLabel;
                if (profile.SortColumn != null && profile.SortColumn.Trim().ToLower() == "rate")
                    profile.SortColumn = newServiceLabel;
                foreach (var vi in profile.Views)
                {
                    foreach (var col in vi.Columns)
                        if (col.Name.Trim().ToLower() == "rate")
                            col.Name = newServiceLabel;
                    if (vi.GroupColumn != null && vi.GroupColumn.Trim().ToLower() == "rate")
                        vi.GroupColumn = newServiceLabel;
                    if (vi.SortColumn != null && vi.SortColumn.Trim().ToLower() == "rate")
                        vi.SortColumn = newServiceLabel;
                }
                foreach (var ta in profile.Tasks)
                {
                    if (ta.CustomValues.Keys.Any(k => k.Trim().ToLower() == "rate"))
                    {
                        var key = ta.CustomValues.Keys.Where(k => k.Trim().ToLower() == "rate").First();
                        var value = ta.CustomValues[key];
                        ta.CustomValues.Remove(key);
                        ta.CustomValues.Add(newServiceLabel, value);
                    }
                }
            }
        }
        #endregion

        #region Migrate5544
        [ConfigMigration(Build = 5544, TopicId = 354)]
        public static void Migrate5544(Config config)
        {
        }
        #endregion

        #region Migrate5560
        [ConfigMigration(Build = 5560, TopicId = 359)]
        public static void Migrate5560(Config config)
        {
        }
        #endregion

        #region Migrate5591
        [ConfigMigration(Build = 5591, TopicId = 364)]
        public static void Migrate5591(Config config)
        {
            // Sets the time to one day before the moment of migration, so it is already in the
            // past when the step finishes.
            config.NextCaltevanNote = DateTime.Now.AddDays(-1);
        }
        #endregion

        #region Migrate5595
        [ConfigMigration(Build = 5595, TopicId = 364)]
        public static void Migrate5595(Config config)
        {
        }
        #endregion

        #region Migrate5697
        [ConfigMigration(Build = 5697, TopicId = 465)]
        public static void Migrate5697(Config config)
        {
            // The whole conversion is handed to WindowManager with the Config being migrated.
            WindowManager.ImportLegacySettings(config);
        }
        #endregion

        #region Migrate5731
        [ConfigMigration(Build = 5731, Version = "2.2.5731")]
        public static void Migrate5731(Config config)
        {
            // Backups are made only if at least one profile has a non-null ClientAccessKey. Each
            // *.gcb file in Lib.ApplicationDataPath is copied beside itself with ".bak" appended,
            // e.g. a.gcb to a.gcb.bak, and the true flag overwrites an earlier copy. The copies
            // end in ".bak", so they do not match the *.gcb pattern.
            if (config.Profiles.Any(p => p.ClientAccessKey != null))
                foreach (var file in Directory.GetFiles(Lib.ApplicationDataPath, "*.gcb").Select(file => new FileInfo(file)))
                    file.CopyTo(file.FullName + ".bak", true);
        }
        #endregion

        #region Migrate5732
        [ConfigMigration(Build = 5732)]
        public static void Migrate5732(Config config)
        {
            // Only the exact value 7 is changed to 224. Any other value the user chose stays as it
            // was.
            if (config.AutomaticBackupWindowsKeep == 7)
                config.AutomaticBackupWindowsKeep = 224;
        }
        #endregion

        #region Migrate5816
        /// <summary>
        /// From here on, the Version text, not the Build number, goes into the URL, e.g. "2.2.5817"
        /// becomes "2-2-5817".
        /// </summary>
        [ConfigMigration(Build = 5816, Version = "2.2.5817")]
        public static void Migrate5816(Config config)
        {
        }
        #endregion

        #region Migrate5858
        [ConfigMigration(Build = 5857, Version = "2.2.5858")]
        public static void Migrate5858(Config config)
        {
        }
        #endregion

        #region Migrate5933
        [ConfigMigration(Build = 5933, Version = "2.2.5934")]
        public static void Migrate5933(Config config)
        {
        }
        #endregion

        #region Migrate5959
        [ConfigMigration(Build = 5959, Version = "2.2.5960")]
        public static void Migrate5959(Config config)
        {
        }
        #endregion

        #region Migrate5968
        /// <summary>
        /// Shares its Version with Migrate5959. When both run, the URL is set twice to the same
        /// value.
        /// </summary>
        [ConfigMigration(Build = 5968, Version = "2.2.5960")]
        public static void Migrate5968(Config config)
        {
        }
        #endregion

        #region Migrate5997
        [ConfigMigration(Build = 5997, Version = "2.2.5998")]
        public static void Migrate5997(Config config)
        {
        }
        #endregion

        #region Migrate6014
        [ConfigMigration(Build = 6014, Version = "2.2.6014")]
        public static void Migrate6014(Config config)
        {
            // The lambda is passed to the notification and not run here. It opens the web page
            // through Lib.ShellExecuteOpen only when the notification invokes it.
            Notification.ShowNotification("Grindstone 3 is Available!", "Grindstone 3 has been released. Upgrading is free and you can keep Grindstone 2 just in case you don't like Grindstone 3.", "Show me the New Upgrade", () =>
            {
                Lib.ShellExecuteOpen("http://www.vendor.example/grindstone");
            });
        }
        #endregion

        #region Migrate6033
        /// <summary>
        /// Highest Build in the class, so once LastBuildNumber reaches 6033, Apply selects nothing
        /// and returns 0.
        /// </summary>
        [ConfigMigration(Build = 6033, Version = "2.2.6033")]
        public static void Migrate6033(Config config)
        {
        }
        #endregion
        #endregion
    }
}
