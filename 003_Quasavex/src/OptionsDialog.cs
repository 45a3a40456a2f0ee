/*
 * Declares the options dialog form as a partial class: a long run of private control and component
 * fields, a constructor, and static entry points for showing the dialog. No statement here creates
 * the controls, so each field stays null until assigned, and any member that reads them must run
 * after the constructor's InitializeComponent call. Callers reach the dialog through the static
 * ShowOptionsDialog overloads, which form a chain: the parameterless one supplies a null owner,
 * and the owner overload adds a null second argument before calling a two-argument overload.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Quasavex
{
	public partial class OptionsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container for non-control components, typed as IContainer; like every field here it
		/// starts out null, so code that reads it has to allow for that.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The TabControl and the TabPage fields hold the dialog's pages, while the GroupBox
		/// fields, numbered groupBox1 through groupBox23 or named by setting, group controls within
		/// them; the numbered names say nothing about content.
		/// </summary>
		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage timeTab;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Button ok;
		/// <summary>
		/// An ImageList is a component rather than a control, so it is held here but never appears
		/// as a child of the form.
		/// </summary>
		private System.Windows.Forms.ImageList tabImageList;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label awayDetectionDurationLabel;
		private System.Windows.Forms.CheckBox awayDetection;
		private System.Windows.Forms.CheckBox awayDetectionIdle;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox timingFlashNotification;
		private System.Windows.Forms.CheckBox timingShowBalloons;
		private System.Windows.Forms.CheckBox timingFlashStopwatch;
		private System.Windows.Forms.CheckBox timingShowBalloonsExceptStopwatch;
		private System.Windows.Forms.CheckBox timingShowBalloonsExceptTaskList;
		private System.Windows.Forms.TabPage remindersTab;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox productivityProdding;
		private System.Windows.Forms.TabPage generalTab;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox showTaskListWhenGrindstoneStarts;
		private System.Windows.Forms.CheckBox startGrindstoneWhenWindowsStarts;
		private System.Windows.Forms.GroupBox backgroundSaveControls;
		private System.Windows.Forms.CheckBox backgroundSave;
		private System.Windows.Forms.TabPage taskListTab;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox taskMouseClickBehaviorDouble;
		private System.Windows.Forms.ComboBox taskMouseClickBehaviorRight;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox taskMouseClickBehaviorMiddle;
		private System.Windows.Forms.TabPage timersTab;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox stopwatchBackColor;
		private System.Windows.Forms.Button stopwatchBackColorChange;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox stopwatchForeColor;
		private System.Windows.Forms.Button stopwatchForeColorChange;
		/// <summary>
		/// One ColorDialog is the only color picker declared, while stopwatchForeColor and
		/// stopwatchBackColor are PictureBox fields, not Color values, so a chosen color has to be
		/// read from or written to those controls.
		/// </summary>
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.GroupBox stopwatchOpacityGroupBox;
		private System.Windows.Forms.Panel stopwatchOpacityPanel;
		/// <summary>
		/// A TrackBar yields an integer Value kept between its Minimum and Maximum, so any
		/// fractional setting drawn from it needs converting by whoever reads it.
		/// </summary>
		private System.Windows.Forms.TrackBar stopwatchOpacity;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.ComboBox stopwatchTimeDisplayMode;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label timerExample;
		/// <summary>
		/// The save and open file dialogs each return a DialogResult from ShowDialog, and their
		/// FileName is only meaningful after that result is OK.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveConfigurationBackupDialog;
		private System.Windows.Forms.OpenFileDialog restoreConfigurationBackupDialog;
		private System.Windows.Forms.CheckBox showStopwatchWhenGrindstoneStarts;
		private System.Windows.Forms.CheckBox automaticallyCheckForUpdates;
		private System.Windows.Forms.ComboBox taskListGroupFirstDayOfTheWeek;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox delayWarnings;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.CheckBox automaticTaskHiding;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.CheckBox taskAlertDue;
		/// <summary>
		/// Many settings pair a CheckBox with one or more NumericUpDown fields sharing its name
		/// stem, such as taskAlertDue with taskAlertDueDays, taskAlertDueHours and
		/// taskAlertDueMinutes; a NumericUpDown gives a decimal Value clamped to its Minimum and
		/// Maximum, so code combining the parts works in decimal.
		/// </summary>
		private System.Windows.Forms.NumericUpDown taskAlertDueDays;
		private System.Windows.Forms.CheckBox taskAlertEstimate;
		private System.Windows.Forms.NumericUpDown taskAlertDueMinutes;
		private System.Windows.Forms.NumericUpDown taskAlertDueHours;
		private System.Windows.Forms.NumericUpDown taskAlertEstimateThreshold;
		private System.Windows.Forms.NumericUpDown automaticTaskHidingMinutes;
		private System.Windows.Forms.NumericUpDown automaticTaskHidingHours;
		private System.Windows.Forms.NumericUpDown automaticTaskHidingDays;
		private System.Windows.Forms.NumericUpDown backgroundSaveInterval;
		private System.Windows.Forms.NumericUpDown productivityProddingInterval;
		private System.Windows.Forms.NumericUpDown awayDetectionDuration;
		private System.Windows.Forms.CheckBox statsReport;
		private System.Windows.Forms.TabPage backupTab;
		private System.Windows.Forms.GroupBox manualBackupGroupBox;
		private System.Windows.Forms.Button restoreConfigurationBackup;
		private System.Windows.Forms.Button saveConfigurationBackup;
		private System.Windows.Forms.GroupBox autoBackupGroupBox;
		private System.Windows.Forms.CheckBox autoBackupWindows;
		private System.Windows.Forms.NumericUpDown autoBackupMinutes;
		private System.Windows.Forms.NumericUpDown autoBackupHours;
		private System.Windows.Forms.NumericUpDown autoBackupDays;
		private System.Windows.Forms.CheckBox autoBackup;
		private System.Windows.Forms.ListBox autoBackupFolders;
		private System.Windows.Forms.Button autoBackupFoldersRemove;
		private System.Windows.Forms.Button autoBackupFoldersAdd;
		private System.Windows.Forms.CheckBox autoBackupSpecial;
		/// <summary>
		/// One of two FolderBrowserDialog fields; travelFolderBrowserDialog is the other, so
		/// changes to one dialog's settings do not carry over to the other.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog backupFolderBrowserDialog;
		/// <summary>
		/// A ToolTip held under the name validator; a ToolTip only shows text beside controls and
		/// performs no validation of its own.
		/// </summary>
		private System.Windows.Forms.ToolTip validator;
		private System.Windows.Forms.NumericUpDown autoBackupWindowsKeep;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox globalHotKey;
		private System.Windows.Forms.Button resetDontShowMe;
		private System.Windows.Forms.CheckBox engageAutopilotWhenGrindstoneStarts;
		private System.Windows.Forms.ComboBox engageAutopilotWhenGrindstoneStartsProfile;
		private System.Windows.Forms.CheckBox productivityProddingSat;
		private System.Windows.Forms.CheckBox productivityProddingFri;
		private System.Windows.Forms.CheckBox productivityProddingThu;
		private System.Windows.Forms.CheckBox productivityProddingWed;
		private System.Windows.Forms.CheckBox productivityProddingTue;
		private System.Windows.Forms.CheckBox productivityProddingMon;
		private System.Windows.Forms.CheckBox productivityProddingSun;
		private System.Windows.Forms.Label productivityProddingOnDays;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label productivityProddingOnlyBetween;
		/// <summary>
		/// A DateTimePicker's Value is a full DateTime carrying a date as well as a time, so only
		/// its TimeOfDay part is a pure time of day.
		/// </summary>
		private System.Windows.Forms.DateTimePicker productivityProddingOffTime;
		private System.Windows.Forms.DateTimePicker productivityProddingOnTime;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.NumericUpDown workaholicMinutes;
		private System.Windows.Forms.NumericUpDown workaholicHours;
		private System.Windows.Forms.CheckBox workaholic;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.NumericUpDown timingRemindersMinutes;
		private System.Windows.Forms.CheckBox timingReminders;
		private System.Windows.Forms.TabPage networkTab;
		private System.Windows.Forms.GroupBox proxyServerControls;
		private System.Windows.Forms.TextBox proxyServerAddress;
		private System.Windows.Forms.NumericUpDown proxyServerPort;
		private System.Windows.Forms.TextBox proxyServerPassword;
		private System.Windows.Forms.TextBox proxyServerUsername;
		/// <summary>
		/// RadioButton fields that share one parent container uncheck each other automatically
		/// while AutoCheck is on, which is its default, so which buttons exclude each other depends
		/// on their parent.
		/// </summary>
		private System.Windows.Forms.RadioButton proxyServerSpecificCredentials;
		private System.Windows.Forms.RadioButton proxyServerDefaultCredentials;
		private System.Windows.Forms.RadioButton proxyServerNoCredentials;
		private System.Windows.Forms.RadioButton proxyServerNone;
		private System.Windows.Forms.RadioButton proxyServerWPAD;
		private System.Windows.Forms.RadioButton proxyServer;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.NumericUpDown timePaneDefaultDaysBack;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox timePaneDefaultUnitsBack;
		private System.Windows.Forms.TabPage travelModeTab;
		private System.Windows.Forms.GroupBox travelModeKnownLocationsGroup;
		private System.Windows.Forms.Button travelModeKnownInstallationRemove;
		private System.Windows.Forms.Button travelModeKnownInstallationAdd;
		private System.Windows.Forms.ListBox travelModeKnownInstallations;
		/// <summary>
		/// These generically named fields carry no stem tying them to a setting, so find every use
		/// before renaming or removing any of them.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.NumericUpDown numericUpDown3;
		private System.Windows.Forms.NumericUpDown numericUpDown4;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.FolderBrowserDialog travelFolderBrowserDialog;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.RadioButton awayDiscardDefaultTrue;
		private System.Windows.Forms.RadioButton awayDiscardDefaultFalse;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.RadioButton updateSlipstreamDefault;
		private System.Windows.Forms.RadioButton updateSlipstreamCustom;
		private System.Windows.Forms.ComboBox updateSlipstreamCustomName;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.CheckBox showTaskListOnTaskBar;
		private System.Windows.Forms.CheckBox showSystemTrayIcon;
		private System.Windows.Forms.TabPage taskForceTab;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox taskForceSynchronizer;
		private System.Windows.Forms.CheckBox taskForceSubmissionRibbon;
		private System.Windows.Forms.NumericUpDown taskForceSynchronizerMin;
		private System.Windows.Forms.CheckBox stopwatchShowCustomValues;
		private System.Windows.Forms.CheckBox stopwatchShowProfiles;
		private System.Windows.Forms.Button selectTimerCustomFont;
		private System.Windows.Forms.CheckBox timerCustomFont;
		/// <summary>
		/// A FontDialog exposes the chosen font through its Font property once ShowDialog returns
		/// OK.
		/// </summary>
		private System.Windows.Forms.FontDialog customFontDialog;
		private System.Windows.Forms.CheckBox stopwatchShowSeconds;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.NumericUpDown breakTimeMinutes;
		private System.Windows.Forms.CheckBox breakTime;
		private System.Windows.Forms.CheckBox awayOnLock;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.CheckBox taskListDropDownsFreeForm;
		private System.Windows.Forms.ComboBox notePrompt;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox19;
		/// <summary>
		/// The preset list is paired with name and alert text boxes and four NumericUpDown fields
		/// named for days, hours, minutes and seconds.
		/// </summary>
		private System.Windows.Forms.ListBox eggTimerPresets;
		private System.Windows.Forms.NumericUpDown eggTimerPresetSec;
		private System.Windows.Forms.TextBox eggTimerPresetAlert;
		private System.Windows.Forms.TextBox eggTimerPresetName;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.NumericUpDown eggTimerPresetDays;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown eggTimerPresetHours;
		private System.Windows.Forms.NumericUpDown eggTimerPresetMin;
		private System.Windows.Forms.Button eggTimerPresetNew;
		private System.Windows.Forms.Button eggTimerPresetDelete;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.CheckBox showCustomFieldTaskForceIds;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox showTimeTaskForceIds;
		private System.Windows.Forms.CheckBox showTaskTaskForceIds;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.NumericUpDown discardTimeSec;
		private System.Windows.Forms.NumericUpDown discardTimeMin;
		private System.Windows.Forms.NumericUpDown discardTimeHours;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.ComboBox timesheetVersion;
		private System.Windows.Forms.TabPage reportsTab;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.GroupBox groupBox23;
		private System.Windows.Forms.RadioButton summaryTimeSegmentNotesColumn;
		private System.Windows.Forms.RadioButton summaryTimeSegmentNotesBelow;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Button autoBackupSingleBrowse;
		private System.Windows.Forms.TextBox autoBackupSinglePath;
		private System.Windows.Forms.CheckBox autoBackupSingle;
		private System.Windows.Forms.CheckBox stopwatchRestrainToWorkingArea;
		private System.Windows.Forms.CheckBox taskCompleteStrikethrough;

		/// <summary>
		/// Does nothing but call InitializeComponent, so the fields above are only ready once this
		/// constructor returns.
		/// </summary>
		public OptionsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Shows the dialog without an owner window by passing null to the owner overload.
		/// </summary>
		public static void ShowOptionsDialog()
		{
			OptionsDialog.ShowOptionsDialog(null);
		}
        /// <summary>
        /// Adds a null second argument and forwards to the two-argument overload; owner may itself
        /// be null, which is exactly what the parameterless overload passes.
        /// </summary>
        public static void ShowOptionsDialog(IWin32Window owner)
        {
            OptionsDialog.ShowOptionsDialog(owner, null);
        }
	}
}
