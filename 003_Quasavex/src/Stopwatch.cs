/*
 * Shows a small, thin timer window with the task being timed, its elapsed time, and start and stop
 * buttons. The user can pick, type, drop or reopen a task to time from it. It listens to
 * Core.Timing's Start, Stop and Tick events, moving each onto the UI thread, to refresh the time
 * label, the scrolling task name and the start-button image. It also listens to background
 * monitors that switch autopilot, focus and topmost behaviour. Stopwatch_Load attaches these
 * subscriptions and Stopwatch_FormClosing detaches them, so the two lists must be changed
 * together. SizeControls lays out every control from the client height and runs on load, resize,
 * appearance changes and timing changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasavex {
	public partial class Stopwatch : Form {
        /// <summary>
        /// Resting left offset, in pixels, of the scrolling task name inside its panel. It is also
        /// the first value of SlideIntegral, so the first slide step moves right.
        /// </summary>
        const int slideLeftMargin = 2;

		/// <summary>
		/// Flipped on each timing tick when flashing is configured, which alternates the normal and
		/// dimmed start images; Timing_Start resets it to false.
		/// </summary>
		bool Dim;
		/// <summary>
		/// Set by DwmIsCompositionEnabled in Stopwatch_Load, but only on OS major version 6 or
		/// higher; otherwise it stays false. When true it selects black button backgrounds, the
		/// breaker panels, the frame extension and the 36 px default height.
		/// </summary>
		bool isGlassSupported;
		/// <summary>
		/// Margins that PlaceGlass passes to DwmExtendFrameIntoClientArea. IsOnGlass and
		/// Stopwatch_Paint read cyTopHeight from here as well.
		/// </summary>
		Margins marg;

        /// <summary>
        /// Totals that leave out the live time segment. UpdateTimeSums recomputes them every 5
        /// seconds while timing, and RefreshCurrentTime adds the live duration to whichever one the
        /// display mode needs.
        /// </summary>
        TimeSpan
            AllTimeAllTasksToday = TimeSpan.Zero,
            AllTime = TimeSpan.Zero,
            AllTimeToday = TimeSpan.Zero;

		/// <summary>
		/// Press location in the coordinates of the control that raised MouseDown. Point.Empty
		/// means no drag is in progress, and Stopwatch_MouseMove checks for that.
		/// </summary>
		Point DragAnchor = Point.Empty;
		/// <summary>
		/// Screen position of the last left press. MouseUp compares it with the release position to
		/// tell a click on the icon from a drag.
		/// </summary>
		Point ScreenClick = Point.Empty;
		/// <summary>
		/// Height when a user resize begins. ResizeEnd compares it with the final height to decide
		/// whether the glass frame must be rebuilt.
		/// </summary>
		int OriginalHeight;
        /// <summary>
        /// Ticks left to pause at an end of the name scroll. It is set to 60, which at the 50 ms
        /// slide interval is about three seconds.
        /// </summary>
        int SlideDelay;
        /// <summary>
        /// Signed step factor for the name scroll: positive moves the label right, negative moves
        /// it left.
        /// </summary>
        int SlideIntegral = slideLeftMargin;
        /// <summary>
        /// Task that was being timed when start or stop halted timing. ExtrapolateTask returns it
        /// once, so a second click on start resumes that task even if the box text changed. Enter
        /// and a committed selection clear it.
        /// </summary>
        Task StoppedTask;
        
        /// <summary>
        /// Builds only the designer controls. Glass detection, event subscriptions and layout wait
        /// until Stopwatch_Load.
        /// </summary>
        public Stopwatch() {
            InitializeComponent();
        }
		
		/// <summary>
		/// Extends the window frame into the client area by the widths in marg; PlaceGlass is the
		/// caller.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dwmapi.dll")]
		private static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref Margins pMargins);

		/// <summary>
		/// Writes the composition state into its ref argument. Every caller here checks for OS
		/// major version 6 or higher before calling it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("dwmapi.dll")]
		private static extern void DwmIsCompositionEnabled(ref bool pfEnabled);

		/// <summary>
		/// Sequential layout so the struct is marshalled field by field, in declaration order, to
		/// DwmExtendFrameIntoClientArea.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		struct Margins {
			public int cxLeftWidth;
			public int cxRightWidth;
			public int cyBottomHeight;
			public int cyTopHeight;
		}

		/// <summary>
		/// The local starts as true, so the result is whatever DwmIsCompositionEnabled writes back.
		/// Below OS major version 6 it returns false without making the call.
		/// </summary>
		public static bool UsingGlass {
			get {
				if (Environment.OSVersion.Version.Major >= 6) {
					var enabled = true;
					DwmIsCompositionEnabled(ref enabled);
					return enabled;
				} else
					return false;
			}
		}

		/// <summary>
		/// Static event raised after CreateTask adds a task to a profile. The sender is
		/// typeof(Stopwatch), not a form instance.
		/// </summary>
		public static event TaskCreatedEventHandler TaskCreated;

		public class TaskCreatedEventArgs
			: EventArgs {
			public Task Task;
		}

		public delegate void TaskCreatedEventHandler(object sender, TaskCreatedEventArgs e);

        /// <summary>
        /// Suspends the timer that keeps the stopwatch topmost.
        /// </summary>
        public void SuspendKeepOnTop() {
            keepTopmost.Stop();
        }

        /// <summary>
        /// Resumes the timer that keeps the stopwatch topmost. Call after suspending KeepOnTop operation.
        /// </summary>
        public void ResumeKeepOnTop() {
            keepTopmost.Start();
        }

        /// <summary>
        /// Applies the configured colours and opacity, then lays the controls out again. Under
        /// glass the picture boxes get black backgrounds, the colour DWM renders as glass inside an
        /// extended frame.
        /// </summary>
        public void RefreshAppearance() {
            BackColor = Core.Config.StopwatchBackColor;

            if (isGlassSupported) {
                icon.BackColor = Color.Black;
                start.BackColor = Color.Black;
                stop.BackColor = Color.Black;
            }

            ForeColor = Core.Config.StopwatchForeColor;

            Opacity = Core.Config.StopwatchOpacity;

            SizeControls();
        }

		/// <summary>
		/// Raises TaskCreated only when at least one handler is attached.
		/// </summary>
		protected static void OnTaskCreated(TaskCreatedEventArgs e) {
			if (TaskCreated != null)
				TaskCreated(typeof(Stopwatch), e);
		}

		/// <summary>
		/// Lets the base class answer WM_NCHITTEST first. A plain client-area hit that IsOnGlass
		/// accepts is then reported as a caption hit, so dragging there moves the window like a
		/// title bar.
		/// </summary>
		protected override void WndProc(ref Message m) {
			base.WndProc(ref m);

			if (m.Msg == Win32.WM_NCHITTEST) {
				IntPtr result = m.Result;

				if (result.ToInt32() == (int)Win32.HTCLIENT)
					if (IsOnGlass(m.LParam.ToInt32()))
						m.Result = (IntPtr)Win32.HTCAPTION;
			}
		}

		/// <summary>
		/// The task box is disabled from AutoPilotEngaged and enabled again here when autopilot
		/// disengages.
		/// </summary>
		void BackgroundFocusMonitor_AutoPilotDisengaged(object sender, BackgroundFocusMonitor.AutoPilotDisengagedEventArgs e) {
			task.Enabled = true;
		}

		void BackgroundFocusMonitor_AutoPilotEngaged(object sender, BackgroundFocusMonitor.AutoPilotEngagedEventArgs e) {
			task.Enabled = false;
		}

		delegate void BackgroundFocusMonitor_FocusChangedInvoker(object sender, BackgroundFocusMonitor.FocusChangedEventArgs e);

        /// <summary>
        /// Returns early without a live window handle or while hidden, because Invoke needs a
        /// created handle.
        /// </summary>
        void BackgroundFocusMonitor_FocusChanged(object sender, BackgroundFocusMonitor.FocusChangedEventArgs e) {
            if (!IsHandleCreated || IsDisposed || Disposing || !Visible)
                return;

			try {
				if (InvokeRequired) {
					// Runs this handler again on the UI thread and returns; the repeated call
					// skips this branch.
					Invoke(new BackgroundFocusMonitor_FocusChangedInvoker(BackgroundFocusMonitor_FocusChanged), sender, e);
					return;
				}

				// Acts only when focus moves to a different process; focus changes within this
				// process are ignored.
				if (e.Process != null && e.Process.Id != System.Diagnostics.Process.GetCurrentProcess().Id)
					focusCatcher.Select();
			} catch (ObjectDisposedException) {
			} catch (InvalidOperationException) {
			} catch (Exception ex) {
				// Disposal races and invalid operations around Invoke are dropped silently; any
				// other exception shows the fatal error dialog.
				FatalErrorDialog.ShowDialog(ex);
			}
        }

		/// <summary>
		/// Pauses the topmost timer while a full-screen window is up; FullScreenExit starts it
		/// again.
		/// </summary>
		void BackgroundFullScreenMonitor_FullScreenEnter(object sender, EventArgs e) {
			keepTopmost.Stop();
		}

		delegate void BackgroundFullScreenMonitor_FullScreenExitInvoker(object sender, EventArgs e);

		void BackgroundFullScreenMonitor_FullScreenExit(object sender, EventArgs e) {
			keepTopmost.Start();
		}

		/// <summary>
		/// Refreshes the menu each time it opens. The time-segment item is enabled only while
		/// timing, the toggle and autopilot labels follow the current state, and the recent-tasks
		/// submenu is rebuilt.
		/// </summary>
		void contextMenu_Opening(object sender, CancelEventArgs e) {
			modifyTimeSegmentToolStripMenuItem.Enabled = Core.Timing.IsTiming;

			if (Core.Timing.IsTiming) {
				toggleTimingToolStripMenuItem.Text = "Stop timing";
				// Offers "Disengage" only while timing; when not timing the item always reads
				// "Engage Autopilot".
				engageAutopilotToolStripMenuItem.Text = (Core.BackgroundFocusMonitor.AutoPilotActive ? "Disengage" : "Engage") + " Autopilot";
				if (!Core.ResourceDamage)
					toggleTimingToolStripMenuItem.Image = GraphicsCache.StopTiming;
			} else {
				toggleTimingToolStripMenuItem.Text = "Start timing";
				engageAutopilotToolStripMenuItem.Text = "Engage Autopilot";
				if (!Core.ResourceDamage)
					toggleTimingToolStripMenuItem.Image = GraphicsCache.StartTiming;
			}

			// Core refreshes its recent list first; the submenu is then cleared so entries from
			// earlier openings do not pile up.
			Core.ReviseRecentlyTimedTasks();
			recentlyTimedTasksToolStripMenuItem.DropDownItems.Clear();
			// Keys are start times, so this yields at most 25 entries, newest first.
			foreach (var pair in Core.RecentlyTimedTasks.OrderByDescending(pair => pair.Key).Take(25)) {
				string timeAgo = null;
				var timeSpan = DateTime.Now.Subtract(pair.Key);
				// Age label: 3 or more days gives whole days, at least 2 hours gives hours to one
				// decimal, at least 10 minutes gives whole minutes, 2 to 10 minutes gives one
				// decimal, and below that whole seconds. For example, 2 days 5 hours has Days 2,
				// so it shows "53 hours".
				if (timeSpan.Days >= 3)
					timeAgo = timeSpan.Days + " days";
				else if (timeSpan.TotalHours >= 2)
					timeAgo = timeSpan.TotalHours.ToString("0.#") + " hours";
				else if (timeSpan.TotalMinutes >= 10)
					timeAgo = (int)timeSpan.TotalMinutes + " minutes";
				else if (timeSpan.TotalMinutes >= 2)
					timeAgo = timeSpan.TotalMinutes.ToString("0.#") + " minutes";
				else
					timeAgo = (int)timeSpan.TotalSeconds + " seconds";
				// Each item stores its task in Tag, and the click handler reads it back to start
				// timing in that task's own profile.
				var item = (ToolStripMenuItem)recentlyTimedTasksToolStripMenuItem.DropDownItems.Add(pair.Value.GetDescriptiveText(), GraphicsCache.RecentlyTimedTasks16, (lSender, lE) => {
					var lTask = (Task)((ToolStripMenuItem)lSender).Tag;
					Core.Timing.StartTiming(lTask.GetProfile(), lTask);
				});
				item.Tag = pair.Value;
				item.ShortcutKeyDisplayString = "Started " + timeAgo + " ago";
			}
			// Greys out the submenu when there are no recent tasks.
			recentlyTimedTasksToolStripMenuItem.Enabled = recentlyTimedTasksToolStripMenuItem.DropDownItems.Count > 0;
		}
		
		/// <summary>
		/// Builds a task from the text in the profile being timed, or in the active profile when
		/// not timing. It returns null only for an exactly empty string, so callers trim first. It
		/// then raises TaskCreated and reloads the task box with every task in the profile sorted
		/// by name, completed ones included.
		/// </summary>
		Task CreateTask(string taskName) {
			if (taskName == "")
				return null;

            var profile = Core.Timing != null && Core.Timing.IsTiming ? Core.Timing.Profile : Core.Config.GetActiveProfile();
			var Task = profile.ProduceTaskFromText(taskName);
			profile.Tasks.Add(Task);
			OnTaskCreated(new TaskCreatedEventArgs { Task = Task });
			this.task.Items.Clear();
			this.task.Items.AddRange(profile.Tasks.OrderBy(t => t.Name).ToArray());
			return Task;
		}

		/// <summary>
		/// Creates the custom drop-down with this form as its owner, hooks its three events and
		/// installs it in the task box. Load calls it once; task_DropDown calls it again if no
		/// drop-down control is set.
		/// </summary>
		TaskSelectorDropDown CreateTaskSelectorDropDown() {
			var taskSelectorDropDown = new TaskSelectorDropDown();
			taskSelectorDropDown.TrueOwner = this;
			taskSelectorDropDown.LoadResources();
			taskSelectorDropDown.DisplayRequested += taskSelectorDropDown_DisplayRequested;
			taskSelectorDropDown.TaskSelected += taskSelectorDropDown_TaskSelected;
			taskSelectorDropDown.WidthChangeRequested += this.taskSelectorDropDown_WidthChangeRequested;
			this.task.DropDownControl = taskSelectorDropDown;
			return taskSelectorDropDown;
		}

		void customizeAppearanceToolStripMenuItem_Click(object sender, EventArgs e) {
			// Opens the options dialog on its timers tab.
			OptionsDialog.ShowOptionsDialog(this, "timersTab");
		}

		void engageAutopilotToolStripMenuItem_Click(object sender, EventArgs e) {
			if (Core.BackgroundFocusMonitor.AutoPilotActive)
				Core.BackgroundFocusMonitor.DisengageAutoPilot();
			else
				Core.BackgroundFocusMonitor.EngageAutoPilot();
		}

		/// <summary>
		/// Resolves which task a start or modify request refers to, in three steps. First comes the
		/// task remembered by the last stop, which is cleared so it is used only once. Next comes
		/// the listed task whose name equals the box text exactly. Failing both, a new task is made
		/// from the trimmed text.
		/// </summary>
		Task ExtrapolateTask() {
            if (StoppedTask != null) {
                var stoppedTask = StoppedTask;
                StoppedTask = null;
                return stoppedTask;
            }

            try {
                // Single throws InvalidOperationException when no name matches, which sends
                // control to the create branch. Take(1) makes duplicate names resolve to the first
                // match.
                return task.Items.Cast<Task>().Where(possibleTask => possibleTask.Name == this.task.Text).Take(1).Single();
            } catch (InvalidOperationException) {
                // Text of only spaces trims to an empty string, so CreateTask returns null and the
                // caller reports that no task was chosen.
                return CreateTask(task.Text.Trim());
            }
		}

		void hideStopwatchToolStripMenuItem_Click(object sender, EventArgs e) {
			// Turns the setting off before closing, so timing no longer brings the stopwatch back
			// while that setting stays off.
			Core.Config.ShowStopwatchWhileTiming = false;
			Close();
		}

		/// <summary>
		/// Splits the WM_NCHITTEST lParam into signed screen coordinates. Shifting left 16 and then
		/// arithmetically right 16 keeps the low word with its sign, and the plain right shift
		/// keeps the high word. For example, 0x0050FFF6 gives x = -10 and y = 80.
		/// </summary>
		bool IsOnGlass(int lParam) {
			int signedX = lParam << 16 >> 16;
			int signedY = lParam >> 16;
			PointToClient(new Point(signedX, signedY));

			if (signedY < marg.cyTopHeight)
				return true;
			return false;
		}

		/// <summary>
		/// Opens the task editor for whatever ExtrapolateTask resolves, which may consume
		/// StoppedTask or create a task from typed text. Afterwards it refreshes the task list's
		/// profile view when Core.TaskList exists.
		/// </summary>
		void modifyTaskToolStripMenuItem_Click(object sender, EventArgs e) {
			var task = ExtrapolateTask();
			if (task == null) {
				InfoDialog.ShowDialog(this, "Please Select or Enter a Task", "You haven't selected a task that already exists or typed the name of a new one. Please do so and try again.");
				return;
			}

			var profile = task.GetProfile();
			if (profile == null) {
				ErrorDialog.ShowDialog(this, "Data Store Internal Error", "A data store error has occurred while trying to determine the profile of the current task. Please try again and restart Grindstone if the problem persists.");
				return;
			}

			TaskDialog.ShowModifyDialog(this, profile, new Task[] { task });
            if (Core.TaskList != null)
                Core.TaskList.UpdateProfile();
		}

		void modifyTimeSegmentToolStripMenuItem_Click(object sender, EventArgs e) {
			// Runs only while timing, because the opening handler disables this item otherwise, so
			// Core.Timing.Time is the live segment.
			TimeDialog.ShowModifyDialog(this, Core.Timing.Time);
		}

		/// <summary>
		/// Extends the frame on both sides: the left margin reaches the time label, and the right
		/// margin covers the recent, start and stop buttons plus 5 px. Top and bottom stay zero.
		/// With a client width of 360 and recentlyTimedTasks.Left of 276, the right margin is 89.
		/// </summary>
		void PlaceGlass() {
			marg.cyTopHeight = 0;
			marg.cxLeftWidth = currentTime.Left;
			marg.cxRightWidth = this.ClientSize.Width - recentlyTimedTasks.Left + 5;
			marg.cyBottomHeight = 0;

			DwmExtendFrameIntoClientArea(this.Handle, ref marg);
		}

		/// <summary>
		/// Adds the live duration to the cached total the display mode asks for. The countdown
		/// modes subtract worked time from a target and can go negative: an estimate of 2 h with
		/// AllTime 1 h 30 m and 40 m live shows minus 10 m. Any mode not listed, such as None,
		/// leaves zero.
		/// </summary>
		void RefreshCurrentTime(Task task, TimeSpan duration) {
			TimeSpan time = TimeSpan.Zero;

            switch (Core.Config.StopwatchTimeDisplayMode) {
                case StopwatchTimeDisplayMode.AllTime:
                    time = AllTime + duration;
                    break;
                case StopwatchTimeDisplayMode.AllTimeToday:
                    time = AllTimeToday + duration;
                    break;
                case StopwatchTimeDisplayMode.CurrentTime:
                    time = duration;
                    break;
                case StopwatchTimeDisplayMode.AllTimeAllTasksToday:
                    time = AllTimeAllTasksToday + duration;
                    break;
                case StopwatchTimeDisplayMode.CountdownTaskEstimate:
                    time = (task.Estimate ?? TimeSpan.Zero) - (AllTime + duration);
                    break;
                case StopwatchTimeDisplayMode.CountdownWorkaholic:
                    // The target is zero when the deterrent is off, so the countdown is simply the
                    // negative of today's total.
                    time = (Core.Config.WorkaholicDeterrent ? Core.Config.WorkaholicDeterrentTime : TimeSpan.Zero) - (AllTimeAllTasksToday + duration);
                    break;
            }

            if (Core.Config.StopwatchShowSeconds)
                currentTime.Text = Lib.TimeSpanString(time);
            else
                currentTime.Text = Lib.TimeSpanStringSansSeconds(time);
		}

		static void ShowTaskList() {
			Core.ShowTaskList();
		}

        void showTaskListToolStripMenuItem_Click(object sender, EventArgs e) {
			ShowTaskList();
		}

		/// <summary>
		/// Lays out the controls by client height. From the left come a square icon, the time label
		/// with its font scaled to fill the height, then the task label and box. From the right
		/// come square stop, start and recent buttons, and the task box and sliding panel take the
		/// width in between. Every exception is swallowed, so a layout failure cannot escape the
		/// resize or timing handlers.
		/// </summary>
		void SizeControls() {
            try { 
			    icon.Top = 0;
			    icon.Left = 0;
			    icon.Height = ClientSize.Height;
			    icon.Width = icon.Height;
                

                // Uses the bundled DS-Digital family from Core.Fonts unless a timer font is set or
                // Core.ResourceDamage is true. If that family is absent, Single throws and the
                // outer catch ends the layout.
                if (!Core.ResourceDamage && Core.Config.TimerFont == null) {
                    var fontFamily = Core.Fonts.Families.Where(f => f.Name == "DS-Digital").Take(1).Single();
			        // Made by name: Mono's libgdiplus cannot measure a font built on a private family.
			        currentTime.Font = new Font(fontFamily.Name, 10F, FontStyle.Bold);
                } else {
			        currentTime.Font = new Font(Core.Config.TimerFont, 10F);
                }

			    float dpiy = 0f;
			    using (var graphics = this.CreateGraphics())
				    dpiy = graphics.DpiY;
			    float height = currentTime.Font.GetHeight(dpiy);
			    // Rescales so one line fills the client height: new size = height × 10 / line
			    // height at 10 pt. If 10 pt measures 16 px and the client is 28 px tall, the size
			    // becomes 17.5 pt. Bold is kept only for the bundled font.
			    currentTime.Font = new Font(currentTime.Font.FontFamily, ClientSize.Height * 10F / currentTime.Font.GetHeight(dpiy), Core.ResourceDamage || Core.Config.TimerFont != null ? FontStyle.Regular : FontStyle.Bold);
                currentTime.Top = 0;
			    currentTime.Left = icon.Left + icon.Width + 5;
			    // The time label shows only while timing with a display mode other than None.
			    // Otherwise the task label sits 10 px past the label's left edge.
			    currentTime.Visible = Core.Timing.IsTiming && Core.Config.StopwatchTimeDisplayMode != StopwatchTimeDisplayMode.None;

			    taskLabel.Left = currentTime.Left + (Core.Timing.IsTiming && Core.Config.StopwatchTimeDisplayMode != StopwatchTimeDisplayMode.None ? currentTime.Width + 5 : 10);
                // Text size follows height: height × 3/5 − 4.5, so a 28 px client gives 12.3 pt.
                // The task box uses the same formula.
                taskLabel.Font = new Font("Tahoma", ((ClientSize.Height / 5F) * 3F) - 4.5F);

			    this.task.Left = taskLabel.Left + taskLabel.Width;
                this.task.Font = new Font("Tahoma", ((ClientSize.Height / 5F) * 3F) - 4.5F);

			    // The sliding panel covers the task box at the same left and width, and shows the
			    // scrolling name while the cursor is outside the window.
			    this.slidingNameBox.Top = 0;
			    this.slidingNameBox.Left = this.task.Left;
			    this.slidingNameBox.Height = icon.Height;

			    this.slidingName.Top = this.taskLabel.Top;
			    this.slidingName.Left = slideLeftMargin;
			    this.slidingName.Font = taskLabel.Font;

                stop.Height = ClientSize.Height;
                stop.Width = stop.Height;
                stop.Left = ClientSize.Width - stop.Width;

                start.Height = stop.Height;
                start.Width = start.Height;
                start.Left = stop.Left - start.Width;

                recentlyTimedTasks.Height = start.Height;
                recentlyTimedTasks.Width = recentlyTimedTasks.Height;
                recentlyTimedTasks.Left = start.Left - recentlyTimedTasks.Width;

                // The task box fills the space up to 5 px before the recent-tasks button.
                this.task.Width = recentlyTimedTasks.Left - this.task.Left - 5;
                this.slidingNameBox.Width = this.task.Width;
			    this.task.SelectionLength = 0;

			    // Under glass, two black 5 px strips are placed: one right of the icon and one
			    // just left of the start button.
			    if (isGlassSupported) {
				    this.breaker1.Visible = true;
				    this.breaker1.Top = 0;
				    this.breaker1.Left = icon.Width;
				    this.breaker1.Width = 5;
				    this.breaker1.Height = ClientSize.Height;

				    this.breaker2.Visible = true;
				    this.breaker2.Top = 0;
				    this.breaker2.Left = start.Left - 5;
				    this.breaker2.Width = 5;
				    this.breaker2.Height = ClientSize.Height;
			    }
            } catch { }
		}

		/// <summary>
		/// Every 50 ms the sliding panel is hidden while the cursor is inside the window's screen
		/// bounds, which exposes the editable box and selects its text at the moment the panel
		/// disappears. If the name is wider than its panel, it scrolls back and forth with a
		/// 60-tick pause at each end; otherwise it is pinned at the margin.
		/// </summary>
		void slide_Tick(object sender, EventArgs e) {
            var oldVisible = slidingNameBox.Visible;
			slidingNameBox.Visible = !(Cursor.Position.X >= Left && Cursor.Position.X <= Left + Width && Cursor.Position.Y >= Top && Cursor.Position.Y <= Top + Height);
            if (oldVisible && !slidingNameBox.Visible)
                task.SelectAll();

            if (SlideDelay > 0) {
                SlideDelay--;
                return;
            }

            if (slidingName.Width > slidingNameBox.Width) {
                // Step = SlideIntegral × (window height / 20) in integer division. A 36 px window
                // moves 2 px per tick, and anything under 20 px tall does not move.
                slidingName.Left += SlideIntegral * (this.Height / 20);
                // When moving right and past the margin, the label snaps to 0, reverses and
                // pauses. The second test matches only a negative step and reverses once the
                // text's right end is inside the panel.
                if (SlideIntegral > 0 && slidingName.Left >= slideLeftMargin) {
                    slidingName.Left = 0;
                    SlideIntegral *= -1;
                    SlideDelay = 60;
                } else if (SlideIntegral < slideLeftMargin && slidingName.Width + slidingName.Left < slidingNameBox.Width) {
                    SlideIntegral *= -1;
                    SlideDelay = 60;
                }
            } else if (slidingName.Left != slideLeftMargin) 
                slidingName.Left = slideLeftMargin;
		}

		/// <summary>
		/// Works as a toggle. While timing, it remembers the task in StoppedTask and stops.
		/// Otherwise it starts the task ExtrapolateTask resolves in that task's profile, or prompts
		/// when there is no task or no profile. Two clicks therefore stop and resume the same task.
		/// </summary>
		void start_Click(object sender, EventArgs e) {
			if (Core.Timing.IsTiming) {
                StoppedTask = Core.Timing.Task;
				Core.Timing.StopTiming();
                return;
            }

			var Task = ExtrapolateTask();
			Profile Profile = null;
			if (Task != null)
				Profile = Task.GetProfile();

			if (Profile != null && Task != null)
				Core.Timing.StartTiming(Profile, Task);
			else 
				InfoDialog.ShowDialog(this, "Please Select or Enter a Task to Time", "You haven't selected a task that already exists or typed the name of a new one. Please do so and try again.");
		}

		/// <summary>
		/// Stops timing and remembers the task; when nothing is being timed it closes the window
		/// instead.
		/// </summary>
		void stop_Click(object sender, EventArgs e) {
			if (Core.Timing.IsTiming) {
                StoppedTask = Core.Timing.Task;
				Core.Timing.StopTiming();
            } else
                Close();
		}

		/// <summary>
		/// Reloads the box with the incomplete tasks of the timed or active profile, sorted by
		/// name, but only when the listed set differs. After a reload it opens the drop-down if the
		/// cursor is over the box.
		/// </summary>
		void Stopwatch_Activated(object sender, EventArgs e) {
			var profile = Core.Timing == null || !Core.Timing.IsTiming ? Core.Config.GetActiveProfile() : Core.Timing.Profile;
			var tasks = profile.Tasks.Where(t => !t.Complete.HasValue).OrderBy(t => t.Name);
			var weCurrentlyThinkTheTasksAreUpAtTheTop = task.Items.Cast<Task>().Select(t => t);
			if (!weCurrentlyThinkTheTasksAreUpAtTheTop.ContainsIdenticalSet(tasks)) {
				task.Items.Clear();
				task.Items.AddRange(tasks.ToArray());

				if (task.PointToClient(Cursor.Position).X >= 0 && task.PointToClient(Cursor.Position).X <= task.Width && 
                    task.PointToClient(Cursor.Position).Y >= 0 && task.PointToClient(Cursor.Position).Y <= task.Height)
					task.ShowDropDown();
			}
		}

		void Stopwatch_DoubleClick(object sender, EventArgs e) {
			// Hides the context menu first if it is open, then opens the task list.
			if (this.contextMenu.Visible)
				this.contextMenu.Hide();
			ShowTaskList();
		}

		/// <summary>
		/// Dropped text creates one task per line, splitting on LF and trimming the CR, with empty
		/// lines skipped. One new task starts timing at once; several open the task list with all
		/// of them selected. Dropped list view items start timing the task in the last item's Tag.
		/// </summary>
		void Stopwatch_DragDrop(object sender, DragEventArgs e) {
			// Each branch requires the effect DragEnter chose for that data: Copy for text, Link
			// for list view items.
			if (e.Data.GetDataPresent(DataFormats.Text) && e.Effect == DragDropEffects.Copy) {
				var createdTasks = new List<Task>();
				var droppedTaskNames = ((String)e.Data.GetData(DataFormats.Text)).Trim();
				foreach (var taskName in droppedTaskNames.Split('\n')) {
					var newTask = CreateTask(taskName.TrimEnd('\r'));
					if (newTask != null)
						createdTasks.Add(newTask);
				}
				if (createdTasks.Count == 1)
					Core.Timing.StartTiming(createdTasks[0].GetProfile(), createdTasks[0]);
				else if (createdTasks.Count > 1) {
					Core.ShowTaskList();
					Core.TaskList.SelectTasks(createdTasks.ToArray());
				}
			} else if (e.Data.GetDataPresent(typeof(ListViewItem[])) && e.Effect == DragDropEffects.Link) {
				var items = (ListViewItem[])e.Data.GetData(typeof(ListViewItem[]));
				if (items.Length > 0) {
					var Task = (Task)items[items.Length - 1].Tag;
					Core.Timing.StartTiming(Task.GetProfile(), Task);
				}
			}
		}

		/// <summary>
		/// Also serves DragOver. Text is accepted as a copy only when the source allows copying,
		/// list view items as a link, and any other data leaves the effect unchanged.
		/// </summary>
		void Stopwatch_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.Text) && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
				e.Effect = DragDropEffects.Copy;
			else if (e.Data.GetDataPresent(typeof(ListViewItem[])))
				e.Effect = DragDropEffects.Link;
		}

		void Stopwatch_FormClosed(object sender, FormClosedEventArgs e) {
			// Removes Core's reference to this closed form.
			Core.Stopwatch = null;
		}

		/// <summary>
		/// Detaches every handler Stopwatch_Load attached. The static Task.FieldChanged event would
		/// otherwise keep a reference to this closed form.
		/// </summary>
		void Stopwatch_FormClosing(object sender, FormClosingEventArgs e) {
			Core.Timing.Start -= Timing_Start;
			Core.Timing.Stop -= Timing_Stop;
			Core.Timing.Tick -= Timing_Tick;
			Core.BackgroundFocusMonitor.AutoPilotEngaged -= BackgroundFocusMonitor_AutoPilotEngaged;
			Core.BackgroundFocusMonitor.AutoPilotDisengaged -= BackgroundFocusMonitor_AutoPilotDisengaged;
			Task.FieldChanged -= Task_FieldChanged;
			Core.BackgroundFocusMonitor.FocusChanged -= BackgroundFocusMonitor_FocusChanged;
			Core.BackgroundFullScreenMonitor.FullScreenEnter -= BackgroundFullScreenMonitor_FullScreenEnter;
			Core.BackgroundFullScreenMonitor.FullScreenExit -= BackgroundFullScreenMonitor_FullScreenExit;
		}

		/// <summary>
		/// Begins a window drag: the anchor is in the raising control's coordinates, and the move
		/// cursor is shown.
		/// </summary>
		void Stopwatch_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
                DragAnchor = e.Location;
                ScreenClick = this.PointToScreen(e.Location);
                Cursor.Current = Cursors.SizeAll;
			}
		}

		void Stopwatch_MouseEnter(object sender, EventArgs e) {
			// Shows the editable box while the cursor is over the window; MouseLeave and
			// slide_Tick bring the sliding panel back.
			slidingNameBox.Visible = false;
		}

		/// <summary>
		/// Leaving any wired control cancels the drag, so a later move with the button still down
		/// does not move the window.
		/// </summary>
		void Stopwatch_MouseLeave(object sender, EventArgs e) {
			slidingNameBox.Visible = true;
            DragAnchor = Point.Empty;
            Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Moves the window by the cursor's offset from the anchor, limiting each axis separately.
		/// The limit is the whole active screen when restraint is off, and the working area
		/// otherwise, including when Config is null. Moving 50 px left while 20 px from the edge
		/// stops the window at the edge.
		/// </summary>
		void Stopwatch_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && DragAnchor != Point.Empty) {
                Point movement, cursor = e.Location;
                movement = new Point(cursor.X - DragAnchor.X, e.Location.Y - DragAnchor.Y);
                if (Core.Config != null && !Core.Config.StopwatchRestrainedToWorkingArea) {
                    if (this.Left + movement.X < Lib.ActiveScreen.Bounds.Left)
                        this.Left = Lib.ActiveScreen.Bounds.Left;
                    else if (this.Left + this.Width + movement.X > Lib.ActiveScreen.Bounds.Left + Lib.ActiveScreen.Bounds.Width)
                        this.Left = Lib.ActiveScreen.Bounds.Left + Lib.ActiveScreen.Bounds.Width - this.Width;
                    else
                        this.Left += movement.X;

                    if (this.Top + movement.Y < Lib.ActiveScreen.Bounds.Top)
                        this.Top = Lib.ActiveScreen.Bounds.Top;
                    else if (this.Top + this.Height + movement.Y > Lib.ActiveScreen.Bounds.Top + Lib.ActiveScreen.Bounds.Height)
                        this.Top = Lib.ActiveScreen.Bounds.Top + Lib.ActiveScreen.Bounds.Height - this.Height;
                    else
                        this.Top += movement.Y;
                }
                else {
                    if (this.Left + movement.X < Lib.ActiveScreen.WorkingArea.Left)
                        this.Left = Lib.ActiveScreen.WorkingArea.Left;
                    else if (this.Left + this.Width + movement.X > Lib.ActiveScreen.WorkingArea.Left + Lib.ActiveScreen.WorkingArea.Width)
                        this.Left = Lib.ActiveScreen.WorkingArea.Left + Lib.ActiveScreen.WorkingArea.Width - this.Width;
                    else
                        this.Left += movement.X;

                    if (this.Top + movement.Y < Lib.ActiveScreen.WorkingArea.Top)
                        this.Top = Lib.ActiveScreen.WorkingArea.Top;
                    else if (this.Top + this.Height + movement.Y > Lib.ActiveScreen.WorkingArea.Top + Lib.ActiveScreen.WorkingArea.Height)
                        this.Top = Lib.ActiveScreen.WorkingArea.Top + Lib.ActiveScreen.WorkingArea.Height - this.Height;
                    else
                        this.Top += movement.Y;
                }
            }
		}

        /// <summary>
        /// A left release on the icon at the press point counts as a click and opens the menu below
        /// the icon. The menu opens above the icon instead when the point below would be lower than
        /// the working-area height minus the menu height. Any left release ends the drag, and a
        /// middle click opens the task list.
        /// </summary>
        void Stopwatch_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                if (ScreenClick == this.PointToScreen(e.Location) && sender == icon) {
                    if (this.PointToScreen(new Point(icon.Left, icon.Top + icon.Height)).Y > Screen.FromPoint(this.PointToScreen(new Point(icon.Left, icon.Top + icon.Height))).WorkingArea.Height - contextMenu.Height) {
                        var p = this.PointToScreen(new Point(icon.Left, icon.Top));
                        p.Y -= contextMenu.Height;
                        contextMenu.Show(p);
                    } else
                        contextMenu.Show(this.PointToScreen(new Point(icon.Left, icon.Top + icon.Height)));
                }

                DragAnchor = Point.Empty;
                ScreenClick = Point.Empty;
                Cursor.Current = Cursors.Default;
            } else if (e.Button == System.Windows.Forms.MouseButtons.Middle)
                ShowTaskList();
        }

        void Stopwatch_Paint(object sender, PaintEventArgs e) {
            // Paints the top cyTopHeight rows black, the strip that IsOnGlass treats as caption.
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            e.Graphics.FillRectangle(blackBrush, 0, 0, ClientSize.Width, marg.cyTopHeight);
        }

        void Stopwatch_Resize(object sender, EventArgs e) {
			// Any size change lays the controls out again right away.
			SizeControls();
		}

		void Stopwatch_ResizeBegin(object sender, EventArgs e) {
			// Records the height so ResizeEnd can tell a height change from a width-only resize.
			OriginalHeight = Height;
		}

		void Stopwatch_ResizeEnd(object sender, EventArgs e) {
			// Only a height change under glass rebuilds the window. RecreateHandle gives a new
			// handle, so PlaceGlass must follow to extend the frame on that handle.
			if (isGlassSupported && Height != OriginalHeight) {
				RecreateHandle();
				PlaceGlass();
			}
		}

        /// <summary>
        /// Pauses the topmost timer while the list is open; DropDownClosed restarts it. It then
        /// resets the existing selector, or builds one unless the form is being disposed.
        /// </summary>
        void task_DropDown(object sender, EventArgs e) {
            if (keepTopmost.Enabled)
                keepTopmost.Stop();

            if (task.DropDownControl != null)
                ((TaskSelectorDropDown)task.DropDownControl).Reset();
            else if (!IsDisposed && !Disposing)
                CreateTaskSelectorDropDown().Reset();
        }

        delegate void Task_FieldChangedInvoker(object sender, Task.FieldChangedEventArgs e);

		/// <summary>
		/// This handler is wired to a static event and may be called on another thread, so it moves
		/// itself onto the UI thread. Only changes to the task being timed matter: a name change
		/// rewrites the box, and any change rebuilds the sliding text.
		/// </summary>
		void Task_FieldChanged(object sender, Task.FieldChangedEventArgs e) {
            if (!IsHandleCreated || IsDisposed || Disposing)
                return;

			if (InvokeRequired) {
				Invoke(new Task_FieldChangedInvoker(Task_FieldChanged), sender, e);
				return;
			}

            try {
                if (e.Task == Core.Timing.Task) {
				    if (e.Field == Task.Field.Name)
					    this.task.Text = (string)e.NewValue;
				    UpdateSlidingTaskName();
			    }
            } catch (ObjectDisposedException) {
            } catch (Exception ex) {
                FatalErrorDialog.ShowDialog(ex);
            }
        }
        
        /// <summary>
        /// Enter stops any current timing and puts the typed text back afterwards. It clears
        /// StoppedTask so start_Click resolves the text and not the previous task; start_Click then
        /// finds timing off and starts.
        /// </summary>
        void task_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) {
				if (Core.Timing != null && Core.Timing.IsTiming) {
					var tasktext = task.Text;
					Core.Timing.StopTiming();
					task.Text = tasktext;
				}
                StoppedTask = null;
				start_Click(null, null);
			}
		}

		void task_SelectionChangeCommitted(object sender, EventArgs e) {
            // Clears StoppedTask so a later start reads the box, then starts the chosen task in
            // its own profile.
            StoppedTask = null;
			if (task.SelectedItem != null)
				Core.Timing.StartTiming(((Task)task.SelectedItem).GetProfile(), (Task)task.SelectedItem);
		}

		void taskSelectorDropDown_DisplayRequested(object sender, EventArgs e) {
			task.ShowDropDown();
		}

		/// <summary>
		/// Closes the list before starting, so the selection and the new timing happen together.
		/// </summary>
		void taskSelectorDropDown_TaskSelected(object sender, TaskSelectorDropDown.TaskSelectedEventArgs e) {
			task.HideDropDown();
			Core.Timing.StartTiming(e.Task.GetProfile(), e.Task);
		}

		/// <summary>
		/// Reopens the list at the new width. task_DropDown is detached during the reopen so the
		/// selector is not reset and the topmost timer is left alone.
		/// </summary>
		void taskSelectorDropDown_WidthChangeRequested(object sender, TaskSelectorDropDown.WidthChangeRequestedEventArgs e) {
			if (task.DropDownWidth != e.NewWidth) {
				task.HideDropDown();
				task.DropSize = new Size(e.NewWidth, task.DropSize.Height);
				task.DropDown -= task_DropDown;
				task.ShowDropDown();
				task.DropDown += task_DropDown;
			}
		}

        delegate void Timing_StartInvoker(object sender, Timing.StartEventArgs e);

        /// <summary>
        /// Once on the UI thread, it refreshes the cached totals, starts the 5-second sum timer,
        /// shows the task name and sliding text, and shows the time if a segment exists. It then
        /// clears the flash state, picks the autopilot or normal start image, lays out again and
        /// makes the window topmost.
        /// </summary>
        void Timing_Start(object sender, Timing.StartEventArgs e) {
            if (!IsHandleCreated || IsDisposed || Disposing)
                return;
            
			if (InvokeRequired) {
				Invoke(new Timing_StartInvoker(Timing_Start), sender, e);
				return;
			}

            try {
                UpdateTimeSums();
                updateTimeSums.Start();

                this.task.Text = e.Task.Name;

                UpdateSlidingTaskName();

                if (e != null && e.Time != null)
                    RefreshCurrentTime(e.Task, e.Time.Duration);
                Dim = false;

                if (!Core.ResourceDamage)
                    this.start.Image = Core.BackgroundFocusMonitor.AutoPilotActive ? GraphicsCache.Autopilot500 : GraphicsCache.StartTiming500;

                SizeControls();
                Refresh();

                TopMost = true;
            } catch (Exception ex) {
                FatalErrorDialog.ShowDialog(ex);
            }
        }

        delegate void Timing_StopInvoker(object sender, Timing.StopEventArgs e);

		/// <summary>
		/// Stops the sum refresh, blanks the time and restores the plain start image. The layout
		/// then hides the time label because timing is off.
		/// </summary>
		void Timing_Stop(object sender, Timing.StopEventArgs e) {
            if (!IsHandleCreated || IsDisposed || Disposing)
                return;

			if (InvokeRequired) {
				Invoke(new Timing_StopInvoker(Timing_Stop), sender, e);
				return;
			}

            try {
                updateTimeSums.Stop();

                currentTime.Text = "";

                if (!Core.ResourceDamage)
                    this.start.Image = GraphicsCache.StartTiming500;

                SizeControls();
                Refresh();
            } catch (Exception ex) {
                FatalErrorDialog.ShowDialog(ex);
            }
		}

        delegate void Timing_TickInvoker(object sender, Timing.TickEventArgs e);

        /// <summary>
        /// Updates the time display on each timing tick, after moving to the UI thread like the
        /// other timing handlers.
        /// </summary>
        void Timing_Tick(object sender, Timing.TickEventArgs e) {
            if (!IsHandleCreated || IsDisposed || Disposing)
                return;

			if (InvokeRequired) {
				Invoke(new Timing_TickInvoker(Timing_Tick), sender, e);
				return;
			}

            try { 
			    if (e.Task != null && e.Time != null) {
				    RefreshCurrentTime(e.Task, e.Time.Duration);

                    if (!Core.ResourceDamage) {
					    // This is an assignment: with flashing on, Dim flips each tick and the
					    // images alternate between dim and normal; with flashing off, Dim stays
					    // false.
					    if (Dim = !Dim && Core.Config.TimingFlashStopwatch)
						    this.start.Image = Core.BackgroundFocusMonitor.AutoPilotActive ? GraphicsCache.Autopilot500D : GraphicsCache.StartTiming500D;
					    else
						    this.start.Image = Core.BackgroundFocusMonitor.AutoPilotActive ? GraphicsCache.Autopilot500 : GraphicsCache.StartTiming500;
				    }

                    // Lays out again only when the time label's width has changed, so the task
                    // label no longer sits 5 px after it, for example when the time text gains a
                    // digit.
                    if (Core.Timing.IsTiming && Core.Config.StopwatchTimeDisplayMode != StopwatchTimeDisplayMode.None && currentTime.Left + currentTime.Width + 5 != taskLabel.Left)
                        SizeControls();
                }
            } catch (Exception ex) {
                FatalErrorDialog.ShowDialog(ex);
            }
        }

		void toggleTimingToolStripMenuItem_Click(object sender, EventArgs e) {
			// Reuses start_Click, which already toggles according to the timing state.
			start_Click(null, null);
		}

		/// <summary>
		/// Needs a timed task, since Core.Timing.Task is read without a null check.
		/// </summary>
		public void UpdateTaskName() {
			this.task.Text = Core.Timing.Task.Name;
			UpdateSlidingTaskName();
		}

		/// <summary>
		/// Builds the scrolling text from the box text. Each non-blank custom field value is
		/// appended as "(Field: value)". When more than one profile exists and the option is on,
		/// the profile is added too, as in "Report (Area: Docs) [Profile: Home]". With no timed
		/// task, the old text stays.
		/// </summary>
		void UpdateSlidingTaskName() {
			if (Core.Timing.Task != null && Core.Timing.Profile != null) {
				string text = this.task.Text;
				if (Core.Config.StopwatchShowCustomValues) {
					foreach (var customFieldName in Core.Timing.Profile.CustomFields.Select(cf => cf.Name)) {
						var value = Core.Timing.Task.GetDisplayValuesByNames(false, new string[] { customFieldName })[0];
						if (!String.IsNullOrEmpty(value) && value.Trim().Length > 0)
							text += " (" + customFieldName.Trim() + ": " + value.Trim() + ")";
					}
				}
				if (Core.Config.StopwatchShowProfiles && Core.Config.Profiles.Count > 1)
					text += " [Profile: " + Core.Timing.Profile.Name.Trim() + "]";
				slidingName.Text = text;
			}
		}

		/// <summary>
		/// Every sum leaves out the live segment, because RefreshCurrentTime adds its duration
		/// separately. The "today" sums are limited to midnight through the next midnight, and the
		/// all-tasks total covers every task of every profile. Any swallowed exception keeps the
		/// earlier values.
		/// </summary>
		void UpdateTimeSums() {
            try {
                UpdateSlidingTaskName();
                if (Core.Timing.IsTiming) {
                    try {
                        AllTimeToday = Core.Timing.Task.Time.Where(time => time != Core.Timing.Time).Sum(DateTime.Now.Date, DateTime.Now.Date.AddDays(1));
                        AllTime = Core.Timing.Task.Time.Where(time => time != Core.Timing.Time).Sum();
                        AllTimeAllTasksToday = Core.Config.Profiles.Select(p => p.Tasks.Select(t => t.Time.Where(ti => ti != Core.Timing.Time).Select(ti => ti.GetDuration(DateTime.Now.Date, DateTime.Now.Date.AddDays(1))).Sum()).Sum()).Sum();
                    } catch (InvalidOperationException) {
                    }
                }
            } catch (ArgumentOutOfRangeException) {
            } catch (NullReferenceException) { }
		}

		void updateTimeSums_Tick(object sender, EventArgs e) {
			UpdateTimeSums();
		}

        /// <summary>
        /// If the window comes up maximized, it is set back to normal. It is placed at the top, 500
        /// px left of the working-area width, 360 px wide, and 36 px tall under glass or 27 px
        /// otherwise, matching the geometry given to WindowManager in Load.
        /// </summary>
        void Stopwatch_Shown(object sender, EventArgs e) {
            if (this.WindowState == FormWindowState.Maximized) {
                this.WindowState = FormWindowState.Normal;
                if (isGlassSupported) {
                    Top = 0;
                    Left = Lib.ActiveScreen.WorkingArea.Width - 500;
                    Width = 360;
                    Height = 36;
                } else {
                    Top = 0;
                    Left = Lib.ActiveScreen.WorkingArea.Width - 500;
                    Width = 360;
                    Height = 27;
                }
            }
        }

		/// <summary>
		/// Draws the large icon scaled down with bicubic filtering, 1 px inside the clip rectangle.
		/// </summary>
		void icon_Paint(object sender, PaintEventArgs e) {
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			e.Graphics.DrawImage(GraphicsCache.Icon256, new Rectangle {
				Height = (int)e.ClipRectangle.Height - 1,
				Width = (int)e.ClipRectangle.Width - 1,
				X = (int)e.ClipRectangle.X,
				Y = (int)e.ClipRectangle.Y
			});
		}

		/// <summary>
		/// Runs every 30 seconds unless the drop-down is open or a full-screen window is up.
		/// </summary>
		void keepTopmost_Tick(object sender, EventArgs e) {
			Lib.InactiveTopmost(this);
		}

		/// <summary>
		/// Order matters here. Glass is detected before RefreshAppearance, because it and
		/// SizeControls read isGlassSupported. The window is registered with its default geometry,
		/// the selector is built and events are hooked. If timing is already running, Timing_Start
		/// is replayed so the form shows the current state.
		/// </summary>
		void Stopwatch_Load(object sender, EventArgs e) {
			showTaskListToolStripMenuItem.Font = new Font(showTaskListToolStripMenuItem.Font, FontStyle.Bold);

			if (!Core.ResourceDamage) {
                recentlyTimedTasksToolStripMenuItem.Image = GraphicsCache.RecentlyTimedTasks16;
				showTaskListToolStripMenuItem.Image = GraphicsCache.Columns;
				modifyTaskToolStripMenuItem.Image = GraphicsCache.Task;
				modifyTimeSegmentToolStripMenuItem.Image = GraphicsCache.Time;
				engageAutopilotToolStripMenuItem.Image = GraphicsCache.Autopilot;
				hideStopwatchToolStripMenuItem.Image = GraphicsCache.Close16;
				customizeAppearanceToolStripMenuItem.Image = GraphicsCache.AlwaysOnTop;
			}
			
			if (Environment.OSVersion.Version.Major >= 6)
				DwmIsCompositionEnabled(ref isGlassSupported);

            RefreshAppearance();

			if (isGlassSupported) {
				WindowManager.Register(this, 0, Lib.ActiveScreen.WorkingArea.Width - 500, 360, 36, FormWindowState.Normal);
				PlaceGlass();
			} else {
				// Without glass, the minimum size is raised to 300 × 27.
				this.MinimumSize = new Size(300, 27);
				WindowManager.Register(this, 0, Lib.ActiveScreen.WorkingArea.Width - 500, 360, 27, FormWindowState.Normal);
			}

			CreateTaskSelectorDropDown();

			Core.Timing.Start += Timing_Start;
			Core.Timing.Stop += Timing_Stop;
			Core.Timing.Tick += Timing_Tick;
			Core.BackgroundFocusMonitor.AutoPilotEngaged += BackgroundFocusMonitor_AutoPilotEngaged;
			Core.BackgroundFocusMonitor.AutoPilotDisengaged += BackgroundFocusMonitor_AutoPilotDisengaged;
			Task.FieldChanged += Task_FieldChanged;

			if (!Core.ResourceDamage) {
                this.start.Image = GraphicsCache.StartTiming500;
				this.stop.Image = GraphicsCache.StopTiming500;
			}

			if (Core.Timing.IsTiming) {
				// Builds start arguments from the live timing state, because no Start event will
				// arrive for a session that is already running.
				var e2 = new Timing.StartEventArgs();
				e2.Task = Core.Timing.Task;
				e2.Time = Core.Timing.Time;
				Timing_Start(null, e2);
			} else
				SizeControls();

			// The focus and full-screen monitors are subscribed last, after the layout and the
			// timing state are in place.
			Core.BackgroundFocusMonitor.FocusChanged += BackgroundFocusMonitor_FocusChanged;
			Core.BackgroundFullScreenMonitor.FullScreenEnter += BackgroundFullScreenMonitor_FullScreenEnter;
			Core.BackgroundFullScreenMonitor.FullScreenExit += BackgroundFullScreenMonitor_FullScreenExit;
		}

		void task_DropDownClosed(object sender, EventArgs e) {
            // Restarts the topmost timer that task_DropDown paused.
            if (!keepTopmost.Enabled)
                keepTopmost.Start();
		}

        /// <summary>
        /// Builds the same list with the same age labels as the context submenu, but in a separate
        /// menu shown under the button, and only when there are entries.
        /// </summary>
        private void recentlyTimedTasks_Click(object sender, EventArgs e) {
            Core.ReviseRecentlyTimedTasks();
            contextMenuRTT.Items.Clear();
            foreach (var pair in Core.RecentlyTimedTasks.OrderByDescending(pair => pair.Key).Take(25)) {
				string timeAgo = null;
				var timeSpan = DateTime.Now.Subtract(pair.Key);
				if (timeSpan.Days >= 3)
					timeAgo = timeSpan.Days + " days";
				else if (timeSpan.TotalHours >= 2)
					timeAgo = timeSpan.TotalHours.ToString("0.#") + " hours";
				else if (timeSpan.TotalMinutes >= 10)
					timeAgo = (int)timeSpan.TotalMinutes + " minutes";
				else if (timeSpan.TotalMinutes >= 2)
					timeAgo = timeSpan.TotalMinutes.ToString("0.#") + " minutes";
				else
					timeAgo = (int)timeSpan.TotalSeconds + " seconds";
				var item = (ToolStripMenuItem)this.contextMenuRTT.Items.Add(pair.Value.GetDescriptiveText(), GraphicsCache.RecentlyTimedTasks16, (lSender, lE) => {
					var lTask = (Task)((ToolStripMenuItem)lSender).Tag;
					Core.Timing.StartTiming(lTask.GetProfile(), lTask);
				});
				item.Tag = pair.Value;
				item.ShortcutKeyDisplayString = "Started " + timeAgo + " ago";
			}
            if (this.contextMenuRTT.Items.Count > 0)
                this.contextMenuRTT.Show(this.PointToScreen(new Point(recentlyTimedTasks.Left, recentlyTimedTasks.Top + recentlyTimedTasks.Height)));
        }

        private void recentlyTimedTasks_Paint(object sender, PaintEventArgs e) {
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			// Draws the image at 80 percent of the clip width and full height.
			e.Graphics.DrawImage(GraphicsCache.RecentlyTimedTasks256, new Rectangle {
				Height = (int)e.ClipRectangle.Height,
				Width = (int)(e.ClipRectangle.Width * 0.8),
				X = (int)e.ClipRectangle.X,
				Y = (int)e.ClipRectangle.Y
            });
        }
	}
}
