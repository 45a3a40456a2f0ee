namespace Quasavex
{
    /// <summary>
    /// How prominent a notification is; Notification picks its colours from this.
    /// </summary>
    public enum NotificationType { Normal, Info, Warning, High, Error }

    /// <summary>
    /// Which task total the Task List footer shows for a profile.
    /// </summary>
    public enum TimeTotalField { None, ActualTime, Estimate }

    /// <summary>
    /// The order follows the Options dialog's mouse click combo boxes, which store the index.
    /// </summary>
    public enum TaskMouseClickBehavior { Nothing, DisplayTaskContextMenu, ModifyTask, RenameTask, StartTiming, StartTimingAndHide }

    /// <summary>
    /// The time ranges offered by the Task List's time menu; Default is the Options dialog's
    /// time pane setting.
    /// </summary>
    public enum SetTimeRange { Default, Today, ThisWeek, LastWeek, ThisMonth, LastMonth, ThisYear }

    /// <summary>
    /// The order follows the Options dialog's stopwatch time display combo box.
    /// </summary>
    public enum StopwatchTimeDisplayMode { None, CurrentTime, AllTimeToday, AllTime, AllTimeAllTasksToday, CountdownTaskEstimate, CountdownWorkaholic }

    /// <summary>
    /// Which proxy the web services use: none, the one given in the options, or automatic
    /// discovery.
    /// </summary>
    public enum ProxyMode { None, Specific, WPAD }

    public enum ProxyServerCredentialSource { None, Default, Specific }

    /// <summary>
    /// The order follows the Options dialog's time pane units combo box.
    /// </summary>
    public enum TimeUnit { Days, Weeks, Months }

    /// <summary>
    /// How a custom value can be opened from the task context menu.
    /// </summary>
    public enum LaunchFormat { None, URL, Email, Directory, File }

    /// <summary>
    /// The order follows the Extended Timesheet's rounding combo box.
    /// </summary>
    public enum TimesheetExRounding { HoursToHundredths, HoursToTenths, QuarterHourBlocks, TenthHourBlocks, WholeMinutes }

    /// <summary>
    /// The order follows the Options dialog's note prompt combo box.
    /// </summary>
    public enum NotePrompt { Never, Start, Stop, StartAndStop }
}
