namespace Quasavex
{
    using System;
    
    public partial class OptionsDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Quasavex.OptionsDialog));
            this.tabs = new System.Windows.Forms.TabControl();
            this.generalTab = new System.Windows.Forms.TabPage();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.showTaskListOnTaskBar = new System.Windows.Forms.CheckBox();
            this.showSystemTrayIcon = new System.Windows.Forms.CheckBox();
            this.resetDontShowMe = new System.Windows.Forms.Button();
            this.statsReport = new System.Windows.Forms.CheckBox();
            this.delayWarnings = new System.Windows.Forms.CheckBox();
            this.backgroundSaveControls = new System.Windows.Forms.GroupBox();
            this.backgroundSaveInterval = new System.Windows.Forms.NumericUpDown();
            this.backgroundSave = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.engageAutopilotWhenGrindstoneStartsProfile = new System.Windows.Forms.ComboBox();
            this.automaticallyCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.showStopwatchWhenGrindstoneStarts = new System.Windows.Forms.CheckBox();
            this.showTaskListWhenGrindstoneStarts = new System.Windows.Forms.CheckBox();
            this.startGrindstoneWhenWindowsStarts = new System.Windows.Forms.CheckBox();
            this.engageAutopilotWhenGrindstoneStarts = new System.Windows.Forms.CheckBox();
            this.backupTab = new System.Windows.Forms.TabPage();
            this.autoBackupGroupBox = new System.Windows.Forms.GroupBox();
            this.autoBackupSingleBrowse = new System.Windows.Forms.Button();
            this.autoBackupSinglePath = new System.Windows.Forms.TextBox();
            this.autoBackupSingle = new System.Windows.Forms.CheckBox();
            this.autoBackupWindowsKeep = new System.Windows.Forms.NumericUpDown();
            this.autoBackupFoldersRemove = new System.Windows.Forms.Button();
            this.autoBackupFoldersAdd = new System.Windows.Forms.Button();
            this.autoBackupFolders = new System.Windows.Forms.ListBox();
            this.autoBackupSpecial = new System.Windows.Forms.CheckBox();
            this.autoBackupWindows = new System.Windows.Forms.CheckBox();
            this.autoBackupMinutes = new System.Windows.Forms.NumericUpDown();
            this.autoBackupHours = new System.Windows.Forms.NumericUpDown();
            this.autoBackupDays = new System.Windows.Forms.NumericUpDown();
            this.autoBackup = new System.Windows.Forms.CheckBox();
            this.manualBackupGroupBox = new System.Windows.Forms.GroupBox();
            this.restoreConfigurationBackup = new System.Windows.Forms.Button();
            this.saveConfigurationBackup = new System.Windows.Forms.Button();
            this.networkTab = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.updateSlipstreamCustom = new System.Windows.Forms.RadioButton();
            this.updateSlipstreamCustomName = new System.Windows.Forms.ComboBox();
            this.updateSlipstreamDefault = new System.Windows.Forms.RadioButton();
            this.proxyServerControls = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.proxyServerNoCredentials = new System.Windows.Forms.RadioButton();
            this.proxyServerDefaultCredentials = new System.Windows.Forms.RadioButton();
            this.proxyServerPassword = new System.Windows.Forms.TextBox();
            this.proxyServerUsername = new System.Windows.Forms.TextBox();
            this.proxyServerSpecificCredentials = new System.Windows.Forms.RadioButton();
            this.proxyServerNone = new System.Windows.Forms.RadioButton();
            this.proxyServerWPAD = new System.Windows.Forms.RadioButton();
            this.proxyServerAddress = new System.Windows.Forms.TextBox();
            this.proxyServerPort = new System.Windows.Forms.NumericUpDown();
            this.proxyServer = new System.Windows.Forms.RadioButton();
            this.remindersTab = new System.Windows.Forms.TabPage();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.breakTimeMinutes = new System.Windows.Forms.NumericUpDown();
            this.breakTime = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.timingRemindersMinutes = new System.Windows.Forms.NumericUpDown();
            this.timingReminders = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.workaholicMinutes = new System.Windows.Forms.NumericUpDown();
            this.workaholicHours = new System.Windows.Forms.NumericUpDown();
            this.workaholic = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.taskAlertEstimateThreshold = new System.Windows.Forms.NumericUpDown();
            this.taskAlertDueMinutes = new System.Windows.Forms.NumericUpDown();
            this.taskAlertDueHours = new System.Windows.Forms.NumericUpDown();
            this.taskAlertDueDays = new System.Windows.Forms.NumericUpDown();
            this.taskAlertEstimate = new System.Windows.Forms.CheckBox();
            this.taskAlertDue = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.productivityProddingOffTime = new System.Windows.Forms.DateTimePicker();
            this.productivityProddingOnTime = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.productivityProddingOnlyBetween = new System.Windows.Forms.Label();
            this.productivityProddingSat = new System.Windows.Forms.CheckBox();
            this.productivityProddingFri = new System.Windows.Forms.CheckBox();
            this.productivityProddingThu = new System.Windows.Forms.CheckBox();
            this.productivityProddingWed = new System.Windows.Forms.CheckBox();
            this.productivityProddingTue = new System.Windows.Forms.CheckBox();
            this.productivityProddingMon = new System.Windows.Forms.CheckBox();
            this.productivityProddingSun = new System.Windows.Forms.CheckBox();
            this.productivityProddingOnDays = new System.Windows.Forms.Label();
            this.productivityProddingInterval = new System.Windows.Forms.NumericUpDown();
            this.productivityProdding = new System.Windows.Forms.CheckBox();
            this.reportsTab = new System.Windows.Forms.TabPage();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.timesheetVersion = new System.Windows.Forms.ComboBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.summaryTimeSegmentNotesColumn = new System.Windows.Forms.RadioButton();
            this.summaryTimeSegmentNotesBelow = new System.Windows.Forms.RadioButton();
            this.label26 = new System.Windows.Forms.Label();
            this.taskForceTab = new System.Windows.Forms.TabPage();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.showTimeTaskForceIds = new System.Windows.Forms.CheckBox();
            this.showTaskTaskForceIds = new System.Windows.Forms.CheckBox();
            this.showCustomFieldTaskForceIds = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.taskForceSynchronizerMin = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.taskForceSynchronizer = new System.Windows.Forms.CheckBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.taskForceSubmissionRibbon = new System.Windows.Forms.CheckBox();
            this.taskListTab = new System.Windows.Forms.TabPage();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.taskListDropDownsFreeForm = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.timePaneDefaultUnitsBack = new System.Windows.Forms.ComboBox();
            this.timePaneDefaultDaysBack = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.taskCompleteStrikethrough = new System.Windows.Forms.CheckBox();
            this.automaticTaskHidingMinutes = new System.Windows.Forms.NumericUpDown();
            this.automaticTaskHidingHours = new System.Windows.Forms.NumericUpDown();
            this.automaticTaskHidingDays = new System.Windows.Forms.NumericUpDown();
            this.automaticTaskHiding = new System.Windows.Forms.CheckBox();
            this.taskListGroupFirstDayOfTheWeek = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.taskMouseClickBehaviorMiddle = new System.Windows.Forms.ComboBox();
            this.taskMouseClickBehaviorRight = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.taskMouseClickBehaviorDouble = new System.Windows.Forms.ComboBox();
            this.timeTab = new System.Windows.Forms.TabPage();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.discardTimeHours = new System.Windows.Forms.NumericUpDown();
            this.discardTimeSec = new System.Windows.Forms.NumericUpDown();
            this.discardTimeMin = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.notePrompt = new System.Windows.Forms.ComboBox();
            this.awayOnLock = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.globalHotKey = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.timingShowBalloonsExceptStopwatch = new System.Windows.Forms.CheckBox();
            this.timingShowBalloonsExceptTaskList = new System.Windows.Forms.CheckBox();
            this.timingShowBalloons = new System.Windows.Forms.CheckBox();
            this.timingFlashStopwatch = new System.Windows.Forms.CheckBox();
            this.timingFlashNotification = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.awayDiscardDefaultTrue = new System.Windows.Forms.RadioButton();
            this.awayDiscardDefaultFalse = new System.Windows.Forms.RadioButton();
            this.awayDetectionDuration = new System.Windows.Forms.NumericUpDown();
            this.awayDetectionIdle = new System.Windows.Forms.CheckBox();
            this.awayDetection = new System.Windows.Forms.CheckBox();
            this.awayDetectionDurationLabel = new System.Windows.Forms.Label();
            this.timersTab = new System.Windows.Forms.TabPage();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.eggTimerPresetNew = new System.Windows.Forms.Button();
            this.eggTimerPresetDelete = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.eggTimerPresetDays = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.eggTimerPresetHours = new System.Windows.Forms.NumericUpDown();
            this.eggTimerPresetMin = new System.Windows.Forms.NumericUpDown();
            this.eggTimerPresetSec = new System.Windows.Forms.NumericUpDown();
            this.eggTimerPresetAlert = new System.Windows.Forms.TextBox();
            this.eggTimerPresetName = new System.Windows.Forms.TextBox();
            this.eggTimerPresets = new System.Windows.Forms.ListBox();
            this.timerExample = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.stopwatchRestrainToWorkingArea = new System.Windows.Forms.CheckBox();
            this.stopwatchShowSeconds = new System.Windows.Forms.CheckBox();
            this.stopwatchShowCustomValues = new System.Windows.Forms.CheckBox();
            this.stopwatchShowProfiles = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.stopwatchTimeDisplayMode = new System.Windows.Forms.ComboBox();
            this.stopwatchOpacityGroupBox = new System.Windows.Forms.GroupBox();
            this.stopwatchOpacityPanel = new System.Windows.Forms.Panel();
            this.stopwatchOpacity = new System.Windows.Forms.TrackBar();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.selectTimerCustomFont = new System.Windows.Forms.Button();
            this.timerCustomFont = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.stopwatchBackColor = new System.Windows.Forms.PictureBox();
            this.stopwatchBackColorChange = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.stopwatchForeColor = new System.Windows.Forms.PictureBox();
            this.stopwatchForeColorChange = new System.Windows.Forms.Button();
            this.travelModeTab = new System.Windows.Forms.TabPage();
            this.travelModeKnownLocationsGroup = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.travelModeKnownInstallationRemove = new System.Windows.Forms.Button();
            this.travelModeKnownInstallationAdd = new System.Windows.Forms.Button();
            this.travelModeKnownInstallations = new System.Windows.Forms.ListBox();
            this.tabImageList = new System.Windows.Forms.ImageList(this.components);
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.saveConfigurationBackupDialog = new System.Windows.Forms.SaveFileDialog();
            this.restoreConfigurationBackupDialog = new System.Windows.Forms.OpenFileDialog();
            this.backupFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.validator = new System.Windows.Forms.ToolTip(this.components);
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.travelFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.customFontDialog = new System.Windows.Forms.FontDialog();
            this.tabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.backgroundSaveControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundSaveInterval)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.backupTab.SuspendLayout();
            this.autoBackupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupWindowsKeep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupDays)).BeginInit();
            this.manualBackupGroupBox.SuspendLayout();
            this.networkTab.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.proxyServerControls.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxyServerPort)).BeginInit();
            this.remindersTab.SuspendLayout();
            this.groupBox17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.breakTimeMinutes)).BeginInit();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timingRemindersMinutes)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workaholicMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workaholicHours)).BeginInit();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertEstimateThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertDueMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertDueHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertDueDays)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productivityProddingInterval)).BeginInit();
            this.reportsTab.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.taskForceTab.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskForceSynchronizerMin)).BeginInit();
            this.groupBox15.SuspendLayout();
            this.taskListTab.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timePaneDefaultDaysBack)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.automaticTaskHidingMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.automaticTaskHidingHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.automaticTaskHidingDays)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.timeTab.SuspendLayout();
            this.groupBox21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discardTimeHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discardTimeSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discardTimeMin)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.awayDetectionDuration)).BeginInit();
            this.timersTab.SuspendLayout();
            this.groupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetSec)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.stopwatchOpacityGroupBox.SuspendLayout();
            this.stopwatchOpacityPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stopwatchOpacity)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stopwatchBackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopwatchForeColor)).BeginInit();
            this.travelModeTab.SuspendLayout();
            this.travelModeKnownLocationsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.tabs.Controls.Add(this.generalTab);
            this.tabs.Controls.Add(this.backupTab);
            this.tabs.Controls.Add(this.networkTab);
            this.tabs.Controls.Add(this.remindersTab);
            this.tabs.Controls.Add(this.reportsTab);
            this.tabs.Controls.Add(this.taskForceTab);
            this.tabs.Controls.Add(this.taskListTab);
            this.tabs.Controls.Add(this.timeTab);
            this.tabs.Controls.Add(this.timersTab);
            this.tabs.Controls.Add(this.travelModeTab);
            this.tabs.ImageList = this.tabImageList;
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(573, 445);
            this.tabs.TabIndex = 0;
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.groupBox14);
            this.generalTab.Controls.Add(this.resetDontShowMe);
            this.generalTab.Controls.Add(this.statsReport);
            this.generalTab.Controls.Add(this.delayWarnings);
            this.generalTab.Controls.Add(this.backgroundSaveControls);
            this.generalTab.Controls.Add(this.groupBox4);
            this.generalTab.Location = new System.Drawing.Point(4, 23);
            this.generalTab.Name = "generalTab";
            this.generalTab.Size = new System.Drawing.Size(565, 418);
            this.generalTab.TabIndex = 3;
            this.generalTab.Text = "General";
            this.generalTab.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox14.Controls.Add(this.showTaskListOnTaskBar);
            this.groupBox14.Controls.Add(this.showSystemTrayIcon);
            this.groupBox14.Location = new System.Drawing.Point(6, 113);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(553, 47);
            this.groupBox14.TabIndex = 12;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Visibility";
            // 
            // showTaskListOnTaskBar
            // 
            this.showTaskListOnTaskBar.AutoSize = true;
            this.showTaskListOnTaskBar.Location = new System.Drawing.Point(217, 20);
            this.showTaskListOnTaskBar.Name = "showTaskListOnTaskBar";
            this.showTaskListOnTaskBar.Size = new System.Drawing.Size(216, 17);
            this.showTaskListOnTaskBar.TabIndex = 1;
            this.showTaskListOnTaskBar.Text = "Show Task List on Task Bar when open";
            this.showTaskListOnTaskBar.UseVisualStyleBackColor = true;
            // 
            // showSystemTrayIcon
            // 
            this.showSystemTrayIcon.AutoSize = true;
            this.showSystemTrayIcon.Location = new System.Drawing.Point(6, 20);
            this.showSystemTrayIcon.Name = "showSystemTrayIcon";
            this.showSystemTrayIcon.Size = new System.Drawing.Size(203, 17);
            this.showSystemTrayIcon.TabIndex = 0;
            this.showSystemTrayIcon.Text = "Show Grindstone Icon in System Tray";
            this.showSystemTrayIcon.UseVisualStyleBackColor = true;
            // 
            // resetDontShowMe
            // 
            this.resetDontShowMe.Location = new System.Drawing.Point(12, 273);
            this.resetDontShowMe.Name = "resetDontShowMe";
            this.resetDontShowMe.Size = new System.Drawing.Size(179, 23);
            this.resetDontShowMe.TabIndex = 11;
            this.resetDontShowMe.Text = "Reset \"Never ask me this again\"";
            this.resetDontShowMe.UseVisualStyleBackColor = true;
            this.resetDontShowMe.Click += new System.EventHandler(this.resetDontShowMe_Click);
            // 
            // statsReport
            // 
            this.statsReport.AutoSize = true;
            this.statsReport.Location = new System.Drawing.Point(12, 250);
            this.statsReport.Name = "statsReport";
            this.statsReport.Size = new System.Drawing.Size(262, 17);
            this.statsReport.TabIndex = 10;
            this.statsReport.Text = "Report usage statisics to Valdeno when updating";
            this.statsReport.UseVisualStyleBackColor = true;
            this.statsReport.CheckedChanged += new System.EventHandler(this.statsReport_CheckedChanged);
            // 
            // delayWarnings
            // 
            this.delayWarnings.AutoSize = true;
            this.delayWarnings.Location = new System.Drawing.Point(12, 227);
            this.delayWarnings.Name = "delayWarnings";
            this.delayWarnings.Size = new System.Drawing.Size(411, 17);
            this.delayWarnings.TabIndex = 9;
            this.delayWarnings.Text = "Enforce a two-second delay when asking for your response to a serious warning";
            this.delayWarnings.UseVisualStyleBackColor = true;
            // 
            // backgroundSaveControls
            // 
            this.backgroundSaveControls.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.backgroundSaveControls.Controls.Add(this.backgroundSaveInterval);
            this.backgroundSaveControls.Controls.Add(this.backgroundSave);
            this.backgroundSaveControls.Location = new System.Drawing.Point(6, 166);
            this.backgroundSaveControls.Name = "backgroundSaveControls";
            this.backgroundSaveControls.Size = new System.Drawing.Size(553, 55);
            this.backgroundSaveControls.TabIndex = 5;
            this.backgroundSaveControls.TabStop = false;
            this.backgroundSaveControls.Text = "Background save";
            // 
            // backgroundSaveInterval
            // 
            this.backgroundSaveInterval.DecimalPlaces = 1;
            this.backgroundSaveInterval.Enabled = false;
            this.backgroundSaveInterval.Increment = new decimal(new int[] {
                        1,
                        0,
                        0,
                        65536});
            this.backgroundSaveInterval.Location = new System.Drawing.Point(301, 21);
            this.backgroundSaveInterval.Maximum = new decimal(new int[] {
                        300,
                        0,
                        0,
                        0});
            this.backgroundSaveInterval.Minimum = new decimal(new int[] {
                        3,
                        0,
                        0,
                        0});
            this.backgroundSaveInterval.Name = "backgroundSaveInterval";
            this.backgroundSaveInterval.Size = new System.Drawing.Size(48, 21);
            this.backgroundSaveInterval.TabIndex = 6;
            this.backgroundSaveInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.backgroundSaveInterval.Value = new decimal(new int[] {
                        3,
                        0,
                        0,
                        0});
            // 
            // backgroundSave
            // 
            this.backgroundSave.AutoSize = true;
            this.backgroundSave.Location = new System.Drawing.Point(6, 22);
            this.backgroundSave.Name = "backgroundSave";
            this.backgroundSave.Size = new System.Drawing.Size(384, 17);
            this.backgroundSave.TabIndex = 5;
            this.backgroundSave.Text = "Automatically save configuration database to disk every                    minutes";
            this.backgroundSave.UseVisualStyleBackColor = true;
            this.backgroundSave.CheckedChanged += new System.EventHandler(this.backgroundSave_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox4.Controls.Add(this.engageAutopilotWhenGrindstoneStartsProfile);
            this.groupBox4.Controls.Add(this.automaticallyCheckForUpdates);
            this.groupBox4.Controls.Add(this.showStopwatchWhenGrindstoneStarts);
            this.groupBox4.Controls.Add(this.showTaskListWhenGrindstoneStarts);
            this.groupBox4.Controls.Add(this.startGrindstoneWhenWindowsStarts);
            this.groupBox4.Controls.Add(this.engageAutopilotWhenGrindstoneStarts);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(553, 101);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Start-up options";
            // 
            // engageAutopilotWhenGrindstoneStartsProfile
            // 
            this.engageAutopilotWhenGrindstoneStartsProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.engageAutopilotWhenGrindstoneStartsProfile.Enabled = false;
            this.engageAutopilotWhenGrindstoneStartsProfile.FormattingEnabled = true;
            this.engageAutopilotWhenGrindstoneStartsProfile.Location = new System.Drawing.Point(175, 66);
            this.engageAutopilotWhenGrindstoneStartsProfile.Name = "engageAutopilotWhenGrindstoneStartsProfile";
            this.engageAutopilotWhenGrindstoneStartsProfile.Size = new System.Drawing.Size(144, 21);
            this.engageAutopilotWhenGrindstoneStartsProfile.TabIndex = 5;
            // 
            // automaticallyCheckForUpdates
            // 
            this.automaticallyCheckForUpdates.AutoSize = true;
            this.automaticallyCheckForUpdates.Location = new System.Drawing.Point(6, 43);
            this.automaticallyCheckForUpdates.Name = "automaticallyCheckForUpdates";
            this.automaticallyCheckForUpdates.Size = new System.Drawing.Size(177, 17);
            this.automaticallyCheckForUpdates.TabIndex = 2;
            this.automaticallyCheckForUpdates.Text = "Automatically check for updates";
            this.automaticallyCheckForUpdates.UseVisualStyleBackColor = true;
            // 
            // showStopwatchWhenGrindstoneStarts
            // 
            this.showStopwatchWhenGrindstoneStarts.AutoSize = true;
            this.showStopwatchWhenGrindstoneStarts.Location = new System.Drawing.Point(223, 43);
            this.showStopwatchWhenGrindstoneStarts.Name = "showStopwatchWhenGrindstoneStarts";
            this.showStopwatchWhenGrindstoneStarts.Size = new System.Drawing.Size(218, 17);
            this.showStopwatchWhenGrindstoneStarts.TabIndex = 4;
            this.showStopwatchWhenGrindstoneStarts.Text = "Show Stopwatch when Grindstone starts";
            this.showStopwatchWhenGrindstoneStarts.UseVisualStyleBackColor = true;
            // 
            // showTaskListWhenGrindstoneStarts
            // 
            this.showTaskListWhenGrindstoneStarts.AutoSize = true;
            this.showTaskListWhenGrindstoneStarts.Location = new System.Drawing.Point(223, 20);
            this.showTaskListWhenGrindstoneStarts.Name = "showTaskListWhenGrindstoneStarts";
            this.showTaskListWhenGrindstoneStarts.Size = new System.Drawing.Size(210, 17);
            this.showTaskListWhenGrindstoneStarts.TabIndex = 3;
            this.showTaskListWhenGrindstoneStarts.Text = "Show Task List when Grindstone starts";
            this.showTaskListWhenGrindstoneStarts.UseVisualStyleBackColor = true;
            // 
            // startGrindstoneWhenWindowsStarts
            // 
            this.startGrindstoneWhenWindowsStarts.AutoSize = true;
            this.startGrindstoneWhenWindowsStarts.Location = new System.Drawing.Point(6, 20);
            this.startGrindstoneWhenWindowsStarts.Name = "startGrindstoneWhenWindowsStarts";
            this.startGrindstoneWhenWindowsStarts.Size = new System.Drawing.Size(206, 17);
            this.startGrindstoneWhenWindowsStarts.TabIndex = 1;
            this.startGrindstoneWhenWindowsStarts.Text = "Start Grindstone when Windows starts";
            this.startGrindstoneWhenWindowsStarts.UseVisualStyleBackColor = true;
            // 
            // engageAutopilotWhenGrindstoneStarts
            // 
            this.engageAutopilotWhenGrindstoneStarts.AutoSize = true;
            this.engageAutopilotWhenGrindstoneStarts.Location = new System.Drawing.Point(6, 69);
            this.engageAutopilotWhenGrindstoneStarts.Name = "engageAutopilotWhenGrindstoneStarts";
            this.engageAutopilotWhenGrindstoneStarts.Size = new System.Drawing.Size(433, 17);
            this.engageAutopilotWhenGrindstoneStarts.TabIndex = 6;
            this.engageAutopilotWhenGrindstoneStarts.Text = "Engage Autopilot using profile                                                     when Grindstone starts";
            this.engageAutopilotWhenGrindstoneStarts.UseVisualStyleBackColor = true;
            this.engageAutopilotWhenGrindstoneStarts.CheckedChanged += new System.EventHandler(this.engageAutopilotWhenGrindstoneStarts_CheckedChanged);
            // 
            // backupTab
            // 
            this.backupTab.Controls.Add(this.autoBackupGroupBox);
            this.backupTab.Controls.Add(this.manualBackupGroupBox);
            this.backupTab.Location = new System.Drawing.Point(4, 23);
            this.backupTab.Name = "backupTab";
            this.backupTab.Size = new System.Drawing.Size(565, 418);
            this.backupTab.TabIndex = 6;
            this.backupTab.Text = "Backup";
            this.backupTab.UseVisualStyleBackColor = true;
            // 
            // autoBackupGroupBox
            // 
            this.autoBackupGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupSingleBrowse);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupSinglePath);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupSingle);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupWindowsKeep);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupFoldersRemove);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupFoldersAdd);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupFolders);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupSpecial);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupWindows);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupMinutes);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupHours);
            this.autoBackupGroupBox.Controls.Add(this.autoBackupDays);
            this.autoBackupGroupBox.Controls.Add(this.autoBackup);
            this.autoBackupGroupBox.Location = new System.Drawing.Point(6, 69);
            this.autoBackupGroupBox.Name = "autoBackupGroupBox";
            this.autoBackupGroupBox.Size = new System.Drawing.Size(553, 276);
            this.autoBackupGroupBox.TabIndex = 9;
            this.autoBackupGroupBox.TabStop = false;
            this.autoBackupGroupBox.Text = "Manage automatic configuration backups";
            // 
            // autoBackupSingleBrowse
            // 
            this.autoBackupSingleBrowse.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.autoBackupSingleBrowse.Enabled = false;
            this.autoBackupSingleBrowse.Location = new System.Drawing.Point(449, 94);
            this.autoBackupSingleBrowse.Name = "autoBackupSingleBrowse";
            this.autoBackupSingleBrowse.Size = new System.Drawing.Size(98, 23);
            this.autoBackupSingleBrowse.TabIndex = 30;
            this.autoBackupSingleBrowse.Text = "Browse...";
            this.autoBackupSingleBrowse.UseVisualStyleBackColor = true;
            this.autoBackupSingleBrowse.Click += new System.EventHandler(this.autoBackupSingleBrowse_Click);
            // 
            // autoBackupSinglePath
            // 
            this.autoBackupSinglePath.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.autoBackupSinglePath.Location = new System.Drawing.Point(44, 96);
            this.autoBackupSinglePath.Name = "autoBackupSinglePath";
            this.autoBackupSinglePath.ReadOnly = true;
            this.autoBackupSinglePath.Size = new System.Drawing.Size(399, 21);
            this.autoBackupSinglePath.TabIndex = 29;
            // 
            // autoBackupSingle
            // 
            this.autoBackupSingle.AutoSize = true;
            this.autoBackupSingle.Location = new System.Drawing.Point(26, 73);
            this.autoBackupSingle.Name = "autoBackupSingle";
            this.autoBackupSingle.Size = new System.Drawing.Size(385, 17);
            this.autoBackupSingle.TabIndex = 28;
            this.autoBackupSingle.Text = "Also save a backup file to the same path, overwriting the last one each time:";
            this.autoBackupSingle.UseVisualStyleBackColor = true;
            this.autoBackupSingle.CheckedChanged += new System.EventHandler(this.autoBackupSingle_CheckedChanged);
            // 
            // autoBackupWindowsKeep
            // 
            this.autoBackupWindowsKeep.Enabled = false;
            this.autoBackupWindowsKeep.Location = new System.Drawing.Point(115, 46);
            this.autoBackupWindowsKeep.Maximum = new decimal(new int[] {
                        999999999,
                        0,
                        0,
                        0});
            this.autoBackupWindowsKeep.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.autoBackupWindowsKeep.Name = "autoBackupWindowsKeep";
            this.autoBackupWindowsKeep.Size = new System.Drawing.Size(60, 21);
            this.autoBackupWindowsKeep.TabIndex = 27;
            this.autoBackupWindowsKeep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.autoBackupWindowsKeep.Value = new decimal(new int[] {
                        7,
                        0,
                        0,
                        0});
            // 
            // autoBackupFoldersRemove
            // 
            this.autoBackupFoldersRemove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.autoBackupFoldersRemove.Enabled = false;
            this.autoBackupFoldersRemove.Location = new System.Drawing.Point(449, 175);
            this.autoBackupFoldersRemove.Name = "autoBackupFoldersRemove";
            this.autoBackupFoldersRemove.Size = new System.Drawing.Size(98, 23);
            this.autoBackupFoldersRemove.TabIndex = 26;
            this.autoBackupFoldersRemove.Text = "Remove folders";
            this.autoBackupFoldersRemove.UseVisualStyleBackColor = true;
            this.autoBackupFoldersRemove.Click += new System.EventHandler(this.autoBackupFoldersRemove_Click);
            // 
            // autoBackupFoldersAdd
            // 
            this.autoBackupFoldersAdd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.autoBackupFoldersAdd.Enabled = false;
            this.autoBackupFoldersAdd.Location = new System.Drawing.Point(449, 146);
            this.autoBackupFoldersAdd.Name = "autoBackupFoldersAdd";
            this.autoBackupFoldersAdd.Size = new System.Drawing.Size(98, 23);
            this.autoBackupFoldersAdd.TabIndex = 25;
            this.autoBackupFoldersAdd.Text = "Add folder...";
            this.autoBackupFoldersAdd.UseVisualStyleBackColor = true;
            this.autoBackupFoldersAdd.Click += new System.EventHandler(this.autoBackupFoldersAdd_Click);
            // 
            // autoBackupFolders
            // 
            this.autoBackupFolders.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.autoBackupFolders.Enabled = false;
            this.autoBackupFolders.FormattingEnabled = true;
            this.autoBackupFolders.IntegralHeight = false;
            this.autoBackupFolders.Location = new System.Drawing.Point(44, 146);
            this.autoBackupFolders.Name = "autoBackupFolders";
            this.autoBackupFolders.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.autoBackupFolders.Size = new System.Drawing.Size(399, 116);
            this.autoBackupFolders.Sorted = true;
            this.autoBackupFolders.TabIndex = 24;
            // 
            // autoBackupSpecial
            // 
            this.autoBackupSpecial.AutoSize = true;
            this.autoBackupSpecial.Enabled = false;
            this.autoBackupSpecial.Location = new System.Drawing.Point(26, 123);
            this.autoBackupSpecial.Name = "autoBackupSpecial";
            this.autoBackupSpecial.Size = new System.Drawing.Size(226, 17);
            this.autoBackupSpecial.TabIndex = 23;
            this.autoBackupSpecial.Text = "Also save backups in the following folders:";
            this.autoBackupSpecial.UseVisualStyleBackColor = true;
            this.autoBackupSpecial.CheckedChanged += new System.EventHandler(this.autoBackupSpecial_CheckedChanged);
            // 
            // autoBackupWindows
            // 
            this.autoBackupWindows.AutoSize = true;
            this.autoBackupWindows.Enabled = false;
            this.autoBackupWindows.Location = new System.Drawing.Point(26, 47);
            this.autoBackupWindows.Name = "autoBackupWindows";
            this.autoBackupWindows.Size = new System.Drawing.Size(403, 17);
            this.autoBackupWindows.TabIndex = 22;
            this.autoBackupWindows.Text = "Save the last                        backups in my Windows user folder (recommended)";
            this.autoBackupWindows.UseVisualStyleBackColor = true;
            this.autoBackupWindows.CheckedChanged += new System.EventHandler(this.autoBackupWindows_CheckedChanged);
            // 
            // autoBackupMinutes
            // 
            this.autoBackupMinutes.Enabled = false;
            this.autoBackupMinutes.Location = new System.Drawing.Point(340, 19);
            this.autoBackupMinutes.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.autoBackupMinutes.Name = "autoBackupMinutes";
            this.autoBackupMinutes.Size = new System.Drawing.Size(41, 21);
            this.autoBackupMinutes.TabIndex = 21;
            this.autoBackupMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // autoBackupHours
            // 
            this.autoBackupHours.Enabled = false;
            this.autoBackupHours.Location = new System.Drawing.Point(259, 19);
            this.autoBackupHours.Maximum = new decimal(new int[] {
                        23,
                        0,
                        0,
                        0});
            this.autoBackupHours.Name = "autoBackupHours";
            this.autoBackupHours.Size = new System.Drawing.Size(41, 21);
            this.autoBackupHours.TabIndex = 20;
            this.autoBackupHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // autoBackupDays
            // 
            this.autoBackupDays.Enabled = false;
            this.autoBackupDays.Location = new System.Drawing.Point(164, 19);
            this.autoBackupDays.Maximum = new decimal(new int[] {
                        999999999,
                        0,
                        0,
                        0});
            this.autoBackupDays.Name = "autoBackupDays";
            this.autoBackupDays.Size = new System.Drawing.Size(60, 21);
            this.autoBackupDays.TabIndex = 19;
            this.autoBackupDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // autoBackup
            // 
            this.autoBackup.AutoSize = true;
            this.autoBackup.Location = new System.Drawing.Point(6, 20);
            this.autoBackup.Name = "autoBackup";
            this.autoBackup.Size = new System.Drawing.Size(400, 17);
            this.autoBackup.TabIndex = 18;
            this.autoBackup.Text = "Automatically backup every                        days                  hours                  min";
            this.autoBackup.UseVisualStyleBackColor = true;
            this.autoBackup.CheckedChanged += new System.EventHandler(this.autoBackup_CheckedChanged);
            // 
            // manualBackupGroupBox
            // 
            this.manualBackupGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.manualBackupGroupBox.Controls.Add(this.restoreConfigurationBackup);
            this.manualBackupGroupBox.Controls.Add(this.saveConfigurationBackup);
            this.manualBackupGroupBox.Location = new System.Drawing.Point(6, 6);
            this.manualBackupGroupBox.Name = "manualBackupGroupBox";
            this.manualBackupGroupBox.Size = new System.Drawing.Size(553, 57);
            this.manualBackupGroupBox.TabIndex = 8;
            this.manualBackupGroupBox.TabStop = false;
            this.manualBackupGroupBox.Text = "Manually backup or restore a configuration";
            // 
            // restoreConfigurationBackup
            // 
            this.restoreConfigurationBackup.Location = new System.Drawing.Point(188, 20);
            this.restoreConfigurationBackup.Name = "restoreConfigurationBackup";
            this.restoreConfigurationBackup.Size = new System.Drawing.Size(194, 23);
            this.restoreConfigurationBackup.TabIndex = 8;
            this.restoreConfigurationBackup.Text = "Restore a configuration backup...";
            this.restoreConfigurationBackup.UseVisualStyleBackColor = true;
            this.restoreConfigurationBackup.Click += new System.EventHandler(this.restoreConfigurationBackup_Click);
            // 
            // saveConfigurationBackup
            // 
            this.saveConfigurationBackup.Location = new System.Drawing.Point(6, 20);
            this.saveConfigurationBackup.Name = "saveConfigurationBackup";
            this.saveConfigurationBackup.Size = new System.Drawing.Size(176, 23);
            this.saveConfigurationBackup.TabIndex = 7;
            this.saveConfigurationBackup.Text = "Save a configuration backup...";
            this.saveConfigurationBackup.UseVisualStyleBackColor = true;
            this.saveConfigurationBackup.Click += new System.EventHandler(this.saveConfigurationBackup_Click);
            // 
            // networkTab
            // 
            this.networkTab.Controls.Add(this.groupBox9);
            this.networkTab.Controls.Add(this.proxyServerControls);
            this.networkTab.Location = new System.Drawing.Point(4, 23);
            this.networkTab.Name = "networkTab";
            this.networkTab.Size = new System.Drawing.Size(565, 418);
            this.networkTab.TabIndex = 7;
            this.networkTab.Text = "Network";
            this.networkTab.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox9.Controls.Add(this.updateSlipstreamCustom);
            this.groupBox9.Controls.Add(this.updateSlipstreamCustomName);
            this.groupBox9.Controls.Add(this.updateSlipstreamDefault);
            this.groupBox9.Location = new System.Drawing.Point(6, 178);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(553, 80);
            this.groupBox9.TabIndex = 9;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Update Slipstream";
            // 
            // updateSlipstreamCustom
            // 
            this.updateSlipstreamCustom.AutoSize = true;
            this.updateSlipstreamCustom.Location = new System.Drawing.Point(6, 44);
            this.updateSlipstreamCustom.Name = "updateSlipstreamCustom";
            this.updateSlipstreamCustom.Size = new System.Drawing.Size(191, 17);
            this.updateSlipstreamCustom.TabIndex = 2;
            this.updateSlipstreamCustom.Text = "Enter or select a custom slipstream:";
            this.updateSlipstreamCustom.UseVisualStyleBackColor = true;
            this.updateSlipstreamCustom.CheckedChanged += new System.EventHandler(this.updateSlipstreamCustom_CheckedChanged);
            // 
            // updateSlipstreamCustomName
            // 
            this.updateSlipstreamCustomName.Enabled = false;
            this.updateSlipstreamCustomName.FormattingEnabled = true;
            this.updateSlipstreamCustomName.Items.AddRange(new object[] {
                        "Preview"});
            this.updateSlipstreamCustomName.Location = new System.Drawing.Point(208, 43);
            this.updateSlipstreamCustomName.Name = "updateSlipstreamCustomName";
            this.updateSlipstreamCustomName.Size = new System.Drawing.Size(242, 21);
            this.updateSlipstreamCustomName.TabIndex = 1;
            // 
            // updateSlipstreamDefault
            // 
            this.updateSlipstreamDefault.AutoSize = true;
            this.updateSlipstreamDefault.Checked = true;
            this.updateSlipstreamDefault.Location = new System.Drawing.Point(6, 20);
            this.updateSlipstreamDefault.Name = "updateSlipstreamDefault";
            this.updateSlipstreamDefault.Size = new System.Drawing.Size(381, 17);
            this.updateSlipstreamDefault.TabIndex = 0;
            this.updateSlipstreamDefault.TabStop = true;
            this.updateSlipstreamDefault.Text = "Use the default configuration to receive full release updates (recommended)";
            this.updateSlipstreamDefault.UseVisualStyleBackColor = true;
            // 
            // proxyServerControls
            // 
            this.proxyServerControls.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.proxyServerControls.Controls.Add(this.panel1);
            this.proxyServerControls.Controls.Add(this.proxyServerNone);
            this.proxyServerControls.Controls.Add(this.proxyServerWPAD);
            this.proxyServerControls.Controls.Add(this.proxyServerAddress);
            this.proxyServerControls.Controls.Add(this.proxyServerPort);
            this.proxyServerControls.Controls.Add(this.proxyServer);
            this.proxyServerControls.Location = new System.Drawing.Point(6, 6);
            this.proxyServerControls.Name = "proxyServerControls";
            this.proxyServerControls.Size = new System.Drawing.Size(553, 166);
            this.proxyServerControls.TabIndex = 8;
            this.proxyServerControls.TabStop = false;
            this.proxyServerControls.Text = "Proxy server";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.proxyServerNoCredentials);
            this.panel1.Controls.Add(this.proxyServerDefaultCredentials);
            this.panel1.Controls.Add(this.proxyServerPassword);
            this.panel1.Controls.Add(this.proxyServerUsername);
            this.panel1.Controls.Add(this.proxyServerSpecificCredentials);
            this.panel1.Location = new System.Drawing.Point(22, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(435, 72);
            this.panel1.TabIndex = 16;
            // 
            // proxyServerNoCredentials
            // 
            this.proxyServerNoCredentials.AutoSize = true;
            this.proxyServerNoCredentials.Checked = true;
            this.proxyServerNoCredentials.Enabled = false;
            this.proxyServerNoCredentials.Location = new System.Drawing.Point(3, 3);
            this.proxyServerNoCredentials.Name = "proxyServerNoCredentials";
            this.proxyServerNoCredentials.Size = new System.Drawing.Size(294, 17);
            this.proxyServerNoCredentials.TabIndex = 8;
            this.proxyServerNoCredentials.TabStop = true;
            this.proxyServerNoCredentials.Text = "Use no credentials when connecting to the proxy server";
            this.proxyServerNoCredentials.UseVisualStyleBackColor = true;
            // 
            // proxyServerDefaultCredentials
            // 
            this.proxyServerDefaultCredentials.AutoSize = true;
            this.proxyServerDefaultCredentials.Enabled = false;
            this.proxyServerDefaultCredentials.Location = new System.Drawing.Point(3, 26);
            this.proxyServerDefaultCredentials.Name = "proxyServerDefaultCredentials";
            this.proxyServerDefaultCredentials.Size = new System.Drawing.Size(342, 17);
            this.proxyServerDefaultCredentials.TabIndex = 9;
            this.proxyServerDefaultCredentials.Text = "Use my Windows credentials when connecting to the proxy server";
            this.proxyServerDefaultCredentials.UseVisualStyleBackColor = true;
            // 
            // proxyServerPassword
            // 
            this.proxyServerPassword.Enabled = false;
            this.proxyServerPassword.Location = new System.Drawing.Point(344, 49);
            this.proxyServerPassword.Name = "proxyServerPassword";
            this.proxyServerPassword.Size = new System.Drawing.Size(84, 21);
            this.proxyServerPassword.TabIndex = 12;
            this.proxyServerPassword.UseSystemPasswordChar = true;
            // 
            // proxyServerUsername
            // 
            this.proxyServerUsername.Enabled = false;
            this.proxyServerUsername.Location = new System.Drawing.Point(198, 49);
            this.proxyServerUsername.Name = "proxyServerUsername";
            this.proxyServerUsername.Size = new System.Drawing.Size(84, 21);
            this.proxyServerUsername.TabIndex = 11;
            // 
            // proxyServerSpecificCredentials
            // 
            this.proxyServerSpecificCredentials.AutoSize = true;
            this.proxyServerSpecificCredentials.Enabled = false;
            this.proxyServerSpecificCredentials.Location = new System.Drawing.Point(3, 50);
            this.proxyServerSpecificCredentials.Name = "proxyServerSpecificCredentials";
            this.proxyServerSpecificCredentials.Size = new System.Drawing.Size(343, 17);
            this.proxyServerSpecificCredentials.TabIndex = 10;
            this.proxyServerSpecificCredentials.Text = "Use specific credentials, user name:                                password:";
            this.proxyServerSpecificCredentials.UseVisualStyleBackColor = true;
            this.proxyServerSpecificCredentials.CheckedChanged += new System.EventHandler(this.proxyServerSpecificCredentials_CheckedChanged);
            // 
            // proxyServerNone
            // 
            this.proxyServerNone.AutoSize = true;
            this.proxyServerNone.Location = new System.Drawing.Point(6, 139);
            this.proxyServerNone.Name = "proxyServerNone";
            this.proxyServerNone.Size = new System.Drawing.Size(292, 17);
            this.proxyServerNone.TabIndex = 15;
            this.proxyServerNone.Text = "Do not use any proxy servers automatically or manually";
            this.proxyServerNone.UseVisualStyleBackColor = true;
            // 
            // proxyServerWPAD
            // 
            this.proxyServerWPAD.AutoSize = true;
            this.proxyServerWPAD.Checked = true;
            this.proxyServerWPAD.Location = new System.Drawing.Point(6, 20);
            this.proxyServerWPAD.Name = "proxyServerWPAD";
            this.proxyServerWPAD.Size = new System.Drawing.Size(333, 17);
            this.proxyServerWPAD.TabIndex = 14;
            this.proxyServerWPAD.TabStop = true;
            this.proxyServerWPAD.Text = "Use Microsoft\'s Web Proxy Automatic Detection (WPAD) scheme";
            this.proxyServerWPAD.UseVisualStyleBackColor = true;
            // 
            // proxyServerAddress
            // 
            this.proxyServerAddress.Enabled = false;
            this.proxyServerAddress.Location = new System.Drawing.Point(177, 42);
            this.proxyServerAddress.Name = "proxyServerAddress";
            this.proxyServerAddress.Size = new System.Drawing.Size(170, 21);
            this.proxyServerAddress.TabIndex = 7;
            // 
            // proxyServerPort
            // 
            this.proxyServerPort.Enabled = false;
            this.proxyServerPort.Increment = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.proxyServerPort.Location = new System.Drawing.Point(386, 43);
            this.proxyServerPort.Maximum = new decimal(new int[] {
                        65535,
                        0,
                        0,
                        0});
            this.proxyServerPort.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.proxyServerPort.Name = "proxyServerPort";
            this.proxyServerPort.Size = new System.Drawing.Size(64, 21);
            this.proxyServerPort.TabIndex = 6;
            this.proxyServerPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.proxyServerPort.Value = new decimal(new int[] {
                        80,
                        0,
                        0,
                        0});
            // 
            // proxyServer
            // 
            this.proxyServer.AutoSize = true;
            this.proxyServer.Location = new System.Drawing.Point(6, 43);
            this.proxyServer.Name = "proxyServer";
            this.proxyServer.Size = new System.Drawing.Size(383, 17);
            this.proxyServer.TabIndex = 13;
            this.proxyServer.Text = "Use this proxy server address:                                                              port:";
            this.proxyServer.UseVisualStyleBackColor = true;
            this.proxyServer.CheckedChanged += new System.EventHandler(this.proxyServer_CheckedChanged);
            // 
            // remindersTab
            // 
            this.remindersTab.Controls.Add(this.groupBox17);
            this.remindersTab.Controls.Add(this.groupBox13);
            this.remindersTab.Controls.Add(this.groupBox12);
            this.remindersTab.Controls.Add(this.groupBox11);
            this.remindersTab.Controls.Add(this.groupBox3);
            this.remindersTab.Location = new System.Drawing.Point(4, 23);
            this.remindersTab.Name = "remindersTab";
            this.remindersTab.Size = new System.Drawing.Size(565, 418);
            this.remindersTab.TabIndex = 2;
            this.remindersTab.Text = "Reminders";
            this.remindersTab.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.breakTimeMinutes);
            this.groupBox17.Controls.Add(this.breakTime);
            this.groupBox17.Location = new System.Drawing.Point(6, 239);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(553, 52);
            this.groupBox17.TabIndex = 15;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Break Time";
            // 
            // breakTimeMinutes
            // 
            this.breakTimeMinutes.Enabled = false;
            this.breakTimeMinutes.Location = new System.Drawing.Point(238, 20);
            this.breakTimeMinutes.Maximum = new decimal(new int[] {
                        999,
                        0,
                        0,
                        0});
            this.breakTimeMinutes.Name = "breakTimeMinutes";
            this.breakTimeMinutes.Size = new System.Drawing.Size(53, 21);
            this.breakTimeMinutes.TabIndex = 20;
            this.breakTimeMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.breakTimeMinutes.Value = new decimal(new int[] {
                        25,
                        0,
                        0,
                        0});
            // 
            // breakTime
            // 
            this.breakTime.AutoSize = true;
            this.breakTime.Location = new System.Drawing.Point(6, 21);
            this.breakTime.Name = "breakTime";
            this.breakTime.Size = new System.Drawing.Size(453, 17);
            this.breakTime.TabIndex = 0;
            this.breakTime.Text = "Remind me to take a break when I\'ve timed                      min without leaving my computer.";
            this.breakTime.UseVisualStyleBackColor = true;
            this.breakTime.CheckedChanged += new System.EventHandler(this.breakTime_CheckedChanged);
            // 
            // groupBox13
            // 
            this.groupBox13.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox13.Controls.Add(this.timingRemindersMinutes);
            this.groupBox13.Controls.Add(this.timingReminders);
            this.groupBox13.Location = new System.Drawing.Point(6, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(553, 54);
            this.groupBox13.TabIndex = 14;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Keeping Tabs on Timing";
            // 
            // timingRemindersMinutes
            // 
            this.timingRemindersMinutes.DecimalPlaces = 1;
            this.timingRemindersMinutes.Enabled = false;
            this.timingRemindersMinutes.Increment = new decimal(new int[] {
                        1,
                        0,
                        0,
                        65536});
            this.timingRemindersMinutes.Location = new System.Drawing.Point(328, 20);
            this.timingRemindersMinutes.Maximum = new decimal(new int[] {
                        300,
                        0,
                        0,
                        0});
            this.timingRemindersMinutes.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.timingRemindersMinutes.Name = "timingRemindersMinutes";
            this.timingRemindersMinutes.Size = new System.Drawing.Size(48, 21);
            this.timingRemindersMinutes.TabIndex = 12;
            this.timingRemindersMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.timingRemindersMinutes.Value = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            // 
            // timingReminders
            // 
            this.timingReminders.AutoSize = true;
            this.timingReminders.Location = new System.Drawing.Point(6, 21);
            this.timingReminders.Name = "timingReminders";
            this.timingReminders.Size = new System.Drawing.Size(413, 17);
            this.timingReminders.TabIndex = 13;
            this.timingReminders.Text = "Remind me of what I\'m timing with a notification balloon every                     minutes";
            this.timingReminders.UseVisualStyleBackColor = true;
            this.timingReminders.CheckedChanged += new System.EventHandler(this.timingReminders_CheckedChanged);
            // 
            // groupBox12
            // 
            this.groupBox12.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox12.Controls.Add(this.workaholicMinutes);
            this.groupBox12.Controls.Add(this.workaholicHours);
            this.groupBox12.Controls.Add(this.workaholic);
            this.groupBox12.Location = new System.Drawing.Point(6, 180);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(553, 53);
            this.groupBox12.TabIndex = 13;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Work-a-holic Deterrent";
            // 
            // workaholicMinutes
            // 
            this.workaholicMinutes.Enabled = false;
            this.workaholicMinutes.Location = new System.Drawing.Point(296, 20);
            this.workaholicMinutes.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.workaholicMinutes.Name = "workaholicMinutes";
            this.workaholicMinutes.Size = new System.Drawing.Size(41, 21);
            this.workaholicMinutes.TabIndex = 19;
            this.workaholicMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // workaholicHours
            // 
            this.workaholicHours.Enabled = false;
            this.workaholicHours.Location = new System.Drawing.Point(215, 20);
            this.workaholicHours.Maximum = new decimal(new int[] {
                        23,
                        0,
                        0,
                        0});
            this.workaholicHours.Name = "workaholicHours";
            this.workaholicHours.Size = new System.Drawing.Size(41, 21);
            this.workaholicHours.TabIndex = 18;
            this.workaholicHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // workaholic
            // 
            this.workaholic.AutoSize = true;
            this.workaholic.Location = new System.Drawing.Point(6, 21);
            this.workaholic.Name = "workaholic";
            this.workaholic.Size = new System.Drawing.Size(408, 17);
            this.workaholic.TabIndex = 0;
            this.workaholic.Text = "Remind me when I\'ve timed more than                  hours                  min in one day";
            this.workaholic.UseVisualStyleBackColor = true;
            this.workaholic.CheckedChanged += new System.EventHandler(this.workaholic_CheckedChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox11.Controls.Add(this.taskAlertEstimateThreshold);
            this.groupBox11.Controls.Add(this.taskAlertDueMinutes);
            this.groupBox11.Controls.Add(this.taskAlertDueHours);
            this.groupBox11.Controls.Add(this.taskAlertDueDays);
            this.groupBox11.Controls.Add(this.taskAlertEstimate);
            this.groupBox11.Controls.Add(this.taskAlertDue);
            this.groupBox11.Location = new System.Drawing.Point(6, 297);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(553, 82);
            this.groupBox11.TabIndex = 12;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Task Alerts";
            // 
            // taskAlertEstimateThreshold
            // 
            this.taskAlertEstimateThreshold.Enabled = false;
            this.taskAlertEstimateThreshold.Location = new System.Drawing.Point(236, 21);
            this.taskAlertEstimateThreshold.Maximum = new decimal(new int[] {
                        1000,
                        0,
                        0,
                        0});
            this.taskAlertEstimateThreshold.Name = "taskAlertEstimateThreshold";
            this.taskAlertEstimateThreshold.Size = new System.Drawing.Size(45, 21);
            this.taskAlertEstimateThreshold.TabIndex = 13;
            this.taskAlertEstimateThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // taskAlertDueMinutes
            // 
            this.taskAlertDueMinutes.Enabled = false;
            this.taskAlertDueMinutes.Location = new System.Drawing.Point(372, 47);
            this.taskAlertDueMinutes.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.taskAlertDueMinutes.Name = "taskAlertDueMinutes";
            this.taskAlertDueMinutes.Size = new System.Drawing.Size(41, 21);
            this.taskAlertDueMinutes.TabIndex = 17;
            this.taskAlertDueMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // taskAlertDueHours
            // 
            this.taskAlertDueHours.Enabled = false;
            this.taskAlertDueHours.Location = new System.Drawing.Point(291, 47);
            this.taskAlertDueHours.Maximum = new decimal(new int[] {
                        23,
                        0,
                        0,
                        0});
            this.taskAlertDueHours.Name = "taskAlertDueHours";
            this.taskAlertDueHours.Size = new System.Drawing.Size(41, 21);
            this.taskAlertDueHours.TabIndex = 16;
            this.taskAlertDueHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // taskAlertDueDays
            // 
            this.taskAlertDueDays.Enabled = false;
            this.taskAlertDueDays.Location = new System.Drawing.Point(196, 47);
            this.taskAlertDueDays.Maximum = new decimal(new int[] {
                        999999999,
                        0,
                        0,
                        0});
            this.taskAlertDueDays.Name = "taskAlertDueDays";
            this.taskAlertDueDays.Size = new System.Drawing.Size(60, 21);
            this.taskAlertDueDays.TabIndex = 15;
            this.taskAlertDueDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // taskAlertEstimate
            // 
            this.taskAlertEstimate.AutoSize = true;
            this.taskAlertEstimate.Location = new System.Drawing.Point(6, 22);
            this.taskAlertEstimate.Name = "taskAlertEstimate";
            this.taskAlertEstimate.Size = new System.Drawing.Size(357, 17);
            this.taskAlertEstimate.TabIndex = 12;
            this.taskAlertEstimate.Text = "Alert me when a task\'s time has surpassed                   % of its estimate";
            this.taskAlertEstimate.UseVisualStyleBackColor = true;
            this.taskAlertEstimate.CheckedChanged += new System.EventHandler(this.taskAlertEstimate_CheckedChanged);
            // 
            // taskAlertDue
            // 
            this.taskAlertDue.AutoSize = true;
            this.taskAlertDue.Location = new System.Drawing.Point(6, 48);
            this.taskAlertDue.Name = "taskAlertDue";
            this.taskAlertDue.Size = new System.Drawing.Size(430, 17);
            this.taskAlertDue.TabIndex = 14;
            this.taskAlertDue.Text = "Alert me when a task is due within                        days                  hours                  min";
            this.taskAlertDue.UseVisualStyleBackColor = true;
            this.taskAlertDue.CheckedChanged += new System.EventHandler(this.taskAlertDue_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox3.Controls.Add(this.productivityProddingOffTime);
            this.groupBox3.Controls.Add(this.productivityProddingOnTime);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.productivityProddingOnlyBetween);
            this.groupBox3.Controls.Add(this.productivityProddingSat);
            this.groupBox3.Controls.Add(this.productivityProddingFri);
            this.groupBox3.Controls.Add(this.productivityProddingThu);
            this.groupBox3.Controls.Add(this.productivityProddingWed);
            this.groupBox3.Controls.Add(this.productivityProddingTue);
            this.groupBox3.Controls.Add(this.productivityProddingMon);
            this.groupBox3.Controls.Add(this.productivityProddingSun);
            this.groupBox3.Controls.Add(this.productivityProddingOnDays);
            this.groupBox3.Controls.Add(this.productivityProddingInterval);
            this.groupBox3.Controls.Add(this.productivityProdding);
            this.groupBox3.Location = new System.Drawing.Point(6, 66);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(553, 108);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Productivity Prodding";
            // 
            // productivityProddingOffTime
            // 
            this.productivityProddingOffTime.CustomFormat = "";
            this.productivityProddingOffTime.Enabled = false;
            this.productivityProddingOffTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.productivityProddingOffTime.Location = new System.Drawing.Point(232, 71);
            this.productivityProddingOffTime.Name = "productivityProddingOffTime";
            this.productivityProddingOffTime.ShowUpDown = true;
            this.productivityProddingOffTime.Size = new System.Drawing.Size(86, 21);
            this.productivityProddingOffTime.TabIndex = 30;
            // 
            // productivityProddingOnTime
            // 
            this.productivityProddingOnTime.CustomFormat = "";
            this.productivityProddingOnTime.Enabled = false;
            this.productivityProddingOnTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.productivityProddingOnTime.Location = new System.Drawing.Point(107, 71);
            this.productivityProddingOnTime.Name = "productivityProddingOnTime";
            this.productivityProddingOnTime.ShowUpDown = true;
            this.productivityProddingOnTime.Size = new System.Drawing.Size(88, 21);
            this.productivityProddingOnTime.TabIndex = 29;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(201, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(25, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "and";
            // 
            // productivityProddingOnlyBetween
            // 
            this.productivityProddingOnlyBetween.AutoSize = true;
            this.productivityProddingOnlyBetween.Enabled = false;
            this.productivityProddingOnlyBetween.Location = new System.Drawing.Point(23, 75);
            this.productivityProddingOnlyBetween.Name = "productivityProddingOnlyBetween";
            this.productivityProddingOnlyBetween.Size = new System.Drawing.Size(78, 13);
            this.productivityProddingOnlyBetween.TabIndex = 20;
            this.productivityProddingOnlyBetween.Text = "Only between:";
            // 
            // productivityProddingSat
            // 
            this.productivityProddingSat.AutoSize = true;
            this.productivityProddingSat.Enabled = false;
            this.productivityProddingSat.Location = new System.Drawing.Point(378, 48);
            this.productivityProddingSat.Name = "productivityProddingSat";
            this.productivityProddingSat.Size = new System.Drawing.Size(42, 17);
            this.productivityProddingSat.TabIndex = 19;
            this.productivityProddingSat.Text = "Sat";
            this.productivityProddingSat.UseVisualStyleBackColor = true;
            // 
            // productivityProddingFri
            // 
            this.productivityProddingFri.AutoSize = true;
            this.productivityProddingFri.Enabled = false;
            this.productivityProddingFri.Location = new System.Drawing.Point(339, 48);
            this.productivityProddingFri.Name = "productivityProddingFri";
            this.productivityProddingFri.Size = new System.Drawing.Size(37, 17);
            this.productivityProddingFri.TabIndex = 18;
            this.productivityProddingFri.Text = "Fri";
            this.productivityProddingFri.UseVisualStyleBackColor = true;
            // 
            // productivityProddingThu
            // 
            this.productivityProddingThu.AutoSize = true;
            this.productivityProddingThu.Enabled = false;
            this.productivityProddingThu.Location = new System.Drawing.Point(293, 48);
            this.productivityProddingThu.Name = "productivityProddingThu";
            this.productivityProddingThu.Size = new System.Drawing.Size(45, 17);
            this.productivityProddingThu.TabIndex = 17;
            this.productivityProddingThu.Text = "Thu";
            this.productivityProddingThu.UseVisualStyleBackColor = true;
            // 
            // productivityProddingWed
            // 
            this.productivityProddingWed.AutoSize = true;
            this.productivityProddingWed.Enabled = false;
            this.productivityProddingWed.Location = new System.Drawing.Point(243, 48);
            this.productivityProddingWed.Name = "productivityProddingWed";
            this.productivityProddingWed.Size = new System.Drawing.Size(49, 17);
            this.productivityProddingWed.TabIndex = 16;
            this.productivityProddingWed.Text = "Wed";
            this.productivityProddingWed.UseVisualStyleBackColor = true;
            // 
            // productivityProddingTue
            // 
            this.productivityProddingTue.AutoSize = true;
            this.productivityProddingTue.Enabled = false;
            this.productivityProddingTue.Location = new System.Drawing.Point(197, 48);
            this.productivityProddingTue.Name = "productivityProddingTue";
            this.productivityProddingTue.Size = new System.Drawing.Size(45, 17);
            this.productivityProddingTue.TabIndex = 15;
            this.productivityProddingTue.Text = "Tue";
            this.productivityProddingTue.UseVisualStyleBackColor = true;
            // 
            // productivityProddingMon
            // 
            this.productivityProddingMon.AutoSize = true;
            this.productivityProddingMon.Enabled = false;
            this.productivityProddingMon.Location = new System.Drawing.Point(149, 48);
            this.productivityProddingMon.Name = "productivityProddingMon";
            this.productivityProddingMon.Size = new System.Drawing.Size(47, 17);
            this.productivityProddingMon.TabIndex = 14;
            this.productivityProddingMon.Text = "Mon";
            this.productivityProddingMon.UseVisualStyleBackColor = true;
            // 
            // productivityProddingSun
            // 
            this.productivityProddingSun.AutoSize = true;
            this.productivityProddingSun.Enabled = false;
            this.productivityProddingSun.Location = new System.Drawing.Point(103, 48);
            this.productivityProddingSun.Name = "productivityProddingSun";
            this.productivityProddingSun.Size = new System.Drawing.Size(45, 17);
            this.productivityProddingSun.TabIndex = 13;
            this.productivityProddingSun.Text = "Sun";
            this.productivityProddingSun.UseVisualStyleBackColor = true;
            // 
            // productivityProddingOnDays
            // 
            this.productivityProddingOnDays.AutoSize = true;
            this.productivityProddingOnDays.Enabled = false;
            this.productivityProddingOnDays.Location = new System.Drawing.Point(23, 49);
            this.productivityProddingOnDays.Name = "productivityProddingOnDays";
            this.productivityProddingOnDays.Size = new System.Drawing.Size(74, 13);
            this.productivityProddingOnDays.TabIndex = 12;
            this.productivityProddingOnDays.Text = "Only on days:";
            // 
            // productivityProddingInterval
            // 
            this.productivityProddingInterval.DecimalPlaces = 1;
            this.productivityProddingInterval.Enabled = false;
            this.productivityProddingInterval.Increment = new decimal(new int[] {
                        1,
                        0,
                        0,
                        65536});
            this.productivityProddingInterval.Location = new System.Drawing.Point(243, 21);
            this.productivityProddingInterval.Maximum = new decimal(new int[] {
                        300,
                        0,
                        0,
                        0});
            this.productivityProddingInterval.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.productivityProddingInterval.Name = "productivityProddingInterval";
            this.productivityProddingInterval.Size = new System.Drawing.Size(48, 21);
            this.productivityProddingInterval.TabIndex = 11;
            this.productivityProddingInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.productivityProddingInterval.Value = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            // 
            // productivityProdding
            // 
            this.productivityProdding.AutoSize = true;
            this.productivityProdding.Location = new System.Drawing.Point(6, 22);
            this.productivityProdding.Name = "productivityProdding";
            this.productivityProdding.Size = new System.Drawing.Size(329, 17);
            this.productivityProdding.TabIndex = 10;
            this.productivityProdding.Text = "Remind me when I\'m not timing a task every                    minutes";
            this.productivityProdding.UseVisualStyleBackColor = true;
            this.productivityProdding.CheckedChanged += new System.EventHandler(this.productivityProdding_CheckedChanged);
            // 
            // reportsTab
            // 
            this.reportsTab.Controls.Add(this.groupBox23);
            this.reportsTab.Controls.Add(this.groupBox22);
            this.reportsTab.Location = new System.Drawing.Point(4, 23);
            this.reportsTab.Name = "reportsTab";
            this.reportsTab.Size = new System.Drawing.Size(565, 418);
            this.reportsTab.TabIndex = 10;
            this.reportsTab.Text = "Reports";
            this.reportsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.label25);
            this.groupBox23.Controls.Add(this.timesheetVersion);
            this.groupBox23.Location = new System.Drawing.Point(6, 62);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(553, 53);
            this.groupBox23.TabIndex = 1;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Timesheet";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 23);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(98, 13);
            this.label25.TabIndex = 2;
            this.label25.Text = "Timesheet Version:";
            // 
            // timesheetVersion
            // 
            this.timesheetVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timesheetVersion.FormattingEnabled = true;
            this.timesheetVersion.Items.AddRange(new object[] {
                        "Classic",
                        "Extended"});
            this.timesheetVersion.Location = new System.Drawing.Point(111, 20);
            this.timesheetVersion.Name = "timesheetVersion";
            this.timesheetVersion.Size = new System.Drawing.Size(122, 21);
            this.timesheetVersion.TabIndex = 1;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.summaryTimeSegmentNotesColumn);
            this.groupBox22.Controls.Add(this.summaryTimeSegmentNotesBelow);
            this.groupBox22.Controls.Add(this.label26);
            this.groupBox22.Location = new System.Drawing.Point(6, 6);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(553, 50);
            this.groupBox22.TabIndex = 0;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Summary";
            // 
            // summaryTimeSegmentNotesColumn
            // 
            this.summaryTimeSegmentNotesColumn.AutoSize = true;
            this.summaryTimeSegmentNotesColumn.Location = new System.Drawing.Point(251, 20);
            this.summaryTimeSegmentNotesColumn.Name = "summaryTimeSegmentNotesColumn";
            this.summaryTimeSegmentNotesColumn.Size = new System.Drawing.Size(110, 17);
            this.summaryTimeSegmentNotesColumn.TabIndex = 2;
            this.summaryTimeSegmentNotesColumn.Text = "Display as column";
            this.summaryTimeSegmentNotesColumn.UseVisualStyleBackColor = true;
            // 
            // summaryTimeSegmentNotesBelow
            // 
            this.summaryTimeSegmentNotesBelow.AutoSize = true;
            this.summaryTimeSegmentNotesBelow.Checked = true;
            this.summaryTimeSegmentNotesBelow.Location = new System.Drawing.Point(121, 20);
            this.summaryTimeSegmentNotesBelow.Name = "summaryTimeSegmentNotesBelow";
            this.summaryTimeSegmentNotesBelow.Size = new System.Drawing.Size(123, 17);
            this.summaryTimeSegmentNotesBelow.TabIndex = 1;
            this.summaryTimeSegmentNotesBelow.TabStop = true;
            this.summaryTimeSegmentNotesBelow.Text = "Display below details";
            this.summaryTimeSegmentNotesBelow.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 22);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(109, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Time Segment Notes:";
            // 
            // taskForceTab
            // 
            this.taskForceTab.Controls.Add(this.groupBox20);
            this.taskForceTab.Controls.Add(this.groupBox16);
            this.taskForceTab.Controls.Add(this.groupBox15);
            this.taskForceTab.Location = new System.Drawing.Point(4, 23);
            this.taskForceTab.Name = "taskForceTab";
            this.taskForceTab.Size = new System.Drawing.Size(565, 418);
            this.taskForceTab.TabIndex = 9;
            this.taskForceTab.Text = "Task Force";
            this.taskForceTab.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.showTimeTaskForceIds);
            this.groupBox20.Controls.Add(this.showTaskTaskForceIds);
            this.groupBox20.Controls.Add(this.showCustomFieldTaskForceIds);
            this.groupBox20.Controls.Add(this.label23);
            this.groupBox20.Location = new System.Drawing.Point(6, 180);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(553, 50);
            this.groupBox20.TabIndex = 2;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Internal ID Exposure";
            // 
            // showTimeTaskForceIds
            // 
            this.showTimeTaskForceIds.AutoSize = true;
            this.showTimeTaskForceIds.Location = new System.Drawing.Point(305, 20);
            this.showTimeTaskForceIds.Name = "showTimeTaskForceIds";
            this.showTimeTaskForceIds.Size = new System.Drawing.Size(99, 17);
            this.showTimeTaskForceIds.TabIndex = 3;
            this.showTimeTaskForceIds.Text = "Time Segments";
            this.showTimeTaskForceIds.UseVisualStyleBackColor = true;
            // 
            // showTaskTaskForceIds
            // 
            this.showTaskTaskForceIds.AutoSize = true;
            this.showTaskTaskForceIds.Location = new System.Drawing.Point(246, 20);
            this.showTaskTaskForceIds.Name = "showTaskTaskForceIds";
            this.showTaskTaskForceIds.Size = new System.Drawing.Size(55, 17);
            this.showTaskTaskForceIds.TabIndex = 2;
            this.showTaskTaskForceIds.Text = "Tasks";
            this.showTaskTaskForceIds.UseVisualStyleBackColor = true;
            // 
            // showCustomFieldTaskForceIds
            // 
            this.showCustomFieldTaskForceIds.AutoSize = true;
            this.showCustomFieldTaskForceIds.Location = new System.Drawing.Point(148, 20);
            this.showCustomFieldTaskForceIds.Name = "showCustomFieldTaskForceIds";
            this.showCustomFieldTaskForceIds.Size = new System.Drawing.Size(91, 17);
            this.showCustomFieldTaskForceIds.TabIndex = 1;
            this.showCustomFieldTaskForceIds.Text = "Custom Fields";
            this.showCustomFieldTaskForceIds.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(136, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Display Task Force IDs for:";
            // 
            // groupBox16
            // 
            this.groupBox16.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox16.Controls.Add(this.taskForceSynchronizerMin);
            this.groupBox16.Controls.Add(this.label14);
            this.groupBox16.Controls.Add(this.taskForceSynchronizer);
            this.groupBox16.Location = new System.Drawing.Point(6, 6);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(553, 113);
            this.groupBox16.TabIndex = 1;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Synchronizer";
            // 
            // taskForceSynchronizerMin
            // 
            this.taskForceSynchronizerMin.Location = new System.Drawing.Point(256, 81);
            this.taskForceSynchronizerMin.Minimum = new decimal(new int[] {
                        5,
                        0,
                        0,
                        0});
            this.taskForceSynchronizerMin.Name = "taskForceSynchronizerMin";
            this.taskForceSynchronizerMin.Size = new System.Drawing.Size(66, 21);
            this.taskForceSynchronizerMin.TabIndex = 2;
            this.taskForceSynchronizerMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.taskForceSynchronizerMin.Value = new decimal(new int[] {
                        5,
                        0,
                        0,
                        0});
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(6, 21);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(541, 42);
            this.label14.TabIndex = 1;
            this.label14.Text = resources.GetString("label14.Text");
            // 
            // taskForceSynchronizer
            // 
            this.taskForceSynchronizer.AutoSize = true;
            this.taskForceSynchronizer.Location = new System.Drawing.Point(6, 82);
            this.taskForceSynchronizer.Name = "taskForceSynchronizer";
            this.taskForceSynchronizer.Size = new System.Drawing.Size(335, 17);
            this.taskForceSynchronizer.TabIndex = 0;
            this.taskForceSynchronizer.Text = "Automatically synchronize paired profiles every                         min";
            this.taskForceSynchronizer.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox15.Controls.Add(this.taskForceSubmissionRibbon);
            this.groupBox15.Location = new System.Drawing.Point(6, 125);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(553, 49);
            this.groupBox15.TabIndex = 0;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Item Submission";
            // 
            // taskForceSubmissionRibbon
            // 
            this.taskForceSubmissionRibbon.AutoSize = true;
            this.taskForceSubmissionRibbon.Location = new System.Drawing.Point(6, 20);
            this.taskForceSubmissionRibbon.Name = "taskForceSubmissionRibbon";
            this.taskForceSubmissionRibbon.Size = new System.Drawing.Size(442, 17);
            this.taskForceSubmissionRibbon.TabIndex = 0;
            this.taskForceSubmissionRibbon.Text = "Show a tip ribbon in the Task List when I\'m using a profile that contains unsubmitted time";
            this.taskForceSubmissionRibbon.UseVisualStyleBackColor = true;
            // 
            // taskListTab
            // 
            this.taskListTab.Controls.Add(this.groupBox18);
            this.taskListTab.Controls.Add(this.groupBox5);
            this.taskListTab.Controls.Add(this.groupBox10);
            this.taskListTab.Controls.Add(this.taskListGroupFirstDayOfTheWeek);
            this.taskListTab.Controls.Add(this.label7);
            this.taskListTab.Controls.Add(this.groupBox6);
            this.taskListTab.Location = new System.Drawing.Point(4, 23);
            this.taskListTab.Name = "taskListTab";
            this.taskListTab.Size = new System.Drawing.Size(565, 418);
            this.taskListTab.TabIndex = 4;
            this.taskListTab.Text = "Task List";
            this.taskListTab.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.taskListDropDownsFreeForm);
            this.groupBox18.Location = new System.Drawing.Point(6, 6);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(553, 47);
            this.groupBox18.TabIndex = 27;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Task List Toolbar";
            // 
            // taskListDropDownsFreeForm
            // 
            this.taskListDropDownsFreeForm.AutoSize = true;
            this.taskListDropDownsFreeForm.Location = new System.Drawing.Point(9, 20);
            this.taskListDropDownsFreeForm.Name = "taskListDropDownsFreeForm";
            this.taskListDropDownsFreeForm.Size = new System.Drawing.Size(204, 17);
            this.taskListDropDownsFreeForm.TabIndex = 0;
            this.taskListDropDownsFreeForm.Text = "Free form Profile and View dropdowns";
            this.taskListDropDownsFreeForm.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox5.Controls.Add(this.timePaneDefaultUnitsBack);
            this.groupBox5.Controls.Add(this.timePaneDefaultDaysBack);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Location = new System.Drawing.Point(6, 255);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(553, 56);
            this.groupBox5.TabIndex = 26;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Time Pane";
            // 
            // timePaneDefaultUnitsBack
            // 
            this.timePaneDefaultUnitsBack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timePaneDefaultUnitsBack.FormattingEnabled = true;
            this.timePaneDefaultUnitsBack.Items.AddRange(new object[] {
                        "days",
                        "weeks",
                        "months"});
            this.timePaneDefaultUnitsBack.Location = new System.Drawing.Point(185, 19);
            this.timePaneDefaultUnitsBack.Name = "timePaneDefaultUnitsBack";
            this.timePaneDefaultUnitsBack.Size = new System.Drawing.Size(71, 21);
            this.timePaneDefaultUnitsBack.TabIndex = 21;
            // 
            // timePaneDefaultDaysBack
            // 
            this.timePaneDefaultDaysBack.Location = new System.Drawing.Point(119, 20);
            this.timePaneDefaultDaysBack.Maximum = new decimal(new int[] {
                        999999999,
                        0,
                        0,
                        0});
            this.timePaneDefaultDaysBack.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.timePaneDefaultDaysBack.Name = "timePaneDefaultDaysBack";
            this.timePaneDefaultDaysBack.Size = new System.Drawing.Size(60, 21);
            this.timePaneDefaultDaysBack.TabIndex = 20;
            this.timePaneDefaultDaysBack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.timePaneDefaultDaysBack.Value = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(420, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Show time going back                                                  from the current date by default.";
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox10.Controls.Add(this.taskCompleteStrikethrough);
            this.groupBox10.Controls.Add(this.automaticTaskHidingMinutes);
            this.groupBox10.Controls.Add(this.automaticTaskHidingHours);
            this.groupBox10.Controls.Add(this.automaticTaskHidingDays);
            this.groupBox10.Controls.Add(this.automaticTaskHiding);
            this.groupBox10.Location = new System.Drawing.Point(6, 59);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(553, 76);
            this.groupBox10.TabIndex = 18;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Display";
            // 
            // taskCompleteStrikethrough
            // 
            this.taskCompleteStrikethrough.AutoSize = true;
            this.taskCompleteStrikethrough.Location = new System.Drawing.Point(9, 48);
            this.taskCompleteStrikethrough.Name = "taskCompleteStrikethrough";
            this.taskCompleteStrikethrough.Size = new System.Drawing.Size(302, 17);
            this.taskCompleteStrikethrough.TabIndex = 22;
            this.taskCompleteStrikethrough.Text = "Display the names of completed tasks with a strike-through";
            this.taskCompleteStrikethrough.UseVisualStyleBackColor = true;
            // 
            // automaticTaskHidingMinutes
            // 
            this.automaticTaskHidingMinutes.Enabled = false;
            this.automaticTaskHidingMinutes.Location = new System.Drawing.Point(392, 21);
            this.automaticTaskHidingMinutes.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.automaticTaskHidingMinutes.Name = "automaticTaskHidingMinutes";
            this.automaticTaskHidingMinutes.Size = new System.Drawing.Size(41, 21);
            this.automaticTaskHidingMinutes.TabIndex = 21;
            this.automaticTaskHidingMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // automaticTaskHidingHours
            // 
            this.automaticTaskHidingHours.Enabled = false;
            this.automaticTaskHidingHours.Location = new System.Drawing.Point(311, 21);
            this.automaticTaskHidingHours.Maximum = new decimal(new int[] {
                        23,
                        0,
                        0,
                        0});
            this.automaticTaskHidingHours.Name = "automaticTaskHidingHours";
            this.automaticTaskHidingHours.Size = new System.Drawing.Size(41, 21);
            this.automaticTaskHidingHours.TabIndex = 20;
            this.automaticTaskHidingHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // automaticTaskHidingDays
            // 
            this.automaticTaskHidingDays.Enabled = false;
            this.automaticTaskHidingDays.Location = new System.Drawing.Point(216, 21);
            this.automaticTaskHidingDays.Maximum = new decimal(new int[] {
                        999999999,
                        0,
                        0,
                        0});
            this.automaticTaskHidingDays.Name = "automaticTaskHidingDays";
            this.automaticTaskHidingDays.Size = new System.Drawing.Size(60, 21);
            this.automaticTaskHidingDays.TabIndex = 19;
            this.automaticTaskHidingDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // automaticTaskHiding
            // 
            this.automaticTaskHiding.AutoSize = true;
            this.automaticTaskHiding.Location = new System.Drawing.Point(9, 22);
            this.automaticTaskHiding.Name = "automaticTaskHiding";
            this.automaticTaskHiding.Size = new System.Drawing.Size(451, 17);
            this.automaticTaskHiding.TabIndex = 18;
            this.automaticTaskHiding.Text = "Hide tasks when completed more than                        days                  hours                  min";
            this.automaticTaskHiding.UseVisualStyleBackColor = true;
            this.automaticTaskHiding.CheckedChanged += new System.EventHandler(this.automaticTaskHiding_CheckedChanged);
            // 
            // taskListGroupFirstDayOfTheWeek
            // 
            this.taskListGroupFirstDayOfTheWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taskListGroupFirstDayOfTheWeek.FormattingEnabled = true;
            this.taskListGroupFirstDayOfTheWeek.Items.AddRange(new object[] {
                        "Sunday",
                        "Monday",
                        "Tuesday",
                        "Wednesday",
                        "Thursday",
                        "Friday",
                        "Saturday"});
            this.taskListGroupFirstDayOfTheWeek.Location = new System.Drawing.Point(339, 384);
            this.taskListGroupFirstDayOfTheWeek.Name = "taskListGroupFirstDayOfTheWeek";
            this.taskListGroupFirstDayOfTheWeek.Size = new System.Drawing.Size(121, 21);
            this.taskListGroupFirstDayOfTheWeek.TabIndex = 25;
            this.taskListGroupFirstDayOfTheWeek.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 388);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(324, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "When grouping dates, consider this day the first day of the week:";
            this.label7.Visible = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.taskMouseClickBehaviorMiddle);
            this.groupBox6.Controls.Add(this.taskMouseClickBehaviorRight);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.taskMouseClickBehaviorDouble);
            this.groupBox6.Location = new System.Drawing.Point(6, 141);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(553, 108);
            this.groupBox6.TabIndex = 22;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Task Mouse Click Behaviors";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(259, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "When I click on a task with the middle mouse button:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(251, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "When I click on a task with the right mouse button:";
            // 
            // taskMouseClickBehaviorMiddle
            // 
            this.taskMouseClickBehaviorMiddle.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.taskMouseClickBehaviorMiddle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taskMouseClickBehaviorMiddle.FormattingEnabled = true;
            this.taskMouseClickBehaviorMiddle.Items.AddRange(new object[] {
                        "Do Nothing",
                        "Display Task Context Menu",
                        "Modify the Task",
                        "Rename the Task",
                        "Start Timing the Task",
                        "Start Timing the Task, and Hide"});
            this.taskMouseClickBehaviorMiddle.Location = new System.Drawing.Point(271, 74);
            this.taskMouseClickBehaviorMiddle.Name = "taskMouseClickBehaviorMiddle";
            this.taskMouseClickBehaviorMiddle.Size = new System.Drawing.Size(276, 21);
            this.taskMouseClickBehaviorMiddle.TabIndex = 24;
            // 
            // taskMouseClickBehaviorRight
            // 
            this.taskMouseClickBehaviorRight.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.taskMouseClickBehaviorRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taskMouseClickBehaviorRight.FormattingEnabled = true;
            this.taskMouseClickBehaviorRight.Items.AddRange(new object[] {
                        "Do Nothing",
                        "Display Task Context Menu",
                        "Modify the Task",
                        "Rename the Task",
                        "Start Timing the Task",
                        "Start Timing the Task, and Hide"});
            this.taskMouseClickBehaviorRight.Location = new System.Drawing.Point(271, 47);
            this.taskMouseClickBehaviorRight.Name = "taskMouseClickBehaviorRight";
            this.taskMouseClickBehaviorRight.Size = new System.Drawing.Size(276, 21);
            this.taskMouseClickBehaviorRight.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(114, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "When I double-click on a task:";
            // 
            // taskMouseClickBehaviorDouble
            // 
            this.taskMouseClickBehaviorDouble.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.taskMouseClickBehaviorDouble.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taskMouseClickBehaviorDouble.FormattingEnabled = true;
            this.taskMouseClickBehaviorDouble.Items.AddRange(new object[] {
                        "Do Nothing",
                        "Display Task Context Menu",
                        "Modify the Task",
                        "Rename the Task",
                        "Start Timing the Task",
                        "Start Timing the Task, and Hide"});
            this.taskMouseClickBehaviorDouble.Location = new System.Drawing.Point(271, 20);
            this.taskMouseClickBehaviorDouble.Name = "taskMouseClickBehaviorDouble";
            this.taskMouseClickBehaviorDouble.Size = new System.Drawing.Size(276, 21);
            this.taskMouseClickBehaviorDouble.TabIndex = 22;
            // 
            // timeTab
            // 
            this.timeTab.Controls.Add(this.groupBox21);
            this.timeTab.Controls.Add(this.label15);
            this.timeTab.Controls.Add(this.notePrompt);
            this.timeTab.Controls.Add(this.awayOnLock);
            this.timeTab.Controls.Add(this.label8);
            this.timeTab.Controls.Add(this.globalHotKey);
            this.timeTab.Controls.Add(this.groupBox2);
            this.timeTab.Controls.Add(this.groupBox1);
            this.timeTab.Location = new System.Drawing.Point(4, 23);
            this.timeTab.Name = "timeTab";
            this.timeTab.Padding = new System.Windows.Forms.Padding(3);
            this.timeTab.Size = new System.Drawing.Size(565, 418);
            this.timeTab.TabIndex = 0;
            this.timeTab.Text = "Time";
            this.timeTab.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox21.Controls.Add(this.discardTimeHours);
            this.groupBox21.Controls.Add(this.discardTimeSec);
            this.groupBox21.Controls.Add(this.discardTimeMin);
            this.groupBox21.Controls.Add(this.label24);
            this.groupBox21.Location = new System.Drawing.Point(6, 134);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(553, 55);
            this.groupBox21.TabIndex = 35;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Automatic Tidying";
            // 
            // discardTimeHours
            // 
            this.discardTimeHours.Location = new System.Drawing.Point(234, 22);
            this.discardTimeHours.Maximum = new decimal(new int[] {
                        23,
                        0,
                        0,
                        0});
            this.discardTimeHours.Name = "discardTimeHours";
            this.discardTimeHours.Size = new System.Drawing.Size(41, 21);
            this.discardTimeHours.TabIndex = 22;
            this.discardTimeHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // discardTimeSec
            // 
            this.discardTimeSec.Location = new System.Drawing.Point(389, 22);
            this.discardTimeSec.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.discardTimeSec.Name = "discardTimeSec";
            this.discardTimeSec.Size = new System.Drawing.Size(41, 21);
            this.discardTimeSec.TabIndex = 21;
            this.discardTimeSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // discardTimeMin
            // 
            this.discardTimeMin.Location = new System.Drawing.Point(315, 22);
            this.discardTimeMin.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.discardTimeMin.Name = "discardTimeMin";
            this.discardTimeMin.Size = new System.Drawing.Size(41, 21);
            this.discardTimeMin.TabIndex = 20;
            this.discardTimeMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(448, 13);
            this.label24.TabIndex = 23;
            this.label24.Text = "Discard timed segments that do not exceed                     hours                  min                   sec";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(7, 303);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(205, 13);
            this.label15.TabIndex = 34;
            this.label15.Text = "Prompt me to enter a time segment note:";
            // 
            // notePrompt
            // 
            this.notePrompt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notePrompt.FormattingEnabled = true;
            this.notePrompt.Items.AddRange(new object[] {
                        "Never",
                        "When I start timing a task",
                        "When I finish timing a task",
                        "When I start or finish timing a task"});
            this.notePrompt.Location = new System.Drawing.Point(218, 299);
            this.notePrompt.Name = "notePrompt";
            this.notePrompt.Size = new System.Drawing.Size(208, 21);
            this.notePrompt.TabIndex = 33;
            // 
            // awayOnLock
            // 
            this.awayOnLock.AutoSize = true;
            this.awayOnLock.Location = new System.Drawing.Point(27, 377);
            this.awayOnLock.Name = "awayOnLock";
            this.awayOnLock.Size = new System.Drawing.Size(389, 17);
            this.awayOnLock.TabIndex = 32;
            this.awayOnLock.Text = "I have left the computer if Windows Security reports the workstation is locked";
            this.awayOnLock.UseVisualStyleBackColor = true;
            this.awayOnLock.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(60, 276);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(152, 13);
            this.label8.TabIndex = 31;
            this.label8.Text = "Timing Control Global Hot Key:";
            // 
            // globalHotKey
            // 
            this.globalHotKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.globalHotKey.FormattingEnabled = true;
            this.globalHotKey.Location = new System.Drawing.Point(218, 272);
            this.globalHotKey.Name = "globalHotKey";
            this.globalHotKey.Size = new System.Drawing.Size(208, 21);
            this.globalHotKey.TabIndex = 30;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox2.Controls.Add(this.timingShowBalloonsExceptStopwatch);
            this.groupBox2.Controls.Add(this.timingShowBalloonsExceptTaskList);
            this.groupBox2.Controls.Add(this.timingShowBalloons);
            this.groupBox2.Controls.Add(this.timingFlashStopwatch);
            this.groupBox2.Controls.Add(this.timingFlashNotification);
            this.groupBox2.Location = new System.Drawing.Point(6, 195);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(553, 71);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Timing Indicators";
            // 
            // timingShowBalloonsExceptStopwatch
            // 
            this.timingShowBalloonsExceptStopwatch.AutoSize = true;
            this.timingShowBalloonsExceptStopwatch.Enabled = false;
            this.timingShowBalloonsExceptStopwatch.Location = new System.Drawing.Point(311, 43);
            this.timingShowBalloonsExceptStopwatch.Name = "timingShowBalloonsExceptStopwatch";
            this.timingShowBalloonsExceptStopwatch.Size = new System.Drawing.Size(109, 17);
            this.timingShowBalloonsExceptStopwatch.TabIndex = 33;
            this.timingShowBalloonsExceptStopwatch.Text = "Stopwatch visible";
            this.timingShowBalloonsExceptStopwatch.UseVisualStyleBackColor = true;
            // 
            // timingShowBalloonsExceptTaskList
            // 
            this.timingShowBalloonsExceptTaskList.AutoSize = true;
            this.timingShowBalloonsExceptTaskList.Enabled = false;
            this.timingShowBalloonsExceptTaskList.Location = new System.Drawing.Point(206, 43);
            this.timingShowBalloonsExceptTaskList.Name = "timingShowBalloonsExceptTaskList";
            this.timingShowBalloonsExceptTaskList.Size = new System.Drawing.Size(101, 17);
            this.timingShowBalloonsExceptTaskList.TabIndex = 32;
            this.timingShowBalloonsExceptTaskList.Text = "Task List visible";
            this.timingShowBalloonsExceptTaskList.UseVisualStyleBackColor = true;
            // 
            // timingShowBalloons
            // 
            this.timingShowBalloons.AutoSize = true;
            this.timingShowBalloons.Location = new System.Drawing.Point(6, 43);
            this.timingShowBalloons.Name = "timingShowBalloons";
            this.timingShowBalloons.Size = new System.Drawing.Size(189, 17);
            this.timingShowBalloons.TabIndex = 31;
            this.timingShowBalloons.Text = "Display notifications, except when:";
            this.timingShowBalloons.UseVisualStyleBackColor = true;
            this.timingShowBalloons.CheckedChanged += new System.EventHandler(this.timingShowBalloons_CheckedChanged);
            // 
            // timingFlashStopwatch
            // 
            this.timingFlashStopwatch.AutoSize = true;
            this.timingFlashStopwatch.Location = new System.Drawing.Point(234, 20);
            this.timingFlashStopwatch.Name = "timingFlashStopwatch";
            this.timingFlashStopwatch.Size = new System.Drawing.Size(161, 17);
            this.timingFlashStopwatch.TabIndex = 30;
            this.timingFlashStopwatch.Text = "Flash Stopwatch start button";
            this.timingFlashStopwatch.UseVisualStyleBackColor = true;
            // 
            // timingFlashNotification
            // 
            this.timingFlashNotification.AutoSize = true;
            this.timingFlashNotification.Location = new System.Drawing.Point(6, 20);
            this.timingFlashNotification.Name = "timingFlashNotification";
            this.timingFlashNotification.Size = new System.Drawing.Size(213, 17);
            this.timingFlashNotification.TabIndex = 29;
            this.timingFlashNotification.Text = "Flash notification area (system tray) icon";
            this.timingFlashNotification.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.awayDiscardDefaultTrue);
            this.groupBox1.Controls.Add(this.awayDiscardDefaultFalse);
            this.groupBox1.Controls.Add(this.awayDetectionDuration);
            this.groupBox1.Controls.Add(this.awayDetectionIdle);
            this.groupBox1.Controls.Add(this.awayDetection);
            this.groupBox1.Controls.Add(this.awayDetectionDurationLabel);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(553, 122);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Away Detection";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(23, 72);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(140, 13);
            this.label13.TabIndex = 31;
            this.label13.Text = "When I go away, I am likely";
            // 
            // awayDiscardDefaultTrue
            // 
            this.awayDiscardDefaultTrue.AutoSize = true;
            this.awayDiscardDefaultTrue.Location = new System.Drawing.Point(303, 70);
            this.awayDiscardDefaultTrue.Name = "awayDiscardDefaultTrue";
            this.awayDiscardDefaultTrue.Size = new System.Drawing.Size(129, 17);
            this.awayDiscardDefaultTrue.TabIndex = 30;
            this.awayDiscardDefaultTrue.TabStop = true;
            this.awayDiscardDefaultTrue.Text = "Not working on a task";
            this.awayDiscardDefaultTrue.UseVisualStyleBackColor = true;
            // 
            // awayDiscardDefaultFalse
            // 
            this.awayDiscardDefaultFalse.AutoSize = true;
            this.awayDiscardDefaultFalse.Location = new System.Drawing.Point(169, 70);
            this.awayDiscardDefaultFalse.Name = "awayDiscardDefaultFalse";
            this.awayDiscardDefaultFalse.Size = new System.Drawing.Size(128, 17);
            this.awayDiscardDefaultFalse.TabIndex = 29;
            this.awayDiscardDefaultFalse.TabStop = true;
            this.awayDiscardDefaultFalse.Text = "Still working on a task";
            this.awayDiscardDefaultFalse.UseVisualStyleBackColor = true;
            // 
            // awayDetectionDuration
            // 
            this.awayDetectionDuration.DecimalPlaces = 1;
            this.awayDetectionDuration.Enabled = false;
            this.awayDetectionDuration.Increment = new decimal(new int[] {
                        1,
                        0,
                        0,
                        65536});
            this.awayDetectionDuration.Location = new System.Drawing.Point(362, 44);
            this.awayDetectionDuration.Maximum = new decimal(new int[] {
                        300,
                        0,
                        0,
                        0});
            this.awayDetectionDuration.Minimum = new decimal(new int[] {
                        2,
                        0,
                        0,
                        0});
            this.awayDetectionDuration.Name = "awayDetectionDuration";
            this.awayDetectionDuration.Size = new System.Drawing.Size(48, 21);
            this.awayDetectionDuration.TabIndex = 27;
            this.awayDetectionDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.awayDetectionDuration.Value = new decimal(new int[] {
                        2,
                        0,
                        0,
                        0});
            // 
            // awayDetectionIdle
            // 
            this.awayDetectionIdle.AutoSize = true;
            this.awayDetectionIdle.Enabled = false;
            this.awayDetectionIdle.Location = new System.Drawing.Point(26, 95);
            this.awayDetectionIdle.Name = "awayDetectionIdle";
            this.awayDetectionIdle.Size = new System.Drawing.Size(397, 17);
            this.awayDetectionIdle.TabIndex = 28;
            this.awayDetectionIdle.Text = "Ask what to do with the time I was away even if I didn\'t leave Grindstone timing";
            this.awayDetectionIdle.UseVisualStyleBackColor = true;
            // 
            // awayDetection
            // 
            this.awayDetection.AutoSize = true;
            this.awayDetection.Location = new System.Drawing.Point(6, 20);
            this.awayDetection.Name = "awayDetection";
            this.awayDetection.Size = new System.Drawing.Size(361, 17);
            this.awayDetection.TabIndex = 26;
            this.awayDetection.Text = "Ask how to record the time I was away from the computer when I return";
            this.awayDetection.UseVisualStyleBackColor = true;
            this.awayDetection.CheckedChanged += new System.EventHandler(this.awayDetection_CheckedChanged);
            // 
            // awayDetectionDurationLabel
            // 
            this.awayDetectionDurationLabel.AutoSize = true;
            this.awayDetectionDurationLabel.Enabled = false;
            this.awayDetectionDurationLabel.Location = new System.Drawing.Point(23, 46);
            this.awayDetectionDurationLabel.Name = "awayDetectionDurationLabel";
            this.awayDetectionDurationLabel.Size = new System.Drawing.Size(433, 13);
            this.awayDetectionDurationLabel.TabIndex = 2;
            this.awayDetectionDurationLabel.Text = "I have left the computer if I haven\'t used the mouse or keyboard for                    minutes";
            // 
            // timersTab
            // 
            this.timersTab.Controls.Add(this.groupBox19);
            this.timersTab.Controls.Add(this.timerExample);
            this.timersTab.Controls.Add(this.groupBox8);
            this.timersTab.Controls.Add(this.stopwatchOpacityGroupBox);
            this.timersTab.Controls.Add(this.groupBox7);
            this.timersTab.Location = new System.Drawing.Point(4, 23);
            this.timersTab.Name = "timersTab";
            this.timersTab.Size = new System.Drawing.Size(565, 418);
            this.timersTab.TabIndex = 5;
            this.timersTab.Text = "Timers";
            this.timersTab.UseVisualStyleBackColor = true;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.eggTimerPresetNew);
            this.groupBox19.Controls.Add(this.eggTimerPresetDelete);
            this.groupBox19.Controls.Add(this.label22);
            this.groupBox19.Controls.Add(this.label21);
            this.groupBox19.Controls.Add(this.label20);
            this.groupBox19.Controls.Add(this.label19);
            this.groupBox19.Controls.Add(this.eggTimerPresetDays);
            this.groupBox19.Controls.Add(this.label18);
            this.groupBox19.Controls.Add(this.label17);
            this.groupBox19.Controls.Add(this.label16);
            this.groupBox19.Controls.Add(this.eggTimerPresetHours);
            this.groupBox19.Controls.Add(this.eggTimerPresetMin);
            this.groupBox19.Controls.Add(this.eggTimerPresetSec);
            this.groupBox19.Controls.Add(this.eggTimerPresetAlert);
            this.groupBox19.Controls.Add(this.eggTimerPresetName);
            this.groupBox19.Controls.Add(this.eggTimerPresets);
            this.groupBox19.Location = new System.Drawing.Point(6, 283);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(545, 131);
            this.groupBox19.TabIndex = 38;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Egg Timer Presets";
            // 
            // eggTimerPresetNew
            // 
            this.eggTimerPresetNew.Location = new System.Drawing.Point(321, 102);
            this.eggTimerPresetNew.Name = "eggTimerPresetNew";
            this.eggTimerPresetNew.Size = new System.Drawing.Size(106, 23);
            this.eggTimerPresetNew.TabIndex = 15;
            this.eggTimerPresetNew.Text = "New Preset...";
            this.eggTimerPresetNew.UseVisualStyleBackColor = true;
            this.eggTimerPresetNew.Click += new System.EventHandler(this.eggTimerPresetNew_Click);
            // 
            // eggTimerPresetDelete
            // 
            this.eggTimerPresetDelete.Enabled = false;
            this.eggTimerPresetDelete.Location = new System.Drawing.Point(433, 102);
            this.eggTimerPresetDelete.Name = "eggTimerPresetDelete";
            this.eggTimerPresetDelete.Size = new System.Drawing.Size(106, 23);
            this.eggTimerPresetDelete.TabIndex = 14;
            this.eggTimerPresetDelete.Text = "Delete Preset";
            this.eggTimerPresetDelete.UseVisualStyleBackColor = true;
            this.eggTimerPresetDelete.Click += new System.EventHandler(this.eggTimerPresetDelete_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(459, 76);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 13);
            this.label22.TabIndex = 13;
            this.label22.Text = "sec";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(393, 76);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 13);
            this.label21.TabIndex = 12;
            this.label21.Text = "min";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(316, 76);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(34, 13);
            this.label20.TabIndex = 11;
            this.label20.Text = "hours";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(243, 76);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(30, 13);
            this.label19.TabIndex = 10;
            this.label19.Text = "days";
            // 
            // eggTimerPresetDays
            // 
            this.eggTimerPresetDays.Enabled = false;
            this.eggTimerPresetDays.Location = new System.Drawing.Point(193, 74);
            this.eggTimerPresetDays.Maximum = new decimal(new int[] {
                        999,
                        0,
                        0,
                        0});
            this.eggTimerPresetDays.Name = "eggTimerPresetDays";
            this.eggTimerPresetDays.Size = new System.Drawing.Size(48, 21);
            this.eggTimerPresetDays.TabIndex = 9;
            this.eggTimerPresetDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.eggTimerPresetDays.ValueChanged += new System.EventHandler(this.eggTimerPresetLength_ValueChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(135, 76);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 13);
            this.label18.TabIndex = 8;
            this.label18.Text = "Duration:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(135, 50);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(34, 13);
            this.label17.TabIndex = 7;
            this.label17.Text = "Alert:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(135, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(38, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "Name:";
            // 
            // eggTimerPresetHours
            // 
            this.eggTimerPresetHours.Enabled = false;
            this.eggTimerPresetHours.Location = new System.Drawing.Point(275, 74);
            this.eggTimerPresetHours.Maximum = new decimal(new int[] {
                        23,
                        0,
                        0,
                        0});
            this.eggTimerPresetHours.Name = "eggTimerPresetHours";
            this.eggTimerPresetHours.Size = new System.Drawing.Size(39, 21);
            this.eggTimerPresetHours.TabIndex = 5;
            this.eggTimerPresetHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.eggTimerPresetHours.ValueChanged += new System.EventHandler(this.eggTimerPresetLength_ValueChanged);
            // 
            // eggTimerPresetMin
            // 
            this.eggTimerPresetMin.Enabled = false;
            this.eggTimerPresetMin.Location = new System.Drawing.Point(352, 74);
            this.eggTimerPresetMin.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.eggTimerPresetMin.Name = "eggTimerPresetMin";
            this.eggTimerPresetMin.Size = new System.Drawing.Size(39, 21);
            this.eggTimerPresetMin.TabIndex = 4;
            this.eggTimerPresetMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.eggTimerPresetMin.ValueChanged += new System.EventHandler(this.eggTimerPresetLength_ValueChanged);
            // 
            // eggTimerPresetSec
            // 
            this.eggTimerPresetSec.Enabled = false;
            this.eggTimerPresetSec.Location = new System.Drawing.Point(418, 74);
            this.eggTimerPresetSec.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.eggTimerPresetSec.Name = "eggTimerPresetSec";
            this.eggTimerPresetSec.Size = new System.Drawing.Size(39, 21);
            this.eggTimerPresetSec.TabIndex = 3;
            this.eggTimerPresetSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.eggTimerPresetSec.ValueChanged += new System.EventHandler(this.eggTimerPresetLength_ValueChanged);
            // 
            // eggTimerPresetAlert
            // 
            this.eggTimerPresetAlert.Enabled = false;
            this.eggTimerPresetAlert.Location = new System.Drawing.Point(193, 47);
            this.eggTimerPresetAlert.Name = "eggTimerPresetAlert";
            this.eggTimerPresetAlert.Size = new System.Drawing.Size(346, 21);
            this.eggTimerPresetAlert.TabIndex = 2;
            this.eggTimerPresetAlert.TextChanged += new System.EventHandler(this.eggTimerPresetAlert_TextChanged);
            // 
            // eggTimerPresetName
            // 
            this.eggTimerPresetName.Enabled = false;
            this.eggTimerPresetName.Location = new System.Drawing.Point(193, 20);
            this.eggTimerPresetName.Name = "eggTimerPresetName";
            this.eggTimerPresetName.Size = new System.Drawing.Size(346, 21);
            this.eggTimerPresetName.TabIndex = 1;
            this.eggTimerPresetName.TextChanged += new System.EventHandler(this.eggTimerPresetName_TextChanged);
            // 
            // eggTimerPresets
            // 
            this.eggTimerPresets.FormattingEnabled = true;
            this.eggTimerPresets.Location = new System.Drawing.Point(9, 20);
            this.eggTimerPresets.Name = "eggTimerPresets";
            this.eggTimerPresets.Size = new System.Drawing.Size(120, 95);
            this.eggTimerPresets.Sorted = true;
            this.eggTimerPresets.TabIndex = 0;
            this.eggTimerPresets.SelectedIndexChanged += new System.EventHandler(this.eggTimerPresets_SelectedIndexChanged);
            // 
            // timerExample
            // 
            this.timerExample.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.timerExample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.timerExample.Location = new System.Drawing.Point(6, 9);
            this.timerExample.Name = "timerExample";
            this.timerExample.Size = new System.Drawing.Size(553, 39);
            this.timerExample.TabIndex = 6;
            this.timerExample.Text = "12:34:56";
            this.timerExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox8.Controls.Add(this.stopwatchRestrainToWorkingArea);
            this.groupBox8.Controls.Add(this.stopwatchShowSeconds);
            this.groupBox8.Controls.Add(this.stopwatchShowCustomValues);
            this.groupBox8.Controls.Add(this.stopwatchShowProfiles);
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.stopwatchTimeDisplayMode);
            this.groupBox8.Location = new System.Drawing.Point(6, 203);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(553, 74);
            this.groupBox8.TabIndex = 37;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Display";
            // 
            // stopwatchRestrainToWorkingArea
            // 
            this.stopwatchRestrainToWorkingArea.AutoSize = true;
            this.stopwatchRestrainToWorkingArea.Location = new System.Drawing.Point(385, 47);
            this.stopwatchRestrainToWorkingArea.Name = "stopwatchRestrainToWorkingArea";
            this.stopwatchRestrainToWorkingArea.Size = new System.Drawing.Size(145, 17);
            this.stopwatchRestrainToWorkingArea.TabIndex = 42;
            this.stopwatchRestrainToWorkingArea.Text = "Restrain to Working Area";
            this.stopwatchRestrainToWorkingArea.UseVisualStyleBackColor = true;
            // 
            // stopwatchShowSeconds
            // 
            this.stopwatchShowSeconds.AutoSize = true;
            this.stopwatchShowSeconds.Location = new System.Drawing.Point(285, 47);
            this.stopwatchShowSeconds.Name = "stopwatchShowSeconds";
            this.stopwatchShowSeconds.Size = new System.Drawing.Size(96, 17);
            this.stopwatchShowSeconds.TabIndex = 41;
            this.stopwatchShowSeconds.Text = "Show seconds";
            this.stopwatchShowSeconds.UseVisualStyleBackColor = true;
            // 
            // stopwatchShowCustomValues
            // 
            this.stopwatchShowCustomValues.AutoSize = true;
            this.stopwatchShowCustomValues.Location = new System.Drawing.Point(9, 47);
            this.stopwatchShowCustomValues.Name = "stopwatchShowCustomValues";
            this.stopwatchShowCustomValues.Size = new System.Drawing.Size(150, 17);
            this.stopwatchShowCustomValues.TabIndex = 39;
            this.stopwatchShowCustomValues.Text = "Show Custom Field values";
            this.stopwatchShowCustomValues.UseVisualStyleBackColor = true;
            // 
            // stopwatchShowProfiles
            // 
            this.stopwatchShowProfiles.AutoSize = true;
            this.stopwatchShowProfiles.Location = new System.Drawing.Point(165, 47);
            this.stopwatchShowProfiles.Name = "stopwatchShowProfiles";
            this.stopwatchShowProfiles.Size = new System.Drawing.Size(114, 17);
            this.stopwatchShowProfiles.TabIndex = 38;
            this.stopwatchShowProfiles.Text = "Show Profile name";
            this.stopwatchShowProfiles.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Stopwatch time display mode:";
            // 
            // stopwatchTimeDisplayMode
            // 
            this.stopwatchTimeDisplayMode.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.stopwatchTimeDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopwatchTimeDisplayMode.FormattingEnabled = true;
            this.stopwatchTimeDisplayMode.Items.AddRange(new object[] {
                        "Do not display the time",
                        "Show the time in the current segment",
                        "Show the total time for the current task for today",
                        "Show the total time for the current task for all time",
                        "Show the total timed today, regardless of task",
                        "Show the time remaining in the task\'s estimate",
                        "Show the Work-a-holic Deterrent time remaining"});
            this.stopwatchTimeDisplayMode.Location = new System.Drawing.Point(161, 20);
            this.stopwatchTimeDisplayMode.Name = "stopwatchTimeDisplayMode";
            this.stopwatchTimeDisplayMode.Size = new System.Drawing.Size(386, 21);
            this.stopwatchTimeDisplayMode.TabIndex = 37;
            // 
            // stopwatchOpacityGroupBox
            // 
            this.stopwatchOpacityGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.stopwatchOpacityGroupBox.Controls.Add(this.stopwatchOpacityPanel);
            this.stopwatchOpacityGroupBox.Location = new System.Drawing.Point(6, 115);
            this.stopwatchOpacityGroupBox.Name = "stopwatchOpacityGroupBox";
            this.stopwatchOpacityGroupBox.Size = new System.Drawing.Size(553, 82);
            this.stopwatchOpacityGroupBox.TabIndex = 34;
            this.stopwatchOpacityGroupBox.TabStop = false;
            this.stopwatchOpacityGroupBox.Text = "Opacity: 100%";
            // 
            // stopwatchOpacityPanel
            // 
            this.stopwatchOpacityPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.stopwatchOpacityPanel.Controls.Add(this.stopwatchOpacity);
            this.stopwatchOpacityPanel.Location = new System.Drawing.Point(9, 20);
            this.stopwatchOpacityPanel.Name = "stopwatchOpacityPanel";
            this.stopwatchOpacityPanel.Size = new System.Drawing.Size(538, 49);
            this.stopwatchOpacityPanel.TabIndex = 34;
            // 
            // stopwatchOpacity
            // 
            this.stopwatchOpacity.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.stopwatchOpacity.Location = new System.Drawing.Point(0, 0);
            this.stopwatchOpacity.Maximum = 100;
            this.stopwatchOpacity.Minimum = 20;
            this.stopwatchOpacity.Name = "stopwatchOpacity";
            this.stopwatchOpacity.Size = new System.Drawing.Size(534, 45);
            this.stopwatchOpacity.TabIndex = 36;
            this.stopwatchOpacity.Value = 100;
            this.stopwatchOpacity.Scroll += new System.EventHandler(this.stopwatchOpacity_Scroll);
            this.stopwatchOpacity.ValueChanged += new System.EventHandler(this.stopwatchOpacity_ValueChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox7.Controls.Add(this.selectTimerCustomFont);
            this.groupBox7.Controls.Add(this.timerCustomFont);
            this.groupBox7.Controls.Add(this.label5);
            this.groupBox7.Controls.Add(this.stopwatchBackColor);
            this.groupBox7.Controls.Add(this.stopwatchBackColorChange);
            this.groupBox7.Controls.Add(this.label4);
            this.groupBox7.Controls.Add(this.stopwatchForeColor);
            this.groupBox7.Controls.Add(this.stopwatchForeColorChange);
            this.groupBox7.Location = new System.Drawing.Point(6, 51);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(553, 58);
            this.groupBox7.TabIndex = 34;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Colors && Fonts";
            // 
            // selectTimerCustomFont
            // 
            this.selectTimerCustomFont.Location = new System.Drawing.Point(438, 21);
            this.selectTimerCustomFont.Name = "selectTimerCustomFont";
            this.selectTimerCustomFont.Size = new System.Drawing.Size(47, 23);
            this.selectTimerCustomFont.TabIndex = 36;
            this.selectTimerCustomFont.Text = "Select";
            this.selectTimerCustomFont.UseVisualStyleBackColor = true;
            this.selectTimerCustomFont.Click += new System.EventHandler(this.selectTimerCustomFont_Click);
            // 
            // timerCustomFont
            // 
            this.timerCustomFont.AutoSize = true;
            this.timerCustomFont.Checked = true;
            this.timerCustomFont.CheckState = System.Windows.Forms.CheckState.Checked;
            this.timerCustomFont.Location = new System.Drawing.Point(341, 24);
            this.timerCustomFont.Name = "timerCustomFont";
            this.timerCustomFont.Size = new System.Drawing.Size(88, 17);
            this.timerCustomFont.TabIndex = 37;
            this.timerCustomFont.Text = "Custom Font:";
            this.timerCustomFont.UseVisualStyleBackColor = true;
            this.timerCustomFont.CheckedChanged += new System.EventHandler(this.timerCustomFont_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(155, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Background color:";
            // 
            // stopwatchBackColor
            // 
            this.stopwatchBackColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.stopwatchBackColor.Location = new System.Drawing.Point(256, 20);
            this.stopwatchBackColor.Name = "stopwatchBackColor";
            this.stopwatchBackColor.Size = new System.Drawing.Size(36, 24);
            this.stopwatchBackColor.TabIndex = 4;
            this.stopwatchBackColor.TabStop = false;
            // 
            // stopwatchBackColorChange
            // 
            this.stopwatchBackColorChange.Location = new System.Drawing.Point(298, 20);
            this.stopwatchBackColorChange.Name = "stopwatchBackColorChange";
            this.stopwatchBackColorChange.Size = new System.Drawing.Size(34, 24);
            this.stopwatchBackColorChange.TabIndex = 35;
            this.stopwatchBackColorChange.UseVisualStyleBackColor = true;
            this.stopwatchBackColorChange.Click += new System.EventHandler(this.stopwatchBackColorChange_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Text color:";
            // 
            // stopwatchForeColor
            // 
            this.stopwatchForeColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.stopwatchForeColor.Location = new System.Drawing.Point(73, 20);
            this.stopwatchForeColor.Name = "stopwatchForeColor";
            this.stopwatchForeColor.Size = new System.Drawing.Size(36, 24);
            this.stopwatchForeColor.TabIndex = 1;
            this.stopwatchForeColor.TabStop = false;
            // 
            // stopwatchForeColorChange
            // 
            this.stopwatchForeColorChange.Location = new System.Drawing.Point(115, 20);
            this.stopwatchForeColorChange.Name = "stopwatchForeColorChange";
            this.stopwatchForeColorChange.Size = new System.Drawing.Size(34, 24);
            this.stopwatchForeColorChange.TabIndex = 34;
            this.stopwatchForeColorChange.UseVisualStyleBackColor = true;
            this.stopwatchForeColorChange.Click += new System.EventHandler(this.stopwatchForeColorChange_Click);
            // 
            // travelModeTab
            // 
            this.travelModeTab.Controls.Add(this.travelModeKnownLocationsGroup);
            this.travelModeTab.Location = new System.Drawing.Point(4, 23);
            this.travelModeTab.Name = "travelModeTab";
            this.travelModeTab.Size = new System.Drawing.Size(565, 418);
            this.travelModeTab.TabIndex = 8;
            this.travelModeTab.Text = "Travel Mode";
            this.travelModeTab.UseVisualStyleBackColor = true;
            // 
            // travelModeKnownLocationsGroup
            // 
            this.travelModeKnownLocationsGroup.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.travelModeKnownLocationsGroup.Controls.Add(this.label11);
            this.travelModeKnownLocationsGroup.Controls.Add(this.label10);
            this.travelModeKnownLocationsGroup.Controls.Add(this.travelModeKnownInstallationRemove);
            this.travelModeKnownLocationsGroup.Controls.Add(this.travelModeKnownInstallationAdd);
            this.travelModeKnownLocationsGroup.Controls.Add(this.travelModeKnownInstallations);
            this.travelModeKnownLocationsGroup.Location = new System.Drawing.Point(6, 6);
            this.travelModeKnownLocationsGroup.Name = "travelModeKnownLocationsGroup";
            this.travelModeKnownLocationsGroup.Size = new System.Drawing.Size(553, 234);
            this.travelModeKnownLocationsGroup.TabIndex = 10;
            this.travelModeKnownLocationsGroup.TabStop = false;
            this.travelModeKnownLocationsGroup.Text = "Travel Installation Known Locations";
            // 
            // label11
            // 
            this.label11.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.label11.Location = new System.Drawing.Point(6, 187);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(541, 45);
            this.label11.TabIndex = 28;
            this.label11.Text = resources.GetString("label11.Text");
            // 
            // label10
            // 
            this.label10.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.label10.Location = new System.Drawing.Point(6, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(541, 40);
            this.label10.TabIndex = 27;
            this.label10.Text = resources.GetString("label10.Text");
            // 
            // travelModeKnownInstallationRemove
            // 
            this.travelModeKnownInstallationRemove.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.travelModeKnownInstallationRemove.Location = new System.Drawing.Point(449, 97);
            this.travelModeKnownInstallationRemove.Name = "travelModeKnownInstallationRemove";
            this.travelModeKnownInstallationRemove.Size = new System.Drawing.Size(98, 23);
            this.travelModeKnownInstallationRemove.TabIndex = 26;
            this.travelModeKnownInstallationRemove.Text = "Remove folders";
            this.travelModeKnownInstallationRemove.UseVisualStyleBackColor = true;
            this.travelModeKnownInstallationRemove.Click += new System.EventHandler(this.travelModeKnownInstallationRemove_Click);
            // 
            // travelModeKnownInstallationAdd
            // 
            this.travelModeKnownInstallationAdd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.travelModeKnownInstallationAdd.Location = new System.Drawing.Point(449, 68);
            this.travelModeKnownInstallationAdd.Name = "travelModeKnownInstallationAdd";
            this.travelModeKnownInstallationAdd.Size = new System.Drawing.Size(98, 23);
            this.travelModeKnownInstallationAdd.TabIndex = 25;
            this.travelModeKnownInstallationAdd.Text = "Add folder...";
            this.travelModeKnownInstallationAdd.UseVisualStyleBackColor = true;
            this.travelModeKnownInstallationAdd.Click += new System.EventHandler(this.travelModeKnownInstallationAdd_Click);
            // 
            // travelModeKnownInstallations
            // 
            this.travelModeKnownInstallations.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.travelModeKnownInstallations.FormattingEnabled = true;
            this.travelModeKnownInstallations.IntegralHeight = false;
            this.travelModeKnownInstallations.Location = new System.Drawing.Point(9, 68);
            this.travelModeKnownInstallations.Name = "travelModeKnownInstallations";
            this.travelModeKnownInstallations.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.travelModeKnownInstallations.Size = new System.Drawing.Size(434, 112);
            this.travelModeKnownInstallations.Sorted = true;
            this.travelModeKnownInstallations.TabIndex = 24;
            // 
            // tabImageList
            // 
            this.tabImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.tabImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.tabImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cancel
            // 
            this.cancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(510, 463);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 39;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.ok.Location = new System.Drawing.Point(429, 463);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 38;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            // 
            // saveConfigurationBackupDialog
            // 
            this.saveConfigurationBackupDialog.Filter = "Grindstone Configuration Backup|*.gcb";
            // 
            // restoreConfigurationBackupDialog
            // 
            this.restoreConfigurationBackupDialog.Filter = "Grindstone Configuration Backup|*.gcb";
            // 
            // backupFolderBrowserDialog
            // 
            this.backupFolderBrowserDialog.Description = "Select a folder in which to save configuration backup files.";
            // 
            // validator
            // 
            this.validator.UseAnimation = false;
            this.validator.UseFading = false;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Location = new System.Drawing.Point(115, 46);
            this.numericUpDown1.Maximum = new decimal(new int[] {
                        999999999,
                        0,
                        0,
                        0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown1.TabIndex = 27;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.Value = new decimal(new int[] {
                        7,
                        0,
                        0,
                        0});
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(359, 125);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(98, 23);
            this.button1.TabIndex = 26;
            this.button1.Text = "Remove folders";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(359, 96);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(98, 23);
            this.button2.TabIndex = 25;
            this.button2.Text = "Add folder...";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.Enabled = false;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(44, 96);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(309, 112);
            this.listBox1.Sorted = true;
            this.listBox1.TabIndex = 24;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(26, 73);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(226, 17);
            this.checkBox1.TabIndex = 23;
            this.checkBox1.Text = "Also save backups in the following folders:";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Enabled = false;
            this.checkBox2.Location = new System.Drawing.Point(26, 47);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(403, 17);
            this.checkBox2.TabIndex = 22;
            this.checkBox2.Text = "Save the last                        backups in my Windows user folder (recommended)";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Enabled = false;
            this.numericUpDown2.Location = new System.Drawing.Point(340, 19);
            this.numericUpDown2.Maximum = new decimal(new int[] {
                        59,
                        0,
                        0,
                        0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown2.TabIndex = 21;
            this.numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.Enabled = false;
            this.numericUpDown3.Location = new System.Drawing.Point(259, 19);
            this.numericUpDown3.Maximum = new decimal(new int[] {
                        23,
                        0,
                        0,
                        0});
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown3.TabIndex = 20;
            this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.Enabled = false;
            this.numericUpDown4.Location = new System.Drawing.Point(164, 19);
            this.numericUpDown4.Maximum = new decimal(new int[] {
                        999999999,
                        0,
                        0,
                        0});
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown4.TabIndex = 19;
            this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(6, 20);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(400, 17);
            this.checkBox3.TabIndex = 18;
            this.checkBox3.Text = "Automatically backup every                        days                  hours                  min";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // travelFolderBrowserDialog
            // 
            this.travelFolderBrowserDialog.Description = "Select a folder in which a Travel Mode installation is currently present.";
            this.travelFolderBrowserDialog.ShowNewFolderButton = false;
            // 
            // customFontDialog
            // 
            this.customFontDialog.AllowScriptChange = false;
            this.customFontDialog.AllowVectorFonts = false;
            this.customFontDialog.AllowVerticalFonts = false;
            this.customFontDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.customFontDialog.FontMustExist = true;
            this.customFontDialog.MaxSize = 20;
            this.customFontDialog.MinSize = 20;
            this.customFontDialog.ScriptsOnly = true;
            this.customFontDialog.ShowEffects = false;
            // 
            // OptionsDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(597, 498);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.tabs);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grindstone Options";
            this.Load += new System.EventHandler(this.OptionsDialog_Load);
            this.tabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.generalTab.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.backgroundSaveControls.ResumeLayout(false);
            this.backgroundSaveControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundSaveInterval)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.backupTab.ResumeLayout(false);
            this.autoBackupGroupBox.ResumeLayout(false);
            this.autoBackupGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupWindowsKeep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupDays)).EndInit();
            this.manualBackupGroupBox.ResumeLayout(false);
            this.networkTab.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.proxyServerControls.ResumeLayout(false);
            this.proxyServerControls.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxyServerPort)).EndInit();
            this.remindersTab.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.breakTimeMinutes)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timingRemindersMinutes)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workaholicMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workaholicHours)).EndInit();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertEstimateThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertDueMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertDueHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskAlertDueDays)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productivityProddingInterval)).EndInit();
            this.reportsTab.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.taskForceTab.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskForceSynchronizerMin)).EndInit();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.taskListTab.ResumeLayout(false);
            this.taskListTab.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timePaneDefaultDaysBack)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.automaticTaskHidingMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.automaticTaskHidingHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.automaticTaskHidingDays)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.timeTab.ResumeLayout(false);
            this.timeTab.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.discardTimeHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discardTimeSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discardTimeMin)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.awayDetectionDuration)).EndInit();
            this.timersTab.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eggTimerPresetSec)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.stopwatchOpacityGroupBox.ResumeLayout(false);
            this.stopwatchOpacityPanel.ResumeLayout(false);
            this.stopwatchOpacityPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stopwatchOpacity)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stopwatchBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopwatchForeColor)).EndInit();
            this.travelModeTab.ResumeLayout(false);
            this.travelModeKnownLocationsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
