/*
 * Handles the TaskList form's events for the task and time lists: link-style hover and click on
 * task cells, the quick-entry placeholder, time-list sorting, owner drawing, keyboard and drag
 * input, and the date-range pickers. Most handlers just forward to shared form methods such as
 * SetTime, CreateTime or RefreshTime. The Timing_* handlers may be raised off the UI thread, so
 * each one first re-invokes itself on the form's thread. It then finds the matching rows by the
 * Task or Time stored in each item's Tag. ClickableSubItem and ClickableSubItemParent hold the
 * single cell currently styled as a link, and every handler that touches them sets or clears both
 * together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
	public partial class TaskList : Form
	{
		/// <summary>
		/// When the pointer leaves the task list, any cell styled as a link is returned to the
		/// row's style and the hand cursor is dropped. Without this, the link look would stay on
		/// screen after the mouse is gone.
		/// </summary>
		void taskListView_MouseLeave(object sender, EventArgs e)
		{
			if (ClickableSubItem != null)
			{
				ClickableSubItemParent.UseItemStyleForSubItems = true;
				ClickableSubItem.ResetStyle();
				ClickableSubItemParent = null;
				ClickableSubItem = null;
				taskListView.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Styles one task cell as a link while the pointer is over it. The first column never
		/// qualifies. A cell qualifies if its text matches the e-mail or URL pattern, or names an
		/// existing file or directory.
		/// </summary>
		void taskListView_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				ListViewHitTestInfo info = taskListView.HitTest(e.Location);
				// The check against the current ClickableSubItem stops the same cell from being
				// restyled, and a new underline font allocated, on every mouse move.
				if (info != null && info.SubItem != null && info.SubItem != ClickableSubItem && info.Item.SubItems[0] != info.SubItem && (Lib.EmailRegex.IsMatch(info.SubItem.Text) || Lib.UrlRegex.IsMatch(info.SubItem.Text) || File.Exists(info.SubItem.Text) || Directory.Exists(info.SubItem.Text)))
				{
					// Only one cell can be a link at a time, so the previous one is reset before
					// the new one takes over.
					if (ClickableSubItem != null)
					{
						ClickableSubItemParent.UseItemStyleForSubItems = true;
						ClickableSubItem.ResetStyle();
						ClickableSubItemParent = null;
						ClickableSubItem = null;
						taskListView.Cursor = Cursors.Default;
					}
					ClickableSubItem = info.SubItem;
					ClickableSubItemParent = info.Item;
					// Turning off UseItemStyleForSubItems is needed for the cell's own ForeColor
					// and Font to take effect; resetting it to true later brings back the row's
					// look.
					ClickableSubItemParent.UseItemStyleForSubItems = false;
					ClickableSubItem.ForeColor = SystemColors.Highlight;
					ClickableSubItem.Font = new System.Drawing.Font(ClickableSubItem.Font, System.Drawing.FontStyle.Underline);
					taskListView.Cursor = Cursors.Hand;
				}
				else
				{
					// The link style is cleared only when the pointer is over no cell or over the
					// first column. Moving onto another cell that is not a link leaves the current
					// link styled.
					if (ClickableSubItem != null && (info == null || info.SubItem == null || info.Item.SubItems[0] == info.SubItem))
					{
						ClickableSubItemParent.UseItemStyleForSubItems = true;
						ClickableSubItem.ResetStyle();
						ClickableSubItemParent = null;
						ClickableSubItem = null;
						taskListView.Cursor = Cursors.Default;
					}
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// A left click on the cell currently styled as a link opens its target and skips all
		/// selection handling. Any other click starts the delayed time refresh. Middle and right
		/// clicks then run their configured behaviour unless it is set to Nothing.
		/// </summary>
		void taskListView_MouseUp(object sender, MouseEventArgs e)
		{
			taskListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(taskListView_ItemSelectionChanged);
			if (e.Button == MouseButtons.Left && ClickableSubItem != null)
			{
				// The hit test is repeated on release so that a press that drifts off the link
				// cell before release does not open it.
				ListViewHitTestInfo info = taskListView.HitTest(e.Location);
				if (info != null && info.SubItem == ClickableSubItem)
				{
					string address = ClickableSubItem.Text;
					// The link state is cleared before opening, since the open may show a dialog
					// or move focus away from the list.
					ClickableSubItemParent.UseItemStyleForSubItems = true;
					ClickableSubItem.ResetStyle();
					ClickableSubItemParent = null;
					ClickableSubItem = null;
					taskListView.Cursor = Cursors.Default;
					// Order matters: e-mail text goes out as a mailto: address, a URL or directory
					// goes straight to the shell, and an existing file goes through the cautious
					// local-file opener with this form as owner.
					if (Lib.EmailRegex.IsMatch(address))
						Lib.ShellExecuteOpen("mailto:" + address);
					else if (Lib.UrlRegex.IsMatch(address) || Directory.Exists(address))
						Lib.ShellExecuteOpen(address);
					else if (File.Exists(address))
						Lib.OpenPotentiallyUnsafeLocalFile(this, address);
					return;
				}
			}
			TaskSelectionChanged();

			if (e.Button == MouseButtons.Left)
				return;

			ListViewItem itemAt = taskListView.GetItemAt(e.X, e.Y);

			if (e.Button == MouseButtons.Middle && Core.Config.TaskMouseClickBehaviorMiddle == TaskMouseClickBehavior.Nothing)
				return;

			if (e.Button == MouseButtons.Right && Core.Config.TaskMouseClickBehaviorRight == TaskMouseClickBehavior.Nothing)
				return;

			// If the clicked row is not already selected, the selection is replaced by that row
			// alone, so the middle- or right-click action applies to what was clicked.
			if (itemAt != null && !itemAt.Selected)
			{
				taskListView.SelectedItems.Clear();
				itemAt.Selected = true;
			}

			if (e.Button == MouseButtons.Middle)
				ExecuteTaskMouseClickBehavior(Core.Config.TaskMouseClickBehaviorMiddle);
			else if (e.Button == MouseButtons.Right)
				ExecuteTaskMouseClickBehavior(Core.Config.TaskMouseClickBehaviorRight);
		}

		void taskModify_Click(object sender, EventArgs e)
		{
			ModifyTasks();
		}

		/// <summary>
		/// GrayText as the foreground colour marks the box as showing its placeholder; on focus the
		/// placeholder is cleared and a regular font is applied.
		/// </summary>
		void taskName_Enter(object sender, EventArgs e)
		{
			if (taskName.ForeColor == SystemColors.GrayText)
			{
				taskName.ForeColor = SystemColors.WindowText;
				taskName.Text = "";
				taskName.Font = new System.Drawing.Font(search.Font, System.Drawing.FontStyle.Regular);
			}
		}

		/// <summary>
		/// Enter characters are marked handled here so they never reach the text box; the task
		/// itself is created on key-up.
		/// </summary>
		void taskName_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' || e.KeyChar == '\n')
				e.Handled = true;
		}

		void taskName_KeyUp(object sender, KeyEventArgs e)
		{
			// A name made only of whitespace does not create a task.
			if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Enter) && taskName.Text.Trim().Length > 0)
			{
				CreateTask();
				e.Handled = true;
			}
		}

		/// <summary>
		/// When the box is left blank, the placeholder text comes back in grey italics, and that
		/// grey colour is what taskName_Enter checks for.
		/// </summary>
		void taskName_Leave(object sender, EventArgs e)
		{
			if (taskName.Text.Trim() == "")
			{
				taskName.ForeColor = SystemColors.GrayText;
				taskName.Text = "Quick Task Entry";
				taskName.Font = new System.Drawing.Font(search.Font, System.Drawing.FontStyle.Italic);
			}
		}

		/// <summary>
		/// Starts the delayed refresh only if it is idle, so a run of selection changes leads to
		/// one refresh rather than one per change.
		/// </summary>
		void TaskSelectionChanged()
		{
			if (!delayedTimeRefresh.Enabled)
				delayedTimeRefresh.Start();
		}

		void tellAFriendAboutGrindstoneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TellAFriend.ShowFriendDialog(this);
		}

		void temporalGroups_Tick(object sender, EventArgs e)
		{
			GroupTaskItems();
		}

		void thisMonthToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.ThisMonth);
		}

		void thisMonthToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.ThisMonth);
		}

		void thisWeekToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.ThisWeek);
		}

		void thisWeekToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.ThisWeek);
		}

		void thisYearToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.ThisYear);
		}

		void thisYearToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.ThisYear);
		}

		/// <summary>
		/// Clicking the column already sorted ascending switches it to descending; any other click
		/// sorts that column ascending. For example, clicking Start twice gives ascending, then
		/// descending, and clicking Duration next gives Duration ascending. Sort state is kept on
		/// the active profile by column header text.
		/// </summary>
		void TimeColumnSort(int columnIndex)
		{
			ColumnHeader column = timeListView.Columns[columnIndex];

			Profile profile = Core.Config.GetActiveProfile();
			if (profile.TimeSortColumn == column.Text && profile.TimeSortOrder == SortOrder.Ascending)
				profile.TimeSortOrder = SortOrder.Descending;
			else
				profile.TimeSortOrder = SortOrder.Ascending;
			profile.TimeSortColumn = column.Text;

			SortTimeItems(true);

			CheckView();
		}

		void timeCreate_Click(object sender, EventArgs e)
		{
			CreateTime();
		}

		void timeDelete_Click(object sender, EventArgs e)
		{
			DeleteTime();
		}

		void timeForSelectedTasksToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTimeTasks();
		}

		/// <summary>
		/// If the new start date is after the end date, the end date is moved to match, and its own
		/// handler then refreshes the list. Otherwise the list is refreshed here, so RefreshTime
		/// runs once either way.
		/// </summary>
		void timeFrom_ValueChanged(object sender, EventArgs e)
		{
			Search();
			if (timeFrom.Value.Date > timeTo.Value.Date)
				timeTo.Value = timeFrom.Value;
			else
				RefreshTime();
		}

		void timeListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			TimeColumnSort(e.Column);
		}

		void timeListView_DoubleClick(object sender, EventArgs e)
		{
			ModifyTime(true);
		}

		void timeListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		/// <summary>
		/// Draws a time row by hand: a 16x16 clock icon, then each column in display order. When
		/// the time has notes, it adds up to two grey lines of note text under the row.
		/// </summary>
		void timeListView_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			bool focused = timeListView.Focused;

			// Selected rows use the highlight colours only while the list has focus, and a plainer
			// control colour otherwise.
			e.Graphics.FillRectangle(e.Item.Selected ? focused ? SystemBrushes.Highlight : SystemBrushes.Control : SystemBrushes.Window, e.Bounds);

			System.Drawing.Brush brush = e.Item.Selected ? focused ? SystemBrushes.HighlightText : SystemBrushes.ControlText : new System.Drawing.SolidBrush(e.Item.ForeColor);

			int left = 0;

			e.Graphics.DrawImage(GraphicsCache.Time, new System.Drawing.Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 3, 16, 16));

			foreach (ColumnHeader header in timeListView.Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex))
			{
				ListViewItem.ListViewSubItem subItem = e.Item.SubItems[header.Index];
				int length = subItem.Text.Length;
				System.Drawing.SizeF size = e.Graphics.MeasureString(subItem.Text, subItem.Font);
				// Characters are dropped one at a time until the text plus "..." fits the column
				// less 6 pixels of padding. The first column also loses 15 pixels for the icon.
				while (length > 0 && size.Width > header.Width - 6 - (header.Index == 0 ? 15 : 0))
					size = e.Graphics.MeasureString(subItem.Text.Substring(0, --length) + "...", subItem.Font);
				// The first column is drawn left-aligned after the icon; every other column is
				// right-aligned by placing its text at the column width minus padding minus the
				// measured text width.
				e.Graphics.DrawString(subItem.Text.Substring(0, length) + (length != subItem.Text.Length ? "..." : ""), subItem.Font, brush, new System.Drawing.PointF(e.Bounds.Left + left + 3 + (header.Index > 0 ? header.Width - 6 - size.Width : 15), e.Bounds.Top + 3));
				left += header.Width;
			}

			Time time = ((TaskTimePair) e.Item.Tag).Time;
			if (time.Notes != null && time.Notes.Trim().Length > 0)
			{
				brush = e.Item.Selected ? focused ? SystemBrushes.HighlightText : SystemBrushes.GrayText : SystemBrushes.GrayText;
				System.Drawing.Font normalFont = e.Item.Font;
				// Only the height of the sample string is used, as the line height for placing the
				// two note lines.
				int height = (int) e.Graphics.MeasureString("crap", e.Item.Font).Height;
				// Runs of whitespace in the notes are collapsed to single spaces so the notes can
				// be laid out as one line and then split.
				string normalInline = Lib.WhitespaceRegex.Replace(time.Notes, " ");
				string normalWrapped = String.Empty;
				System.Drawing.SizeF size = e.Graphics.MeasureString(normalInline, normalFont);
				// Trailing characters move from the first line to the second until the first line
				// fits the row width less 24 pixels.
				while (size.Width > e.Bounds.Width - 24)
				{
					normalWrapped = normalInline[normalInline.Length - 1] + normalWrapped;
					normalInline = normalInline.Substring(0, normalInline.Length - 1);
					size = e.Graphics.MeasureString(normalInline, normalFont);
				}
				// If a split happened in the middle of a word, the split point moves back to the
				// previous whitespace so the word goes whole onto the second line.
				if (normalWrapped.Length > 0)
					while (normalInline.Length > 0 && !Char.IsWhiteSpace(normalInline[normalInline.Length - 1]) && !Char.IsWhiteSpace(normalWrapped[0]))
					{
						normalWrapped = normalInline[normalInline.Length - 1] + normalWrapped;
						normalInline = normalInline.Substring(0, normalInline.Length - 1);
					}
				normalInline = normalInline.Trim();
				normalWrapped = normalWrapped.Trim();
				int normalLength = normalWrapped.Length;
				size = e.Graphics.MeasureString(normalWrapped, normalFont);
				// The second line is shortened with an ellipsis the same way the columns are.
				while (size.Width > e.Bounds.Width - 24)
					size = e.Graphics.MeasureString(normalWrapped.Substring(0, --normalLength) + "...", normalFont);
				e.Graphics.DrawString(normalInline, normalFont, brush, new System.Drawing.PointF(e.Bounds.Left + 18, e.Bounds.Top + 3 + height + 1));
				e.Graphics.DrawString(normalWrapped.Substring(0, normalLength) + (normalLength != normalWrapped.Length ? "..." : ""), normalFont, brush, new System.Drawing.PointF(e.Bounds.Left + 18, e.Bounds.Top + 3 + height * 2 + 1));
			}
		}

		void timeListView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Dragging with either the left or the right button carries all selected time rows as
			// a DragTime, allowing copy or move.
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				Core.Config.GetActiveProfile();
				taskListView.DoDragDrop(new DragTime { ListViewItems = timeListView.SelectedItems.Cast<ListViewItem>().Select(item => item).ToArray() }, DragDropEffects.Copy | DragDropEffects.Move);
			}
		}

		void timeListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			TimeSelectionChanged();
		}

		void timeListView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Insert)
			{
				e.Handled = true;
				CreateTime();
			}
			else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				ModifyTime();
			}
			else if (e.KeyCode == Keys.Delete)
			{
				e.Handled = true;
				DeleteTime();
			}
			else if (e.Control && e.KeyCode == Keys.A)
			{
				e.Handled = true;
				SelectAllTime();
			}
		}

		/// <summary>
		/// ContextDrop acts as a one-shot flag: while it is set, the next right-button release
		/// clears it instead of opening the context menu.
		/// </summary>
		void timeListView_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				if (ContextDrop)
					ContextDrop = false;
				else
					timeContextMenu.Show(timeListView.PointToScreen(new Point(e.X, e.Y)));
		}

		void timeModify_Click(object sender, EventArgs e)
		{
			ModifyTime();
		}

		void timePreviewNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTimePreviewNotes(true);
		}

		void TimeSelectionChanged()
		{
			delayedTimeStatsRefresh.Start();
		}

		void timesheetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Core.ShowTimesheet();
		}

		void timeShow_Click(object sender, EventArgs e)
		{
			ToggleTime();
		}

		void timeTasks_Click(object sender, EventArgs e)
		{
			SetTimeTasks();
		}

		/// <summary>
		/// Works like timeFrom_ValueChanged in reverse: an end date before the start date pulls the
		/// start date back, and the start handler then searches and refreshes.
		/// </summary>
		void timeTo_ValueChanged(object sender, EventArgs e)
		{
			if (timeTo.Value.Date < timeFrom.Value.Date)
				timeFrom.Value = timeTo.Value;
			else
				RefreshTime();
		}

		void timeToday_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.Today);
		}

		/// <summary>
		/// Marks the timing controls as active and shows the timed task and time rows in the
		/// highlight colour.
		/// </summary>
		void Timing_Start(object sender, Timing.StartEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new Timing_StartInvoker(Timing_Start), sender, e);
				return;
			}
			try
			{
				timingStart.Checked = true;
				startTimingToolStripMenuItem.Checked = true;
				try
				{
					// Where, Take(1) and Single throw InvalidOperationException when no row
					// matches, for example when the task is hidden by the current filter, and the
					// empty catch below skips that row.
					ListViewItem item = taskListView.Items.Cast<ListViewItem>().Where(i => (Task) i.Tag == e.Task).Take(1).Single();
					item.ForeColor = SystemColors.Highlight;
					// Starting to time a task marks it as not complete, clears its check box and
					// removes any strikethrough.
					e.Task.Complete = null;
					item.Checked = false;
					item.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Regular);
				}
				catch (InvalidOperationException)
				{
				}
				try
				{
					ListViewItem item = timeListView.Items.Cast<ListViewItem>().Where(i => ((TaskTimePair) i.Tag).Time == e.Time).Take(1).Single();
					item.ForeColor = SystemColors.Highlight;
				}
				catch (InvalidOperationException)
				{
				}
			}
			catch (Exception ex)
			{
				FatalErrorDialog.ShowDialog(ex);
			}
		}

		/// <summary>
		/// Undoes the highlighting from Timing_Start on whichever of the two rows are still listed,
		/// then refreshes the unsubmitted-time warning.
		/// </summary>
		void Timing_Stop(object sender, Timing.StopEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new Timing_StopInvoker(Timing_Stop), sender, e);
				return;
			}
			try
			{
				timingStart.Checked = false;
				startTimingToolStripMenuItem.Checked = false;
				try
				{
					taskListView.Items.Cast<ListViewItem>().Where(i => (Task) i.Tag == e.Task).Take(1).Single().ForeColor = SystemColors.WindowText;
				}
				catch (InvalidOperationException)
				{
				}
				try
				{
					timeListView.Items.Cast<ListViewItem>().Where(i => ((TaskTimePair) i.Tag).Time == e.Time).Take(1).Single().ForeColor = SystemColors.WindowText;
				}
				catch (InvalidOperationException)
				{
				}
				RefreshTaskForceUnsubmittedTimeWarning();
			}
			catch (Exception ex)
			{
				FatalErrorDialog.ShowDialog(ex);
			}
		}

		/// <summary>
		/// Called on every timer tick to update the running row's start and duration text, the
		/// task's time-based columns and the total.
		/// </summary>
		void Timing_Tick(object sender, Timing.TickEventArgs e)
		{
			if (InvokeRequired)
			{
				// Marshalling is skipped while the form has no handle, is hidden, or is being
				// disposed, so a tick that arrives during shutdown is dropped instead of being
				// invoked.
				if (IsHandleCreated && Visible && !IsDisposed && !Disposing)
					Invoke(new Timing_TickInvoker(Timing_Tick), sender, e);
				return;
			}
			try
			{
				System.Globalization.DateTimeFormatInfo dateTimeFormatInfo = Lib.Culture.DateTimeFormat;
				try
				{
					ListViewItem item = timeListView.Items.Cast<ListViewItem>().Where(i => i.Tag != null && ((TaskTimePair) i.Tag).Time == e.Time).Take(1).Single();
					item.SubItems[1].Text = e.Time.StartTime.ToString(dateTimeFormatInfo.ShortDatePattern + " " + dateTimeFormatInfo.LongTimePattern);
					// Whole days are folded into hours. For example, a duration of 1 day, 2 h, 5
					// min and 9 s shows as 26:05:09 when the separator is a colon.
					item.SubItems[2].Text = (e.Time.Duration.Days * 24 + e.Time.Duration.Hours).ToString() + dateTimeFormatInfo.TimeSeparator + e.Time.Duration.Minutes.ToString("00") + dateTimeFormatInfo.TimeSeparator + e.Time.Duration.Seconds.ToString("00");
				}
				catch (ObjectDisposedException)
				{
					//window closing
				}
				catch (InvalidOperationException)
				{
				}
				RefreshTemporalColumns(new Task[] { e.Task });
				RefreshTimeTotal();
			}
			catch (Exception ex)
			{
				FatalErrorDialog.ShowDialog(ex);
			}
		}

		void Timing_TimeCreated(object sender, Timing.TimeCreatedEventArgs e)
		{
			// The profile check comes before the thread switch, so times created for another
			// profile never cost a cross-thread call.
			if (e.Task.GetProfile() != Core.Config.GetActiveProfile())
				return;

			if (InvokeRequired)
			{
				Invoke(new Timing_TimeCreatedInvoker(Timing_TimeCreated), sender, e);
				return;
			}
			try
			{
				// A new row is added only when now falls in the shown range, which runs from the
				// start of the From date to the end of the To date. For example, with From set to
				// the 3rd and To set to the 5th, now must be on or after the 3rd at 00:00 and
				// before the 6th at 00:00.
				if (DateTime.Now >= timeFrom.Value.Date && DateTime.Now < timeTo.Value.Date.AddDays(1))
				{
					// The row is also shown only when no task is selected, which lists every
					// task's time, or when the new time's task is one of the selected tasks.
					if (taskListView.SelectedItems.Count == 0 || taskListView.SelectedItems.Cast<ListViewItem>().Where(i => (Task) i.Tag == e.Task).Count() > 0)
					{
						System.Globalization.DateTimeFormatInfo dateTimeFormatInfo = Lib.Culture.DateTimeFormat;
						string start = e.Time.StartTime.ToString(dateTimeFormatInfo.ShortDatePattern + " " + dateTimeFormatInfo.LongTimePattern);
						string duration = e.Time.Duration.Days * 24 + e.Time.Duration.Hours + dateTimeFormatInfo.TimeSeparator + e.Time.Duration.Minutes.ToString("00") + dateTimeFormatInfo.TimeSeparator + e.Time.Duration.Seconds.ToString("00");
						ListViewItem item = new ListViewItem(new string[] { e.Task.Name.Trim(), start, duration });
						item.Tag = new TaskTimePair { Task = e.Task, Time = e.Time };
						item.ImageKey = "Time";
						timeListView.Items.Add(item);
					}
				}
			}
			catch (ObjectDisposedException)
			{
				//window closing
			}
			catch (Exception ex)
			{
				FatalErrorDialog.ShowDialog(ex);
			}
		}


		void Timing_TimeDeleted(object sender, Timing.TimeDeletedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new Timing_TimeDeletedInvoker(Timing_TimeDeleted), sender, e);
				return;
			}
			try
			{
				try
				{
					// The row is matched on both Task and Time; if it is not listed, the
					// InvalidOperationException from Single is ignored.
					timeListView.Items.Remove(timeListView.Items.Cast<ListViewItem>().Where(i => ((TaskTimePair) i.Tag).Task == e.Task && ((TaskTimePair) i.Tag).Time == e.Time).Take(1).Single());
				}
				catch (InvalidOperationException)
				{
				}
				RefreshTemporalColumns(new Task[] { e.Task });
			}
			catch (Exception ex)
			{
				FatalErrorDialog.ShowDialog(ex);
			}
		}

		void timingStart_Click(object sender, EventArgs e)
		{
			StartTiming();
		}

		void timingStop_Click(object sender, EventArgs e)
		{
			StopTiming();
		}

		void todayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.Today);
		}

		void todayToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTime(SetTimeRange.Today);
		}

		/// <summary>
		/// Does nothing when no background focus monitor exists; otherwise it switches auto-pilot
		/// to the opposite state.
		/// </summary>
		void ToggleAutoPilot()
		{
			if (Core.BackgroundFocusMonitor == null)
				return;
			if (Core.BackgroundFocusMonitor.AutoPilotActive)
				Core.BackgroundFocusMonitor.DisengageAutoPilot();
			else
				Core.BackgroundFocusMonitor.EngageAutoPilot();
		}
	}
}
