/*
 * Asks a user who has come back to the computer how to account for the time away and what to time
 * next, then writes the answer into the task data. The static ShowAwayDialog drives everything: it
 * snapshots Core.Timing, honours the NoNag pause, stops any running timing, prefills the form,
 * shows it modally and then applies the choice. Applying the choice can mean creating or
 * shortening Time segments, restarting timing, or changing away-detection settings. The instance
 * handlers keep the paired profile and task combo boxes in step and validate the choice before OK.
 * Changes are announced through four static events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Quasavex
{
    public partial class AwayDialog
        : Form
    {
        /// <summary>
        /// InitializeComponent must run first, because RefreshProfiles fills the combo boxes it
        /// creates. The lists are empty here, so RefreshProfiles takes its first-fill branch and
        /// selects the active profile in both sections.
        /// </summary>
        public AwayDialog(
            )
        {
            InitializeComponent();

            RefreshProfiles();
        }

        /// <summary>
        /// While this holds a future moment, ShowAwayDialog skips the form entirely. It is static,
        /// so one value is shared by every dialog in the process; it is set by the "Today" choice
        /// and cleared once that moment has passed.
        /// </summary>
        public static DateTime? NoNag = null;

        /// <summary>
        /// The four events are static, so subscribers attach to the class rather than to a form.
        /// The On* helpers raise them with typeof(AwayDialog) as the sender.
        /// </summary>
        public static event ProfileCreatedEventHandler ProfileCreated;

        public static event TaskCreatedEventHandler TaskCreated;

        public static event TimeCreatedEventHandler TimeCreated;

        public static event TimeModifiedEventHandler TimeModified;

        /// <summary>
        /// Carries a profile added through one of the "+" profile buttons.
        /// </summary>
        public class ProfileCreatedEventArgs
            : EventArgs
        {
            public Profile Profile;
        }

        /// <summary>
        /// XmlType gives this nested class the XML type name AwayTaskCreatedEventArgs instead of
        /// its plain class name; the two classes below do the same.
        /// </summary>
        [XmlType("AwayTaskCreatedEventArgs")]
        public class TaskCreatedEventArgs
            : EventArgs
        {
            public Profile Profile;
            public Task Task;
        }

        [XmlType("AwayTimeCreatedEventArgs")]
        public class TimeCreatedEventArgs
             : EventArgs
        {
            public Task Task;
            public Time Time;
        }

        [XmlType("AwayTimeModifiedEventArgs")]
        public class TimeModifiedEventArgs
             : EventArgs
        {
            public Task Task;
            public Time Time;
        }

        /// <summary>
        /// Because the events are raised from static code, the sender these handlers receive is a
        /// Type, not a form instance.
        /// </summary>
        public delegate void ProfileCreatedEventHandler(
            object sender,
            ProfileCreatedEventArgs e
            );

        public delegate void TaskCreatedEventHandler(
            object sender,
            TaskCreatedEventArgs e
            );

        public delegate void TimeCreatedEventHandler(
            object sender,
            TimeCreatedEventArgs e
            );

        public delegate void TimeModifiedEventHandler(
            object sender,
            TimeModifiedEventArgs e
            );

        /// <summary>
        /// timeAway is the length of the absence, so stamp minus timeAway is the moment the user
        /// left. Returns false only when the form closed itself through resetTimer. Every other
        /// path returns true, including the NoNag skip.
        /// </summary>
        public static bool ShowAwayDialog(
            TimeSpan timeAway
            )
        {
            // The finally block runs ResumeKeepOnTop on every exit, including the early NoNag
            // return and any exception.
            try
            {
                if (Core.Stopwatch != null)
                    Core.Stopwatch.SuspendKeepOnTop();

                // Taken once, so every segment below is measured from the same instant. For
                // example, stamp 10:30 with timeAway 45 minutes gives 9:45 as the moment the user
                // left.
                DateTime stamp = DateTime.Now;

                // These values are snapshotted before StopTiming further down changes Core.Timing;
                // every restart path uses the copies.
                bool wasTiming = Core.Timing.IsTiming;

                bool wasAutoPilot = Core.BackgroundFocusMonitor.AutoPilotActive;

                Profile timingProfile = Core.Timing.Profile;
                Task timingTask = Core.Timing.Task;
                Time timingTime = Core.Timing.Time;

                // A NoNag moment still in the future means no question is asked. The snapshot is
                // handed back to StartTiming and the method reports success.
                if (NoNag.HasValue)
                {
                    if (NoNag.Value > DateTime.Now)
                    {
                        if (wasTiming)
                            Core.Timing.StartTiming(
                                timingProfile,
                                timingTask,
                                timingTime
                                );

                        return true;
                    }
                    else
                        NoNag = null;
                }

                // The using block disposes the form and its components once the modal loop ends.
                using (AwayDialog dialog = new AwayDialog())
                {
                    // The designer's group box caption holds a "{0}" placeholder that receives the
                    // away duration as text.
                    dialog.awayGroupBox.Text = String.Format(
                        dialog.awayGroupBox.Text,
                        Lib.GetTimeSpanExpressionToDays(timeAway)
                        );

                    // The autopilot profile list is filled here, sorted by name, separately from
                    // the two lists that RefreshProfiles manages.
                    dialog.resumeAutopilotProfile.Items.AddRange(
                        Core.Config.Profiles.OrderBy(
                            p => p.Name
                            ).ToArray()
                        );

                    #region Away from Timer

                    // Nothing was being timed, so the "you left me timing" line is hidden, and
                    // resuming nothing stays the default.
                    if (!wasTiming)
                    {
                        dialog.whenYouLeft.Visible = false;

                        dialog.resumeNot.Checked = true;

                        // LastTask may be null; the constructor's active-profile selection then
                        // stays in place.
                        Task lastTask = Core.Timing.LastTask;

                        if (lastTask != null)
                        {
                            Profile lastProfile = lastTask.GetProfile();

                            // The profile is set before the task. Changing the profile fires
                            // SelectedIndexChanged, which reloads the task list, so the task can
                            // only be selected afterwards.
                            dialog.awayProfile.SelectedItem = lastProfile;
                            dialog.awayTask.SelectedItem = lastTask;

                            dialog.resumeProfile.SelectedItem = lastProfile;
                            dialog.resumeTask.SelectedItem = lastTask;
                        }
                    }

                    #endregion

                    #region Away and Timing

                    else
                    {
                        // The running segment's notes are copied into the box before timing stops,
                        // so the user can edit them.
                        dialog.awayNotesText.Text = timingTime.Notes;

                        // Timing stays stopped while the form is open; each result branch below
                        // decides whether to restart it.
                        Core.Timing.StopTiming(
                            false,
                            true
                            );

                        // The "don't ask when untimed" option only makes sense when nothing was
                        // timed, so it is hidden here.
                        dialog.noAwayUntimed.Visible = false;

                        dialog.whenYouLeft.Text =
                            "When you were last at your computer, " +
                            "you left me timing " +
                            timingTask.Name + ".";

                        // Both sections default to the task that was being timed. The profile goes
                        // first for the same reload reason as above.
                        dialog.awayProfile.SelectedItem = timingProfile;
                        dialog.awayTask.SelectedItem = timingTask;

                        dialog.resumeProfile.SelectedItem = timingProfile;
                        dialog.resumeTask.SelectedItem = timingTask;

                        // A null, empty or blank AutopilotOnStartProfile falls back to the timed
                        // task's profile; otherwise the trimmed name is looked up in
                        // Config.Profiles.
                        dialog.resumeAutopilotProfile.SelectedItem =
                            String.IsNullOrEmpty(Core.Config.AutopilotOnStartProfile)
                            || String.IsNullOrEmpty(
                                Core.Config.AutopilotOnStartProfile.Trim()
                                ) ? timingProfile
                                  : Core.Config.Profiles.GetByName(
                                        Core.Config.AutopilotOnStartProfile.Trim()
                                        );

                        // With AwayDefaultDiscard, the away time stays discarded (the designer
                        // default) and resumeAway is selected. Otherwise the away time goes to the
                        // timed task and the same task is resumed via resumeSpecific.
                        if (Core.Config.AwayDefaultDiscard)
                            dialog.resumeAway.Checked = true;
                        else
                        {
                            dialog.awaySave.Checked = true;
                            dialog.resumeSpecific.Checked = true;
                        }

                        // If autopilot was on when the user left, the option to re-engage it
                        // starts checked.
                        if (wasAutoPilot)
                            dialog.opResumeAutopilot.Checked = true;
                    }

                    #endregion

                    Core.BackgroundBreakTime.Clear();

                    // OK comes from ok_Click and Ignore from resetTimer_Tick; any other result,
                    // such as Cancel, falls to the default branch.
                    switch (dialog.ShowDialog())
                    {
                        case DialogResult.OK:

                            #region Never Again

                            // "Don't ask again" overrides every other choice on the form. Only the
                            // config or NoNag change and the timing restart below are applied.
                            if (dialog.neverAgain.Checked)
                            {
                                #region Ever

                                // "Ever Again" turns away detection off in the saved
                                // configuration.
                                if (dialog.neverAgainEver.Checked)
                                {
                                    Core.Config.AwayDetection = false;
                                }

                                #endregion

                                #region Today

                                else
                                    NoNag = DateTime.Now.AddDays(1.0).Date;

                                #endregion

                                #region Resume Timing

                                // Timing resumes exactly as it was, on the same segment, so the
                                // away time stays inside it.
                                if (wasTiming)
                                    Core.Timing.StartTiming(
                                        timingProfile,
                                        timingTask,
                                        timingTime
                                        );

                                #endregion
                            }

                            #endregion

                            #region No Nag Away While Untimed

                            else if (dialog.noAwayUntimed.Checked)
                            {
                                // Only this setting changes, and no timing is restarted. The
                                // checkbox is hidden when timing was active.
                                Core.Config.AwayDetectionIdle = false;
                            }

                            #endregion

                            #region Away or Back to Computer

                            else
                            {
                                // Save the time as a new task

                                if (dialog.awaySave.Checked)
                                {
                                    // Assigning the away time uses the away section's profile and
                                    // task.
                                    Profile saveProfile =
                                        (Profile)dialog.awayProfile.SelectedItem;

                                    Task saveTask =
                                        (Task)dialog.awayTask.SelectedItem;

                                    // The typed text is compared with the selected task's name,
                                    // trimmed and case-insensitive. " email " matches a selected
                                    // task named "Email". No selection, or a differing name,
                                    // creates a new task named by the raw text in the chosen
                                    // profile.
                                    if (saveTask == null
                                        || saveTask.Name.Trim().ToLower()
                                            != dialog.awayTask.Text.Trim().ToLower()
                                        )
                                    {
                                        saveTask = new Task
                                            {
                                                Name = dialog.awayTask.Text
                                            };

                                        saveProfile.Tasks.Add(saveTask);
                                    }

                                    // saveTime stays null when the away time goes onto the task
                                    // that was running, because the running segment already spans
                                    // the absence.
                                    Time saveTime = null;

                                    if (!wasTiming
                                        || saveTask != timingTask
                                        )
                                    {
                                        // The new segment covers exactly the absence. With stamp
                                        // 10:30 and 45 minutes away, it runs from 9:45 to 10:30.
                                        saveTime = new Time
                                        {
                                            StartTime =
                                                stamp.Subtract(
                                                    timeAway
                                                    ),
                                            EndTime =
                                                stamp
                                        };

                                        if (dialog.awayNotes.Checked)
                                            saveTime.Notes =
                                                dialog.awayNotesText.Text;

                                        // The segment is attached to the task before TimeCreated
                                        // is raised, so handlers see it in the task's list.
                                        saveTask.Time.Add(saveTime);

                                        OnTimeCreated(
                                            new TimeCreatedEventArgs
                                            {
                                                Task = saveTask,
                                                Time = saveTime
                                            }
                                            );

                                        saveTask.PromptTimeChanged();

                                        Core.NoteRecentlyTimedTask(
                                            saveTask
                                            );
                                    }

                                    // A running segment exists only when wasTiming is true. It
                                    // either keeps the away time or is cut back to the moment the
                                    // user left.
                                    if (wasTiming)
                                    {
                                        // Save the time as a time segment on the
                                        // task you were timing

                                        if (saveTask == timingTask)
                                        {
                                            // Same task: the running segment keeps covering the
                                            // absence, and only its notes are replaced when notes
                                            // were requested.
                                            if (dialog.awayNotes.Checked)
                                                timingTime.Notes =
                                                    dialog.awayNotesText.Text;
                                        }
                                        else
                                        {
                                            // Different task: the running segment ends when the
                                            // user left, e.g. at 9:45, so the same minutes aren't
                                            // counted on two tasks.
                                            timingTime.EndTime =
                                                stamp.Subtract(
                                                    timeAway
                                                    );

                                            timingTask.PromptTimeChanged();
                                        }

                                        // TimeModified fires in both cases, since the notes or the
                                        // end time of the running segment changed.
                                        OnTimeModified(
                                            new TimeModifiedEventArgs
                                            {
                                                Task = timingTask,
                                                Time = timingTime
                                            }
                                            );
                                    }

                                    // Continue timing the task you were away
                                    // for or the one selected

                                    Profile attachProfile = null;

                                    // resumeAway continues with the away section's selection.
                                    // Every other choice reads the resume section.
                                    Task attachTask = null;

                                    if (dialog.resumeAway.Checked)
                                    {
                                        attachProfile =
                                            (Profile)dialog.awayProfile.SelectedItem;

                                        attachTask =
                                            (Task)dialog.awayTask.SelectedItem;
                                    }
                                    else
                                    {
                                        attachProfile =
                                            (Profile)dialog.resumeProfile.SelectedItem;

                                        attachTask =
                                            (Task)dialog.resumeTask.SelectedItem;
                                    }

                                    // The same name check as above: a missing or differing
                                    // selection creates a new task in attachProfile.
                                    if (attachTask == null
                                        || attachTask.Name.Trim().ToLower()
                                            != (dialog.resumeAway.Checked
                                                ? dialog.awayTask.Text.Trim().ToLower()
                                                : dialog.resumeTask.Text.Trim().ToLower()
                                                )
                                        )
                                    {
                                        attachTask = new Task
                                            {
                                                Name = dialog.resumeTask.Text
                                            };

                                        attachProfile.Tasks.Add(attachTask);
                                    }

                                    // When work continues on the task that received the away time,
                                    // timing resumes on that task's existing segment. Either the
                                    // new away segment or the original running one keeps growing,
                                    // instead of a new segment being opened.
                                    if ((dialog.resumeAway.Checked
                                        || dialog.resumeSpecific.Checked
                                        )
                                        && attachTask == saveTask
                                        )
                                    {
                                        // saveTime is null only when the away time stayed on the
                                        // timed task, so timingTime is the segment to continue.
                                        if (saveTime != null)
                                            Core.Timing.StartTiming(
                                                saveProfile,
                                                saveTask,
                                                saveTime
                                                );
                                        else
                                            Core.Timing.StartTiming(
                                                timingProfile,
                                                timingTask,
                                                timingTime
                                                );
                                    }
                                    else if (dialog.resumeAway.Checked
                                        || dialog.resumeSpecific.Checked
                                        )
                                        Core.Timing.StartTiming(
                                            attachProfile,
                                            attachTask
                                            );
                                }

                                // Throw the time away and don't mark time twice

                                else
                                {
                                    // Discarding the away time: a running segment is ended at the
                                    // moment the user left, e.g. 9:45, so the absence is recorded
                                    // on no task.
                                    if (timingTime != null)
                                    {
                                        timingTime.EndTime =
                                            stamp.Subtract(
                                                timeAway
                                                );

                                        OnTimeModified(
                                            new TimeModifiedEventArgs
                                            {
                                                Task = timingTask,
                                                Time = timingTime
                                            }
                                            );

                                        timingTask.PromptTimeChanged();
                                    }

                                    // Even when the away time is discarded, the user may still
                                    // start timing a chosen task.
                                    if (dialog.resumeSpecific.Checked)
                                    {
                                        Profile attachProfile =
                                            (Profile)dialog.resumeProfile.SelectedItem;

                                        Task attachTask =
                                            (Task)dialog.resumeTask.SelectedItem;

                                        // Same name check: a missing or renamed selection becomes
                                        // a new task in the resume profile.
                                        if (attachTask == null
                                            || attachTask.Name.Trim().ToLower() 
                                                != dialog.resumeTask.Text.Trim().ToLower()
                                            )
                                        {
                                            attachTask = new Task
                                                {
                                                    Name = dialog.resumeTask.Text
                                                };

                                            attachProfile.Tasks.Add(attachTask);
                                        }

                                        Core.Timing.StartTiming(
                                            attachProfile,
                                            attachTask
                                            );
                                    }
                                }

                                // Autopilot re-engagement applies to the save and discard branches
                                // alike. It stores the chosen profile's name as ActiveProfile
                                // first.
                                if (dialog.opResumeAutopilot.Checked)
                                {
                                    try
                                    {
                                        Core.Config.ActiveProfile = ((Profile)dialog.resumeAutopilotProfile.SelectedItem).Name;

                                        Core.BackgroundFocusMonitor.EngageAutoPilot(
                                            true
                                            );
                                    }
                                    catch (NullReferenceException)
                                    {
                                        // With no autopilot profile selected, the cast yields null
                                        // and .Name throws. That case is caught here and shown as
                                        // an error; other exception types propagate.
                                        ErrorDialog.ShowDialog(
                                            "Autopilot Internal Error",
                                            "There was a problem while attempting to " +
                                                "rengage Autopilot. Please try again."
                                            );
                                    }
                                }
                            }

                            #endregion

                            return true;

                        // Ignore comes from resetTimer after five minutes with no answer. Timing
                        // resumes on the original segment, and false tells the caller no choice
                        // was made.
                        case DialogResult.Ignore:

                            #region Reset Timer

                            if (wasTiming)
                                Core.Timing.StartTiming(
                                    timingProfile,
                                    timingTask,
                                    timingTime
                                    );

                            return false;

                        #endregion

                        default:

                            #region Ignore

                            // With AwayDefaultDiscard set, the absence is removed from the stopped
                            // segment by pulling its end back by timeAway. An end of 10:30 with 45
                            // minutes away becomes 9:45. Timing is not restarted here.
                            if (Core.Config.AwayDefaultDiscard
                                && timingTime != null
                                )
                            {
                                timingTime.EndTime =
                                    timingTime.EndTime.Subtract(
                                        timeAway
                                        );

                                // TimeModified is raised only when there is a task to report
                                // alongside the segment.
                                if (timingTask != null)
                                    OnTimeModified(
                                        new TimeModifiedEventArgs
                                        {
                                            Task = timingTask,
                                            Time = timingTime
                                        }
                                        );
                            }

                            return true;

                            #endregion
                    }
                }
            }
            finally
            {
                if (Core.Stopwatch != null)
                    Core.Stopwatch.ResumeKeepOnTop();
            }
        }

        /// <summary>
        /// The null check skips raising when there are no subscribers; the same pattern is used by
        /// the three helpers below.
        /// </summary>
        protected static void OnProfileCreated(
            ProfileCreatedEventArgs e
            )
        {
            if (ProfileCreated != null)
                ProfileCreated(
                    typeof(AwayDialog),
                    e
                    );
        }

        protected static void OnTaskCreated(
            TaskCreatedEventArgs e
            )
        {
            if (TaskCreated != null)
                TaskCreated(
                    typeof(AwayDialog),
                    e
                    );
        }

        protected static void OnTimeCreated(
            TimeCreatedEventArgs e
            )
        {
            if (TimeCreated != null)
                TimeCreated(
                    typeof(AwayDialog),
                    e
                    );
        }

        protected static void OnTimeModified(
            TimeModifiedEventArgs e
            )
        {
            if (TimeModified != null)
                TimeModified(
                    typeof(AwayDialog),
                    e
                    );
        }

        /// <summary>
        /// The designer leaves the selections empty, so each falls back to the first item. The
        /// profile lists are indexed without a count check, so at least one profile must exist; the
        /// task lists are checked for items first.
        /// </summary>
        private void AwayDialog_Load(
            object sender,
            EventArgs e
            )
        {
            Icon = Lib.GetResourceLargeIcon("Graphics.Icon.ico");

            if (awayProfile.SelectedItem == null)
                awayProfile.SelectedIndex = 0;

            if (awayTask.SelectedItem == null && awayTask.Items.Count > 0)
                awayTask.SelectedIndex = 0;

            if (resumeProfile.SelectedItem == null)
                resumeProfile.SelectedIndex = 0;

            if (resumeTask.SelectedItem == null && resumeTask.Items.Count > 0)
                resumeTask.SelectedIndex = 0;

            // Each task combo gets its own TaskSelectorDropDown in place of the designer's null.
            // Its events are routed back to this form's handlers for display, selection and width.
            TaskSelectorDropDown awayDropDown = new TaskSelectorDropDown();
            awayDropDown.TrueOwner = this;
            awayDropDown.LoadResources();
            awayDropDown.DisplayRequested +=
                new TaskSelectorDropDown.DisplayRequestedEventHandler(
                    awayTaskSelectorDropDown_DisplayRequested
                    );
            awayDropDown.TaskSelected +=
                new TaskSelectorDropDown.TaskSelectedEventHandler(
                    awayTaskSelectorDropDown_TaskSelected
                    );
            awayDropDown.WidthChangeRequested +=
                new TaskSelectorDropDown.WidthChangeRequestedEventHandler(
                    awayTaskSelectorDropDown_WidthChangeRequested
                    );
            awayTask.DropDownControl = awayDropDown;
            // DropDownList stops free typing in the task box once the custom drop-down is
            // attached.
            awayTask.DropDownStyle = ComboBoxStyle.DropDownList;

            TaskSelectorDropDown resumeDropDown = new TaskSelectorDropDown();
            resumeDropDown.TrueOwner = this;
            resumeDropDown.LoadResources();
            resumeDropDown.DisplayRequested +=
                new TaskSelectorDropDown.DisplayRequestedEventHandler(
                    resumeTaskSelectorDropDown_DisplayRequested
                    );
            resumeDropDown.TaskSelected +=
                new TaskSelectorDropDown.TaskSelectedEventHandler(
                    resumeTaskSelectorDropDown_TaskSelected
                    );
            resumeDropDown.WidthChangeRequested +=
                new TaskSelectorDropDown.WidthChangeRequestedEventHandler(
                    resumeTaskSelectorDropDown_WidthChangeRequested
                    );
            resumeTask.DropDownControl = resumeDropDown;
            resumeTask.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void AwayDialog_Shown(
            object sender,
            EventArgs e
            )
        {
            // Shown fires after the first display; Activate gives the form input focus as well as
            // its TopMost placement.
            Activate();
        }

        private void awayNotes_CheckedChanged(
            object sender,
            EventArgs e
            )
        {
            // This is an assignment inside the condition: Enabled takes the checkbox state, and
            // only when it becomes true is the text selected and focused.
            if (awayNotesText.Enabled = awayNotes.Checked)
            {
                awayNotesText.SelectAll();
                awayNotesText.Focus();
            }
        }

        private void awayProfile_SelectedIndexChanged(
            object sender,
            EventArgs e
            )
        {
            // A null selection happens while the list is being cleared, and the task list is left
            // alone then.
            if (awayProfile.SelectedItem != null)
            {
                awayTask.Items.Clear();
                // With AutomaticTaskHiding on, a task stays listed unless it was completed more
                // than AutomaticTaskHideTime ago. An incomplete task gets Complete ?? Now, a zero
                // span, so it always passes. With a 7-day hide time, a task completed 10 days ago
                // is left out.
                awayTask.Items.AddRange(
                    ((Profile)awayProfile.SelectedItem).Tasks.Where(
                        t =>
                            !Core.Config.AutomaticTaskHiding
                            || DateTime.Now.Subtract(
                                t.Complete ?? DateTime.Now
                                ) <= Core.Config.AutomaticTaskHideTime
                            ).OrderBy(
                                t => t.Name
                                ).ToArray()
                                );

                // An empty list leaves no task selected, which ok_Click rejects when the away time
                // is assigned to a task.
                if (awayTask.Items.Count > 0)
                    awayTask.SelectedIndex = 0;
            }
        }

        private void awayProfileAdd_Click(
            object sender,
            EventArgs e
            )
        {
            // ShowNewDialog returns null when no profile is created, and then nothing changes.
            Profile profile = ProfileDialog.ShowNewDialog(this);

            if (profile != null)
            {
                Core.Config.Profiles.Add(profile);

                OnProfileCreated(
                    new ProfileCreatedEventArgs
                    {
                        Profile = profile
                    }
                    );

                Profile[] profiles =
                    Core.Config.Profiles.OrderBy(
                        p => p.Name
                        ).ToArray();

                awayProfile.Items.Clear();
                awayProfile.Items.AddRange(profiles);
                // Selecting the new profile fires SelectedIndexChanged, which loads that profile's
                // tasks into awayTask.
                awayProfile.SelectedIndex = profiles.IndexOf(profile);

                // The resume selections are saved before its list is cleared. Reselecting the
                // profile reloads its tasks, after which the saved task is found again by
                // position.
                Profile profileResume = (Profile)resumeProfile.SelectedItem;
                Task taskResume = (Task)resumeTask.SelectedItem;

                resumeProfile.Items.Clear();
                resumeProfile.Items.AddRange(profiles);
                resumeProfile.SelectedIndex = profiles.IndexOf(profileResume);
                // The index is looked up in the task list as shown, sorted by name.
                resumeTask.SelectedIndex = resumeTask.Items.IndexOf(taskResume);
            }
        }

        private void awaySave_CheckedChanged(
            object sender,
            EventArgs e
            )
        {
            // The away profile and task controls are enabled only when the away time is assigned
            // to a task.
            awayProfile.Enabled = awaySave.Checked;
            awayProfileAdd.Enabled = awaySave.Checked;

            awayTask.Enabled = awaySave.Checked;
            awayTaskAdd.Enabled = awaySave.Checked;
        }

        /// <summary>
        /// Before opening, the selector is reset to the current profile and task so it reflects the
        /// combo box.
        /// </summary>
        private void awayTask_DropDown(
            object sender,
            EventArgs e
            )
        {
            ((TaskSelectorDropDown)awayTask.DropDownControl).Reset(
                (Profile)awayProfile.SelectedItem,
                (Task)awayTask.SelectedItem
                );
        }

        /// <summary>
        /// The new task joins the profile. The away list is rebuilt from all of the profile's
        /// tasks, sorted by name, and the new task is selected.
        /// </summary>
        private void awayTaskAdd_Click(
            object sender,
            EventArgs e
            )
        {
            Profile profile = (Profile)awayProfile.SelectedItem;

            Task task = TaskDialog.ShowNewDialog(this, profile);

            if (task != null)
            {
                profile.Tasks.Add(task);

                OnTaskCreated(
                    new TaskCreatedEventArgs
                    {
                        Profile = profile,
                        Task = task
                    }
                    );

                Task[] profiles = profile.Tasks.OrderBy(
                    t => t.Name
                    ).ToArray();

                awayTask.Items.Clear();
                awayTask.Items.AddRange(profiles);
                awayTask.SelectedItem = task;

                // When the resume section shows the same profile, its list is rebuilt too, and its
                // previous task selection is kept.
                if (profile == (Profile)resumeProfile.SelectedItem)
                {
                    Task resume = (Task)resumeTask.SelectedItem;

                    resumeTask.Items.Clear();
                    resumeTask.Items.AddRange(profiles);
                    resumeTask.SelectedItem = resume;
                }
            }
        }

        private void awayTaskSelectorDropDown_DisplayRequested(
            object sender,
            EventArgs e
            )
        {
            awayTask.ShowDropDown();
        }

        /// <summary>
        /// The profile lists are rebuilt from the config first, then the profile is set before the
        /// task, so the task is present in the reloaded task list.
        /// </summary>
        private void awayTaskSelectorDropDown_TaskSelected(
            object sender,
            TaskSelectorDropDown.TaskSelectedEventArgs e
            )
        {
            awayTask.HideDropDown();

            RefreshProfiles();

            awayProfile.SelectedItem = e.Task.GetProfile();
            awayTask.SelectedItem = e.Task;
        }

        /// <summary>
        /// The width is applied by closing and reopening the drop-down. awayTask_DropDown is
        /// detached around ShowDropDown, so reopening doesn't Reset the selector's current state.
        /// </summary>
        private void awayTaskSelectorDropDown_WidthChangeRequested(
            object sender,
            TaskSelectorDropDown.WidthChangeRequestedEventArgs e
            )
        {
            if (awayTask.DropSize.Width != e.NewWidth)
            {
                awayTask.HideDropDown();
                awayTask.DropSize = new Size(e.NewWidth, awayTask.DropSize.Height);
                awayTask.DropDown -= new EventHandler(awayTask_DropDown);
                awayTask.ShowDropDown();
                awayTask.DropDown += new EventHandler(awayTask_DropDown);
            }
        }

        /// <summary>
        /// "Don't ask again" disables the untimed option and both sections, and enables the Today
        /// and Ever choices. Unchecking it re-enables the sections only if the untimed option is
        /// also unchecked.
        /// </summary>
        private void neverAgain_CheckedChanged(
            object sender,
            EventArgs e
            )
        {
            noAwayUntimed.Enabled = !neverAgain.Checked;
            awayGroupBox.Enabled = !neverAgain.Checked && !noAwayUntimed.Checked;
            resumeGroupBox.Enabled = !neverAgain.Checked && !noAwayUntimed.Checked;
            neverAgainToday.Enabled = neverAgain.Checked;
            neverAgainEver.Enabled = neverAgain.Checked;
        }

        /// <summary>
        /// Skipping future questions when nothing was timed makes both sections irrelevant, so they
        /// are greyed out.
        /// </summary>
        private void noAwayUntimed_CheckedChanged(
            object sender,
            EventArgs e
            )
        {
            awayGroupBox.Enabled = !noAwayUntimed.Checked;
            resumeGroupBox.Enabled = !noAwayUntimed.Checked;
        }

        private void ok_Click(
            object sender,
            EventArgs e
            )
        {
            // Validation is skipped when either opt-out is checked, since the sections are then
            // ignored.
            if (!neverAgain.Checked
                && !noAwayUntimed.Checked
                )
            {
                if (awaySave.Checked
                    && awayTask.SelectedItem == null
                    )
                {
                    awayTask.Focus();

                    validator.ToolTipTitle = "Please select a task";
                    validator.ToolTipIcon = ToolTipIcon.Error;

                    // The tooltip coordinates are relative to the form. The group box's screen
                    // origin minus the form's Left and Top gives its offset, so the tip appears
                    // just below the task box. For example, a form Left of 100 and a group box at
                    // screen X 115 give offset 15, and awayTask.Left 63 places the tip at x 78.
                    // The tip shows for 3000 ms.
                    Point offset = awayGroupBox.PointToScreen(new Point(0, 0));

                    validator.Show(
                        "You cannot assign the time you were away" +
                        "\r\nto a task without selecting one here.",
                        this,
                        awayTask.Left + (offset.X - Left),
                        awayTask.Top + awayTask.Height + (offset.Y - Top),
                        3000
                        );

                    return;
                }

                if (resumeSpecific.Checked
                    && resumeTask.SelectedItem == null
                    )
                {
                    resumeTask.Focus();

                    validator.ToolTipTitle = "Please select a task";
                    validator.ToolTipIcon = ToolTipIcon.Error;

                    Point offset = resumeGroupBox.PointToScreen(new Point(0, 0));

                    validator.Show(
                        "You cannot start timing another task" +
                        "\r\nwithout selecting one here.",
                        this,
                        resumeTask.Left + (offset.X - Left),
                        resumeTask.Top + resumeTask.Height + (offset.Y - Top),
                        3000
                        );

                    return;
                }
            }

            // DialogResult is set to OK explicitly, because ShowAwayDialog applies the choices
            // only for that result.
            DialogResult = DialogResult.OK;

            Close();
        }

        private void opResumeAutopilot_CheckedChanged(
            object sender,
            EventArgs e
            )
        {
            resumeAutopilotProfile.Enabled = opResumeAutopilot.Checked;
        }

        /// <summary>
        /// On the first call both lists are filled and set to the active profile. Later calls
        /// rebuild the lists from the config while keeping the current profile and task objects
        /// selected.
        /// </summary>
        private void RefreshProfiles(
            )
        {
            var profiles = Core.Config.Profiles.OrderBy(
                p => p.Name
                ).ToArray();

            if (awayProfile.Items.Count == 0)
            {
                awayProfile.Items.AddRange(profiles);
                awayProfile.SelectedIndex = profiles.IndexOf(Core.Config.GetActiveProfile());

                resumeProfile.Items.AddRange(profiles);
                resumeProfile.SelectedIndex = awayProfile.SelectedIndex;
            }
            else
            {
                // Each selection is saved before its list is cleared. Restoring the profile fires
                // SelectedIndexChanged, which reloads the tasks and picks the first one, so the
                // saved task must be restored after it.
                var awayProfileSelectedItem = awayProfile.SelectedItem;
                var awayTaskSelectedItem = awayTask.SelectedItem;

                awayProfile.Items.Clear();
                awayProfile.Items.AddRange(profiles);

                awayProfile.SelectedItem = awayProfileSelectedItem;
                awayTask.SelectedItem = awayTaskSelectedItem;

                var resumeProfileSelectedItem = resumeProfile.SelectedItem;
                var resumeTaskSelectedItem = resumeTask.SelectedItem;

                resumeProfile.Items.Clear();
                resumeProfile.Items.AddRange(profiles);

                resumeProfile.SelectedItem = resumeProfileSelectedItem;
                resumeTask.SelectedItem = resumeTaskSelectedItem;
            }
        }

        /// <summary>
        /// The designer enables this timer with a 300000 ms interval, so an unanswered form closes
        /// itself with Ignore after five minutes.
        /// </summary>
        private void resetTimer_Tick(
            object sender,
            EventArgs e
            )
        {
            DialogResult = DialogResult.Ignore;

            Close();
        }

        /// <summary>
        /// This mirrors the away profile handler: the resume task list is reloaded with the same
        /// hiding filter, and the first task is selected.
        /// </summary>
        private void resumeProfile_SelectedIndexChanged(
            object sender,
            EventArgs e
            )
        {
            if (resumeProfile.SelectedItem != null)
            {
                resumeTask.Items.Clear();
                resumeTask.Items.AddRange(
                    ((Profile)resumeProfile.SelectedItem).Tasks.Where(
                        t =>
                            !Core.Config.AutomaticTaskHiding
                            || DateTime.Now.Subtract(
                                t.Complete ?? DateTime.Now
                                ) <= Core.Config.AutomaticTaskHideTime
                            ).OrderBy(
                                t => t.Name
                                ).ToArray()
                                );

                if (resumeTask.Items.Count > 0)
                    resumeTask.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This mirrors the away "+" handler, with the roles swapped. The away selections are saved
        /// and restored, and the resume section moves to the new profile.
        /// </summary>
        private void resumeProfileAdd_Click(
            object sender,
            EventArgs e
            )
        {
            Profile profile = ProfileDialog.ShowNewDialog(this);

            if (profile != null)
            {
                Core.Config.Profiles.Add(profile);

                OnProfileCreated(
                    new ProfileCreatedEventArgs
                    {
                        Profile = profile
                    }
                    );

                Profile[] profiles = Core.Config.Profiles.OrderBy(
                    p => p.Name
                    ).ToArray();

                Profile profileAway = (Profile)awayProfile.SelectedItem;
                Task taskAway = (Task)awayTask.SelectedItem;

                awayProfile.Items.Clear();
                awayProfile.Items.AddRange(profiles);
                awayProfile.SelectedIndex = profiles.IndexOf(profileAway);
                // The index is looked up in the task list as shown, sorted by name.
                awayTask.SelectedIndex = awayTask.Items.IndexOf(taskAway);

                resumeProfile.Items.Clear();
                resumeProfile.Items.AddRange(profiles);
                resumeProfile.SelectedIndex = profiles.IndexOf(profile);
            }
        }

        private void resumeSpecific_CheckedChanged(
            object sender,
            EventArgs e
            )
        {
            // The resume profile and task controls are enabled only while "Task:" is the chosen
            // resume option.
            resumeProfile.Enabled = resumeSpecific.Checked;
            resumeProfileAdd.Enabled = resumeSpecific.Checked;

            resumeTask.Enabled = resumeSpecific.Checked;
            resumeTaskAdd.Enabled = resumeSpecific.Checked;
        }

        private void resumeTask_DropDown(
            object sender,
            EventArgs e
            )
        {
            ((TaskSelectorDropDown)resumeTask.DropDownControl).Reset(
                (Profile)resumeProfile.SelectedItem,
                (Task)resumeTask.SelectedItem
                );
        }

        /// <summary>
        /// This mirrors awayTaskAdd_Click. The away list is refreshed when it shows the same
        /// profile.
        /// </summary>
        private void resumeTaskAdd_Click(
            object sender,
            EventArgs e
            )
        {
            Profile profile = (Profile)resumeProfile.SelectedItem;

            Task task = TaskDialog.ShowNewDialog(this, profile);

            if (task != null)
            {
                profile.Tasks.Add(task);

                OnTaskCreated(
                    new TaskCreatedEventArgs
                    {
                        Profile = profile,
                        Task = task
                    }
                    );

                Task[] profiles =
                    profile.Tasks.OrderBy(
                        t => t.Name
                        ).ToArray();

                resumeTask.Items.Clear();
                resumeTask.Items.AddRange(profiles);
                resumeTask.SelectedItem = task;

                if (profile == (Profile)awayProfile.SelectedItem)
                {
                    Task away = (Task)awayTask.SelectedItem;

                    awayTask.Items.Clear();
                    awayTask.Items.AddRange(profiles);
                    awayTask.SelectedItem = away;
                }
            }
        }

        private void resumeTaskSelectorDropDown_DisplayRequested(
            object sender,
            EventArgs e
            )
        {
            resumeTask.ShowDropDown();
        }

        /// <summary>
        /// The same order as the away handler: rebuild the profiles, set the profile, then set the
        /// task.
        /// </summary>
        private void resumeTaskSelectorDropDown_TaskSelected(
            object sender,
            TaskSelectorDropDown.TaskSelectedEventArgs e
            )
        {
            resumeTask.HideDropDown();

            RefreshProfiles();

            resumeProfile.SelectedItem = e.Task.GetProfile();
            resumeTask.SelectedItem = e.Task;
        }

        /// <summary>
        /// This mirrors the away width handler. resumeTask_DropDown is detached so reopening
        /// doesn't reset the selector.
        /// </summary>
        private void resumeTaskSelectorDropDown_WidthChangeRequested(
            object sender,
            TaskSelectorDropDown.WidthChangeRequestedEventArgs e
            )
        {
            if (resumeTask.DropSize.Width != e.NewWidth)
            {
                resumeTask.HideDropDown();
                resumeTask.DropSize = new Size(e.NewWidth, resumeTask.DropSize.Height);
                resumeTask.DropDown -= new EventHandler(resumeTask_DropDown);
                resumeTask.ShowDropDown();
                resumeTask.DropDown += new EventHandler(resumeTask_DropDown);
            }
        }

        private void awayDiscard_CheckedChanged(object sender, EventArgs e)
        {
            // Continuing the away task is only offered when the away time is assigned to a task.
            resumeAway.Enabled = !awayDiscard.Checked;
        }

        /// <summary>
        /// The large image is scaled with bicubic filtering into the area being painted, which lets
        /// the small picture box show a smooth icon.
        /// </summary>
        private void awayRecentlyTimedTasks_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(GraphicsCache.RecentlyTimedTasks256,
                new Rectangle
                {
                    Height = e.ClipRectangle.Height,
                    Width = e.ClipRectangle.Width,
                    X = e.ClipRectangle.X,
                    Y = e.ClipRectangle.Y
                });
        }

        /// <summary>
        /// The newest 25 entries by timestamp key go into a fresh menu. Each item's shortcut text
        /// shows the age: three days or more as whole days, two hours or more as hours to one
        /// decimal, ten minutes or more as t.Minutes, two minutes or more as minutes to one
        /// decimal, otherwise seconds. For example, 3 h 18 min gives "3.3 hours", 5 min 30 s gives
        /// "5.5 minutes", and 45 s gives "45 seconds".
        /// </summary>
        private void awayRecentlyTimedTasks_Click(object sender, EventArgs e)
        {
            Core.ReviseRecentlyTimedTasks();
            contextMenuRTTA.Items.Clear();
            foreach (var pair in Core.RecentlyTimedTasks.OrderByDescending(
                                    pair => pair.Key
                                    ).Take(25))
            {
                string s = null;

                TimeSpan t = DateTime.Now.Subtract(pair.Key);

                if (t.Days >= 3)
                    s = t.Days + " days";
                else if (t.TotalHours >= 2)
                    s = t.TotalHours.ToString("0.#") + " hours";
                else if (t.TotalMinutes >= 10)
                    s = t.Minutes + " minutes";
                else if (t.TotalMinutes >= 2)
                    s = t.TotalMinutes.ToString("0.#") + " minutes";
                else
                    s = t.Seconds + " seconds";

                ToolStripMenuItem item = (ToolStripMenuItem)
                    contextMenuRTTA.Items.Add(
                        pair.Value.GetDescriptiveText(),
                        GraphicsCache.RecentlyTimedTasks16,
                        (lSender, lE) =>
                        {
                            // Picking a recent task switches the away section to "Task:", then
                            // selects the profile before the task so the task list holds it.
                            awaySave.Checked = true;
                            Task recentTask = (Task)((ToolStripMenuItem)lSender).Tag;
                            awayProfile.SelectedItem = recentTask.GetProfile();
                            awayTask.SelectedItem = recentTask;
                        });
                
                // The Tag is set after Add, but the click lambda reads it only when the item is
                // clicked, so it is already filled in by then.
                item.Tag = pair.Value;
                item.ShortcutKeyDisplayString = "Started " + s + " ago";
            }
            // An empty history shows no menu. The icon's position inside the group box plus the
            // group box's position gives the form coordinates, which PointToScreen converts to
            // open the menu just below the icon.
            if (contextMenuRTTA.Items.Count > 0)
                contextMenuRTTA.Show(
                    PointToScreen(
                        new Point(awayRecentlyTimedTasks.Left + awayGroupBox.Left,
                                    awayRecentlyTimedTasks.Top + awayRecentlyTimedTasks.Height + awayGroupBox.Top
                        )
                    )
                );
        }

        /// <summary>
        /// Painted the same way as the away icon.
        /// </summary>
        private void resumeRecentlyTimedTasks_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(GraphicsCache.RecentlyTimedTasks256,
                new Rectangle
                {
                    Height = e.ClipRectangle.Height,
                    Width = e.ClipRectangle.Width,
                    X = e.ClipRectangle.X,
                    Y = e.ClipRectangle.Y
                });
        }

        /// <summary>
        /// Builds the same recent-task menu as the away icon. A pick here selects "Task:" in the
        /// resume section and fills its profile and task.
        /// </summary>
        private void resumeRecentlyTimedTasks_Click(object sender, EventArgs e)
        {
            Core.ReviseRecentlyTimedTasks();
            contextMenuRTTR.Items.Clear();
            foreach (var pair in Core.RecentlyTimedTasks.OrderByDescending(
                                    pair => pair.Key
                                    ).Take(25))
            {
                string s = null;

                TimeSpan t = DateTime.Now.Subtract(pair.Key);

                if (t.Days >= 3)
                    s = t.Days + " days";
                else if (t.TotalHours >= 2)
                    s = t.TotalHours.ToString("0.#") + " hours";
                else if (t.TotalMinutes >= 10)
                    s = t.Minutes + " minutes";
                else if (t.TotalMinutes >= 2)
                    s = t.TotalMinutes.ToString("0.#") + " minutes";
                else
                    s = t.Seconds + " seconds";

                ToolStripMenuItem item = (ToolStripMenuItem)
                    contextMenuRTTR.Items.Add(
                        pair.Value.GetDescriptiveText(),
                        GraphicsCache.RecentlyTimedTasks16,
                        (lSender, lE) =>
                        {
                            resumeSpecific.Checked = true;
                            Task recentTask = (Task)((ToolStripMenuItem)lSender).Tag;
                            resumeProfile.SelectedItem = recentTask.GetProfile();
                            resumeTask.SelectedItem = recentTask;
                        });

                item.Tag = pair.Value;
                item.ShortcutKeyDisplayString = "Started " + s + " ago";
            }
            if (contextMenuRTTR.Items.Count > 0)
                contextMenuRTTR.Show(
                    PointToScreen(
                        new Point(resumeRecentlyTimedTasks.Left + resumeGroupBox.Left,
                                    resumeRecentlyTimedTasks.Top + resumeRecentlyTimedTasks.Height + resumeGroupBox.Top
                        )
                    )
                );
        }
    }
}
