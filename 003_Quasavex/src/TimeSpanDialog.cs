/*
 * Collects a length of time in three spin boxes for hours, minutes and seconds, with Value
 * converting between those boxes and a TimeSpan. ShowDialog moves itself onto the splash window's
 * thread when called from elsewhere, fills in the prompt and default, and styles an ownerless
 * window to stand on its own. The closing handler commits typed text before the zero-length check
 * runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Asks for a length of time in hours, minutes and seconds. Returns it, or null when
    /// cancelled; OK does not close the window while the length is zero. Callable from any
    /// thread, as WarningDialog is.
    /// </summary>
    public class TimeSpanDialog : Form
    {
        private Label prompt;
        private NumericUpDown hours;
        private Label hoursLabel;
        private NumericUpDown minutes;
        private Label minutesLabel;
        private NumericUpDown seconds;
        private Label secondsLabel;
        private Button ok;
        private Button cancel;

        public TimeSpanDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The length the fields describe. Hours above 23 carry into days.
        /// </summary>
        public TimeSpan Value
        {
            // Hours are split back into days, so hours 50 and minutes 5 give 2 days, 2 hours and 5
            // minutes.
            get { return new TimeSpan((int)hours.Value / 24, (int)hours.Value % 24, (int)minutes.Value, (int)seconds.Value); }
            set
            {
                // Days fold back into hours and are capped at the box's maximum of 9999; any
                // fractional seconds are dropped.
                hours.Value = Math.Min(hours.Maximum, value.Days * 24 + value.Hours);
                minutes.Value = value.Minutes;
                seconds.Value = value.Seconds;
            }
        }

        /// <summary>
        /// Matches the four-argument ShowDialog so that method can be passed to Invoke.
        /// </summary>
        public delegate TimeSpan? ShowDialogInvoker(IWin32Window owner, string title, string text, TimeSpan defaultValue);

        public static TimeSpan? ShowDialog(IWin32Window owner, string title, string text)
        {
            return ShowDialog(owner, title, text, TimeSpan.Zero);
        }

        public static TimeSpan? ShowDialog(IWin32Window owner, string title, string text, TimeSpan defaultValue)
        {
            if (Core.Splash != null && Core.Splash.InvokeRequired)
                return (TimeSpan?)Core.Splash.Invoke(new ShowDialogInvoker(ShowDialog), owner, title, text, defaultValue);
            using (var dialog = new TimeSpanDialog())
            {
                dialog.Text = title;
                dialog.prompt.Text = text;
                dialog.Value = defaultValue;
                if (owner == null)
                {
                    dialog.Text = "Quasavex: " + dialog.Text;
                    dialog.ShowInTaskbar = true;
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    dialog.TopMost = true;
                }
                // An ownerless dialog is parented to FatalErrorDialog.Current instead.
                if (dialog.ShowDialog(owner ?? FatalErrorDialog.Current) == DialogResult.OK)
                    return dialog.Value;
                return null;
            }
        }

        private void TimeSpanDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono's NumericUpDown keeps typed digits as text until it loses the focus, which a
            // click on OK does not take from it there.
            decimal typed;
            foreach (NumericUpDown box in new[] { hours, minutes, seconds })
                if (decimal.TryParse(box.Text, out typed))
                    box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, typed));
            // Runs after the commit so typed values count; an OK on 0:00:00 leaves the form open
            // without a message.
            if (DialogResult == DialogResult.OK && Value <= TimeSpan.Zero)
                e.Cancel = true;
        }

        private void InitializeComponent()
        {
            prompt = new Label();
            hours = new NumericUpDown();
            hoursLabel = new Label();
            minutes = new NumericUpDown();
            minutesLabel = new Label();
            seconds = new NumericUpDown();
            secondsLabel = new Label();
            ok = new Button();
            cancel = new Button();
            SuspendLayout();
            // prompt
            prompt.Location = new Point(9, 9);
            prompt.Size = new Size(286, 30);
            prompt.TextAlign = ContentAlignment.BottomLeft;
            // hours
            hours.Location = new Point(12, 46);
            hours.Maximum = 9999;
            hours.Size = new Size(55, 20);
            hours.TabIndex = 0;
            // hoursLabel
            hoursLabel.AutoSize = true;
            hoursLabel.Location = new Point(70, 49);
            hoursLabel.Text = "h";
            // minutes
            minutes.Location = new Point(100, 46);
            minutes.Maximum = 59;
            minutes.Size = new Size(45, 20);
            minutes.TabIndex = 1;
            // minutesLabel
            minutesLabel.AutoSize = true;
            minutesLabel.Location = new Point(148, 49);
            minutesLabel.Text = "min";
            // seconds
            seconds.Location = new Point(185, 46);
            seconds.Maximum = 59;
            seconds.Size = new Size(45, 20);
            seconds.TabIndex = 2;
            // secondsLabel
            secondsLabel.AutoSize = true;
            secondsLabel.Location = new Point(233, 49);
            secondsLabel.Text = "s";
            // ok
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(139, 80);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 3;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(220, 80);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 4;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // TimeSpanDialog
            AcceptButton = ok;
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(307, 115);
            Controls.AddRange(new Control[] { prompt, hours, hoursLabel, minutes, minutesLabel, seconds, secondsLabel, ok, cancel });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += new FormClosingEventHandler(TimeSpanDialog_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
