using System;
using System.Collections.Generic;
using System.Linq;

namespace Quasavex
{
    /// <summary>
    /// Tells the user which tasks are coming due and which have reached their estimate.
    /// </summary>
    public static class TaskAlerts
    {
        public delegate void ShowDialogInvoker(List<Task> dueTasks, List<Task> estimateTasks);

        /// <summary>
        /// Shows one notification for the due tasks and one for the tasks at their estimate. Call
        /// on the UI thread.
        /// </summary>
        public static void ShowDialog(List<Task> dueTasks, List<Task> estimateTasks)
        {
            if (dueTasks.Count > 0)
                Notification.ShowNotification("Task Alert: Due Dates", "Due soon or overdue: " + string.Join(", ", dueTasks.Select(t => t.Name.Trim() + " (due " + t.Due.Value.ToString("g") + ")").ToArray()), NotificationType.Warning, null, "Show Task List", new Action(Core.ShowTaskList));
            if (estimateTasks.Count > 0)
                Notification.ShowNotification("Task Alert: Estimates", "Timed close to or past the estimate: " + string.Join(", ", estimateTasks.Select(t => t.Name.Trim()).ToArray()), NotificationType.Warning, null, "Show Task List", new Action(Core.ShowTaskList));
        }
    }
}
