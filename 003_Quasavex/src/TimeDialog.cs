/*
 * Edits a time entry's start, end and notes in a modal form. The two static entry points build a
 * dialog and hand the entry to Edit, which loads it into the controls and, only on OK, copies back
 * the fields the user altered. Both pickers feed time_ValueChanged, which keeps the length label
 * current, while the FormClosing handler stops an OK whose end is not after the start. Entering
 * and leaving the notes box swaps the accept button so Enter can type new lines there.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Adds or modifies a time entry: its start, end and notes. An end that is not after the start
    /// is refused and the dialog stays open.
    /// </summary>
    public class TimeDialog : Form
    {
        private Label startLabel;
        private DateTimePicker start;
        private Label endLabel;
        private DateTimePicker end;
        private Label length;
        private GroupBox notesGroupBox;
        private TextBox notes;
        private Button ok;
        private Button cancel;

        public TimeDialog()
        {
            InitializeComponent();
            DateTimeFormatInfo dateTimeFormat = Lib.Culture.DateTimeFormat;
            // Both pickers share one custom format, the culture's short date followed by its long
            // time pattern, so seconds are shown and editable.
            start.CustomFormat = end.CustomFormat = dateTimeFormat.ShortDatePattern + " " + dateTimeFormat.LongTimePattern;
            Shown += (sender, e) => Lib.KeepInWorkingArea(this);
        }

        /// <summary>
        /// Returns a new entry from one hour ago to now as the user changes it, or null when
        /// cancelled.
        /// </summary>
        public static Time ShowNewDialog(IWin32Window owner)
        {
            var time = new Time { EndTime = DateTime.Now };
            // The start is derived from the already-set end so both come from one clock reading;
            // at 14:30 the entry runs from 13:30 to 14:30.
            time.StartTime = time.EndTime.AddHours(-1d);
            using (var dialog = new TimeDialog())
            {
                dialog.Text = "Add Time";
                return dialog.Edit(owner, time) ? time : null;
            }
        }

        /// <summary>
        /// Edits the entry in place. Returns true on OK and false on Cancel, which leaves it as it
        /// was.
        /// </summary>
        public static bool ShowModifyDialog(IWin32Window owner, Time time)
        {
            using (var dialog = new TimeDialog())
            {
                dialog.Text = "Modify Time";
                return dialog.Edit(owner, time);
            }
        }

        /// <summary>
        /// Only the values the user changed are written back, so an entry opened and closed
        /// unchanged stays as it was synchronized with Task Force.
        /// </summary>
        private bool Edit(IWin32Window owner, Time time)
        {
            start.Value = time.StartTime;
            end.Value = time.EndTime;
            notes.Text = time.Notes ?? "";
            // Returning here before any write-back leaves the entry untouched on Cancel or on
            // closing the window.
            if (ShowDialog(owner) != DialogResult.OK)
                return false;
            if (start.Value != time.StartTime)
                time.StartTime = start.Value;
            if (end.Value != time.EndTime)
                time.EndTime = end.Value;
            if (notes.Text != (time.Notes ?? ""))
                time.Notes = notes.Text;
            return true;
        }

        private void time_ValueChanged(object sender, EventArgs e)
        {
            TimeSpan duration = end.Value.Subtract(start.Value);
            // A zero or negative span shows the warning instead of a length; start 13:30 and end
            // 13:15 give minus fifteen minutes.
            length.Text = duration > TimeSpan.Zero ? "Length: " + Lib.TimeSpanString(duration) : "The end must be after the start.";
        }

        private void TimeDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked, and cancelling the close keeps the user's values in
            // place for correction; Cancel always closes.
            if (DialogResult == DialogResult.OK && end.Value <= start.Value)
            {
                e.Cancel = true;
                InfoDialog.ShowDialog(this, "End Before Start", "The time entry must end after it starts. Please correct the start or the end.");
            }
        }

        private void notes_Enter(object sender, EventArgs e)
        {
            // Enter makes a new line in the notes rather than pressing OK.
            AcceptButton = null;
        }

        private void notes_Leave(object sender, EventArgs e)
        {
            // Restores OK as the accept button so Enter confirms the dialog from the other fields.
            AcceptButton = ok;
        }

        private void InitializeComponent()
        {
            startLabel = new Label();
            start = new DateTimePicker();
            endLabel = new Label();
            end = new DateTimePicker();
            length = new Label();
            notesGroupBox = new GroupBox();
            notes = new TextBox();
            ok = new Button();
            cancel = new Button();
            notesGroupBox.SuspendLayout();
            SuspendLayout();
            // startLabel
            startLabel.AutoSize = true;
            startLabel.Location = new Point(9, 15);
            startLabel.Text = "Start:";
            // start
            start.Format = DateTimePickerFormat.Custom;
            start.Location = new Point(60, 12);
            start.ShowUpDown = true;
            start.Size = new Size(230, 20);
            start.TabIndex = 0;
            start.ValueChanged += new EventHandler(time_ValueChanged);
            // endLabel
            endLabel.AutoSize = true;
            endLabel.Location = new Point(9, 41);
            endLabel.Text = "End:";
            // end
            end.Format = DateTimePickerFormat.Custom;
            end.Location = new Point(60, 38);
            end.ShowUpDown = true;
            end.Size = new Size(230, 20);
            end.TabIndex = 1;
            end.ValueChanged += new EventHandler(time_ValueChanged);
            // length
            length.Location = new Point(57, 62);
            length.Size = new Size(233, 18);
            // notes
            notes.AcceptsReturn = true;
            notes.Multiline = true;
            notes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            notes.Location = new Point(6, 19);
            notes.Size = new Size(266, 75);
            notes.ScrollBars = ScrollBars.Vertical;
            notes.TabIndex = 0;
            notes.Enter += new EventHandler(notes_Enter);
            notes.Leave += new EventHandler(notes_Leave);
            // notesGroupBox
            notesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            notesGroupBox.Controls.Add(notes);
            notesGroupBox.Location = new Point(12, 84);
            notesGroupBox.Size = new Size(278, 100);
            notesGroupBox.TabIndex = 2;
            notesGroupBox.Text = "Notes";
            // ok
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(134, 192);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 3;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(215, 192);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 4;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // TimeDialog
            AcceptButton = ok;
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(302, 227);
            Controls.AddRange(new Control[] { startLabel, start, endLabel, end, length, notesGroupBox, ok, cancel });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += new FormClosingEventHandler(TimeDialog_FormClosing);
            notesGroupBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
