/*
 * Declares the fields of the TaskList form, a Windows Forms window split across partial class
 * files. A few fields hold drag, click and update state. The rest hold references to the form's
 * menus, tool strips, list views, timers, image lists and dialogs. No methods appear here, so
 * every field keeps its initializer or language default (null, false, zero) until another part of
 * the class assigns it.
 */
using Microsoft.Win32;
using PieChart;
using System.ComponentModel;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace Quasavex
{
    public partial class TaskList : Form
    {
        /// <summary>
        /// Holds one cell of a ListViewItem rather than a whole row; like every reference field
        /// without an initializer here, it is null until assigned.
        /// </summary>
        ListViewItem.ListViewSubItem ClickableSubItem;
        /// <summary>
        /// Declared separately from ClickableSubItem, so the row and the cell are two independent
        /// references; nothing here keeps them in step.
        /// </summary>
        ListViewItem ClickableSubItemParent;
        /// <summary>
        /// The initializer only restates the default for bool, so the form starts with this flag
        /// cleared.
        /// </summary>
        bool ContextDrop = false;
        /// <summary>
        /// Typed as object, so it can hold any value; code that reads it has to check or cast the
        /// type before use.
        /// </summary>
        object DragContext = null;
        /// <summary>
        /// Starts null, so code reading it must handle the case where no item has been stored yet.
        /// </summary>
        ListViewItem DropTarget = null;
        /// <summary>
        /// Starts as an empty string rather than null, so it can be compared or read before its
        /// first assignment without a null check.
        /// </summary>
        string LastGroupsMade = "";
        /// <summary>
        /// Static, unlike every other field in the class, so one value is shared by all TaskList
        /// instances in the process rather than kept per window.
        /// </summary>
        static bool Resetting = false;
        /// <summary>
        /// Two int fields share one declaration line; both start at zero by default.
        /// </summary>
        int StaticTaskMenuItemCount; int StaticProfileMenuItemCount;
        /// <summary>
        /// The explicit zero matches the int default, so the level starts at zero.
        /// </summary>
        int TaskListUpdateLevel = 0;
        /// <summary>
        /// A ToolStripControlHost wraps an ordinary Control so it can sit inside a ToolStrip; the
        /// wrapped control is reached through its Control property. TimeListUpdateLevel shares this
        /// line and starts at zero, like TaskListUpdateLevel.
        /// </summary>
        ToolStripControlHost timeFromHost; int TimeListUpdateLevel = 0;
        /// <summary>
        /// A second control host, separate from timeFromHost, so two wrapped controls can sit in
        /// tool strips at once.
        /// </summary>
        ToolStripControlHost timeToHost;

        /// <summary>
        /// An IContainer from System.ComponentModel; components added to it are disposed together
        /// when the container is disposed.
        /// </summary>
        IContainer components;
        /// <summary>
        /// A ToolStripContainer gives panels along the form's edges where tool strips and menu
        /// strips can be docked, plus a central content panel.
        /// </summary>
        ToolStripContainer toolStripContainer;
        MenuStrip menuStrip;
        ToolStripMenuItem fileToolStripMenuItem;
        ToolStripMenuItem closeTaskListToolStripMenuItem;
        ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// A SplitContainer has two panels divided by a movable splitter.
        /// </summary>
        SplitContainer splitContainer;
        /// <summary>
        /// taskListView and timeListView share the ModifiedListView type, so any behaviour of that
        /// type applies to both lists alike.
        /// </summary>
        ModifiedListView taskListView;
        ModifiedListView timeListView;
        ColumnHeader timeListViewTask;
        ColumnHeader timeListViewStart;
        ColumnHeader timeListViewLength;
        ToolStripMenuItem helpToolStripMenuItem;
        ToolStripMenuItem aboutToolStripMenuItem;
        ToolStripMenuItem tasksToolStripMenuItem;
        ToolStripMenuItem createTaskToolStripMenuItem;
        ToolStripMenuItem modifyTasksToolStripMenuItem;
        ToolStripMenuItem deleteTasksToolStripMenuItem;
        ToolStrip topToolStrip;
        ToolStripLabel profileLabel;
        /// <summary>
        /// A ToolStripComboBox embeds a combo box in a tool strip; the profile and view fields both
        /// use this type.
        /// </summary>
        ToolStripComboBox profile;
        ToolStripButton profileConfigure;
        ToolStripSeparator toolStripSeparator1;
        ToolStripLabel viewLabel;
        ToolStripComboBox view;
        ToolStripButton viewSave;
        ToolStrip middleToolStrip;
        ToolStripButton taskCreate;
        ToolStripButton taskModify;
        ToolStripButton taskDelete;
        ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// search and taskName are both ToolStripTextBox fields, so each is a text box hosted
        /// directly in a tool strip.
        /// </summary>
        ToolStripTextBox search;
        ToolStripButton searchClear;
        ToolStripTextBox taskName;
        ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// A ToolStripDropDownButton opens its drop-down items when clicked and has no separate
        /// action of its own.
        /// </summary>
        ToolStripDropDownButton columnsDropDown;
        ToolStripMenuItem viewToolStripMenuItem;
        ToolStripMenuItem profileToolStripMenuItem;
        ToolStripMenuItem createNewProfileToolStripMenuItem;
        ToolStripMenuItem configureProfileToolStripMenuItem;
        ToolStripMenuItem deleteProfileToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem2;
        ToolStripDropDownButton groupDropDown;
        ToolStripMenuItem dueColumnToolStripMenuItem;
        ToolStripMenuItem timeColumnToolStripMenuItem;
        ToolStripMenuItem nameColumnToolStripMenuItem;
        ToolStripMenuItem dueGroupToolStripMenuItem;
        ToolStripMenuItem notGroupedToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem1;
        ToolStripMenuItem completeColumnToolStripMenuItem;
        ToolStripMenuItem completeGroupToolStripMenuItem;
        /// <summary>
        /// Qualified with System.Windows.Forms because System.Threading is also imported and
        /// defines its own Timer, so a bare Timer name would be ambiguous. This timer raises Tick
        /// on the UI thread, so its handlers can touch controls directly.
        /// </summary>
        System.Windows.Forms.Timer temporalGroups;
        ToolStripMenuItem timeToolStripMenuItem;
        ToolStripMenuItem reportsToolStripMenuItem;
        ToolStripMenuItem saveViewToolStripMenuItem;
        ToolStripMenuItem deleteViewToolStripMenuItem;
        ToolStripSeparator viewMenuSeparator;
        ToolStripMenuItem completeWhenToolStripMenuItem;
        ToolStripMenuItem dueWhenToolStripMenuItem;
        ToolStripSeparator columnCVSeparator;
        ToolStripSeparator groupCVSeparator;
        ToolStrip bottomToolStrip;
        ToolStripSeparator toolStripSeparator4;
        ToolStripButton timeShow;
        ToolStripButton timingStart;
        ToolStripButton timingStop;
        ToolStripSeparator toolStripSeparator5;
        ToolStripButton timeCreate;
        ToolStripButton timeModify;
        ToolStripButton timeDelete;
        ToolStripMenuItem startTimingToolStripMenuItem;
        ToolStripMenuItem startTimingAndHideToolStripMenuItem;
        ToolStripMenuItem stopTimingToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem3;
        ToolStripMenuItem createTimeToolStripMenuItem;
        ToolStripMenuItem modifyTimeToolStripMenuItem;
        ToolStripMenuItem deleteTimeToolStripMenuItem;
        ToolStripLabel toolStripLabel1;
        ToolStripLabel toolStripLabel2;
        ToolStripButton timeTasks;
        ToolStripSeparator toolStripMenuItem4;
        ToolStripMenuItem timeTodayToolStripMenuItem;
        ToolStripMenuItem timeForSelectedTasksToolStripMenuItem;
        ToolStripMenuItem optionsToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem5;
        ToolStrip timeTotalStrip;
        ToolStripLabel valueTotal;
        /// <summary>
        /// Qualified for the same reason as temporalGroups; the form declares three Windows Forms
        /// timers in all, each with its own interval and Tick handler.
        /// </summary>
        System.Windows.Forms.Timer delayedTimeRefresh;
        System.Windows.Forms.Timer delayedTimeStatsRefresh;
        ToolStripMenuItem chargeColumnToolStripMenuItem;
        ToolStripMenuItem customFieldsToolStripMenuItem;
        ToolStripMenuItem ratesToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem6;
        ToolStripButton autoPilot;
        ToolStripMenuItem autoPilotToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem7;
        ToolStripMenuItem processColumnToolStripMenuItem;
        ToolStripMenuItem windowColumnToolStripMenuItem;
        ToolStripMenuItem processGroupToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem8;
        ToolStripSeparator toolStripMenuItem9;
        ToolStripSeparator toolStripMenuItem10;
        ToolStripMenuItem pasteTasksFromClipboardToolStripMenuItem;
        ToolStripMenuItem showStopwatchWhileTimingToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem11;
        ToolStripMenuItem keepTaskListOnTopOfOtherWindowsToolStripMenuItem;
        /// <summary>
        /// A ContextMenuStrip is shown only when assigned to a control's ContextMenuStrip property
        /// or opened explicitly with Show.
        /// </summary>
        ContextMenuStrip dragTimeContextMenu;
        ToolStripMenuItem copyTimeIntoThisTaskToolStripMenuItem;
        ToolStripMenuItem moveTimeIntoThisTaskToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem13;
        ToolStripMenuItem cancelToolStripMenuItem;
        /// <summary>
        /// A second context menu, kept apart from dragTimeContextMenu and the main menuStrip, so
        /// its items are separate objects with their own handlers.
        /// </summary>
        ContextMenuStrip taskContextMenu;
        ToolStripMenuItem startTimingToolStripMenuItem1;
        ToolStripMenuItem createTimeToolStripMenuItem1;
        ToolStripSeparator toolStripMenuItem14;
        ToolStripMenuItem pasteTasksFromClipboardToolStripMenuItem1;
        ToolStripSeparator toolStripMenuItem15;
        ToolStripMenuItem createTaskToolStripMenuItem1;
        ToolStripMenuItem modifyTasksToolStripMenuItem1;
        ToolStripMenuItem deleteTasksToolStripMenuItem1;
        /// <summary>
        /// A third context menu, separate from taskContextMenu even where item names match.
        /// </summary>
        ContextMenuStrip timeContextMenu;
        ToolStripMenuItem modifyTimeToolStripMenuItem1;
        ToolStripMenuItem deleteTimeToolStripMenuItem1;
        ToolStripMenuItem renameTaskToolStripMenuItem;
        ToolStripMenuItem renameTaskToolStripMenuItem1;
        /// <summary>
        /// smallImageList and extendedImageList are two distinct ImageList fields; a list view
        /// shows images by index or key from whichever list is assigned to it.
        /// </summary>
        ImageList smallImageList;
        ToolStripMenuItem contactSupportToolStripMenuItem;
        ToolStripMenuItem askAQuestionToolStripMenuItem;
        ToolStripMenuItem reportABugToolStripMenuItem;
        ToolStripMenuItem requestAFeatureToolStripMenuItem;
        ToolStripMenuItem showStopwatchToolStripMenuItem;
        ToolStripMenuItem timesheetToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem12;
        ToolStripMenuItem moveTasksToProfileToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem17;
        ToolStripMenuItem moveTasksToProfileToolStripMenuItem1;
        ToolStripMenuItem breakdownToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem18;
        ToolStripMenuItem selectTaskToolStripMenuItem;
        ToolStripMenuItem estimateToolStripMenuItem;
        ToolStripMenuItem invoiceToolStripMenuItem;
        ToolStripMenuItem exportXMLToolStripMenuItem;
        /// <summary>
        /// A SaveFileDialog only lets the user choose a path; it writes nothing itself, so the
        /// caller must check the DialogResult and then write to FileName.
        /// </summary>
        SaveFileDialog exportXmlFileDialog;
        ToolStripSeparator toolStripMenuItem19;
        ToolStripMenuItem showEggTimerToolStripMenuItem;
        ToolStripSeparator customFieldLaunchBar;
        ToolStripMenuItem selectAllTasksToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem20;
        ToolStripMenuItem selectAllTasksToolStripMenuItem1;
        ToolStripSeparator toolStripMenuItem21;
        ToolStripSeparator toolStripMenuItem22;
        ToolStripMenuItem selectAllTimeToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem23;
        ToolStripMenuItem selectAllTimeToolStripMenuItem1;
        ToolStripMenuItem columnsToolStripMenuItem;
        ToolStripMenuItem groupTasksToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem24;
        ToolStripMenuItem chargeToolStripMenuItem;
        ToolStripMenuItem completeToolStripMenuItem;
        ToolStripMenuItem dueToolStripMenuItem;
        ToolStripMenuItem estimateToolStripMenuItem1;
        ToolStripMenuItem nameToolStripMenuItem;
        ToolStripMenuItem timeToolStripMenuItem1;
        ToolStripSeparator toolStripMenuItem26;
        ToolStripMenuItem processAutoPilotToolStripMenuItem;
        ToolStripMenuItem windowAutopilotToolStripMenuItem;
        ToolStripMenuItem notGroupedToolStripMenuItem1;
        ToolStripSeparator toolStripMenuItem25;
        ToolStripMenuItem completeToolStripMenuItem1;
        ToolStripMenuItem dueToolStripMenuItem1;
        ToolStripMenuItem whenCompletedToolStripMenuItem;
        ToolStripMenuItem whenDueToolStripMenuItem;
        ToolStripSeparator columnMenuCVSeparator;
        ToolStripSeparator toolStripMenuItem27;
        ToolStripMenuItem processAutopilotToolStripMenuItem1;
        ToolStripSeparator groupMenuCVSeparator;
        ToolStripMenuItem contentsToolStripMenuItem;
        ToolStripMenuItem searchToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem28;
        ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        ToolStripMenuItem valdenoBlogToolStripMenuItem;
        ToolStripMenuItem deselectAllTasksToolStripMenuItem;
        ToolStripMenuItem deselectAllTasksToolStripMenuItem1;
        ToolStripMenuItem tellAFriendAboutGrindstoneToolStripMenuItem;
        /// <summary>
        /// One of six fields of type ToolStrip in this class, each its own strip whose items and
        /// visibility are set independently.
        /// </summary>
        ToolStrip taskPaneInfoStrip;
        ToolStripLabel taskInfoFocus;
        /// <summary>
        /// A ToolStripLabel, not a button; labels still raise Click and can be drawn as links
        /// through IsLink.
        /// </summary>
        ToolStripLabel dismissTaskInfo;
        ToolStripLabel taskInfoMargin;
        ToolStripMenuItem focusTasksToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem29;
        ToolStripMenuItem focusTasksToolStripMenuItem1;
        ToolStripSeparator toolStripMenuItem30;
        ToolStripMenuItem valdenoForumsToolStripMenuItem;
        ToolStripMenuItem grindstoneOlympicsToolStripMenuItem;
        ToolStripMenuItem selectTasksForSelectedTimeToolStripMenuItem;
        ToolStripMenuItem summaryToolStripMenuItem;
        ToolStripMenuItem selectTasksByProfileToolStripMenuItem;
        ToolStripMenuItem selectTasksByProfileToolStripMenuItem1;
        /// <summary>
        /// A drop-down button, so clicking anywhere on it opens its items instead of running one
        /// default action.
        /// </summary>
        ToolStripDropDownButton timeTotal;
        ToolStripMenuItem basedOnEstimatesToolStripMenuItem;
        ToolStripMenuItem basedOnActualTimeToolStripMenuItem;
        ToolStripMenuItem quicklyAddTimeToolStripMenuItem;
        ToolStripMenuItem quicklyAddTimeToolStripMenuItem1;
        ToolStripMenuItem signupForFreeTrainingToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem31;
        ToolStripSeparator toolStripMenuItem32;
        /// <summary>
        /// A ToolStripSplitButton raises ButtonClick for its main part and opens its drop-down from
        /// the arrow, so the two parts can lead to different actions.
        /// </summary>
        ToolStripSplitButton eggTimerShow;
        ToolStripMenuItem startEggTimerPresetToolStripMenuItem;
        ToolStripMenuItem copyTasksToolStripMenuItem;
        ToolStripMenuItem copyTasksToolStripMenuItem1;
        ImageList extendedImageList;
        ToolStripMenuItem timePreviewNotesToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem33;
        ToolStripMenuItem notesToolStripMenuItem;
        ToolStripMenuItem notesToolStripMenuItem1;
        ToolStripMenuItem travelWizardToolStripMenuItem;
        ToolStripMenuItem setUpGrindstoneToRunFromARemovableDriveToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem34;
        ToolStripMenuItem transferConfigurationOnThisComputerToRemovableDriveToolStripMenuItem;
        ToolStripMenuItem transferConfigurationOnRemovableDriveToThisComputerToolStripMenuItem;
        ToolStripMenuItem computerAutopilotToolStripMenuItem;
        ToolStripMenuItem computerAutopilotToolStripMenuItem1;
        ToolStripMenuItem computerAutopilotToolStripMenuItem2;
        ToolStripMenuItem computerAutopilotToolStripMenuItem3;
        /// <summary>
        /// Also a split button, so its main click and its drop-down items are handled apart, as
        /// with eggTimerShow.
        /// </summary>
        ToolStripSplitButton timeToday;
        ToolStripMenuItem todayToolStripMenuItem1;
        ToolStripMenuItem todayToolStripMenuItem;
        ToolStripMenuItem thisWeekToolStripMenuItem;
        ToolStripMenuItem thisMonthToolStripMenuItem;
        ToolStripMenuItem thisYearToolStripMenuItem;
        ToolStripMenuItem thisWeekToolStripMenuItem1;
        ToolStripMenuItem thisMonthToolStripMenuItem1;
        ToolStripMenuItem thisYearToolStripMenuItem1;
        ToolStripMenuItem moveTimeToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem16;
        ToolStripMenuItem moveTimeToolStripMenuItem1;
        ToolStripMenuItem lastWeekToolStripMenuItem;
        ToolStripMenuItem lastWeekToolStripMenuItem1;
        ToolStripMenuItem calculateRateToolStripMenuItem;
        ToolStripMenuItem calculateRateToolStripMenuItem1;
        ToolStripMenuItem taskForceToolStripMenuItem;
        ToolStripMenuItem setupParingToolStripMenuItem;
        ToolStripMenuItem getUpdatesNowToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem35;
        ToolStripMenuItem sendChangesToTaskForceNowToolStripMenuItem;
        ToolStripMenuItem submitNewItemsToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem36;
        ToolStripMenuItem getUpdatesAndSendChangesNowToolStripMenuItem;
        /// <summary>
        /// A separate ToolStrip holding its own labels, so it can be shown or hidden without
        /// affecting the other strips.
        /// </summary>
        ToolStrip unsubmittedTimeWarning;
        ToolStripLabel toolStripLabel3;
        ToolStripLabel unsubmittedTimeWarningLabel;
        /// <summary>
        /// Another ToolStripLabel within unsubmittedTimeWarning; any reaction to it needs its own
        /// Click handler.
        /// </summary>
        ToolStripLabel reviewUnsubmittedTime;
        ToolStripMenuItem gapDetectorToolStripMenuItem;
        ToolStripMenuItem watchTheTutorialVideoToolStripMenuItem;
        ToolStripMenuItem openTaskForceInWebBrowserToolStripMenuItem;
        ToolStripMenuItem usingGrindstoneInATeamEnvironmentToolStripMenuItem;
        ToolStripMenuItem rateToolStripMenuItem;
        ToolStripMenuItem rateGroupToolStripMenuItem;
        ToolStripMenuItem rateToolStripMenuItem1;
        ToolStripMenuItem rateGroupToolStripMenuItem1;
        ToolStripMenuItem presentationModeToolStripMenuItem;
        ToolStripMenuItem recentlyTimedTasksToolStripMenuItem;
        ToolStripMenuItem setCompleteAtLatestTimeEntryToolStripMenuItem;
        ToolStripMenuItem setCompleteAtLatestTimeEntryToolStripMenuItem1;
        ToolStripMenuItem mergeTimeToolStripMenuItem;
        ToolStripMenuItem mergeTimeToolStripMenuItem1;
        ToolStripMenuItem reapplyAdvancedDataEntryToolStripMenuItem;
        ToolStripMenuItem reapplyAdvancedDataEntryToolStripMenuItem1;
        ToolStripMenuItem lastMonthToolStripMenuItem1;
        ToolStripMenuItem lastMonthToolStripMenuItem;
        ToolStripMenuItem printToolStripMenuItem;
        ToolStripMenuItem upgradeToGrindstone3ToolStripMenuItem;
    }
}
