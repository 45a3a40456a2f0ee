using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Quasavex
{
    /// <summary>
    /// All of the user's data and settings: the profiles with their tasks and time, and every
    /// option. It is saved as XML (config.gsc2) and as a binary image for a quick start. A new
    /// Config holds a new user's defaults and counts as saved by this build, so the migrations for
    /// older builds do not run on it.
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class Config
    {
        #region Version and user
        public int LastMajorVersion = Lib.MajorVersion;
        public int LastMinorVersion = Lib.MinorVersion;
        public int LastBuildNumber = Lib.BuildNumber;
        /// <summary>
        /// True until the first save; the migrations mark an upgraded configuration as an
        /// existing user's.
        /// </summary>
        public bool NewUser = true;
        public long StatIdentifier;
        public bool StatReportEnabled;
        public int CampaignId;
        public DateTime? DelayUpdateCheck;
        public DateTime? NextCaltevanNote;
        public string SupportUserName;
        public string SupportUserEmail;
        public string TellAFriendSubject;
        public string TellAFriendCustomMessage;
        #endregion

        #region Profiles
        [XmlIgnore]
        public List<Profile> Profiles = new List<Profile>();
        [XmlElement("profile")]
        public Profile[] ProfilesXml
        {
            get { return Profiles.ToArray(); }
            set { if (value != null) Profiles = new List<Profile>(value); }
        }
        public string ActiveProfile;
        /// <summary>
        /// The name of the profile whose autopilot engages at start, or null.
        /// </summary>
        public string AutopilotOnStartProfile;
        /// <summary>
        /// The focused tasks of each profile while the program runs; SetFocuses stores them in the
        /// tasks for saving and GetFocuses reads them back.
        /// </summary>
        [XmlIgnore]
        public Dictionary<Profile, List<Task>> FocusedTasks = new Dictionary<Profile, List<Task>>();
        #endregion

        #region Start-up, saving and backups
        public bool AutomaticallyCheckForUpdates = true;
        public string TargetUpdateManifest;
        public bool WriteLocalUpdateManifest;
        public bool TaskListAtStart = true;
        public bool StopwatchAtStart;
        public bool ShowSystemTrayIcon = true;
        public bool ShowTaskListOnTaskBar = true;
        public bool NotificationAreaReminder;
        public bool BackgroundSave = true;
        /// <summary>
        /// Minutes between background saves.
        /// </summary>
        public double BackgroundSaveInterval = 3;
        public bool DelayWarnings = true;
        public Keys GlobalHotKey = Keys.G;
        public bool AutomaticBackup = true;
        [XmlIgnore]
        public TimeSpan AutomaticBackupTime = TimeSpan.FromDays(1);
        [XmlElement("AutomaticBackupTime")]
        public string AutomaticBackupTimeXml { get { return Lib.XmlSerializeTimeSpan(AutomaticBackupTime); } set { AutomaticBackupTime = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        public DateTime? AutomaticBackupLast;
        public bool AutomaticBackupWindows = true;
        public int AutomaticBackupWindowsKeep = 224;
        /// <summary>
        /// A file that every backup overwrites, or null.
        /// </summary>
        public string AutomaticBackupSingle;
        public bool AutomaticBackupSpecial;
        public List<string> AutomaticBackupFolders = new List<string>();
        public List<string> TravelInstallationKnownLocations = new List<string>();
        /// <summary>
        /// Extensions of local files that are opened only after a warning.
        /// </summary>
        [XmlIgnore]
        public List<string> UnsafeFileExtensions = new List<string> { ".exe", ".bat", ".com", ".vbs", ".js", ".jse", ".scr", ".cpl", ".dll", ".hta", ".lnk", ".msi", ".msp", ".ocx", ".pif", ".reg", ".sct", ".sys", ".url", ".vb", ".vbe", ".wsc", ".wsf", ".wsh", ".cmd" };
        [XmlArray("UnsafeFileExtensions")]
        public string[] UnsafeFileExtensionsXml
        {
            get { return UnsafeFileExtensions.ToArray(); }
            set { if (value != null) UnsafeFileExtensions = new List<string>(value); }
        }
        public List<SkipWarning> SkipWarnings = new List<SkipWarning>();
        #endregion

        #region Network
        public ProxyMode UseProxyServer = ProxyMode.WPAD;
        public string UseProxyServerAddress = "";
        public ushort UseProxyServerPort = 80;
        public ProxyServerCredentialSource UseProxyServerCredentialSource = ProxyServerCredentialSource.None;
        public string UseProxyServerUsername = "";
        public string UseProxyServerPassword = "";
        /// <summary>
        /// Minutes between Task Force synchronizations, or null for none.
        /// </summary>
        public double? TaskForceSynchronizer = 5;
        public bool TaskForceSubmissionRibbon = true;
        public bool ShowCustomFieldTaskForceIds;
        public bool ShowTaskTaskForceIds;
        public bool ShowTimeTaskForceIds;
        #endregion

        #region Reminders and alerts
        public bool TimingReminders;
        [XmlIgnore]
        public TimeSpan TimingRemindersInterval = TimeSpan.FromMinutes(15);
        [XmlElement("TimingRemindersInterval")]
        public string TimingRemindersIntervalXml { get { return Lib.XmlSerializeTimeSpan(TimingRemindersInterval); } set { TimingRemindersInterval = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        public bool ProductivityProdding;
        /// <summary>
        /// Minutes between prods.
        /// </summary>
        public double ProductivityProddingInterval = 15;
        public bool ProductivityProddingSun = true;
        public bool ProductivityProddingMon = true;
        public bool ProductivityProddingTue = true;
        public bool ProductivityProddingWed = true;
        public bool ProductivityProddingThu = true;
        public bool ProductivityProddingFri = true;
        public bool ProductivityProddingSat = true;
        [XmlIgnore]
        public TimeSpan ProductivityProddingOnTime = TimeSpan.Zero;
        [XmlElement("ProductivityProddingOnTime")]
        public string ProductivityProddingOnTimeXml { get { return Lib.XmlSerializeTimeSpan(ProductivityProddingOnTime); } set { ProductivityProddingOnTime = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        [XmlIgnore]
        public TimeSpan ProductivityProddingOffTime = new TimeSpan(23, 59, 59);
        [XmlElement("ProductivityProddingOffTime")]
        public string ProductivityProddingOffTimeXml { get { return Lib.XmlSerializeTimeSpan(ProductivityProddingOffTime); } set { ProductivityProddingOffTime = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        public bool WorkaholicDeterrent;
        [XmlIgnore]
        public TimeSpan WorkaholicDeterrentTime = new TimeSpan(8, 0, 0);
        [XmlElement("WorkaholicDeterrentTime")]
        public string WorkaholicDeterrentTimeXml { get { return Lib.XmlSerializeTimeSpan(WorkaholicDeterrentTime); } set { WorkaholicDeterrentTime = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        /// <summary>
        /// How long a break lasts before the user is told, or null for no break reminder.
        /// </summary>
        [XmlIgnore]
        public TimeSpan? BreakTime;
        [XmlElement("BreakTime")]
        public string BreakTimeXml { get { return Lib.XmlSerializeTimeSpan(BreakTime); } set { BreakTime = Lib.XmlDeserializeTimeSpan(value); } }
        public bool TaskAlertEstimate = true;
        /// <summary>
        /// The fraction of the estimate (1 = 100%) at which a task's alert shows.
        /// </summary>
        public double TaskAlertEstimateThreshold = 1;
        public bool TaskAlertDue = true;
        [XmlIgnore]
        public TimeSpan TaskAlertDueThreshold = TimeSpan.FromDays(1);
        [XmlElement("TaskAlertDueThreshold")]
        public string TaskAlertDueThresholdXml { get { return Lib.XmlSerializeTimeSpan(TaskAlertDueThreshold); } set { TaskAlertDueThreshold = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        #endregion

        #region Timing and away detection
        public bool AwayDetection = true;
        /// <summary>
        /// Minutes without input after which the user counts as away.
        /// </summary>
        public double AwayDetectionDuration = 5;
        public bool AwayDefaultDiscard;
        public bool AwayDetectionIdle = true;
        /// <summary>
        /// Time entries shorter than this are dropped when timing stops; zero keeps them all.
        /// </summary>
        [XmlIgnore]
        public TimeSpan AutomaticallyDiscardTime = TimeSpan.Zero;
        [XmlElement("AutomaticallyDiscardTime")]
        public string AutomaticallyDiscardTimeXml { get { return Lib.XmlSerializeTimeSpan(AutomaticallyDiscardTime); } set { AutomaticallyDiscardTime = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        public bool TimingFlashNotification = true;
        public bool TimingFlashStopwatch = true;
        public bool TimingShowBalloons = true;
        public bool TimingShowBalloonsExceptTaskList;
        public bool TimingShowBalloonsExceptStopwatch;
        public NotePrompt NotePrompt = NotePrompt.Never;
        public List<EggTimerPreset> EggTimerPresets = new List<EggTimerPreset>();
        #endregion

        #region Stopwatch
        public bool ShowStopwatchWhileTiming;
        [XmlIgnore]
        public Color StopwatchForeColor = Color.Black;
        [XmlElement("StopwatchForeColor")]
        public int StopwatchForeColorXml { get { return StopwatchForeColor.ToArgb(); } set { StopwatchForeColor = Color.FromArgb(value); } }
        [XmlIgnore]
        public Color StopwatchBackColor = Color.White;
        [XmlElement("StopwatchBackColor")]
        public int StopwatchBackColorXml { get { return StopwatchBackColor.ToArgb(); } set { StopwatchBackColor = Color.FromArgb(value); } }
        /// <summary>
        /// The font family of the stopwatch's time, or null for the built-in one.
        /// </summary>
        public string TimerFont;
        public double StopwatchOpacity = 1;
        public StopwatchTimeDisplayMode StopwatchTimeDisplayMode = StopwatchTimeDisplayMode.CurrentTime;
        public bool StopwatchShowSeconds = true;
        public bool StopwatchShowCustomValues = true;
        public bool StopwatchShowProfiles = true;
        public bool StopwatchRestrainedToWorkingArea = true;
        #endregion

        #region Task List, summaries and timesheets
        public bool ShowTime = true;
        public bool TaskListOnTop;
        public int? TaskListSplit;
        public bool TimePreviewNotes;
        public bool TaskListDropDownsFreeForm;
        public bool AutomaticTaskHiding;
        [XmlIgnore]
        public TimeSpan AutomaticTaskHideTime = TimeSpan.FromDays(1);
        [XmlElement("AutomaticTaskHideTime")]
        public string AutomaticTaskHideTimeXml { get { return Lib.XmlSerializeTimeSpan(AutomaticTaskHideTime); } set { AutomaticTaskHideTime = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        public bool TaskCompleteStrikethrough = true;
        public TaskMouseClickBehavior TaskMouseClickBehaviorDouble = TaskMouseClickBehavior.StartTiming;
        public TaskMouseClickBehavior TaskMouseClickBehaviorRight = TaskMouseClickBehavior.DisplayTaskContextMenu;
        public TaskMouseClickBehavior TaskMouseClickBehaviorMiddle = TaskMouseClickBehavior.Nothing;
        /// <summary>
        /// How many TimePaneDefaultUnitsBack the time pane shows by default, the current one
        /// included.
        /// </summary>
        public int TimePaneDefaultDaysBack = 1;
        public TimeUnit TimePaneDefaultUnitsBack = TimeUnit.Weeks;
        public DayOfWeek TaskListGroupFirstDayOfTheWeek = Lib.Culture.DateTimeFormat.FirstDayOfWeek;
        public bool SummaryBilling;
        public bool SummaryNotesColumn;
        /// <summary>
        /// "ex" for the extended timesheet, null for the classic one.
        /// </summary>
        public string TimesheetVersion;
        public TimesheetExRounding TimesheetExRounding = TimesheetExRounding.HoursToHundredths;
        #endregion

        #region Gap Detector
        public bool GapDetectorSunday;
        public bool GapDetectorMonday = true;
        public bool GapDetectorTuesday = true;
        public bool GapDetectorWednesday = true;
        public bool GapDetectorThursday = true;
        public bool GapDetectorFriday = true;
        public bool GapDetectorSaturday;
        [XmlIgnore]
        public TimeSpan GapDetectorStarting = TimeSpan.Zero;
        [XmlElement("GapDetectorStarting")]
        public string GapDetectorStartingXml { get { return Lib.XmlSerializeTimeSpan(GapDetectorStarting); } set { GapDetectorStarting = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        [XmlIgnore]
        public TimeSpan GapDetectorEnding = TimeSpan.Zero;
        [XmlElement("GapDetectorEnding")]
        public string GapDetectorEndingXml { get { return Lib.XmlSerializeTimeSpan(GapDetectorEnding); } set { GapDetectorEnding = Lib.XmlDeserializeTimeSpan(value) ?? TimeSpan.Zero; } }
        [XmlIgnore]
        public TimeSpan? GapDetectorLessThan;
        [XmlElement("GapDetectorLessThan")]
        public string GapDetectorLessThanXml { get { return Lib.XmlSerializeTimeSpan(GapDetectorLessThan); } set { GapDetectorLessThan = Lib.XmlDeserializeTimeSpan(value); } }
        [XmlIgnore]
        public TimeSpan? GapDetectorMoreThan;
        [XmlElement("GapDetectorMoreThan")]
        public string GapDetectorMoreThanXml { get { return Lib.XmlSerializeTimeSpan(GapDetectorMoreThan); } set { GapDetectorMoreThan = Lib.XmlDeserializeTimeSpan(value); } }
        #endregion

        #region Windows
        /// <summary>
        /// Window settings of builds before 5697; WindowManager.ImportLegacySettings moves them to
        /// VirtualScreenSettings.
        /// </summary>
        [Obsolete]
        public List<WindowSettings> WindowSettings = new List<WindowSettings>();
        public List<VirtualScreenSettings> VirtualScreenSettings = new List<VirtualScreenSettings>();
        #endregion

        #region Methods
        /// <summary>
        /// The profile named by ActiveProfile, else the first one. A configuration without
        /// profiles gets a default one, so the result is never null.
        /// </summary>
        public Profile GetActiveProfile()
        {
            if (Profiles.Count == 0)
                Profiles.Add(Profile.CreateWithDefaults("Default"));
            var profile = Profiles.FirstOrDefault(p => p.Name == ActiveProfile) ?? Profiles[0];
            ActiveProfile = profile.Name;
            return profile;
        }

        /// <summary>
        /// The profile named by AutopilotOnStartProfile, or null.
        /// </summary>
        public Profile GetAutopilotOnStartProfile() => AutopilotOnStartProfile == null ? null : Profiles.FirstOrDefault(p => p.Name == AutopilotOnStartProfile);

        /// <summary>
        /// Drops the time entries shorter than a second from every task.
        /// </summary>
        public void PurgeEmptyTime()
        {
            foreach (var profile in Profiles.ToArray())
                profile.PurgeEmptyTime();
        }

        /// <summary>
        /// Stores FocusedTasks in the tasks' Focused flags, which are saved with them.
        /// </summary>
        public void SetFocuses()
        {
            foreach (var profile in Profiles.ToArray())
            {
                List<Task> focused;
                FocusedTasks.TryGetValue(profile, out focused);
                foreach (var task in profile.Tasks.ToArray())
                    task.Focused = focused != null && focused.Contains(task);
            }
        }

        /// <summary>
        /// Rebuilds FocusedTasks from the tasks' Focused flags.
        /// </summary>
        public void GetFocuses()
        {
            FocusedTasks = new Dictionary<Profile, List<Task>>();
            foreach (var profile in Profiles)
            {
                var focused = profile.Tasks.Where(t => t.Focused).ToList();
                if (focused.Count > 0)
                    FocusedTasks.Add(profile, focused);
            }
        }

        /// <summary>
        /// Looks for damage that a damaged file or an older build can leave and repairs it in
        /// memory: missing lists and names, names used twice, a task held twice, a time entry
        /// held by two tasks, entries that end before they start, custom values without a name,
        /// no profile at all, and an active profile that does not exist. Returns false when
        /// anything was repaired, so the caller can ask before saving the repair.
        /// </summary>
        public bool VerifyDataIntegrity()
        {
            var intact = true;
            Action damage = () => intact = false;
            if (Profiles == null) { Profiles = new List<Profile>(); damage(); }
            if (Profiles.RemoveAll(p => p == null) > 0) damage();
            // There is always a profile to work in; a new user's first one is made here.
            if (Profiles.Count == 0)
            {
                if (!NewUser) damage();
                GetActiveProfile();
            }
            if (SkipWarnings == null) { SkipWarnings = new List<SkipWarning>(); damage(); }
            if (EggTimerPresets == null) { EggTimerPresets = new List<EggTimerPreset>(); damage(); }
            if (UnsafeFileExtensions == null) { UnsafeFileExtensions = new List<string>(); damage(); }
            if (AutomaticBackupFolders == null) { AutomaticBackupFolders = new List<string>(); damage(); }
            if (TravelInstallationKnownLocations == null) { TravelInstallationKnownLocations = new List<string>(); damage(); }
            Func<string, IEnumerable<string>, string> uniqueName = (name, taken) =>
            {
                name = string.IsNullOrEmpty(name) || name.Trim().Length == 0 ? "Unnamed" : name;
                var unique = name;
                for (var i = 2; taken.Any(n => n != null && n.Trim().ToLower() == unique.Trim().ToLower()); i++)
                    unique = name + " (" + i + ")";
                return unique;
            };
            var seenTasks = new HashSet<Task>();
            var seenTimes = new HashSet<Time>();
            var profileNames = new List<string>();
            foreach (var profile in Profiles)
            {
                var name = uniqueName(profile.Name, profileNames);
                if (name != profile.Name) { profile.Name = name; damage(); }
                profileNames.Add(name);
                if (profile.Tasks == null) { profile.Tasks = new List<Task>(); damage(); }
                if (profile.CustomFields == null) { profile.CustomFields = new List<CustomField>(); damage(); }
                if (profile.Rates == null) { profile.Rates = new List<Rate>(); damage(); }
                if (profile.Columns == null) { profile.Columns = Column.GetDefaultColumns(); damage(); }
                if (profile.Views == null) { profile.Views = new List<View>(); damage(); }
                if (profile.CustomFields.RemoveAll(cf => cf == null) + profile.Rates.RemoveAll(r => r == null) + profile.Views.RemoveAll(v => v == null) + profile.Columns.RemoveAll(c => c == null || c.Name == null) > 0) damage();
                var customFieldNames = new List<string>();
                foreach (var customField in profile.CustomFields)
                {
                    name = uniqueName(customField.Name, customFieldNames);
                    if (name != customField.Name) { customField.Name = name; damage(); }
                    customFieldNames.Add(name);
                }
                var rateNames = new List<string>();
                foreach (var rate in profile.Rates)
                {
                    name = uniqueName(rate.Name, rateNames);
                    if (name != rate.Name) { rate.Name = name; damage(); }
                    rateNames.Add(name);
                }
                var viewNames = new List<string>();
                foreach (var view in profile.Views)
                {
                    name = uniqueName(view.Name, viewNames);
                    if (name != view.Name) { view.Name = name; damage(); }
                    viewNames.Add(name);
                    if (view.Columns == null) { view.Columns = Column.GetDefaultColumns(); damage(); }
                    if (view.Columns.RemoveAll(c => c == null || c.Name == null) > 0) damage();
                }
                // A task or time entry held twice would be counted and saved twice; the first
                // holder keeps it.
                if (profile.Tasks.RemoveAll(t => t == null || !seenTasks.Add(t)) > 0) damage();
                foreach (var task in profile.Tasks)
                {
                    if (task.Name == null) { task.Name = ""; damage(); }
                    if (task.Time == null) { task.Time = new List<Time>(); damage(); }
                    if (task.CustomValues == null) { task.CustomValues = new SortedList<string, string>(); damage(); }
                    if (task.TaskForceCustomValues == null) { task.TaskForceCustomValues = new SortedList<string, string>(); damage(); }
                    if (task.Time.RemoveAll(t => t == null || !seenTimes.Add(t)) > 0) damage();
                    foreach (var time in task.Time.Where(t => t.EndTime < t.StartTime))
                    {
                        var start = time.EndTime;
                        time.EndTime = time.StartTime;
                        time.StartTime = start;
                        damage();
                    }
                    foreach (var key in task.CustomValues.Keys.Where(k => k.Trim().Length == 0).ToArray())
                    {
                        task.CustomValues.Remove(key);
                        damage();
                    }
                }
            }
            if (Profiles.Count > 0 && !Profiles.Any(p => p.Name == ActiveProfile))
            {
                // A new configuration has no active profile yet; that is not damage.
                if (ActiveProfile != null) damage();
                ActiveProfile = Profiles[0].Name;
            }
            return intact;
        }
        #endregion
    }
}
