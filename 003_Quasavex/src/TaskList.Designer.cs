namespace Quasavex
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Resources;
    using System.Drawing;

    public partial class TaskList : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(Quasavex.TaskList));
            this.toolStripContainer = new ToolStripContainer();
            this.timeTotalStrip = new ToolStrip();
            this.valueTotal = new ToolStripLabel();
            this.timeTotal = new ToolStripDropDownButton();
            this.basedOnActualTimeToolStripMenuItem = new ToolStripMenuItem();
            this.basedOnEstimatesToolStripMenuItem = new ToolStripMenuItem();
            this.bottomToolStrip = new ToolStrip();
            this.timingStart = new ToolStripButton();
            this.timingStop = new ToolStripButton();
            this.autoPilot = new ToolStripButton();
            this.eggTimerShow = new ToolStripSplitButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.timeCreate = new ToolStripButton();
            this.timeModify = new ToolStripButton();
            this.timeDelete = new ToolStripButton();
            this.timeTasks = new ToolStripButton();
            this.timeToday = new ToolStripSplitButton();
            this.todayToolStripMenuItem1 = new ToolStripMenuItem();
            this.thisWeekToolStripMenuItem1 = new ToolStripMenuItem();
            this.lastWeekToolStripMenuItem1 = new ToolStripMenuItem();
            this.thisMonthToolStripMenuItem1 = new ToolStripMenuItem();
            this.lastMonthToolStripMenuItem1 = new ToolStripMenuItem();
            this.thisYearToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripLabel1 = new ToolStripLabel();
            this.splitContainer = new SplitContainer();
            this.middleToolStrip = new ToolStrip();
            this.taskName = new ToolStripTextBox();
            this.taskCreate = new ToolStripButton();
            this.taskModify = new ToolStripButton();
            this.taskDelete = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.search = new ToolStripTextBox();
            this.searchClear = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.timeShow = new ToolStripButton();
            this.taskListView = new ModifiedListView();
            this.smallImageList = new ImageList(this.components);
            this.timeListView = new ModifiedListView();
            this.timeListViewTask = new ColumnHeader();
            this.timeListViewStart = new ColumnHeader();
            this.timeListViewLength = new ColumnHeader();
            this.extendedImageList = new ImageList(this.components);
            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.keepTaskListOnTopOfOtherWindowsToolStripMenuItem = new ToolStripMenuItem();
            this.presentationModeToolStripMenuItem = new ToolStripMenuItem();
            this.showStopwatchWhileTimingToolStripMenuItem = new ToolStripMenuItem();
            this.showEggTimerToolStripMenuItem = new ToolStripMenuItem();
            this.startEggTimerPresetToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem19 = new ToolStripSeparator();
            this.exportXMLToolStripMenuItem = new ToolStripMenuItem();
            this.printToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem11 = new ToolStripSeparator();
            this.travelWizardToolStripMenuItem = new ToolStripMenuItem();
            this.setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem34 = new ToolStripSeparator();
            this.transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem = new ToolStripMenuItem();
            this.transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem = new ToolStripMenuItem();
            this.optionsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.closeTaskListToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.profileToolStripMenuItem = new ToolStripMenuItem();
            this.createNewProfileToolStripMenuItem = new ToolStripMenuItem();
            this.configureProfileToolStripMenuItem = new ToolStripMenuItem();
            this.deleteProfileToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.customFieldsToolStripMenuItem = new ToolStripMenuItem();
            this.ratesToolStripMenuItem = new ToolStripMenuItem();
            this.taskForceToolStripMenuItem = new ToolStripMenuItem();
            this.submitNewItemsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem36 = new ToolStripSeparator();
            this.getUpdatesAndSendChangesNowToolStripMenuItem = new ToolStripMenuItem();
            this.getUpdatesNowToolStripMenuItem = new ToolStripMenuItem();
            this.sendChangesToTaskForceNowToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem35 = new ToolStripSeparator();
            this.openTaskForceInWebBrowserToolStripMenuItem = new ToolStripMenuItem();
            this.setupParingToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.columnsToolStripMenuItem = new ToolStripMenuItem();
            this.chargeToolStripMenuItem = new ToolStripMenuItem();
            this.completeToolStripMenuItem = new ToolStripMenuItem();
            this.dueToolStripMenuItem = new ToolStripMenuItem();
            this.estimateToolStripMenuItem1 = new ToolStripMenuItem();
            this.nameToolStripMenuItem = new ToolStripMenuItem();
            this.notesToolStripMenuItem1 = new ToolStripMenuItem();
            this.rateToolStripMenuItem1 = new ToolStripMenuItem();
            this.timeToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem26 = new ToolStripSeparator();
            this.computerAutopilotToolStripMenuItem = new ToolStripMenuItem();
            this.processAutoPilotToolStripMenuItem = new ToolStripMenuItem();
            this.windowAutopilotToolStripMenuItem = new ToolStripMenuItem();
            this.columnMenuCVSeparator = new ToolStripSeparator();
            this.groupTasksToolStripMenuItem = new ToolStripMenuItem();
            this.notGroupedToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem25 = new ToolStripSeparator();
            this.completeToolStripMenuItem1 = new ToolStripMenuItem();
            this.dueToolStripMenuItem1 = new ToolStripMenuItem();
            this.rateGroupToolStripMenuItem1 = new ToolStripMenuItem();
            this.whenCompletedToolStripMenuItem = new ToolStripMenuItem();
            this.whenDueToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem27 = new ToolStripSeparator();
            this.computerAutopilotToolStripMenuItem1 = new ToolStripMenuItem();
            this.processAutopilotToolStripMenuItem1 = new ToolStripMenuItem();
            this.groupMenuCVSeparator = new ToolStripSeparator();
            this.toolStripMenuItem24 = new ToolStripSeparator();
            this.saveViewToolStripMenuItem = new ToolStripMenuItem();
            this.deleteViewToolStripMenuItem = new ToolStripMenuItem();
            this.viewMenuSeparator = new ToolStripSeparator();
            this.tasksToolStripMenuItem = new ToolStripMenuItem();
            this.createTaskToolStripMenuItem = new ToolStripMenuItem();
            this.modifyTasksToolStripMenuItem = new ToolStripMenuItem();
            this.renameTaskToolStripMenuItem = new ToolStripMenuItem();
            this.deleteTasksToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem10 = new ToolStripSeparator();
            this.selectAllTasksToolStripMenuItem = new ToolStripMenuItem();
            this.selectTasksByProfileToolStripMenuItem = new ToolStripMenuItem();
            this.deselectAllTasksToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem20 = new ToolStripSeparator();
            this.focusTasksToolStripMenuItem = new ToolStripMenuItem();
            this.calculateRateToolStripMenuItem = new ToolStripMenuItem();
            this.reapplyAdvancedDataEntryToolStripMenuItem = new ToolStripMenuItem();
            this.setCompleteAtLatestTimeEntryToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem29 = new ToolStripSeparator();
            this.pasteTasksFromClipboardToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem12 = new ToolStripSeparator();
            this.moveTasksToProfileToolStripMenuItem = new ToolStripMenuItem();
            this.copyTasksToolStripMenuItem = new ToolStripMenuItem();
            this.timeToolStripMenuItem = new ToolStripMenuItem();
            this.startTimingToolStripMenuItem = new ToolStripMenuItem();
            this.startTimingAndHideToolStripMenuItem = new ToolStripMenuItem();
            this.stopTimingToolStripMenuItem = new ToolStripMenuItem();
            this.recentlyTimedTasksToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.createTimeToolStripMenuItem = new ToolStripMenuItem();
            this.quicklyAddTimeToolStripMenuItem = new ToolStripMenuItem();
            this.modifyTimeToolStripMenuItem = new ToolStripMenuItem();
            this.deleteTimeToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem7 = new ToolStripSeparator();
            this.selectAllTimeToolStripMenuItem = new ToolStripMenuItem();
            this.selectTasksForSelectedTimeToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem22 = new ToolStripSeparator();
            this.gapDetectorToolStripMenuItem = new ToolStripMenuItem();
            this.mergeTimeToolStripMenuItem = new ToolStripMenuItem();
            this.moveTimeToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem16 = new ToolStripSeparator();
            this.timePreviewNotesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem33 = new ToolStripSeparator();
            this.autoPilotToolStripMenuItem = new ToolStripMenuItem();
            this.showStopwatchToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.timeTodayToolStripMenuItem = new ToolStripMenuItem();
            this.todayToolStripMenuItem = new ToolStripMenuItem();
            this.thisWeekToolStripMenuItem = new ToolStripMenuItem();
            this.lastWeekToolStripMenuItem = new ToolStripMenuItem();
            this.thisMonthToolStripMenuItem = new ToolStripMenuItem();
            this.lastMonthToolStripMenuItem = new ToolStripMenuItem();
            this.thisYearToolStripMenuItem = new ToolStripMenuItem();
            this.timeForSelectedTasksToolStripMenuItem = new ToolStripMenuItem();
            this.reportsToolStripMenuItem = new ToolStripMenuItem();
            this.breakdownToolStripMenuItem = new ToolStripMenuItem();
            this.invoiceToolStripMenuItem = new ToolStripMenuItem();
            this.summaryToolStripMenuItem = new ToolStripMenuItem();
            this.timesheetToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.contentsToolStripMenuItem = new ToolStripMenuItem();
            this.searchToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem28 = new ToolStripSeparator();
            this.tellAFriendAboutGrindstoneToolStripMenuItem = new ToolStripMenuItem();
            this.usingGrindstoneInATeamEnvironmentToolStripMenuItem = new ToolStripMenuItem();
            this.valdenoBlogToolStripMenuItem = new ToolStripMenuItem();
            this.valdenoForumsToolStripMenuItem = new ToolStripMenuItem();
            this.grindstoneOlympicsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem31 = new ToolStripSeparator();
            this.watchTheTutorialVideoToolStripMenuItem = new ToolStripMenuItem();
            this.signupForFreeTrainingToolStripMenuItem = new ToolStripMenuItem();
            this.contactSupportToolStripMenuItem = new ToolStripMenuItem();
            this.askAQuestionToolStripMenuItem = new ToolStripMenuItem();
            this.reportABugToolStripMenuItem = new ToolStripMenuItem();
            this.requestAFeatureToolStripMenuItem = new ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem32 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.unsubmittedTimeWarning = new ToolStrip();
            this.toolStripLabel3 = new ToolStripLabel();
            this.unsubmittedTimeWarningLabel = new ToolStripLabel();
            this.reviewUnsubmittedTime = new ToolStripLabel();
            this.taskPaneInfoStrip = new ToolStrip();
            this.taskInfoMargin = new ToolStripLabel();
            this.taskInfoFocus = new ToolStripLabel();
            this.dismissTaskInfo = new ToolStripLabel();
            this.topToolStrip = new ToolStrip();
            this.profileLabel = new ToolStripLabel();
            this.profile = new ToolStripComboBox();
            this.profileConfigure = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.viewLabel = new ToolStripLabel();
            this.view = new ToolStripComboBox();
            this.viewSave = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.columnsDropDown = new ToolStripDropDownButton();
            this.chargeColumnToolStripMenuItem = new ToolStripMenuItem();
            this.completeColumnToolStripMenuItem = new ToolStripMenuItem();
            this.dueColumnToolStripMenuItem = new ToolStripMenuItem();
            this.nameColumnToolStripMenuItem = new ToolStripMenuItem();
            this.estimateToolStripMenuItem = new ToolStripMenuItem();
            this.notesToolStripMenuItem = new ToolStripMenuItem();
            this.rateToolStripMenuItem = new ToolStripMenuItem();
            this.timeColumnToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripSeparator();
            this.computerAutopilotToolStripMenuItem2 = new ToolStripMenuItem();
            this.processColumnToolStripMenuItem = new ToolStripMenuItem();
            this.windowColumnToolStripMenuItem = new ToolStripMenuItem();
            this.columnCVSeparator = new ToolStripSeparator();
            this.groupDropDown = new ToolStripDropDownButton();
            this.notGroupedToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.completeGroupToolStripMenuItem = new ToolStripMenuItem();
            this.dueGroupToolStripMenuItem = new ToolStripMenuItem();
            this.rateGroupToolStripMenuItem = new ToolStripMenuItem();
            this.completeWhenToolStripMenuItem = new ToolStripMenuItem();
            this.dueWhenToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem9 = new ToolStripSeparator();
            this.computerAutopilotToolStripMenuItem3 = new ToolStripMenuItem();
            this.processGroupToolStripMenuItem = new ToolStripMenuItem();
            this.groupCVSeparator = new ToolStripSeparator();
            this.temporalGroups = new Timer(this.components);
            this.delayedTimeRefresh = new Timer(this.components);
            this.delayedTimeStatsRefresh = new Timer(this.components);
            this.dragTimeContextMenu = new ContextMenuStrip(this.components);
            this.copyTimeIntoThisTaskToolStripMenuItem = new ToolStripMenuItem();
            this.moveTimeIntoThisTaskToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem13 = new ToolStripSeparator();
            this.cancelToolStripMenuItem = new ToolStripMenuItem();
            this.taskContextMenu = new ContextMenuStrip(this.components);
            this.startTimingToolStripMenuItem1 = new ToolStripMenuItem();
            this.createTimeToolStripMenuItem1 = new ToolStripMenuItem();
            this.quicklyAddTimeToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem14 = new ToolStripSeparator();
            this.createTaskToolStripMenuItem1 = new ToolStripMenuItem();
            this.modifyTasksToolStripMenuItem1 = new ToolStripMenuItem();
            this.renameTaskToolStripMenuItem1 = new ToolStripMenuItem();
            this.deleteTasksToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem15 = new ToolStripSeparator();
            this.pasteTasksFromClipboardToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem21 = new ToolStripSeparator();
            this.focusTasksToolStripMenuItem1 = new ToolStripMenuItem();
            this.calculateRateToolStripMenuItem1 = new ToolStripMenuItem();
            this.reapplyAdvancedDataEntryToolStripMenuItem1 = new ToolStripMenuItem();
            this.setCompleteAtLatestTimeEntryToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem30 = new ToolStripSeparator();
            this.selectAllTasksToolStripMenuItem1 = new ToolStripMenuItem();
            this.selectTasksByProfileToolStripMenuItem1 = new ToolStripMenuItem();
            this.deselectAllTasksToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem17 = new ToolStripSeparator();
            this.moveTasksToProfileToolStripMenuItem1 = new ToolStripMenuItem();
            this.copyTasksToolStripMenuItem1 = new ToolStripMenuItem();
            this.customFieldLaunchBar = new ToolStripSeparator();
            this.timeContextMenu = new ContextMenuStrip(this.components);
            this.modifyTimeToolStripMenuItem1 = new ToolStripMenuItem();
            this.deleteTimeToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem23 = new ToolStripSeparator();
            this.selectAllTimeToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem18 = new ToolStripSeparator();
            this.selectTaskToolStripMenuItem = new ToolStripMenuItem();
            this.mergeTimeToolStripMenuItem1 = new ToolStripMenuItem();
            this.moveTimeToolStripMenuItem1 = new ToolStripMenuItem();
            this.exportXmlFileDialog = new SaveFileDialog();
            this.upgradeToGrindstone3ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.timeTotalStrip.SuspendLayout();
            this.bottomToolStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.middleToolStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.unsubmittedTimeWarning.SuspendLayout();
            this.taskPaneInfoStrip.SuspendLayout();
            this.topToolStrip.SuspendLayout();
            this.dragTimeContextMenu.SuspendLayout();
            this.taskContextMenu.SuspendLayout();
            this.timeContextMenu.SuspendLayout();
            this.SuspendLayout();

            //
            // toolStripContainer
            //
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.timeTotalStrip);
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.bottomToolStrip);
            //
            // toolStripContainer.ContentPanel
            //
            this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainer);
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(396, 456);
            this.toolStripContainer.Dock = DockStyle.Fill;
            this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.Size = new System.Drawing.Size(396, 605);
            this.toolStripContainer.TabIndex = 0;
            this.toolStripContainer.Text = "toolStripContainer1";
            //
            // toolStripContainer.TopToolStripPanel
            //
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menuStrip);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.unsubmittedTimeWarning);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.taskPaneInfoStrip);
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.topToolStrip);
            //
            // timeTotalStrip
            //
            this.timeTotalStrip.Dock = DockStyle.None;
            this.timeTotalStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.timeTotalStrip.Items.AddRange(new ToolStripItem[] {
            this.valueTotal,
            this.timeTotal});
            this.timeTotalStrip.Location = new System.Drawing.Point(0, 0);
            this.timeTotalStrip.Name = "timeTotalStrip";
            this.timeTotalStrip.Size = new System.Drawing.Size(396, 25);
            this.timeTotalStrip.Stretch = true;
            this.timeTotalStrip.TabIndex = 1;
            //
            // valueTotal
            //
            this.valueTotal.Alignment = ToolStripItemAlignment.Right;
            this.valueTotal.Name = "valueTotal";
            this.valueTotal.Size = new System.Drawing.Size(48, 22);
            this.valueTotal.Text = "Charge:";
            this.valueTotal.TextAlign = ContentAlignment.MiddleLeft;
            //
            // timeTotal
            //
            this.timeTotal.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.timeTotal.DropDownItems.AddRange(new ToolStripItem[] {
            this.basedOnActualTimeToolStripMenuItem,
            this.basedOnEstimatesToolStripMenuItem});
            this.timeTotal.Image = ((Image)(resources.GetObject("timeTotal.Image")));
            this.timeTotal.ImageTransparentColor = Color.Magenta;
            this.timeTotal.Name = "timeTotal";
            this.timeTotal.Size = new System.Drawing.Size(50, 22);
            this.timeTotal.Text = "Time:";
            //
            // basedOnActualTimeToolStripMenuItem
            //
            this.basedOnActualTimeToolStripMenuItem.Checked = true;
            this.basedOnActualTimeToolStripMenuItem.CheckState = CheckState.Checked;
            this.basedOnActualTimeToolStripMenuItem.Name = "basedOnActualTimeToolStripMenuItem";
            this.basedOnActualTimeToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.basedOnActualTimeToolStripMenuItem.Text = "Based on Actual Time";
            this.basedOnActualTimeToolStripMenuItem.Click += new System.EventHandler(this.basedOnActualTimeToolStripMenuItem_Click);
            //
            // basedOnEstimatesToolStripMenuItem
            //
            this.basedOnEstimatesToolStripMenuItem.Name = "basedOnEstimatesToolStripMenuItem";
            this.basedOnEstimatesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.basedOnEstimatesToolStripMenuItem.Text = "Based on Estimates";
            this.basedOnEstimatesToolStripMenuItem.Click += new System.EventHandler(this.basedOnEstimatesToolStripMenuItem_Click);
            //
            // bottomToolStrip
            //
            this.bottomToolStrip.Dock = DockStyle.None;
            this.bottomToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.bottomToolStrip.Items.AddRange(new ToolStripItem[] {
            this.timingStart,
            this.timingStop,
            this.autoPilot,
            this.eggTimerShow,
            this.toolStripSeparator5,
            this.timeCreate,
            this.timeModify,
            this.timeDelete,
            this.timeTasks,
            this.timeToday,
            this.toolStripLabel2,
            this.toolStripLabel1});
            this.bottomToolStrip.Location = new System.Drawing.Point(0, 25);
            this.bottomToolStrip.Name = "bottomToolStrip";
            this.bottomToolStrip.Size = new System.Drawing.Size(396, 25);
            this.bottomToolStrip.Stretch = true;
            this.bottomToolStrip.TabIndex = 5;
            //
            // timingStart
            //
            this.timingStart.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timingStart.Image = ((Image)(resources.GetObject("timingStart.Image")));
            this.timingStart.ImageTransparentColor = Color.Magenta;
            this.timingStart.Name = "timingStart";
            this.timingStart.Size = new System.Drawing.Size(23, 22);
            this.timingStart.Text = "Start timing";
            this.timingStart.Click += new System.EventHandler(this.timingStart_Click);
            //
            // timingStop
            //
            this.timingStop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timingStop.Image = ((Image)(resources.GetObject("timingStop.Image")));
            this.timingStop.ImageTransparentColor = Color.Magenta;
            this.timingStop.Name = "timingStop";
            this.timingStop.Size = new System.Drawing.Size(23, 22);
            this.timingStop.Text = "Stop timing";
            this.timingStop.Click += new System.EventHandler(this.timingStop_Click);
            //
            // autoPilot
            //
            this.autoPilot.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.autoPilot.Image = ((Image)(resources.GetObject("autoPilot.Image")));
            this.autoPilot.ImageTransparentColor = Color.Magenta;
            this.autoPilot.Name = "autoPilot";
            this.autoPilot.Size = new System.Drawing.Size(23, 22);
            this.autoPilot.Text = "Autopilot";
            this.autoPilot.Visible = false;
            this.autoPilot.Click += new System.EventHandler(this.autoPilot_Click);
            //
            // eggTimerShow
            //
            this.eggTimerShow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.eggTimerShow.Image = ((Image)(resources.GetObject("eggTimerShow.Image")));
            this.eggTimerShow.ImageTransparentColor = Color.Magenta;
            this.eggTimerShow.Name = "eggTimerShow";
            this.eggTimerShow.Size = new System.Drawing.Size(32, 22);
            this.eggTimerShow.Text = "Show Egg Timer";
            this.eggTimerShow.ButtonClick += new System.EventHandler(this.eggTimerShow_Click);
            this.eggTimerShow.DropDownOpening += new System.EventHandler(this.eggTimerShow_DropDownOpening);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            //
            // timeCreate
            //
            this.timeCreate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timeCreate.Image = ((Image)(resources.GetObject("timeCreate.Image")));
            this.timeCreate.ImageTransparentColor = Color.Magenta;
            this.timeCreate.Name = "timeCreate";
            this.timeCreate.Size = new System.Drawing.Size(23, 22);
            this.timeCreate.Text = "Manually add time";
            this.timeCreate.Click += new System.EventHandler(this.timeCreate_Click);
            //
            // timeModify
            //
            this.timeModify.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timeModify.Image = ((Image)(resources.GetObject("timeModify.Image")));
            this.timeModify.ImageTransparentColor = Color.Magenta;
            this.timeModify.Name = "timeModify";
            this.timeModify.Size = new System.Drawing.Size(23, 22);
            this.timeModify.Text = "Modify time";
            this.timeModify.Click += new System.EventHandler(this.timeModify_Click);
            //
            // timeDelete
            //
            this.timeDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timeDelete.Image = ((Image)(resources.GetObject("timeDelete.Image")));
            this.timeDelete.ImageTransparentColor = Color.Magenta;
            this.timeDelete.Name = "timeDelete";
            this.timeDelete.Size = new System.Drawing.Size(23, 22);
            this.timeDelete.Text = "Delete time";
            this.timeDelete.Click += new System.EventHandler(this.timeDelete_Click);
            //
            // timeTasks
            //
            this.timeTasks.Alignment = ToolStripItemAlignment.Right;
            this.timeTasks.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timeTasks.Image = ((Image)(resources.GetObject("timeTasks.Image")));
            this.timeTasks.ImageTransparentColor = Color.Magenta;
            this.timeTasks.Name = "timeTasks";
            this.timeTasks.Size = new System.Drawing.Size(23, 22);
            this.timeTasks.Text = "Show all time for selected tasks";
            this.timeTasks.Click += new System.EventHandler(this.timeTasks_Click);
            //
            // timeToday
            //
            this.timeToday.Alignment = ToolStripItemAlignment.Right;
            this.timeToday.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timeToday.DropDownItems.AddRange(new ToolStripItem[] {
            this.todayToolStripMenuItem1,
            this.thisWeekToolStripMenuItem1,
            this.lastWeekToolStripMenuItem1,
            this.thisMonthToolStripMenuItem1,
            this.lastMonthToolStripMenuItem1,
            this.thisYearToolStripMenuItem1});
            this.timeToday.Image = ((Image)(resources.GetObject("timeToday.Image")));
            this.timeToday.ImageTransparentColor = Color.Magenta;
            this.timeToday.Name = "timeToday";
            this.timeToday.Size = new System.Drawing.Size(32, 22);
            this.timeToday.Text = "Show all time for any task today";
            this.timeToday.ButtonClick += new System.EventHandler(this.timeToday_Click);
            //
            // todayToolStripMenuItem1
            //
            this.todayToolStripMenuItem1.Name = "todayToolStripMenuItem1";
            this.todayToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.todayToolStripMenuItem1.Text = "Today";
            this.todayToolStripMenuItem1.Click += new System.EventHandler(this.todayToolStripMenuItem1_Click);
            //
            // thisWeekToolStripMenuItem1
            //
            this.thisWeekToolStripMenuItem1.Name = "thisWeekToolStripMenuItem1";
            this.thisWeekToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.thisWeekToolStripMenuItem1.Text = "This Week";
            this.thisWeekToolStripMenuItem1.Click += new System.EventHandler(this.thisWeekToolStripMenuItem1_Click);
            //
            // lastWeekToolStripMenuItem1
            //
            this.lastWeekToolStripMenuItem1.Name = "lastWeekToolStripMenuItem1";
            this.lastWeekToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.lastWeekToolStripMenuItem1.Text = "Last Week";
            this.lastWeekToolStripMenuItem1.Click += new System.EventHandler(this.lastWeekToolStripMenuItem1_Click);
            //
            // thisMonthToolStripMenuItem1
            //
            this.thisMonthToolStripMenuItem1.Name = "thisMonthToolStripMenuItem1";
            this.thisMonthToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.thisMonthToolStripMenuItem1.Text = "This Month";
            this.thisMonthToolStripMenuItem1.Click += new System.EventHandler(this.thisMonthToolStripMenuItem1_Click);
            //
            // lastMonthToolStripMenuItem1
            //
            this.lastMonthToolStripMenuItem1.Name = "lastMonthToolStripMenuItem1";
            this.lastMonthToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.lastMonthToolStripMenuItem1.Text = "Last Month";
            this.lastMonthToolStripMenuItem1.Click += new System.EventHandler(this.lastMonthToolStripMenuItem1_Click);
            //
            // thisYearToolStripMenuItem1
            //
            this.thisYearToolStripMenuItem1.Name = "thisYearToolStripMenuItem1";
            this.thisYearToolStripMenuItem1.Size = new System.Drawing.Size(135, 22);
            this.thisYearToolStripMenuItem1.Text = "This Year";
            this.thisYearToolStripMenuItem1.Click += new System.EventHandler(this.thisYearToolStripMenuItem1_Click);
            //
            // toolStripLabel2
            //
            this.toolStripLabel2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(29, 22);
            this.toolStripLabel2.Text = "thru";
            //
            // toolStripLabel1
            //
            this.toolStripLabel1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 22);
            this.toolStripLabel1.Text = "Time:";
            //
            // splitContainer
            //
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            //
            // splitContainer.Panel1
            //
            this.splitContainer.Panel1.Controls.Add(this.middleToolStrip);
            this.splitContainer.Panel1.Controls.Add(this.taskListView);
            this.splitContainer.Panel1.RightToLeft = RightToLeft.No;
            //
            // splitContainer.Panel2
            //
            this.splitContainer.Panel2.Controls.Add(this.timeListView);
            this.splitContainer.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer.Size = new System.Drawing.Size(396, 456);
            this.splitContainer.SplitterDistance = 264;
            this.splitContainer.TabIndex = 0;
            //
            // middleToolStrip
            //
            this.middleToolStrip.Dock = DockStyle.Bottom;
            this.middleToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.middleToolStrip.Items.AddRange(new ToolStripItem[] {
            this.taskName,
            this.taskCreate,
            this.taskModify,
            this.taskDelete,
            this.toolStripSeparator2,
            this.search,
            this.searchClear,
            this.toolStripSeparator4,
            this.timeShow});
            this.middleToolStrip.Location = new System.Drawing.Point(0, 239);
            this.middleToolStrip.Name = "middleToolStrip";
            this.middleToolStrip.Size = new System.Drawing.Size(396, 25);
            this.middleToolStrip.Stretch = true;
            this.middleToolStrip.TabIndex = 3;
            this.middleToolStrip.Resize += new System.EventHandler(this.middleToolStrip_Resize);
            //
            // taskName
            //
            this.taskName.AutoSize = false;
            this.taskName.Name = "taskName";
            this.taskName.Size = new System.Drawing.Size(135, 23);
            this.taskName.Enter += new System.EventHandler(this.taskName_Enter);
            this.taskName.Leave += new System.EventHandler(this.taskName_Leave);
            this.taskName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.taskName_KeyPress);
            this.taskName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.taskName_KeyUp);
            //
            // taskCreate
            //
            this.taskCreate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.taskCreate.Image = ((Image)(resources.GetObject("taskCreate.Image")));
            this.taskCreate.ImageTransparentColor = Color.Magenta;
            this.taskCreate.Name = "taskCreate";
            this.taskCreate.Size = new System.Drawing.Size(23, 22);
            this.taskCreate.Text = "Create task";
            this.taskCreate.Click += new System.EventHandler(this.taskCreate_Click);
            //
            // taskModify
            //
            this.taskModify.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.taskModify.Image = ((Image)(resources.GetObject("taskModify.Image")));
            this.taskModify.ImageTransparentColor = Color.Magenta;
            this.taskModify.Name = "taskModify";
            this.taskModify.Size = new System.Drawing.Size(23, 22);
            this.taskModify.Text = "Modify task";
            this.taskModify.Click += new System.EventHandler(this.taskModify_Click);
            //
            // taskDelete
            //
            this.taskDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.taskDelete.Image = ((Image)(resources.GetObject("taskDelete.Image")));
            this.taskDelete.ImageTransparentColor = Color.Magenta;
            this.taskDelete.Name = "taskDelete";
            this.taskDelete.Size = new System.Drawing.Size(23, 22);
            this.taskDelete.Text = "Delete task";
            this.taskDelete.Click += new System.EventHandler(this.taskDelete_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            //
            // search
            //
            this.search.AutoSize = false;
            this.search.Name = "search";
            this.search.Size = new System.Drawing.Size(135, 23);
            this.search.Enter += new System.EventHandler(this.search_Enter);
            this.search.Leave += new System.EventHandler(this.search_Leave);
            this.search.TextChanged += new System.EventHandler(this.search_TextChanged);
            //
            // searchClear
            //
            this.searchClear.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.searchClear.Image = ((Image)(resources.GetObject("searchClear.Image")));
            this.searchClear.ImageTransparentColor = Color.Magenta;
            this.searchClear.Name = "searchClear";
            this.searchClear.Size = new System.Drawing.Size(23, 22);
            this.searchClear.Text = "Clear search";
            this.searchClear.Click += new System.EventHandler(this.searchClear_Click);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            //
            // timeShow
            //
            this.timeShow.Checked = true;
            this.timeShow.CheckState = CheckState.Checked;
            this.timeShow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.timeShow.Image = ((Image)(resources.GetObject("timeShow.Image")));
            this.timeShow.ImageTransparentColor = Color.Magenta;
            this.timeShow.Name = "timeShow";
            this.timeShow.Size = new System.Drawing.Size(23, 20);
            this.timeShow.Text = "Show time pane";
            this.timeShow.Click += new System.EventHandler(this.timeShow_Click);
            //
            // taskListView
            //
            this.taskListView.AllowColumnReorder = true;
            this.taskListView.AllowDrop = true;
            this.taskListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.taskListView.CheckBoxes = true;
            this.taskListView.HideSelection = false;
            this.taskListView.LabelEdit = true;
            this.taskListView.Location = new System.Drawing.Point(0, 0);
            this.taskListView.Name = "taskListView";
            this.taskListView.ShowItemToolTips = true;
            this.taskListView.Size = new System.Drawing.Size(396, 239);
            this.taskListView.SmallImageList = this.smallImageList;
            this.taskListView.TabIndex = 2;
            this.taskListView.UseCompatibleStateImageBehavior = false;
            this.taskListView.View = System.Windows.Forms.View.Details;
            this.taskListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.taskListView_AfterLabelEdit);
            this.taskListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.taskListView_ColumnClick);
            this.taskListView.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(this.taskListView_ColumnReordered);
            this.taskListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.taskListView_ColumnWidthChanged);
            this.taskListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.taskListView_ItemCheck);
            this.taskListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.taskListView_ItemDrag);
            this.taskListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.taskListView_ItemSelectionChanged);
            this.taskListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.taskListView_DragDrop);
            this.taskListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.taskListView_DragEnter);
            this.taskListView.DragOver += new System.Windows.Forms.DragEventHandler(this.taskListView_DragEnter);
            this.taskListView.DoubleClick += new System.EventHandler(this.taskListView_DoubleClick);
            this.taskListView.KeyDown += new KeyEventHandler(this.taskListView_KeyDown);
            this.taskListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.taskListView_KeyUp);
            this.taskListView.MouseDown += new MouseEventHandler(this.taskListView_MouseDown);
            this.taskListView.MouseLeave += new System.EventHandler(this.taskListView_MouseLeave);
            this.taskListView.MouseMove += new MouseEventHandler(this.taskListView_MouseMove);
            this.taskListView.MouseUp += new MouseEventHandler(this.taskListView_MouseUp);
            //
            // smallImageList
            //
            this.smallImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.smallImageList.ImageSize = new Size(16, 16);
            this.smallImageList.TransparentColor = Color.Transparent;
            //
            // timeListView
            //
            this.timeListView.Columns.AddRange(new ColumnHeader[] {
            this.timeListViewTask,
            this.timeListViewStart,
            this.timeListViewLength});
            this.timeListView.Dock = DockStyle.Fill;
            this.timeListView.FullRowSelect = true;
            this.timeListView.HideSelection = false;
            this.timeListView.Location = new System.Drawing.Point(0, 0);
            this.timeListView.Name = "timeListView";
            this.timeListView.OwnerDraw = true;
            this.timeListView.Size = new System.Drawing.Size(396, 188);
            this.timeListView.SmallImageList = this.extendedImageList;
            this.timeListView.TabIndex = 4;
            this.timeListView.UseCompatibleStateImageBehavior = false;
            this.timeListView.View = System.Windows.Forms.View.Details;
            this.timeListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.timeListView_ColumnClick);
            this.timeListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.timeListView_DrawColumnHeader);
            this.timeListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.timeListView_DrawItem);
            this.timeListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.timeListView_ItemDrag);
            this.timeListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.timeListView_ItemSelectionChanged);
            this.timeListView.DoubleClick += new System.EventHandler(this.timeListView_DoubleClick);
            this.timeListView.KeyDown += new KeyEventHandler(this.timeListView_KeyDown);
            this.timeListView.MouseUp += new MouseEventHandler(this.timeListView_MouseUp);
            //
            // timeListViewTask
            //
            this.timeListViewTask.Text = "Task";
            this.timeListViewTask.Width = 170;
            //
            // timeListViewStart
            //
            this.timeListViewStart.Text = "Start";
            this.timeListViewStart.Width = 130;
            //
            // timeListViewLength
            //
            this.timeListViewLength.Text = "Length";
            this.timeListViewLength.TextAlign = HorizontalAlignment.Right;
            this.timeListViewLength.Width = 82;
            //
            // extendedImageList
            //
            this.extendedImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.extendedImageList.ImageSize = new Size(16, 48);
            this.extendedImageList.TransparentColor = Color.Transparent;
            //
            // menuStrip
            //
            this.menuStrip.Dock = DockStyle.None;
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.profileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.tasksToolStripMenuItem,
            this.timeToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(396, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.keepTaskListOnTopOfOtherWindowsToolStripMenuItem,
            this.presentationModeToolStripMenuItem,
            this.showStopwatchWhileTimingToolStripMenuItem,
            this.showEggTimerToolStripMenuItem,
            this.startEggTimerPresetToolStripMenuItem,
            this.toolStripMenuItem19,
            this.exportXMLToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripMenuItem11,
            this.travelWizardToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.toolStripMenuItem5,
            this.closeTaskListToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            //
            // keepTaskListOnTopOfOtherWindowsToolStripMenuItem
            //
            this.keepTaskListOnTopOfOtherWindowsToolStripMenuItem.Name = "keepTaskListOnTopOfOtherWindowsToolStripMenuItem";
            this.keepTaskListOnTopOfOtherWindowsToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.keepTaskListOnTopOfOtherWindowsToolStripMenuItem.Text = "Keep Task List on top of other windows";
            this.keepTaskListOnTopOfOtherWindowsToolStripMenuItem.Click += new System.EventHandler(this.keepTaskListOnTopOfOtherWindowsToolStripMenuItem_Click);
            //
            // presentationModeToolStripMenuItem
            //
            this.presentationModeToolStripMenuItem.Name = "presentationModeToolStripMenuItem";
            this.presentationModeToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.presentationModeToolStripMenuItem.Text = "Presentation Mode";
            this.presentationModeToolStripMenuItem.Click += new System.EventHandler(this.presentationModeToolStripMenuItem_Click);
            //
            // showStopwatchWhileTimingToolStripMenuItem
            //
            this.showStopwatchWhileTimingToolStripMenuItem.Name = "showStopwatchWhileTimingToolStripMenuItem";
            this.showStopwatchWhileTimingToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.showStopwatchWhileTimingToolStripMenuItem.Text = "Show Stopwatch while timing";
            this.showStopwatchWhileTimingToolStripMenuItem.Click += new System.EventHandler(this.showStopwatchWhileTimingToolStripMenuItem_Click);
            //
            // showEggTimerToolStripMenuItem
            //
            this.showEggTimerToolStripMenuItem.Name = "showEggTimerToolStripMenuItem";
            this.showEggTimerToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.showEggTimerToolStripMenuItem.Text = "Show Egg Timer";
            this.showEggTimerToolStripMenuItem.Click += new System.EventHandler(this.showEggTimerToolStripMenuItem_Click);
            //
            // startEggTimerPresetToolStripMenuItem
            //
            this.startEggTimerPresetToolStripMenuItem.Name = "startEggTimerPresetToolStripMenuItem";
            this.startEggTimerPresetToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.startEggTimerPresetToolStripMenuItem.Text = "Start Egg Timer Preset";
            this.startEggTimerPresetToolStripMenuItem.DropDownOpening += new System.EventHandler(this.startEggTimerPresetToolStripMenuItem_DropDownOpening);
            //
            // toolStripMenuItem19
            //
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(278, 6);
            //
            // exportXMLToolStripMenuItem
            //
            this.exportXMLToolStripMenuItem.Name = "exportXMLToolStripMenuItem";
            this.exportXMLToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.exportXMLToolStripMenuItem.Text = "Export XML...";
            this.exportXMLToolStripMenuItem.Click += new System.EventHandler(this.exportXMLToolStripMenuItem_Click);
            //
            // printToolStripMenuItem
            //
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.printToolStripMenuItem.Text = "Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            //
            // toolStripMenuItem11
            //
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(278, 6);
            //
            // travelWizardToolStripMenuItem
            //
            this.travelWizardToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem,
            this.toolStripMenuItem34,
            this.transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem,
            this.transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem});
            this.travelWizardToolStripMenuItem.Name = "travelWizardToolStripMenuItem";
            this.travelWizardToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.travelWizardToolStripMenuItem.Text = "Travel";
            //
            // setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem
            //
            this.setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem.Name = "setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem";
            this.setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem.Text = "Set up a Grindstone Travel installation...";
            this.setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem.Click += new System.EventHandler(this.setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem_Click);
            //
            // toolStripMenuItem34
            //
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            this.toolStripMenuItem34.Size = new System.Drawing.Size(279, 6);
            //
            // transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem
            //
            this.transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem.Name = "transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem";
            this.transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem.Text = "Transfer data to Travel installation...";
            this.transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem.Click += new System.EventHandler(this.transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem_Click);
            //
            // transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem
            //
            this.transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem.Name = "transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem";
            this.transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem.Size = new System.Drawing.Size(282, 22);
            this.transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem.Text = "Transfer data from Travel installation...";
            this.transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem.Click += new System.EventHandler(this.transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem_Click);
            //
            // optionsToolStripMenuItem
            //
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            //
            // toolStripMenuItem5
            //
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(278, 6);
            //
            // closeTaskListToolStripMenuItem
            //
            this.closeTaskListToolStripMenuItem.Name = "closeTaskListToolStripMenuItem";
            this.closeTaskListToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.closeTaskListToolStripMenuItem.Text = "Close Task List";
            this.closeTaskListToolStripMenuItem.Visible = false;
            this.closeTaskListToolStripMenuItem.Click += new System.EventHandler(this.closeTaskListToolStripMenuItem_Click);
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(281, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            //
            // profileToolStripMenuItem
            //
            this.profileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.createNewProfileToolStripMenuItem,
            this.configureProfileToolStripMenuItem,
            this.deleteProfileToolStripMenuItem,
            this.toolStripMenuItem2,
            this.customFieldsToolStripMenuItem,
            this.ratesToolStripMenuItem,
            this.taskForceToolStripMenuItem,
            this.toolStripMenuItem6});
            this.profileToolStripMenuItem.Name = "profileToolStripMenuItem";
            this.profileToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.profileToolStripMenuItem.Text = "Profile";
            //
            // createNewProfileToolStripMenuItem
            //
            this.createNewProfileToolStripMenuItem.Name = "createNewProfileToolStripMenuItem";
            this.createNewProfileToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.createNewProfileToolStripMenuItem.Text = "Create new profile";
            this.createNewProfileToolStripMenuItem.Click += new System.EventHandler(this.createNewProfileToolStripMenuItem_Click);
            //
            // configureProfileToolStripMenuItem
            //
            this.configureProfileToolStripMenuItem.Name = "configureProfileToolStripMenuItem";
            this.configureProfileToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.configureProfileToolStripMenuItem.Text = "Configure profile";
            this.configureProfileToolStripMenuItem.Click += new System.EventHandler(this.configureProfileToolStripMenuItem_Click);
            //
            // deleteProfileToolStripMenuItem
            //
            this.deleteProfileToolStripMenuItem.Name = "deleteProfileToolStripMenuItem";
            this.deleteProfileToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.deleteProfileToolStripMenuItem.Text = "Delete profile";
            this.deleteProfileToolStripMenuItem.Click += new System.EventHandler(this.deleteProfileToolStripMenuItem_Click);
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(167, 6);
            //
            // customFieldsToolStripMenuItem
            //
            this.customFieldsToolStripMenuItem.Name = "customFieldsToolStripMenuItem";
            this.customFieldsToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.customFieldsToolStripMenuItem.Text = "Custom fields...";
            this.customFieldsToolStripMenuItem.Visible = false;
            this.customFieldsToolStripMenuItem.Click += new System.EventHandler(this.customFieldsToolStripMenuItem_Click);
            //
            // ratesToolStripMenuItem
            //
            this.ratesToolStripMenuItem.Name = "ratesToolStripMenuItem";
            this.ratesToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.ratesToolStripMenuItem.Text = "Rates...";
            this.ratesToolStripMenuItem.Visible = false;
            this.ratesToolStripMenuItem.Click += new System.EventHandler(this.ratesToolStripMenuItem_Click);
            //
            // taskForceToolStripMenuItem
            //
            this.taskForceToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.submitNewItemsToolStripMenuItem,
            this.toolStripMenuItem36,
            this.getUpdatesAndSendChangesNowToolStripMenuItem,
            this.getUpdatesNowToolStripMenuItem,
            this.sendChangesToTaskForceNowToolStripMenuItem,
            this.toolStripMenuItem35,
            this.openTaskForceInWebBrowserToolStripMenuItem,
            this.setupParingToolStripMenuItem});
            this.taskForceToolStripMenuItem.Name = "taskForceToolStripMenuItem";
            this.taskForceToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.taskForceToolStripMenuItem.Text = "Task Force";
            //
            // submitNewItemsToolStripMenuItem
            //
            this.submitNewItemsToolStripMenuItem.Name = "submitNewItemsToolStripMenuItem";
            this.submitNewItemsToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.submitNewItemsToolStripMenuItem.Text = "Submit new items...";
            this.submitNewItemsToolStripMenuItem.Click += new System.EventHandler(this.submitNewItemsToolStripMenuItem_Click);
            //
            // toolStripMenuItem36
            //
            this.toolStripMenuItem36.Name = "toolStripMenuItem36";
            this.toolStripMenuItem36.Size = new System.Drawing.Size(258, 6);
            //
            // getUpdatesAndSendChangesNowToolStripMenuItem
            //
            this.getUpdatesAndSendChangesNowToolStripMenuItem.Name = "getUpdatesAndSendChangesNowToolStripMenuItem";
            this.getUpdatesAndSendChangesNowToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.getUpdatesAndSendChangesNowToolStripMenuItem.Text = "Get updates and send changes now";
            this.getUpdatesAndSendChangesNowToolStripMenuItem.Click += new System.EventHandler(this.getUpdatesAndSendChangesNowToolStripMenuItem_Click);
            //
            // getUpdatesNowToolStripMenuItem
            //
            this.getUpdatesNowToolStripMenuItem.Name = "getUpdatesNowToolStripMenuItem";
            this.getUpdatesNowToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.getUpdatesNowToolStripMenuItem.Text = "Only get updates now";
            this.getUpdatesNowToolStripMenuItem.Click += new System.EventHandler(this.getUpdatesNowToolStripMenuItem_Click);
            //
            // sendChangesToTaskForceNowToolStripMenuItem
            //
            this.sendChangesToTaskForceNowToolStripMenuItem.Name = "sendChangesToTaskForceNowToolStripMenuItem";
            this.sendChangesToTaskForceNowToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.sendChangesToTaskForceNowToolStripMenuItem.Text = "Only send changes now";
            this.sendChangesToTaskForceNowToolStripMenuItem.Click += new System.EventHandler(this.sendChangesToTaskForceNowToolStripMenuItem_Click);
            //
            // toolStripMenuItem35
            //
            this.toolStripMenuItem35.Name = "toolStripMenuItem35";
            this.toolStripMenuItem35.Size = new System.Drawing.Size(258, 6);
            //
            // openTaskForceInWebBrowserToolStripMenuItem
            //
            this.openTaskForceInWebBrowserToolStripMenuItem.Name = "openTaskForceInWebBrowserToolStripMenuItem";
            this.openTaskForceInWebBrowserToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.openTaskForceInWebBrowserToolStripMenuItem.Text = "Open Task Force in web browser";
            this.openTaskForceInWebBrowserToolStripMenuItem.Click += new System.EventHandler(this.openTaskForceInWebBrowserToolStripMenuItem_Click);
            //
            // setupParingToolStripMenuItem
            //
            this.setupParingToolStripMenuItem.Name = "setupParingToolStripMenuItem";
            this.setupParingToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
            this.setupParingToolStripMenuItem.Text = "Setup pairing...";
            this.setupParingToolStripMenuItem.Click += new System.EventHandler(this.setupParingToolStripMenuItem_Click);
            //
            // toolStripMenuItem6
            //
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(167, 6);
            //
            // viewToolStripMenuItem
            //
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.columnsToolStripMenuItem,
            this.groupTasksToolStripMenuItem,
            this.toolStripMenuItem24,
            this.saveViewToolStripMenuItem,
            this.deleteViewToolStripMenuItem,
            this.viewMenuSeparator});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            //
            // columnsToolStripMenuItem
            //
            this.columnsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.chargeToolStripMenuItem,
            this.completeToolStripMenuItem,
            this.dueToolStripMenuItem,
            this.estimateToolStripMenuItem1,
            this.nameToolStripMenuItem,
            this.notesToolStripMenuItem1,
            this.rateToolStripMenuItem1,
            this.timeToolStripMenuItem1,
            this.toolStripMenuItem26,
            this.computerAutopilotToolStripMenuItem,
            this.processAutoPilotToolStripMenuItem,
            this.windowAutopilotToolStripMenuItem,
            this.columnMenuCVSeparator});
            this.columnsToolStripMenuItem.Name = "columnsToolStripMenuItem";
            this.columnsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.columnsToolStripMenuItem.Text = "Columns";
            //
            // chargeToolStripMenuItem
            //
            this.chargeToolStripMenuItem.Name = "chargeToolStripMenuItem";
            this.chargeToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.chargeToolStripMenuItem.Tag = "Charge";
            this.chargeToolStripMenuItem.Text = "Charge";
            this.chargeToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // completeToolStripMenuItem
            //
            this.completeToolStripMenuItem.Name = "completeToolStripMenuItem";
            this.completeToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.completeToolStripMenuItem.Tag = "Complete";
            this.completeToolStripMenuItem.Text = "Complete";
            this.completeToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // dueToolStripMenuItem
            //
            this.dueToolStripMenuItem.Name = "dueToolStripMenuItem";
            this.dueToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.dueToolStripMenuItem.Tag = "Due";
            this.dueToolStripMenuItem.Text = "Due";
            this.dueToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // estimateToolStripMenuItem1
            //
            this.estimateToolStripMenuItem1.Name = "estimateToolStripMenuItem1";
            this.estimateToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.estimateToolStripMenuItem1.Tag = "Estimate";
            this.estimateToolStripMenuItem1.Text = "Estimate";
            this.estimateToolStripMenuItem1.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // nameToolStripMenuItem
            //
            this.nameToolStripMenuItem.Enabled = false;
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.nameToolStripMenuItem.Tag = "Name";
            this.nameToolStripMenuItem.Text = "Name";
            this.nameToolStripMenuItem.Visible = false;
            this.nameToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // notesToolStripMenuItem1
            //
            this.notesToolStripMenuItem1.Name = "notesToolStripMenuItem1";
            this.notesToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.notesToolStripMenuItem1.Tag = "Notes";
            this.notesToolStripMenuItem1.Text = "Notes";
            this.notesToolStripMenuItem1.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // rateToolStripMenuItem1
            //
            this.rateToolStripMenuItem1.Name = "rateToolStripMenuItem1";
            this.rateToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.rateToolStripMenuItem1.Tag = "Rate";
            this.rateToolStripMenuItem1.Text = "Rate";
            this.rateToolStripMenuItem1.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // timeToolStripMenuItem1
            //
            this.timeToolStripMenuItem1.Name = "timeToolStripMenuItem1";
            this.timeToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.timeToolStripMenuItem1.Tag = "Time";
            this.timeToolStripMenuItem1.Text = "Time";
            this.timeToolStripMenuItem1.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // toolStripMenuItem26
            //
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Size = new System.Drawing.Size(186, 6);
            //
            // computerAutopilotToolStripMenuItem
            //
            this.computerAutopilotToolStripMenuItem.Name = "computerAutopilotToolStripMenuItem";
            this.computerAutopilotToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.computerAutopilotToolStripMenuItem.Tag = "Computer";
            this.computerAutopilotToolStripMenuItem.Text = "Computer (Autopilot)";
            this.computerAutopilotToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // processAutoPilotToolStripMenuItem
            //
            this.processAutoPilotToolStripMenuItem.Name = "processAutoPilotToolStripMenuItem";
            this.processAutoPilotToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.processAutoPilotToolStripMenuItem.Tag = "Process";
            this.processAutoPilotToolStripMenuItem.Text = "Process (Autopilot)";
            this.processAutoPilotToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // windowAutopilotToolStripMenuItem
            //
            this.windowAutopilotToolStripMenuItem.Name = "windowAutopilotToolStripMenuItem";
            this.windowAutopilotToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.windowAutopilotToolStripMenuItem.Tag = "Window";
            this.windowAutopilotToolStripMenuItem.Text = "Window (Autopilot)";
            this.windowAutopilotToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // columnMenuCVSeparator
            //
            this.columnMenuCVSeparator.Name = "columnMenuCVSeparator";
            this.columnMenuCVSeparator.Size = new System.Drawing.Size(186, 6);
            //
            // groupTasksToolStripMenuItem
            //
            this.groupTasksToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.notGroupedToolStripMenuItem1,
            this.toolStripMenuItem25,
            this.completeToolStripMenuItem1,
            this.dueToolStripMenuItem1,
            this.rateGroupToolStripMenuItem1,
            this.whenCompletedToolStripMenuItem,
            this.whenDueToolStripMenuItem,
            this.toolStripMenuItem27,
            this.computerAutopilotToolStripMenuItem1,
            this.processAutopilotToolStripMenuItem1,
            this.groupMenuCVSeparator});
            this.groupTasksToolStripMenuItem.Name = "groupTasksToolStripMenuItem";
            this.groupTasksToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.groupTasksToolStripMenuItem.Text = "Group tasks";
            //
            // notGroupedToolStripMenuItem1
            //
            this.notGroupedToolStripMenuItem1.Name = "notGroupedToolStripMenuItem1";
            this.notGroupedToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.notGroupedToolStripMenuItem1.Text = "Not grouped";
            this.notGroupedToolStripMenuItem1.Click += new System.EventHandler(this.notGroupedToolStripMenuItem_Click);
            //
            // toolStripMenuItem25
            //
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Size = new System.Drawing.Size(186, 6);
            //
            // completeToolStripMenuItem1
            //
            this.completeToolStripMenuItem1.Name = "completeToolStripMenuItem1";
            this.completeToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.completeToolStripMenuItem1.Tag = "Complete";
            this.completeToolStripMenuItem1.Text = "Complete";
            this.completeToolStripMenuItem1.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // dueToolStripMenuItem1
            //
            this.dueToolStripMenuItem1.Name = "dueToolStripMenuItem1";
            this.dueToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.dueToolStripMenuItem1.Tag = "Due";
            this.dueToolStripMenuItem1.Text = "Due";
            this.dueToolStripMenuItem1.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // rateGroupToolStripMenuItem1
            //
            this.rateGroupToolStripMenuItem1.Name = "rateGroupToolStripMenuItem1";
            this.rateGroupToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.rateGroupToolStripMenuItem1.Tag = "Rate";
            this.rateGroupToolStripMenuItem1.Text = "Rate";
            this.rateGroupToolStripMenuItem1.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // whenCompletedToolStripMenuItem
            //
            this.whenCompletedToolStripMenuItem.Name = "whenCompletedToolStripMenuItem";
            this.whenCompletedToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.whenCompletedToolStripMenuItem.Tag = "When completed";
            this.whenCompletedToolStripMenuItem.Text = "When completed";
            this.whenCompletedToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // whenDueToolStripMenuItem
            //
            this.whenDueToolStripMenuItem.Name = "whenDueToolStripMenuItem";
            this.whenDueToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.whenDueToolStripMenuItem.Tag = "When due";
            this.whenDueToolStripMenuItem.Text = "When due";
            this.whenDueToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // toolStripMenuItem27
            //
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Size = new System.Drawing.Size(186, 6);
            //
            // computerAutopilotToolStripMenuItem1
            //
            this.computerAutopilotToolStripMenuItem1.Name = "computerAutopilotToolStripMenuItem1";
            this.computerAutopilotToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.computerAutopilotToolStripMenuItem1.Tag = "Computer";
            this.computerAutopilotToolStripMenuItem1.Text = "Computer (Autopilot)";
            this.computerAutopilotToolStripMenuItem1.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // processAutopilotToolStripMenuItem1
            //
            this.processAutopilotToolStripMenuItem1.Name = "processAutopilotToolStripMenuItem1";
            this.processAutopilotToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.processAutopilotToolStripMenuItem1.Tag = "Process";
            this.processAutopilotToolStripMenuItem1.Text = "Process (Autopilot)";
            this.processAutopilotToolStripMenuItem1.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // groupMenuCVSeparator
            //
            this.groupMenuCVSeparator.Name = "groupMenuCVSeparator";
            this.groupMenuCVSeparator.Size = new System.Drawing.Size(186, 6);
            //
            // toolStripMenuItem24
            //
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(133, 6);
            //
            // saveViewToolStripMenuItem
            //
            this.saveViewToolStripMenuItem.Name = "saveViewToolStripMenuItem";
            this.saveViewToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveViewToolStripMenuItem.Text = "Save view";
            this.saveViewToolStripMenuItem.Click += new System.EventHandler(this.saveViewToolStripMenuItem_Click);
            //
            // deleteViewToolStripMenuItem
            //
            this.deleteViewToolStripMenuItem.Name = "deleteViewToolStripMenuItem";
            this.deleteViewToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.deleteViewToolStripMenuItem.Text = "Delete view";
            this.deleteViewToolStripMenuItem.Click += new System.EventHandler(this.deleteViewToolStripMenuItem_Click);
            //
            // viewMenuSeparator
            //
            this.viewMenuSeparator.Name = "viewMenuSeparator";
            this.viewMenuSeparator.Size = new System.Drawing.Size(133, 6);
            this.viewMenuSeparator.Visible = false;
            //
            // tasksToolStripMenuItem
            //
            this.tasksToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.createTaskToolStripMenuItem,
            this.modifyTasksToolStripMenuItem,
            this.renameTaskToolStripMenuItem,
            this.deleteTasksToolStripMenuItem,
            this.toolStripMenuItem10,
            this.selectAllTasksToolStripMenuItem,
            this.selectTasksByProfileToolStripMenuItem,
            this.deselectAllTasksToolStripMenuItem,
            this.toolStripMenuItem20,
            this.focusTasksToolStripMenuItem,
            this.calculateRateToolStripMenuItem,
            this.reapplyAdvancedDataEntryToolStripMenuItem,
            this.setCompleteAtLatestTimeEntryToolStripMenuItem,
            this.toolStripMenuItem29,
            this.pasteTasksFromClipboardToolStripMenuItem,
            this.toolStripMenuItem12,
            this.moveTasksToProfileToolStripMenuItem,
            this.copyTasksToolStripMenuItem});
            this.tasksToolStripMenuItem.Name = "tasksToolStripMenuItem";
            this.tasksToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.tasksToolStripMenuItem.Text = "Tasks";
            //
            // createTaskToolStripMenuItem
            //
            this.createTaskToolStripMenuItem.Name = "createTaskToolStripMenuItem";
            this.createTaskToolStripMenuItem.ShortcutKeyDisplayString = "Ins";
            this.createTaskToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.createTaskToolStripMenuItem.Text = "Create task...";
            this.createTaskToolStripMenuItem.Click += new System.EventHandler(this.createTaskToolStripMenuItem_Click);
            //
            // modifyTasksToolStripMenuItem
            //
            this.modifyTasksToolStripMenuItem.Name = "modifyTasksToolStripMenuItem";
            this.modifyTasksToolStripMenuItem.ShortcutKeyDisplayString = "Enter";
            this.modifyTasksToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.modifyTasksToolStripMenuItem.Text = "Modify task...";
            this.modifyTasksToolStripMenuItem.Click += new System.EventHandler(this.modifyTasksToolStripMenuItem_Click);
            //
            // renameTaskToolStripMenuItem
            //
            this.renameTaskToolStripMenuItem.Name = "renameTaskToolStripMenuItem";
            this.renameTaskToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.renameTaskToolStripMenuItem.Text = "Rename task";
            this.renameTaskToolStripMenuItem.Visible = false;
            this.renameTaskToolStripMenuItem.Click += new System.EventHandler(this.renameTaskToolStripMenuItem_Click);
            //
            // deleteTasksToolStripMenuItem
            //
            this.deleteTasksToolStripMenuItem.Name = "deleteTasksToolStripMenuItem";
            this.deleteTasksToolStripMenuItem.ShortcutKeyDisplayString = "Del";
            this.deleteTasksToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.deleteTasksToolStripMenuItem.Text = "Delete task";
            this.deleteTasksToolStripMenuItem.Click += new System.EventHandler(this.deleteTasksToolStripMenuItem_Click);
            //
            // toolStripMenuItem10
            //
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(251, 6);
            //
            // selectAllTasksToolStripMenuItem
            //
            this.selectAllTasksToolStripMenuItem.Name = "selectAllTasksToolStripMenuItem";
            this.selectAllTasksToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
            this.selectAllTasksToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.selectAllTasksToolStripMenuItem.Text = "Select all tasks";
            this.selectAllTasksToolStripMenuItem.Click += new System.EventHandler(this.selectAllTasksToolStripMenuItem_Click);
            //
            // selectTasksByProfileToolStripMenuItem
            //
            this.selectTasksByProfileToolStripMenuItem.Name = "selectTasksByProfileToolStripMenuItem";
            this.selectTasksByProfileToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.selectTasksByProfileToolStripMenuItem.Text = "Select tasks by profile...";
            this.selectTasksByProfileToolStripMenuItem.Click += new System.EventHandler(this.selectTasksByProfileToolStripMenuItem_Click);
            //
            // deselectAllTasksToolStripMenuItem
            //
            this.deselectAllTasksToolStripMenuItem.Name = "deselectAllTasksToolStripMenuItem";
            this.deselectAllTasksToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.deselectAllTasksToolStripMenuItem.Text = "Deselect all tasks";
            this.deselectAllTasksToolStripMenuItem.Click += new System.EventHandler(this.deselectAllTasksToolStripMenuItem_Click);
            //
            // toolStripMenuItem20
            //
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(251, 6);
            //
            // focusTasksToolStripMenuItem
            //
            this.focusTasksToolStripMenuItem.Name = "focusTasksToolStripMenuItem";
            this.focusTasksToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+F";
            this.focusTasksToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.focusTasksToolStripMenuItem.Text = "Focus tasks";
            this.focusTasksToolStripMenuItem.Click += new System.EventHandler(this.focusTasksToolStripMenuItem_Click);
            //
            // calculateRateToolStripMenuItem
            //
            this.calculateRateToolStripMenuItem.Name = "calculateRateToolStripMenuItem";
            this.calculateRateToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.calculateRateToolStripMenuItem.Text = "Calculate rate...";
            this.calculateRateToolStripMenuItem.Click += new System.EventHandler(this.calculateRateToolStripMenuItem_Click);
            //
            // reapplyAdvancedDataEntryToolStripMenuItem
            //
            this.reapplyAdvancedDataEntryToolStripMenuItem.Name = "reapplyAdvancedDataEntryToolStripMenuItem";
            this.reapplyAdvancedDataEntryToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.reapplyAdvancedDataEntryToolStripMenuItem.Text = "Reapply advanced data entry";
            this.reapplyAdvancedDataEntryToolStripMenuItem.Click += new System.EventHandler(this.reapplyAdvancedDataEntryToolStripMenuItem_Click);
            //
            // setCompleteAtLatestTimeEntryToolStripMenuItem
            //
            this.setCompleteAtLatestTimeEntryToolStripMenuItem.Name = "setCompleteAtLatestTimeEntryToolStripMenuItem";
            this.setCompleteAtLatestTimeEntryToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.setCompleteAtLatestTimeEntryToolStripMenuItem.Text = "Set complete at latest time entry";
            this.setCompleteAtLatestTimeEntryToolStripMenuItem.Click += new System.EventHandler(this.setCompleteAtLatestTimeEntryToolStripMenuItem_Click);
            //
            // toolStripMenuItem29
            //
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            this.toolStripMenuItem29.Size = new System.Drawing.Size(251, 6);
            //
            // pasteTasksFromClipboardToolStripMenuItem
            //
            this.pasteTasksFromClipboardToolStripMenuItem.Name = "pasteTasksFromClipboardToolStripMenuItem";
            this.pasteTasksFromClipboardToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteTasksFromClipboardToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.pasteTasksFromClipboardToolStripMenuItem.Text = "Paste tasks from clipboard";
            this.pasteTasksFromClipboardToolStripMenuItem.Click += new System.EventHandler(this.pasteTasksFromClipboardToolStripMenuItem_Click);
            //
            // toolStripMenuItem12
            //
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(251, 6);
            //
            // moveTasksToProfileToolStripMenuItem
            //
            this.moveTasksToProfileToolStripMenuItem.Name = "moveTasksToProfileToolStripMenuItem";
            this.moveTasksToProfileToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.moveTasksToProfileToolStripMenuItem.Text = "Move task to profile";
            //
            // copyTasksToolStripMenuItem
            //
            this.copyTasksToolStripMenuItem.Name = "copyTasksToolStripMenuItem";
            this.copyTasksToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.copyTasksToolStripMenuItem.Text = "Copy tasks...";
            this.copyTasksToolStripMenuItem.Click += new System.EventHandler(this.copyTasksToolStripMenuItem_Click);
            //
            // timeToolStripMenuItem
            //
            this.timeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.startTimingToolStripMenuItem,
            this.startTimingAndHideToolStripMenuItem,
            this.stopTimingToolStripMenuItem,
            this.recentlyTimedTasksToolStripMenuItem,
            this.toolStripMenuItem3,
            this.createTimeToolStripMenuItem,
            this.quicklyAddTimeToolStripMenuItem,
            this.modifyTimeToolStripMenuItem,
            this.deleteTimeToolStripMenuItem,
            this.toolStripMenuItem7,
            this.selectAllTimeToolStripMenuItem,
            this.selectTasksForSelectedTimeToolStripMenuItem,
            this.toolStripMenuItem22,
            this.gapDetectorToolStripMenuItem,
            this.mergeTimeToolStripMenuItem,
            this.moveTimeToolStripMenuItem,
            this.toolStripMenuItem16,
            this.timePreviewNotesToolStripMenuItem,
            this.toolStripMenuItem33,
            this.autoPilotToolStripMenuItem,
            this.showStopwatchToolStripMenuItem,
            this.toolStripMenuItem4,
            this.timeTodayToolStripMenuItem,
            this.timeForSelectedTasksToolStripMenuItem});
            this.timeToolStripMenuItem.Name = "timeToolStripMenuItem";
            this.timeToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.timeToolStripMenuItem.Text = "Time";
            this.timeToolStripMenuItem.DropDownOpening += new System.EventHandler(this.timeToolStripMenuItem_DropDownOpening);
            //
            // startTimingToolStripMenuItem
            //
            this.startTimingToolStripMenuItem.Name = "startTimingToolStripMenuItem";
            this.startTimingToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.F5;
            this.startTimingToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.startTimingToolStripMenuItem.Text = "Start timing";
            this.startTimingToolStripMenuItem.Click += new System.EventHandler(this.startTimingToolStripMenuItem_Click);
            //
            // startTimingAndHideToolStripMenuItem
            //
            this.startTimingAndHideToolStripMenuItem.Name = "startTimingAndHideToolStripMenuItem";
            this.startTimingAndHideToolStripMenuItem.ShortcutKeys = Keys.F5;
            this.startTimingAndHideToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.startTimingAndHideToolStripMenuItem.Text = "Start timing and hide";
            this.startTimingAndHideToolStripMenuItem.Click += new System.EventHandler(this.startTimingAndHideToolStripMenuItem_Click);
            //
            // stopTimingToolStripMenuItem
            //
            this.stopTimingToolStripMenuItem.Name = "stopTimingToolStripMenuItem";
            this.stopTimingToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.stopTimingToolStripMenuItem.Text = "Stop timing";
            this.stopTimingToolStripMenuItem.Click += new System.EventHandler(this.stopTimingToolStripMenuItem_Click);
            //
            // recentlyTimedTasksToolStripMenuItem
            //
            this.recentlyTimedTasksToolStripMenuItem.Name = "recentlyTimedTasksToolStripMenuItem";
            this.recentlyTimedTasksToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.recentlyTimedTasksToolStripMenuItem.Text = "Recently Timed Tasks";
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(235, 6);
            //
            // createTimeToolStripMenuItem
            //
            this.createTimeToolStripMenuItem.Name = "createTimeToolStripMenuItem";
            this.createTimeToolStripMenuItem.ShortcutKeyDisplayString = "Ins";
            this.createTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.createTimeToolStripMenuItem.Text = "Manually add time...";
            this.createTimeToolStripMenuItem.Click += new System.EventHandler(this.createTimeToolStripMenuItem_Click);
            //
            // quicklyAddTimeToolStripMenuItem
            //
            this.quicklyAddTimeToolStripMenuItem.Name = "quicklyAddTimeToolStripMenuItem";
            this.quicklyAddTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.quicklyAddTimeToolStripMenuItem.Text = "Quickly add time...";
            this.quicklyAddTimeToolStripMenuItem.Click += new System.EventHandler(this.quicklyAddTimeToolStripMenuItem_Click);
            //
            // modifyTimeToolStripMenuItem
            //
            this.modifyTimeToolStripMenuItem.Name = "modifyTimeToolStripMenuItem";
            this.modifyTimeToolStripMenuItem.ShortcutKeyDisplayString = "Enter";
            this.modifyTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.modifyTimeToolStripMenuItem.Text = "Modify time...";
            this.modifyTimeToolStripMenuItem.Click += new System.EventHandler(this.modifyTimeToolStripMenuItem_Click);
            //
            // deleteTimeToolStripMenuItem
            //
            this.deleteTimeToolStripMenuItem.Name = "deleteTimeToolStripMenuItem";
            this.deleteTimeToolStripMenuItem.ShortcutKeyDisplayString = "Del";
            this.deleteTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.deleteTimeToolStripMenuItem.Text = "Delete time";
            this.deleteTimeToolStripMenuItem.Click += new System.EventHandler(this.deleteTimeToolStripMenuItem_Click);
            //
            // toolStripMenuItem7
            //
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(235, 6);
            //
            // selectAllTimeToolStripMenuItem
            //
            this.selectAllTimeToolStripMenuItem.Name = "selectAllTimeToolStripMenuItem";
            this.selectAllTimeToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
            this.selectAllTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.selectAllTimeToolStripMenuItem.Text = "Select all time";
            this.selectAllTimeToolStripMenuItem.Click += new System.EventHandler(this.selectAllTimeToolStripMenuItem_Click);
            //
            // selectTasksForSelectedTimeToolStripMenuItem
            //
            this.selectTasksForSelectedTimeToolStripMenuItem.Name = "selectTasksForSelectedTimeToolStripMenuItem";
            this.selectTasksForSelectedTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.selectTasksForSelectedTimeToolStripMenuItem.Text = "Select tasks for selected time";
            this.selectTasksForSelectedTimeToolStripMenuItem.Click += new System.EventHandler(this.selectTasksForSelectedTimeToolStripMenuItem_Click);
            //
            // toolStripMenuItem22
            //
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(235, 6);
            //
            // gapDetectorToolStripMenuItem
            //
            this.gapDetectorToolStripMenuItem.Name = "gapDetectorToolStripMenuItem";
            this.gapDetectorToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.gapDetectorToolStripMenuItem.Text = "Gap detector...";
            this.gapDetectorToolStripMenuItem.Click += new System.EventHandler(this.gapDetectorToolStripMenuItem_Click);
            //
            // mergeTimeToolStripMenuItem
            //
            this.mergeTimeToolStripMenuItem.Name = "mergeTimeToolStripMenuItem";
            this.mergeTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.mergeTimeToolStripMenuItem.Text = "Merge time";
            this.mergeTimeToolStripMenuItem.Click += new System.EventHandler(this.mergeTimeToolStripMenuItem_Click);
            //
            // moveTimeToolStripMenuItem
            //
            this.moveTimeToolStripMenuItem.Name = "moveTimeToolStripMenuItem";
            this.moveTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.moveTimeToolStripMenuItem.Text = "Move time...";
            this.moveTimeToolStripMenuItem.Click += new System.EventHandler(this.moveTimeToolStripMenuItem_Click);
            //
            // toolStripMenuItem16
            //
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(235, 6);
            //
            // timePreviewNotesToolStripMenuItem
            //
            this.timePreviewNotesToolStripMenuItem.Name = "timePreviewNotesToolStripMenuItem";
            this.timePreviewNotesToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.timePreviewNotesToolStripMenuItem.Text = "Preview notes";
            this.timePreviewNotesToolStripMenuItem.Click += new System.EventHandler(this.timePreviewNotesToolStripMenuItem_Click);
            //
            // toolStripMenuItem33
            //
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            this.toolStripMenuItem33.Size = new System.Drawing.Size(235, 6);
            //
            // autoPilotToolStripMenuItem
            //
            this.autoPilotToolStripMenuItem.Name = "autoPilotToolStripMenuItem";
            this.autoPilotToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.autoPilotToolStripMenuItem.Text = "Autopilot";
            this.autoPilotToolStripMenuItem.Click += new System.EventHandler(this.autoPilotToolStripMenuItem_Click);
            //
            // showStopwatchToolStripMenuItem
            //
            this.showStopwatchToolStripMenuItem.Name = "showStopwatchToolStripMenuItem";
            this.showStopwatchToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.showStopwatchToolStripMenuItem.Text = "Show Stopwatch";
            this.showStopwatchToolStripMenuItem.Click += new System.EventHandler(this.showStopwatchToolStripMenuItem_Click);
            //
            // toolStripMenuItem4
            //
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(235, 6);
            //
            // timeTodayToolStripMenuItem
            //
            this.timeTodayToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.todayToolStripMenuItem,
            this.thisWeekToolStripMenuItem,
            this.lastWeekToolStripMenuItem,
            this.thisMonthToolStripMenuItem,
            this.lastMonthToolStripMenuItem,
            this.thisYearToolStripMenuItem});
            this.timeTodayToolStripMenuItem.Name = "timeTodayToolStripMenuItem";
            this.timeTodayToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.timeTodayToolStripMenuItem.Text = "Show all time for any task";
            //
            // todayToolStripMenuItem
            //
            this.todayToolStripMenuItem.Name = "todayToolStripMenuItem";
            this.todayToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.todayToolStripMenuItem.Text = "Today";
            this.todayToolStripMenuItem.Click += new System.EventHandler(this.todayToolStripMenuItem_Click);
            //
            // thisWeekToolStripMenuItem
            //
            this.thisWeekToolStripMenuItem.Name = "thisWeekToolStripMenuItem";
            this.thisWeekToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.thisWeekToolStripMenuItem.Text = "This Week";
            this.thisWeekToolStripMenuItem.Click += new System.EventHandler(this.thisWeekToolStripMenuItem_Click);
            //
            // lastWeekToolStripMenuItem
            //
            this.lastWeekToolStripMenuItem.Name = "lastWeekToolStripMenuItem";
            this.lastWeekToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.lastWeekToolStripMenuItem.Text = "Last Week";
            this.lastWeekToolStripMenuItem.Click += new System.EventHandler(this.lastWeekToolStripMenuItem_Click);
            //
            // thisMonthToolStripMenuItem
            //
            this.thisMonthToolStripMenuItem.Name = "thisMonthToolStripMenuItem";
            this.thisMonthToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.thisMonthToolStripMenuItem.Text = "This Month";
            this.thisMonthToolStripMenuItem.Click += new System.EventHandler(this.thisMonthToolStripMenuItem_Click);
            //
            // lastMonthToolStripMenuItem
            //
            this.lastMonthToolStripMenuItem.Name = "lastMonthToolStripMenuItem";
            this.lastMonthToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.lastMonthToolStripMenuItem.Text = "Last Month";
            this.lastMonthToolStripMenuItem.Click += new System.EventHandler(this.lastMonthToolStripMenuItem_Click);
            //
            // thisYearToolStripMenuItem
            //
            this.thisYearToolStripMenuItem.Name = "thisYearToolStripMenuItem";
            this.thisYearToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.thisYearToolStripMenuItem.Text = "This Year";
            this.thisYearToolStripMenuItem.Click += new System.EventHandler(this.thisYearToolStripMenuItem_Click);
            //
            // timeForSelectedTasksToolStripMenuItem
            //
            this.timeForSelectedTasksToolStripMenuItem.Name = "timeForSelectedTasksToolStripMenuItem";
            this.timeForSelectedTasksToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.timeForSelectedTasksToolStripMenuItem.Text = "Show all time for selected tasks";
            this.timeForSelectedTasksToolStripMenuItem.Click += new System.EventHandler(this.timeForSelectedTasksToolStripMenuItem_Click);
            //
            // reportsToolStripMenuItem
            //
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.breakdownToolStripMenuItem,
            this.invoiceToolStripMenuItem,
            this.summaryToolStripMenuItem,
            this.timesheetToolStripMenuItem});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.reportsToolStripMenuItem.Text = "Reports";
            //
            // breakdownToolStripMenuItem
            //
            this.breakdownToolStripMenuItem.Name = "breakdownToolStripMenuItem";
            this.breakdownToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.breakdownToolStripMenuItem.Text = "Breakdown...";
            this.breakdownToolStripMenuItem.Click += new System.EventHandler(this.breakdownToolStripMenuItem_Click);
            //
            // invoiceToolStripMenuItem
            //
            this.invoiceToolStripMenuItem.Name = "invoiceToolStripMenuItem";
            this.invoiceToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.invoiceToolStripMenuItem.Text = "Invoice...";
            this.invoiceToolStripMenuItem.Click += new System.EventHandler(this.invoiceToolStripMenuItem_Click);
            //
            // summaryToolStripMenuItem
            //
            this.summaryToolStripMenuItem.Name = "summaryToolStripMenuItem";
            this.summaryToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.summaryToolStripMenuItem.Text = "Summary...";
            this.summaryToolStripMenuItem.Click += new System.EventHandler(this.summaryToolStripMenuItem_Click);
            //
            // timesheetToolStripMenuItem
            //
            this.timesheetToolStripMenuItem.Name = "timesheetToolStripMenuItem";
            this.timesheetToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.timesheetToolStripMenuItem.Text = "Timesheet...";
            this.timesheetToolStripMenuItem.Click += new System.EventHandler(this.timesheetToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.toolStripMenuItem28,
            this.tellAFriendAboutGrindstoneToolStripMenuItem,
            this.usingGrindstoneInATeamEnvironmentToolStripMenuItem,
            this.valdenoBlogToolStripMenuItem,
            this.valdenoForumsToolStripMenuItem,
            this.grindstoneOlympicsToolStripMenuItem,
            this.toolStripMenuItem31,
            this.watchTheTutorialVideoToolStripMenuItem,
            this.signupForFreeTrainingToolStripMenuItem,
            this.contactSupportToolStripMenuItem,
            this.upgradeToGrindstone3ToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripMenuItem32,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            //
            // contentsToolStripMenuItem
            //
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.contentsToolStripMenuItem.Text = "Contents...";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            //
            // searchToolStripMenuItem
            //
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.searchToolStripMenuItem.Text = "Search...";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            //
            // toolStripMenuItem28
            //
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            this.toolStripMenuItem28.Size = new System.Drawing.Size(283, 6);
            //
            // tellAFriendAboutGrindstoneToolStripMenuItem
            //
            this.tellAFriendAboutGrindstoneToolStripMenuItem.Name = "tellAFriendAboutGrindstoneToolStripMenuItem";
            this.tellAFriendAboutGrindstoneToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.tellAFriendAboutGrindstoneToolStripMenuItem.Text = "Tell friends about Grindstone";
            this.tellAFriendAboutGrindstoneToolStripMenuItem.Click += new System.EventHandler(this.tellAFriendAboutGrindstoneToolStripMenuItem_Click);
            //
            // usingGrindstoneInATeamEnvironmentToolStripMenuItem
            //
            this.usingGrindstoneInATeamEnvironmentToolStripMenuItem.Name = "usingGrindstoneInATeamEnvironmentToolStripMenuItem";
            this.usingGrindstoneInATeamEnvironmentToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.usingGrindstoneInATeamEnvironmentToolStripMenuItem.Text = "Use Grindstone in a team environment...";
            this.usingGrindstoneInATeamEnvironmentToolStripMenuItem.Click += new System.EventHandler(this.usingGrindstoneInATeamEnvironmentToolStripMenuItem_Click);
            //
            // valdenoBlogToolStripMenuItem
            //
            this.valdenoBlogToolStripMenuItem.Name = "valdenoBlogToolStripMenuItem";
            this.valdenoBlogToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.valdenoBlogToolStripMenuItem.Text = "Valdeno Blog";
            this.valdenoBlogToolStripMenuItem.Visible = false;
            this.valdenoBlogToolStripMenuItem.Click += new System.EventHandler(this.valdenoBlogToolStripMenuItem_Click);
            //
            // valdenoForumsToolStripMenuItem
            //
            this.valdenoForumsToolStripMenuItem.Name = "valdenoForumsToolStripMenuItem";
            this.valdenoForumsToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.valdenoForumsToolStripMenuItem.Text = "Valdeno Forums";
            this.valdenoForumsToolStripMenuItem.Visible = false;
            this.valdenoForumsToolStripMenuItem.Click += new System.EventHandler(this.valdenoForumsToolStripMenuItem_Click);
            //
            // grindstoneOlympicsToolStripMenuItem
            //
            this.grindstoneOlympicsToolStripMenuItem.Name = "grindstoneOlympicsToolStripMenuItem";
            this.grindstoneOlympicsToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.grindstoneOlympicsToolStripMenuItem.Text = "Grindstone Olympics";
            this.grindstoneOlympicsToolStripMenuItem.Visible = false;
            this.grindstoneOlympicsToolStripMenuItem.Click += new System.EventHandler(this.grindstoneOlympicsToolStripMenuItem_Click);
            //
            // toolStripMenuItem31
            //
            this.toolStripMenuItem31.Name = "toolStripMenuItem31";
            this.toolStripMenuItem31.Size = new System.Drawing.Size(283, 6);
            //
            // watchTheTutorialVideoToolStripMenuItem
            //
            this.watchTheTutorialVideoToolStripMenuItem.Name = "watchTheTutorialVideoToolStripMenuItem";
            this.watchTheTutorialVideoToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.watchTheTutorialVideoToolStripMenuItem.Text = "Watch tutorial videos...";
            this.watchTheTutorialVideoToolStripMenuItem.Click += new System.EventHandler(this.watchTheTutorialVideoToolStripMenuItem_Click);
            //
            // signupForFreeTrainingToolStripMenuItem
            //
            this.signupForFreeTrainingToolStripMenuItem.Name = "signupForFreeTrainingToolStripMenuItem";
            this.signupForFreeTrainingToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.signupForFreeTrainingToolStripMenuItem.Text = "Sign-up for free training...";
            this.signupForFreeTrainingToolStripMenuItem.Visible = false;
            this.signupForFreeTrainingToolStripMenuItem.Click += new System.EventHandler(this.signupForFreeTrainingToolStripMenuItem_Click);
            //
            // contactSupportToolStripMenuItem
            //
            this.contactSupportToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.askAQuestionToolStripMenuItem,
            this.reportABugToolStripMenuItem,
            this.requestAFeatureToolStripMenuItem});
            this.contactSupportToolStripMenuItem.Name = "contactSupportToolStripMenuItem";
            this.contactSupportToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.contactSupportToolStripMenuItem.Text = "Contact Support";
            //
            // askAQuestionToolStripMenuItem
            //
            this.askAQuestionToolStripMenuItem.Name = "askAQuestionToolStripMenuItem";
            this.askAQuestionToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.askAQuestionToolStripMenuItem.Text = "Ask a question";
            this.askAQuestionToolStripMenuItem.Click += new System.EventHandler(this.askAQuestionToolStripMenuItem_Click);
            //
            // reportABugToolStripMenuItem
            //
            this.reportABugToolStripMenuItem.Name = "reportABugToolStripMenuItem";
            this.reportABugToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.reportABugToolStripMenuItem.Text = "Report a bug";
            this.reportABugToolStripMenuItem.Click += new System.EventHandler(this.reportABugToolStripMenuItem_Click);
            //
            // requestAFeatureToolStripMenuItem
            //
            this.requestAFeatureToolStripMenuItem.Name = "requestAFeatureToolStripMenuItem";
            this.requestAFeatureToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.requestAFeatureToolStripMenuItem.Text = "Request a feature";
            this.requestAFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestAFeatureToolStripMenuItem_Click);
            //
            // checkForUpdatesToolStripMenuItem
            //
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for updates...";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            //
            // toolStripMenuItem32
            //
            this.toolStripMenuItem32.Name = "toolStripMenuItem32";
            this.toolStripMenuItem32.Size = new System.Drawing.Size(283, 6);
            //
            // aboutToolStripMenuItem
            //
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            //
            // unsubmittedTimeWarning
            //
            this.unsubmittedTimeWarning.BackColor = SystemColors.Info;
            this.unsubmittedTimeWarning.Dock = DockStyle.None;
            this.unsubmittedTimeWarning.GripStyle = ToolStripGripStyle.Hidden;
            this.unsubmittedTimeWarning.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel3,
            this.unsubmittedTimeWarningLabel,
            this.reviewUnsubmittedTime});
            this.unsubmittedTimeWarning.Location = new System.Drawing.Point(0, 24);
            this.unsubmittedTimeWarning.Name = "unsubmittedTimeWarning";
            this.unsubmittedTimeWarning.RenderMode = ToolStripRenderMode.System;
            this.unsubmittedTimeWarning.Size = new System.Drawing.Size(396, 25);
            this.unsubmittedTimeWarning.Stretch = true;
            this.unsubmittedTimeWarning.TabIndex = 3;
            //
            // toolStripLabel3
            //
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(10, 22);
            this.toolStripLabel3.Text = " ";
            //
            // unsubmittedTimeWarningLabel
            //
            this.unsubmittedTimeWarningLabel.ForeColor = SystemColors.InfoText;
            this.unsubmittedTimeWarningLabel.ImageScaling = ToolStripItemImageScaling.None;
            this.unsubmittedTimeWarningLabel.Name = "unsubmittedTimeWarningLabel";
            this.unsubmittedTimeWarningLabel.Size = new System.Drawing.Size(287, 22);
            this.unsubmittedTimeWarningLabel.Text = "Some time has not been submitted to Task Force yet.";
            //
            // reviewUnsubmittedTime
            //
            this.reviewUnsubmittedTime.Alignment = ToolStripItemAlignment.Right;
            this.reviewUnsubmittedTime.IsLink = true;
            this.reviewUnsubmittedTime.Name = "reviewUnsubmittedTime";
            this.reviewUnsubmittedTime.Size = new System.Drawing.Size(44, 22);
            this.reviewUnsubmittedTime.Text = "Review";
            this.reviewUnsubmittedTime.Click += new System.EventHandler(this.reviewUnsubmittedTime_Click);
            //
            // taskPaneInfoStrip
            //
            this.taskPaneInfoStrip.BackColor = SystemColors.Info;
            this.taskPaneInfoStrip.Dock = DockStyle.None;
            this.taskPaneInfoStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.taskPaneInfoStrip.Items.AddRange(new ToolStripItem[] {
            this.taskInfoMargin,
            this.taskInfoFocus,
            this.dismissTaskInfo});
            this.taskPaneInfoStrip.Location = new System.Drawing.Point(0, 49);
            this.taskPaneInfoStrip.Name = "taskPaneInfoStrip";
            this.taskPaneInfoStrip.RenderMode = ToolStripRenderMode.System;
            this.taskPaneInfoStrip.Size = new System.Drawing.Size(396, 25);
            this.taskPaneInfoStrip.Stretch = true;
            this.taskPaneInfoStrip.TabIndex = 2;
            //
            // taskInfoMargin
            //
            this.taskInfoMargin.Name = "taskInfoMargin";
            this.taskInfoMargin.Size = new System.Drawing.Size(10, 22);
            this.taskInfoMargin.Text = " ";
            //
            // taskInfoFocus
            //
            this.taskInfoFocus.ForeColor = SystemColors.InfoText;
            this.taskInfoFocus.ImageScaling = ToolStripItemImageScaling.None;
            this.taskInfoFocus.Name = "taskInfoFocus";
            this.taskInfoFocus.Size = new System.Drawing.Size(214, 22);
            this.taskInfoFocus.Text = "Only focused tasks are being displayed.";
            this.taskInfoFocus.Visible = false;
            //
            // dismissTaskInfo
            //
            this.dismissTaskInfo.Alignment = ToolStripItemAlignment.Right;
            this.dismissTaskInfo.IsLink = true;
            this.dismissTaskInfo.Name = "dismissTaskInfo";
            this.dismissTaskInfo.Size = new System.Drawing.Size(47, 22);
            this.dismissTaskInfo.Text = "Dismiss";
            this.dismissTaskInfo.Click += new System.EventHandler(this.dismissTaskInfo_Click);
            //
            // topToolStrip
            //
            this.topToolStrip.Dock = DockStyle.None;
            this.topToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.topToolStrip.Items.AddRange(new ToolStripItem[] {
            this.profileLabel,
            this.profile,
            this.profileConfigure,
            this.toolStripSeparator1,
            this.viewLabel,
            this.view,
            this.viewSave,
            this.toolStripSeparator3,
            this.columnsDropDown,
            this.groupDropDown});
            this.topToolStrip.Location = new System.Drawing.Point(0, 74);
            this.topToolStrip.Name = "topToolStrip";
            this.topToolStrip.Size = new System.Drawing.Size(396, 25);
            this.topToolStrip.Stretch = true;
            this.topToolStrip.TabIndex = 1;
            this.topToolStrip.Resize += new System.EventHandler(this.topToolStrip_Resize);
            //
            // profileLabel
            //
            this.profileLabel.Name = "profileLabel";
            this.profileLabel.Size = new System.Drawing.Size(44, 22);
            this.profileLabel.Text = "Profile:";
            //
            // profile
            //
            this.profile.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.profile.AutoSize = false;
            this.profile.FlatStyle = FlatStyle.System;
            this.profile.Name = "profile";
            this.profile.Size = new System.Drawing.Size(100, 23);
            this.profile.SelectedIndexChanged += new System.EventHandler(this.profile_SelectedIndexChanged);
            this.profile.Leave += new System.EventHandler(this.profile_Leave);
            this.profile.KeyUp += new KeyEventHandler(this.profile_KeyUp);
            //
            // profileConfigure
            //
            this.profileConfigure.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.profileConfigure.Image = ((Image)(resources.GetObject("profileConfigure.Image")));
            this.profileConfigure.ImageTransparentColor = Color.Magenta;
            this.profileConfigure.Name = "profileConfigure";
            this.profileConfigure.Size = new System.Drawing.Size(23, 22);
            this.profileConfigure.Text = "Configure profile";
            this.profileConfigure.Click += new System.EventHandler(this.profileConfigure_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            //
            // viewLabel
            //
            this.viewLabel.Name = "viewLabel";
            this.viewLabel.Size = new System.Drawing.Size(35, 22);
            this.viewLabel.Text = "View:";
            //
            // view
            //
            this.view.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.view.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.view.AutoSize = false;
            this.view.FlatStyle = FlatStyle.System;
            this.view.Name = "view";
            this.view.Size = new System.Drawing.Size(100, 23);
            this.view.SelectedIndexChanged += new System.EventHandler(this.view_SelectedIndexChanged);
            this.view.KeyUp += new KeyEventHandler(this.view_KeyUp);
            //
            // viewSave
            //
            this.viewSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.viewSave.Image = ((Image)(resources.GetObject("viewSave.Image")));
            this.viewSave.ImageTransparentColor = Color.Magenta;
            this.viewSave.Name = "viewSave";
            this.viewSave.Size = new System.Drawing.Size(23, 22);
            this.viewSave.Text = "Save view";
            this.viewSave.Click += new System.EventHandler(this.viewSave_Click);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            //
            // columnsDropDown
            //
            this.columnsDropDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.columnsDropDown.DropDownItems.AddRange(new ToolStripItem[] {
            this.chargeColumnToolStripMenuItem,
            this.completeColumnToolStripMenuItem,
            this.dueColumnToolStripMenuItem,
            this.nameColumnToolStripMenuItem,
            this.estimateToolStripMenuItem,
            this.notesToolStripMenuItem,
            this.rateToolStripMenuItem,
            this.timeColumnToolStripMenuItem,
            this.toolStripMenuItem8,
            this.computerAutopilotToolStripMenuItem2,
            this.processColumnToolStripMenuItem,
            this.windowColumnToolStripMenuItem,
            this.columnCVSeparator});
            this.columnsDropDown.Image = ((Image)(resources.GetObject("columnsDropDown.Image")));
            this.columnsDropDown.ImageTransparentColor = Color.Magenta;
            this.columnsDropDown.Name = "columnsDropDown";
            this.columnsDropDown.Size = new System.Drawing.Size(29, 22);
            this.columnsDropDown.Text = "Columns";
            //
            // chargeColumnToolStripMenuItem
            //
            this.chargeColumnToolStripMenuItem.Name = "chargeColumnToolStripMenuItem";
            this.chargeColumnToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.chargeColumnToolStripMenuItem.Tag = "Charge";
            this.chargeColumnToolStripMenuItem.Text = "Charge";
            this.chargeColumnToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // completeColumnToolStripMenuItem
            //
            this.completeColumnToolStripMenuItem.Name = "completeColumnToolStripMenuItem";
            this.completeColumnToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.completeColumnToolStripMenuItem.Tag = "Complete";
            this.completeColumnToolStripMenuItem.Text = "Complete";
            this.completeColumnToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // dueColumnToolStripMenuItem
            //
            this.dueColumnToolStripMenuItem.Name = "dueColumnToolStripMenuItem";
            this.dueColumnToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.dueColumnToolStripMenuItem.Tag = "Due";
            this.dueColumnToolStripMenuItem.Text = "Due";
            this.dueColumnToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // nameColumnToolStripMenuItem
            //
            this.nameColumnToolStripMenuItem.Enabled = false;
            this.nameColumnToolStripMenuItem.Name = "nameColumnToolStripMenuItem";
            this.nameColumnToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.nameColumnToolStripMenuItem.Tag = "Name";
            this.nameColumnToolStripMenuItem.Text = "Name";
            this.nameColumnToolStripMenuItem.Visible = false;
            this.nameColumnToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // estimateToolStripMenuItem
            //
            this.estimateToolStripMenuItem.Name = "estimateToolStripMenuItem";
            this.estimateToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.estimateToolStripMenuItem.Tag = "Estimate";
            this.estimateToolStripMenuItem.Text = "Estimate";
            this.estimateToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // notesToolStripMenuItem
            //
            this.notesToolStripMenuItem.Name = "notesToolStripMenuItem";
            this.notesToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.notesToolStripMenuItem.Tag = "Notes";
            this.notesToolStripMenuItem.Text = "Notes";
            this.notesToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // rateToolStripMenuItem
            //
            this.rateToolStripMenuItem.Name = "rateToolStripMenuItem";
            this.rateToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.rateToolStripMenuItem.Tag = "Rate";
            this.rateToolStripMenuItem.Text = "Rate";
            this.rateToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // timeColumnToolStripMenuItem
            //
            this.timeColumnToolStripMenuItem.Name = "timeColumnToolStripMenuItem";
            this.timeColumnToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.timeColumnToolStripMenuItem.Tag = "Time";
            this.timeColumnToolStripMenuItem.Text = "Time";
            this.timeColumnToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // toolStripMenuItem8
            //
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(186, 6);
            //
            // computerAutopilotToolStripMenuItem2
            //
            this.computerAutopilotToolStripMenuItem2.Name = "computerAutopilotToolStripMenuItem2";
            this.computerAutopilotToolStripMenuItem2.Size = new System.Drawing.Size(189, 22);
            this.computerAutopilotToolStripMenuItem2.Tag = "Computer";
            this.computerAutopilotToolStripMenuItem2.Text = "Computer (Autopilot)";
            this.computerAutopilotToolStripMenuItem2.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // processColumnToolStripMenuItem
            //
            this.processColumnToolStripMenuItem.Name = "processColumnToolStripMenuItem";
            this.processColumnToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.processColumnToolStripMenuItem.Tag = "Process";
            this.processColumnToolStripMenuItem.Text = "Process (Autopilot)";
            this.processColumnToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // windowColumnToolStripMenuItem
            //
            this.windowColumnToolStripMenuItem.Name = "windowColumnToolStripMenuItem";
            this.windowColumnToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.windowColumnToolStripMenuItem.Tag = "Window";
            this.windowColumnToolStripMenuItem.Text = "Window (Autopilot)";
            this.windowColumnToolStripMenuItem.Click += new System.EventHandler(this.columnToolStripMenuItem_Click);
            //
            // columnCVSeparator
            //
            this.columnCVSeparator.Name = "columnCVSeparator";
            this.columnCVSeparator.Size = new System.Drawing.Size(186, 6);
            //
            // groupDropDown
            //
            this.groupDropDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.groupDropDown.DropDownItems.AddRange(new ToolStripItem[] {
            this.notGroupedToolStripMenuItem,
            this.toolStripMenuItem1,
            this.completeGroupToolStripMenuItem,
            this.dueGroupToolStripMenuItem,
            this.rateGroupToolStripMenuItem,
            this.completeWhenToolStripMenuItem,
            this.dueWhenToolStripMenuItem,
            this.toolStripMenuItem9,
            this.computerAutopilotToolStripMenuItem3,
            this.processGroupToolStripMenuItem,
            this.groupCVSeparator});
            this.groupDropDown.Image = ((Image)(resources.GetObject("groupDropDown.Image")));
            this.groupDropDown.ImageTransparentColor = Color.Magenta;
            this.groupDropDown.Name = "groupDropDown";
            this.groupDropDown.Size = new System.Drawing.Size(29, 20);
            this.groupDropDown.Text = "Group tasks";
            //
            // notGroupedToolStripMenuItem
            //
            this.notGroupedToolStripMenuItem.Name = "notGroupedToolStripMenuItem";
            this.notGroupedToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.notGroupedToolStripMenuItem.Text = "Not grouped";
            this.notGroupedToolStripMenuItem.Click += new System.EventHandler(this.notGroupedToolStripMenuItem_Click);
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(186, 6);
            //
            // completeGroupToolStripMenuItem
            //
            this.completeGroupToolStripMenuItem.Name = "completeGroupToolStripMenuItem";
            this.completeGroupToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.completeGroupToolStripMenuItem.Tag = "Complete";
            this.completeGroupToolStripMenuItem.Text = "Complete";
            this.completeGroupToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // dueGroupToolStripMenuItem
            //
            this.dueGroupToolStripMenuItem.Name = "dueGroupToolStripMenuItem";
            this.dueGroupToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.dueGroupToolStripMenuItem.Tag = "Due";
            this.dueGroupToolStripMenuItem.Text = "Due";
            this.dueGroupToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // rateGroupToolStripMenuItem
            //
            this.rateGroupToolStripMenuItem.Name = "rateGroupToolStripMenuItem";
            this.rateGroupToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.rateGroupToolStripMenuItem.Tag = "Rate";
            this.rateGroupToolStripMenuItem.Text = "Rate";
            this.rateGroupToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // completeWhenToolStripMenuItem
            //
            this.completeWhenToolStripMenuItem.Name = "completeWhenToolStripMenuItem";
            this.completeWhenToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.completeWhenToolStripMenuItem.Tag = "When completed";
            this.completeWhenToolStripMenuItem.Text = "When completed";
            this.completeWhenToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // dueWhenToolStripMenuItem
            //
            this.dueWhenToolStripMenuItem.Name = "dueWhenToolStripMenuItem";
            this.dueWhenToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.dueWhenToolStripMenuItem.Tag = "When due";
            this.dueWhenToolStripMenuItem.Text = "When due";
            this.dueWhenToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // toolStripMenuItem9
            //
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(186, 6);
            //
            // computerAutopilotToolStripMenuItem3
            //
            this.computerAutopilotToolStripMenuItem3.Name = "computerAutopilotToolStripMenuItem3";
            this.computerAutopilotToolStripMenuItem3.Size = new System.Drawing.Size(189, 22);
            this.computerAutopilotToolStripMenuItem3.Tag = "Computer";
            this.computerAutopilotToolStripMenuItem3.Text = "Computer (Autopilot)";
            this.computerAutopilotToolStripMenuItem3.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // processGroupToolStripMenuItem
            //
            this.processGroupToolStripMenuItem.Name = "processGroupToolStripMenuItem";
            this.processGroupToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.processGroupToolStripMenuItem.Tag = "Process";
            this.processGroupToolStripMenuItem.Text = "Process (Autopilot)";
            this.processGroupToolStripMenuItem.Click += new System.EventHandler(this.groupToolStripMenuItem_Click);
            //
            // groupCVSeparator
            //
            this.groupCVSeparator.Name = "groupCVSeparator";
            this.groupCVSeparator.Size = new System.Drawing.Size(186, 6);
            //
            // temporalGroups
            //
            this.temporalGroups.Interval = 60000;
            this.temporalGroups.Tick += new System.EventHandler(this.temporalGroups_Tick);
            //
            // delayedTimeRefresh
            //
            this.delayedTimeRefresh.Enabled = true;
            this.delayedTimeRefresh.Interval = 1;
            this.delayedTimeRefresh.Tick += new System.EventHandler(this.delayedTimeRefresh_Tick);
            //
            // delayedTimeStatsRefresh
            //
            this.delayedTimeStatsRefresh.Interval = 1;
            this.delayedTimeStatsRefresh.Tick += new System.EventHandler(this.delayedTimeStatsRefresh_Tick);
            //
            // dragTimeContextMenu
            //
            this.dragTimeContextMenu.Items.AddRange(new ToolStripItem[] {
            this.copyTimeIntoThisTaskToolStripMenuItem,
            this.moveTimeIntoThisTaskToolStripMenuItem,
            this.toolStripMenuItem13,
            this.cancelToolStripMenuItem});
            this.dragTimeContextMenu.Name = "dragTimeContextMenu";
            this.dragTimeContextMenu.Size = new System.Drawing.Size(202, 76);
            //
            // copyTimeIntoThisTaskToolStripMenuItem
            //
            this.copyTimeIntoThisTaskToolStripMenuItem.Name = "copyTimeIntoThisTaskToolStripMenuItem";
            this.copyTimeIntoThisTaskToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.copyTimeIntoThisTaskToolStripMenuItem.Text = "Copy time into this task";
            this.copyTimeIntoThisTaskToolStripMenuItem.Click += new System.EventHandler(this.copyTimeIntoThisTaskToolStripMenuItem_Click);
            //
            // moveTimeIntoThisTaskToolStripMenuItem
            //
            this.moveTimeIntoThisTaskToolStripMenuItem.Name = "moveTimeIntoThisTaskToolStripMenuItem";
            this.moveTimeIntoThisTaskToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.moveTimeIntoThisTaskToolStripMenuItem.Text = "Move time into this task";
            this.moveTimeIntoThisTaskToolStripMenuItem.Click += new System.EventHandler(this.moveTimeIntoThisTaskToolStripMenuItem_Click);
            //
            // toolStripMenuItem13
            //
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(198, 6);
            //
            // cancelToolStripMenuItem
            //
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.cancelToolStripMenuItem.Text = "Cancel";
            //
            // taskContextMenu
            //
            this.taskContextMenu.Items.AddRange(new ToolStripItem[] {
            this.startTimingToolStripMenuItem1,
            this.createTimeToolStripMenuItem1,
            this.quicklyAddTimeToolStripMenuItem1,
            this.toolStripMenuItem14,
            this.createTaskToolStripMenuItem1,
            this.modifyTasksToolStripMenuItem1,
            this.renameTaskToolStripMenuItem1,
            this.deleteTasksToolStripMenuItem1,
            this.toolStripMenuItem15,
            this.pasteTasksFromClipboardToolStripMenuItem1,
            this.toolStripMenuItem21,
            this.focusTasksToolStripMenuItem1,
            this.calculateRateToolStripMenuItem1,
            this.reapplyAdvancedDataEntryToolStripMenuItem1,
            this.setCompleteAtLatestTimeEntryToolStripMenuItem1,
            this.toolStripMenuItem30,
            this.selectAllTasksToolStripMenuItem1,
            this.selectTasksByProfileToolStripMenuItem1,
            this.deselectAllTasksToolStripMenuItem1,
            this.toolStripMenuItem17,
            this.moveTasksToProfileToolStripMenuItem1,
            this.copyTasksToolStripMenuItem1,
            this.customFieldLaunchBar});
            this.taskContextMenu.Name = "taskContextMenu";
            this.taskContextMenu.Size = new System.Drawing.Size(245, 414);
            //
            // startTimingToolStripMenuItem1
            //
            this.startTimingToolStripMenuItem1.Name = "startTimingToolStripMenuItem1";
            this.startTimingToolStripMenuItem1.ShortcutKeyDisplayString = "";
            this.startTimingToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.startTimingToolStripMenuItem1.Text = "Start timing";
            this.startTimingToolStripMenuItem1.Click += new System.EventHandler(this.startTimingToolStripMenuItem1_Click);
            //
            // createTimeToolStripMenuItem1
            //
            this.createTimeToolStripMenuItem1.Name = "createTimeToolStripMenuItem1";
            this.createTimeToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.createTimeToolStripMenuItem1.Text = "Manually add time...";
            this.createTimeToolStripMenuItem1.Click += new System.EventHandler(this.createTimeToolStripMenuItem1_Click);
            //
            // quicklyAddTimeToolStripMenuItem1
            //
            this.quicklyAddTimeToolStripMenuItem1.Name = "quicklyAddTimeToolStripMenuItem1";
            this.quicklyAddTimeToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.quicklyAddTimeToolStripMenuItem1.Text = "Quickly add time...";
            this.quicklyAddTimeToolStripMenuItem1.Click += new System.EventHandler(this.quicklyAddTimeToolStripMenuItem1_Click);
            //
            // toolStripMenuItem14
            //
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(241, 6);
            //
            // createTaskToolStripMenuItem1
            //
            this.createTaskToolStripMenuItem1.Name = "createTaskToolStripMenuItem1";
            this.createTaskToolStripMenuItem1.ShortcutKeyDisplayString = "";
            this.createTaskToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.createTaskToolStripMenuItem1.Text = "Create task...";
            this.createTaskToolStripMenuItem1.Click += new System.EventHandler(this.createTaskToolStripMenuItem1_Click);
            //
            // modifyTasksToolStripMenuItem1
            //
            this.modifyTasksToolStripMenuItem1.Name = "modifyTasksToolStripMenuItem1";
            this.modifyTasksToolStripMenuItem1.ShortcutKeyDisplayString = "";
            this.modifyTasksToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.modifyTasksToolStripMenuItem1.Text = "Modify task...";
            this.modifyTasksToolStripMenuItem1.Click += new System.EventHandler(this.modifyTasksToolStripMenuItem1_Click);
            //
            // renameTaskToolStripMenuItem1
            //
            this.renameTaskToolStripMenuItem1.Name = "renameTaskToolStripMenuItem1";
            this.renameTaskToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.renameTaskToolStripMenuItem1.Text = "Rename task";
            this.renameTaskToolStripMenuItem1.Visible = false;
            this.renameTaskToolStripMenuItem1.Click += new System.EventHandler(this.renameTaskToolStripMenuItem1_Click);
            //
            // deleteTasksToolStripMenuItem1
            //
            this.deleteTasksToolStripMenuItem1.Name = "deleteTasksToolStripMenuItem1";
            this.deleteTasksToolStripMenuItem1.ShortcutKeyDisplayString = "";
            this.deleteTasksToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.deleteTasksToolStripMenuItem1.Text = "Delete task";
            this.deleteTasksToolStripMenuItem1.Click += new System.EventHandler(this.deleteTasksToolStripMenuItem1_Click);
            //
            // toolStripMenuItem15
            //
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(241, 6);
            //
            // pasteTasksFromClipboardToolStripMenuItem1
            //
            this.pasteTasksFromClipboardToolStripMenuItem1.Name = "pasteTasksFromClipboardToolStripMenuItem1";
            this.pasteTasksFromClipboardToolStripMenuItem1.ShortcutKeyDisplayString = "";
            this.pasteTasksFromClipboardToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.pasteTasksFromClipboardToolStripMenuItem1.Text = "Paste tasks from clipboard";
            this.pasteTasksFromClipboardToolStripMenuItem1.Click += new System.EventHandler(this.pasteTasksFromClipboardToolStripMenuItem1_Click);
            //
            // toolStripMenuItem21
            //
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(241, 6);
            //
            // focusTasksToolStripMenuItem1
            //
            this.focusTasksToolStripMenuItem1.Name = "focusTasksToolStripMenuItem1";
            this.focusTasksToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.focusTasksToolStripMenuItem1.Text = "Focus tasks";
            this.focusTasksToolStripMenuItem1.Click += new System.EventHandler(this.focusTasksToolStripMenuItem1_Click);
            //
            // calculateRateToolStripMenuItem1
            //
            this.calculateRateToolStripMenuItem1.Name = "calculateRateToolStripMenuItem1";
            this.calculateRateToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.calculateRateToolStripMenuItem1.Text = "Calculate rate...";
            this.calculateRateToolStripMenuItem1.Click += new System.EventHandler(this.calculateRateToolStripMenuItem1_Click);
            //
            // reapplyAdvancedDataEntryToolStripMenuItem1
            //
            this.reapplyAdvancedDataEntryToolStripMenuItem1.Name = "reapplyAdvancedDataEntryToolStripMenuItem1";
            this.reapplyAdvancedDataEntryToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.reapplyAdvancedDataEntryToolStripMenuItem1.Text = "Reapply advanced data entry";
            this.reapplyAdvancedDataEntryToolStripMenuItem1.Click += new System.EventHandler(this.reapplyAdvancedDataEntryToolStripMenuItem1_Click);
            //
            // setCompleteAtLatestTimeEntryToolStripMenuItem1
            //
            this.setCompleteAtLatestTimeEntryToolStripMenuItem1.Name = "setCompleteAtLatestTimeEntryToolStripMenuItem1";
            this.setCompleteAtLatestTimeEntryToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.setCompleteAtLatestTimeEntryToolStripMenuItem1.Text = "Set complete at latest time entry";
            this.setCompleteAtLatestTimeEntryToolStripMenuItem1.Click += new System.EventHandler(this.setCompleteAtLatestTimeEntryToolStripMenuItem1_Click);
            //
            // toolStripMenuItem30
            //
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            this.toolStripMenuItem30.Size = new System.Drawing.Size(241, 6);
            //
            // selectAllTasksToolStripMenuItem1
            //
            this.selectAllTasksToolStripMenuItem1.Name = "selectAllTasksToolStripMenuItem1";
            this.selectAllTasksToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.selectAllTasksToolStripMenuItem1.Text = "Select all tasks";
            this.selectAllTasksToolStripMenuItem1.Click += new System.EventHandler(this.selectAllTasksToolStripMenuItem1_Click);
            //
            // selectTasksByProfileToolStripMenuItem1
            //
            this.selectTasksByProfileToolStripMenuItem1.Name = "selectTasksByProfileToolStripMenuItem1";
            this.selectTasksByProfileToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.selectTasksByProfileToolStripMenuItem1.Text = "Select tasks by profile...";
            this.selectTasksByProfileToolStripMenuItem1.Click += new System.EventHandler(this.selectTasksByProfileToolStripMenuItem1_Click);
            //
            // deselectAllTasksToolStripMenuItem1
            //
            this.deselectAllTasksToolStripMenuItem1.Name = "deselectAllTasksToolStripMenuItem1";
            this.deselectAllTasksToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.deselectAllTasksToolStripMenuItem1.Text = "Deselect all tasks";
            this.deselectAllTasksToolStripMenuItem1.Click += new System.EventHandler(this.deselectAllTasksToolStripMenuItem1_Click);
            //
            // toolStripMenuItem17
            //
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(241, 6);
            //
            // moveTasksToProfileToolStripMenuItem1
            //
            this.moveTasksToProfileToolStripMenuItem1.Name = "moveTasksToProfileToolStripMenuItem1";
            this.moveTasksToProfileToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.moveTasksToProfileToolStripMenuItem1.Text = "Move task to profile";
            //
            // copyTasksToolStripMenuItem1
            //
            this.copyTasksToolStripMenuItem1.Name = "copyTasksToolStripMenuItem1";
            this.copyTasksToolStripMenuItem1.Size = new System.Drawing.Size(244, 22);
            this.copyTasksToolStripMenuItem1.Text = "Copy tasks...";
            this.copyTasksToolStripMenuItem1.Click += new System.EventHandler(this.copyTasksToolStripMenuItem1_Click);
            //
            // customFieldLaunchBar
            //
            this.customFieldLaunchBar.Name = "customFieldLaunchBar";
            this.customFieldLaunchBar.Size = new System.Drawing.Size(241, 6);
            this.customFieldLaunchBar.Visible = false;
            //
            // timeContextMenu
            //
            this.timeContextMenu.Items.AddRange(new ToolStripItem[] {
            this.modifyTimeToolStripMenuItem1,
            this.deleteTimeToolStripMenuItem1,
            this.toolStripMenuItem23,
            this.selectAllTimeToolStripMenuItem1,
            this.toolStripMenuItem18,
            this.selectTaskToolStripMenuItem,
            this.mergeTimeToolStripMenuItem1,
            this.moveTimeToolStripMenuItem1});
            this.timeContextMenu.Name = "timeContextMenu";
            this.timeContextMenu.Size = new System.Drawing.Size(202, 148);
            //
            // modifyTimeToolStripMenuItem1
            //
            this.modifyTimeToolStripMenuItem1.Name = "modifyTimeToolStripMenuItem1";
            this.modifyTimeToolStripMenuItem1.Size = new System.Drawing.Size(201, 22);
            this.modifyTimeToolStripMenuItem1.Text = "Modify time";
            this.modifyTimeToolStripMenuItem1.Click += new System.EventHandler(this.modifyTimeToolStripMenuItem1_Click);
            //
            // deleteTimeToolStripMenuItem1
            //
            this.deleteTimeToolStripMenuItem1.Name = "deleteTimeToolStripMenuItem1";
            this.deleteTimeToolStripMenuItem1.Size = new System.Drawing.Size(201, 22);
            this.deleteTimeToolStripMenuItem1.Text = "Delete time";
            this.deleteTimeToolStripMenuItem1.Click += new System.EventHandler(this.deleteTimeToolStripMenuItem1_Click);
            //
            // toolStripMenuItem23
            //
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(198, 6);
            //
            // selectAllTimeToolStripMenuItem1
            //
            this.selectAllTimeToolStripMenuItem1.Name = "selectAllTimeToolStripMenuItem1";
            this.selectAllTimeToolStripMenuItem1.Size = new System.Drawing.Size(201, 22);
            this.selectAllTimeToolStripMenuItem1.Text = "Select all time";
            this.selectAllTimeToolStripMenuItem1.Click += new System.EventHandler(this.selectAllTimeToolStripMenuItem1_Click);
            //
            // toolStripMenuItem18
            //
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(198, 6);
            //
            // selectTaskToolStripMenuItem
            //
            this.selectTaskToolStripMenuItem.Name = "selectTaskToolStripMenuItem";
            this.selectTaskToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.selectTaskToolStripMenuItem.Text = "Select tasks for this time";
            this.selectTaskToolStripMenuItem.Click += new System.EventHandler(this.selectTaskToolStripMenuItem_Click);
            //
            // mergeTimeToolStripMenuItem1
            //
            this.mergeTimeToolStripMenuItem1.Name = "mergeTimeToolStripMenuItem1";
            this.mergeTimeToolStripMenuItem1.Size = new System.Drawing.Size(201, 22);
            this.mergeTimeToolStripMenuItem1.Text = "Merge time";
            this.mergeTimeToolStripMenuItem1.Click += new System.EventHandler(this.mergeTimeToolStripMenuItem1_Click);
            //
            // moveTimeToolStripMenuItem1
            //
            this.moveTimeToolStripMenuItem1.Name = "moveTimeToolStripMenuItem1";
            this.moveTimeToolStripMenuItem1.Size = new System.Drawing.Size(201, 22);
            this.moveTimeToolStripMenuItem1.Text = "Move time";
            this.moveTimeToolStripMenuItem1.Click += new System.EventHandler(this.moveTimeToolStripMenuItem1_Click);
            //
            // exportXmlFileDialog
            //
            this.exportXmlFileDialog.Filter = "XML File|*.xml";
            this.exportXmlFileDialog.Title = "Export XML";
            //
            // upgradeToGrindstone3ToolStripMenuItem
            //
            this.upgradeToGrindstone3ToolStripMenuItem.Name = "upgradeToGrindstone3ToolStripMenuItem";
            this.upgradeToGrindstone3ToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.upgradeToGrindstone3ToolStripMenuItem.Text = "Upgrade to Grindstone 3";
            this.upgradeToGrindstone3ToolStripMenuItem.Click += new System.EventHandler(this.upgradeToGrindstone3ToolStripMenuItem_Click);
            //
            // TaskList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(396, 605);
            this.Controls.Add(this.toolStripContainer);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "TaskList";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Task List";
            this.Activated += new System.EventHandler(this.TaskList_Activated);
            this.FormClosing += new FormClosingEventHandler(this.TaskList_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.TaskList_FormClosed);
            this.Load += new System.EventHandler(this.TaskList_Load);
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.timeTotalStrip.ResumeLayout(false);
            this.timeTotalStrip.PerformLayout();
            this.bottomToolStrip.ResumeLayout(false);
            this.bottomToolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.middleToolStrip.ResumeLayout(false);
            this.middleToolStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.unsubmittedTimeWarning.ResumeLayout(false);
            this.unsubmittedTimeWarning.PerformLayout();
            this.taskPaneInfoStrip.ResumeLayout(false);
            this.taskPaneInfoStrip.PerformLayout();
            this.topToolStrip.ResumeLayout(false);
            this.topToolStrip.PerformLayout();
            this.dragTimeContextMenu.ResumeLayout(false);
            this.taskContextMenu.ResumeLayout(false);
            this.timeContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
