/*
 * Finds stretches of time that no recorded time segment covers, across every task of every
 * profile, and lets the user attach selected stretches to a task as new time. Load copies the
 * saved filter settings from Core.Config into the controls. Shown and the Refresh button call
 * RefreshGaps, which writes the controls back to Core.Config and then scans on a worker thread
 * while a modal ProcessDialog is open. The worker reads only Core.Config and hands its results to
 * the UI thread through Invoke. Each list row's Tag holds its gap as a Time object, which
 * assignTime_Click adds to the chosen task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Quasavex
{
    public partial class GapDetector : Form
    {
        /// <summary>
        /// Remembered between assignments so the task picker opens with the previously chosen task
        /// preselected; it is set only after the user picks a task.
        /// </summary>
        public Task LastTask;

        public GapDetector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Shown rather than Load because RefreshGaps reads the controls, which Load fills
        /// first, and the progress dialog needs this form as its owner.
        /// </summary>
        private void GapDetector_Shown(object sender, EventArgs e)
        {
            RefreshGaps();
        }

        /// <summary>
        /// The filter is written to Core.Config before the scan starts, so the worker thread never
        /// touches the controls.
        /// </summary>
        void RefreshGaps()
        {
            Core.Config.GapDetectorSunday = sunday.Checked;
            Core.Config.GapDetectorMonday = monday.Checked;
            Core.Config.GapDetectorTuesday = tuesday.Checked;
            Core.Config.GapDetectorWednesday = wednesday.Checked;
            Core.Config.GapDetectorThursday = thursday.Checked;
            Core.Config.GapDetectorFriday = friday.Checked;
            Core.Config.GapDetectorSaturday = saturday.Checked;
            // A reversed window is stored swapped: picking 17:00 then 09:00 saves 09:00–17:00.
            if (startingEnding.Checked)
            {
                if (starting.Value.TimeOfDay > ending.Value.TimeOfDay)
                {
                    Core.Config.GapDetectorStarting = ending.Value.TimeOfDay;
                    Core.Config.GapDetectorEnding = starting.Value.TimeOfDay;
                }
                else
                {
                    Core.Config.GapDetectorStarting = starting.Value.TimeOfDay;
                    Core.Config.GapDetectorEnding = ending.Value.TimeOfDay;
                }
            }
            else
            {
                // Zero for both bounds is how the config records that no daily window is set.
                Core.Config.GapDetectorStarting = TimeSpan.Zero;
                Core.Config.GapDetectorEnding = TimeSpan.Zero;
            }
            // Re-syncs the controls from the stored values so a swapped window is shown as stored.
            // A window of 00:00 to 00:00 reads as "no window", so the box is unchecked and the
            // pickers go back to 09:00 and 17:00.
            if ((Core.Config.GapDetectorStarting != TimeSpan.Zero) || (Core.Config.GapDetectorEnding != TimeSpan.Zero))
            {
                startingEnding.Checked = true;
                starting.Value = new DateTime(2000, 1, 1).Add(Core.Config.GapDetectorStarting);
                ending.Value = new DateTime(2000, 1, 1).Add(Core.Config.GapDetectorEnding);
            }
            else
            {
                startingEnding.Checked = false;
                starting.Value = new DateTime(2000, 1, 1).Add(TimeSpan.FromHours(9));
                ending.Value = new DateTime(2000, 1, 1).Add(TimeSpan.FromHours(17));
            }
            // Hours above 23 are split into days: 30 hours, 5 mins, 0 secs becomes new TimeSpan(1,
            // 6, 5, 0).
            if (lessThan.Checked)
                Core.Config.GapDetectorLessThan = new TimeSpan((int)lessThanHours.Value / 24, (int)lessThanHours.Value % 24, (int)lessThanMins.Value, (int)lessThanSecs.Value);
            else
                Core.Config.GapDetectorLessThan = null;
            if (moreThan.Checked)
                Core.Config.GapDetectorMoreThan = new TimeSpan((int)moreThanHours.Value / 24, (int)moreThanHours.Value % 24, (int)moreThanMins.Value, (int)moreThanSecs.Value);
            else
                Core.Config.GapDetectorMoreThan = null;
            // Gaps shorter than one second are never listed, whatever the length filters say.
            var bareMinimum = TimeSpan.FromSeconds(1d);
            var process = new ProcessDialog();
            process.Text = "Gap Detector";
            process.ChangeStatus("Scanning all time segments...");
            // The scan starts from the dialog's Shown event so the dialog is painted first.
            // ShowDialog below blocks until the worker's final Invoke closes the dialog.
            process.Shown += (s, args) =>
            {
                process.Refresh();
                new Thread(() =>
                {
                    var foundGaps = new List<Time>();
                    var joinedSegments = new List<Time>();
                    var segments = new List<Time>();
                    foreach (var profile in Core.Config.Profiles)
                        foreach (var task in profile.Tasks)
                            segments.AddRange(task.Time);
                    segments = segments.Select(t => t).ToList();
                    // Filler segments mark unwanted time as covered, so it can never form a gap.
                    // An excluded weekday gets a full-day segment. Other days get midnight to the
                    // window start and window end to next midnight; with 09:00–17:00 on a Monday
                    // that is 00:00–09:00 and 17:00–24:00. lastDay is the day after the latest end
                    // date, so that date is included.
                    if (segments.Count > 0)
                    {
                        var firstDay = segments.EarliestStartTime().Value.Date;
                        var lastDay = segments.LatestEndTime().Value.Date.AddDays(1d);
                        for (var day = firstDay; day < lastDay; day = day.AddDays(1d))
                        {
                            if ((!Core.Config.GapDetectorSunday && day.DayOfWeek == DayOfWeek.Sunday) ||
                                (!Core.Config.GapDetectorMonday && day.DayOfWeek == DayOfWeek.Monday) ||
                                (!Core.Config.GapDetectorTuesday && day.DayOfWeek == DayOfWeek.Tuesday) ||
                                (!Core.Config.GapDetectorWednesday && day.DayOfWeek == DayOfWeek.Wednesday) ||
                                (!Core.Config.GapDetectorThursday && day.DayOfWeek == DayOfWeek.Thursday) ||
                                (!Core.Config.GapDetectorFriday && day.DayOfWeek == DayOfWeek.Friday) ||
                                (!Core.Config.GapDetectorSaturday && day.DayOfWeek == DayOfWeek.Saturday))
                                segments.Add(new Time { StartTime = day, EndTime = day.AddDays(1d) });
                            else
                            {
                                if (Core.Config.GapDetectorStarting > TimeSpan.Zero)
                                    segments.Add(new Time { StartTime = day, EndTime = day.Add(Core.Config.GapDetectorStarting) });
                                // An ending of zero or of 24 hours or more adds no evening filler.
                                if ((Core.Config.GapDetectorEnding > TimeSpan.Zero) && (Core.Config.GapDetectorEnding < TimeSpan.FromHours(24d)))
                                    segments.Add(new Time { StartTime = day.Add(Core.Config.GapDetectorEnding), EndTime = day.AddDays(1d) });
                            }
                        }
                    }
                    process.ChangeStatus("Condensing time segments...");
                    // Each segment is merged into the first joined entry for which GetDuration
                    // over the segment's range is positive; that entry's start and end are widened
                    // to cover both. The widening acts on entries of joinedSegments, which are
                    // Duplicate results, not on the scanned segments themselves.
                    foreach (var time1 in segments)
                    {
                        var foundMatch = false;
                        foreach (var time2 in joinedSegments)
                            if (time2.GetDuration(time1.StartTime, time1.EndTime) > TimeSpan.Zero)
                            {
                                time2.StartTime = time2.StartTime < time1.StartTime ? time2.StartTime : time1.StartTime;
                                time2.EndTime = time2.EndTime > time1.EndTime ? time2.EndTime : time1.EndTime;
                                foundMatch = true;
                                break;
                            }
                        if (!foundMatch)
                            joinedSegments.Add(time1.Duplicate());
                    }
                    // One pass can leave joined entries that overlap each other. For example, 1–3,
                    // 5–7 and 2–6 give 1–6 and 5–7. Passes repeat until a pass merges nothing,
                    // leaving the count unchanged; here the second pass yields 1–7 and the third
                    // confirms it.
                    while (segments.Count != joinedSegments.Count)
                    {
                        segments = joinedSegments;
                        joinedSegments = new List<Time>();
                        foreach (var time1 in segments)
                        {
                            var foundMatch = false;
                            foreach (var time2 in joinedSegments)
                                if (time2.GetDuration(time1.StartTime, time1.EndTime) > TimeSpan.Zero)
                                {
                                    time2.StartTime = time2.StartTime < time1.StartTime ? time2.StartTime : time1.StartTime;
                                    time2.EndTime = time2.EndTime > time1.EndTime ? time2.EndTime : time1.EndTime;
                                    foundMatch = true;
                                    break;
                                }
                            if (!foundMatch)
                                joinedSegments.Add(time1.Duplicate());
                        }
                    }
                    process.ChangeStatus("Sorting condensed time segments...");
                    // After sorting, each gap is the space between one entry's end and the next
                    // one's start. Time before the first entry and after the last never counts as
                    // a gap.
                    joinedSegments = joinedSegments.OrderBy(t => t.StartTime).ToList();
                    if (joinedSegments.Count > 1)
                    {
                        process.ChangeStatus("Collecting gaps...");
                        for (var i = 0; i < joinedSegments.Count - 1; i++)
                        {
                            var currentGap = joinedSegments[i + 1].StartTime.Subtract(joinedSegments[i].EndTime);
                            // The "less than" setting acts as a minimum and "more than" as a
                            // maximum. Unset bounds default to zero and TimeSpan.MaxValue. With
                            // the minimum at 5 minutes, a 3-minute gap is dropped.
                            if ((currentGap >= bareMinimum) && (currentGap >= Core.Config.GapDetectorLessThan.GetValueOrDefault(TimeSpan.Zero)) &&
                                (currentGap <= Core.Config.GapDetectorMoreThan.GetValueOrDefault(TimeSpan.MaxValue)))
                                foundGaps.Add(new Time { StartTime = joinedSegments[i].EndTime, EndTime = joinedSegments[i + 1].StartTime });
                        }
                    }
                    var cultureInfo = Lib.Culture.DateTimeFormat;
                    var gapItems = new List<ListViewItem>();
                    // Clearing and adding both go through Invoke because ListView may only be
                    // changed on its UI thread.
                    gaps.Invoke((MethodInvoker)(() => gaps.Items.Clear()));
                    // Iterates backwards so the newest gap is listed first.
                    for (var i = foundGaps.Count - 1; i >= 0; i--)
                    {
                        // The length column folds days into hours: 1 day 2 h 5 m 7 s shows as
                        // 26:05:07 with the culture's time separator.
                        var gapItem = new ListViewItem(new string[] { 
                            foundGaps[i].StartTime.ToString(cultureInfo.ShortDatePattern + " " + cultureInfo.LongTimePattern),
                            foundGaps[i].EndTime.ToString(cultureInfo.ShortDatePattern + " " + cultureInfo.LongTimePattern),
                            foundGaps[i].Duration.Days * 24 + foundGaps[i].Duration.Hours + cultureInfo.TimeSeparator + foundGaps[i].Duration.Minutes.ToString("00") + cultureInfo.TimeSeparator + foundGaps[i].Duration.Seconds.ToString("00")});
                        // The row keeps its gap object so assignTime_Click can add that same
                        // object to a task.
                        gapItem.Tag = foundGaps[i];
                        // Image 0 is the "Time" image that Load tries to add.
                        gapItem.ImageIndex = 0;
                        gapItems.Add(gapItem);
                    }
                    gaps.Invoke((MethodInvoker)(() =>
                    {
                        gaps.Items.AddRange(gapItems.ToArray());
                        process.Close();
                    }));
                })
                {
                    // A background thread does not keep the process alive if the application exits
                    // during a scan.
                    IsBackground = true
                }.Start();
            };
            process.ShowDialog(this);
        }

        /// <summary>
        /// Assigning Checked raises the CheckedChanged handlers, which enable the matching inputs
        /// that the designer leaves disabled.
        /// </summary>
        private void GapDetector_Load(object sender, EventArgs e)
        {
            sunday.Checked = Core.Config.GapDetectorSunday;
            monday.Checked = Core.Config.GapDetectorMonday;
            tuesday.Checked = Core.Config.GapDetectorTuesday;
            wednesday.Checked = Core.Config.GapDetectorWednesday;
            thursday.Checked = Core.Config.GapDetectorThursday;
            friday.Checked = Core.Config.GapDetectorFriday;
            saturday.Checked = Core.Config.GapDetectorSaturday;
            if ((Core.Config.GapDetectorStarting != TimeSpan.Zero) || (Core.Config.GapDetectorEnding != TimeSpan.Zero))
            {
                startingEnding.Checked = true;
                starting.Value = new DateTime(2000, 1, 1).Add(Core.Config.GapDetectorStarting);
                ending.Value = new DateTime(2000, 1, 1).Add(Core.Config.GapDetectorEnding);
            }
            else
            {
                startingEnding.Checked = false;
                starting.Value = new DateTime(2000, 1, 1).Add(TimeSpan.FromHours(9));
                ending.Value = new DateTime(2000, 1, 1).Add(TimeSpan.FromHours(17));
            }
            // The assignment inside the condition both sets the checkbox and tests it. Hours come
            // from the floored TotalHours, so 30 h 15 m loads as 30 hours and 15 mins.
            if (lessThan.Checked = Core.Config.GapDetectorLessThan.HasValue)
            {
                lessThanHours.Value = (decimal)Math.Floor(Core.Config.GapDetectorLessThan.Value.TotalHours);
                lessThanMins.Value = Core.Config.GapDetectorLessThan.Value.Minutes;
                lessThanSecs.Value = Core.Config.GapDetectorLessThan.Value.Seconds;
            }
            if (moreThan.Checked = Core.Config.GapDetectorMoreThan.HasValue)
            {
                moreThanHours.Value = (decimal)Math.Floor(Core.Config.GapDetectorMoreThan.Value.TotalHours);
                moreThanMins.Value = Core.Config.GapDetectorMoreThan.Value.Minutes;
                moreThanSecs.Value = Core.Config.GapDetectorMoreThan.Value.Seconds;
            }
            try
            {
                // A failure to add the image marks Core.ResourceDamage instead of aborting Load.
                imageList.Images.Add("Time", GraphicsCache.Time);
            }
            catch (InvalidOperationException)
            {
                Core.ResourceDamage = true;
            }
        }

        /// <summary>
        /// Also handles double-click on the list and the Enter key through AcceptButton.
        /// </summary>
        private void assignTime_Click(object sender, EventArgs e)
        {
            Task task = null;
            if (LastTask == null)
                task = SelectTaskDialog.ShowSelectDialog(this);
            else
                task = SelectTaskDialog.ShowSelectDialog(this, LastTask);
            // A null result from the picker changes nothing, and LastTask is only updated when a
            // task was picked.
            if (task != null)
            {
                LastTask = task;
                // A note is asked for only when setNotes is checked, and a null result from the
                // input box stops the whole assignment.
                var commonTimeNotes = setNotes.Checked ? MultilineInputBox.ShowDialog(this, "Note for new time segments?", null) : "";
                if (commonTimeNotes != null)
                {
                    var selectedGaps = new List<Time>();
                    foreach (ListViewItem gap in gaps.SelectedItems)
                        selectedGaps.Add((Time)gap.Tag);
                    // A blank note leaves each gap's Notes untouched.
                    if (commonTimeNotes.Trim().Length > 0)
                        foreach (var time in selectedGaps)
                            time.Notes = commonTimeNotes;
                    // Assigned gaps leave the list. Index 0 of the selection is removed each time
                    // because the selection shrinks as rows go. With nothing selected, no time is
                    // added.
                    task.Time.AddRange(selectedGaps);
                    while (gaps.SelectedIndices.Count > 0)
                        gaps.Items.RemoveAt(gaps.SelectedIndices[0]);
                }
            }
        }

        private void refresh_Click(object sender, EventArgs e)
        {
            RefreshGaps();
        }

        /// <summary>
        /// The three inputs are usable only while their checkbox is ticked; moreThan and
        /// startingEnding below follow the same rule.
        /// </summary>
        private void lessThan_CheckedChanged(object sender, EventArgs e)
        {
            lessThanHours.Enabled = lessThan.Checked;
            lessThanMins.Enabled = lessThan.Checked;
            lessThanSecs.Enabled = lessThan.Checked;
        }

        private void moreThan_CheckedChanged(object sender, EventArgs e)
        {
            moreThanHours.Enabled = moreThan.Checked;
            moreThanMins.Enabled = moreThan.Checked;
            moreThanSecs.Enabled = moreThan.Checked;
        }

        private void startingEnding_CheckedChanged(object sender, EventArgs e)
        {
            ending.Enabled = starting.Enabled = startingEnding.Checked;
        }
    }
}
