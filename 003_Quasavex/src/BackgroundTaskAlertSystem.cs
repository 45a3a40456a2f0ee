using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Provides methods for regular notification of active tasks that are not yet timed out
    /// </summary>
    public class BackgroundTaskAlertSystem : BackgroundOperation
    {
        /// <summary>
        /// Calibrates the TaskAlertSystem thread and restarts based on new configuration options
        /// </summary>
        public void Calibrate()
        {
            if (Active) {
                Deactivate();
            }
            if (Core.Config.TaskAlertDue || Core.Config.TaskAlertEstimate) {
                if (!Active) {
                    Activate(60000);
                }
            }
        }

        /// <summary>
        /// Alerts the user in regare to all active tasks that are not yet timed out
        /// </summary>
        public override void Trigger() {
            List<Task> tasks = new List<Task>();
            foreach (Profile p in Core.Config.Profiles) {
                tasks.AddRange(p.Tasks.Where(t => !t.Complete.HasValue)); // gets a list of all active tasks in a variable
            }

            List<Task> alertDueTasks = new List<Task>();
            List<Task> alertEstimateTasks = new List<Task>();

            if (Core.Config.TaskAlertDue) { // alert setting: 'Due'
                // Clear the flag when the due date has been removed or pushed back past the
                // threshold, so the task can alert again later.
                foreach (Task t in tasks.Where(t => (t.DueAlerted && (t.Due == null || DateTime.Now.Add(Core.Config.TaskAlertDueThreshold) <= t.Due.Value)))) {
                    t.DueAlerted = false; // restore 'DueAlerted' flag to 'false' for revived or extended tasks
                }
                // For example, with a 30-minute threshold, a task due in 20 minutes is picked up
                // here, as is one already overdue.
                alertDueTasks.AddRange(tasks.Where(t => !t.DueAlerted && t.Due != null && DateTime.Now.Add(Core.Config.TaskAlertDueThreshold) > t.Due.Value)); // find all tasks that are due within the user-defined threshold value
            }
            if (Core.Config.TaskAlertEstimate) { // alert setting: 'Estimate'
                // A ratio below the threshold means the estimate was raised or the logged time
                // dropped, so the task is re-armed.
                foreach (Task t in tasks.Where(t => t.EstimateAlerted && (t.Estimate == null || t.Time.Sum().TotalMinutes / t.Estimate.Value.TotalMinutes < Core.Config.TaskAlertEstimateThreshold))) {
                    t.EstimateAlerted = false; // restore to 'EstimateAlerted' to false for revived or extended tasks
                }
                // The threshold is a fraction of the estimate; for example, 0.9 with a 60-minute
                // estimate fires at 54 minutes logged.
                alertEstimateTasks.AddRange(tasks.Where(t => !t.EstimateAlerted && t.Estimate != null && t.Time.Sum().TotalMinutes / t.Estimate.Value.TotalMinutes >= Core.Config.TaskAlertEstimateThreshold)); // find all tasks that have reached the user estimate threshold
            }

            // Flags are set before the dialog is shown, so each task alerts once until it is
            // re-armed.
            foreach (Task t in alertDueTasks) {
                t.DueAlerted = true;
            }
            foreach (Task t in alertEstimateTasks) {
                t.EstimateAlerted = true;
            }

            if (alertDueTasks.Count + alertEstimateTasks.Count > 0) {// if there are any alerts raised...
                // Trigger runs off the UI thread, so the dialog is marshalled to the UI thread
                // through Core.Splash.
                Core.Splash.Invoke(new TaskAlerts.ShowDialogInvoker(TaskAlerts.ShowDialog), alertDueTasks, alertEstimateTasks);
            }
        }
    }
}
