/*
 * Lets the user enter a total amount for one task and see the hourly rate it comes to over either
 * the task's recorded time or its estimate. ShowDialog fills the dialog from the task and its
 * profile, and Recalculate updates the result text whenever the amount or the basis changes.
 * FormClosing blocks OK until there is a rate and a unique name. Only then does ShowDialog add the
 * Rate to the profile and give its name to the task.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Works out the hourly rate that a total amount for a task comes to, over either the time
    /// recorded for the task or its estimate. OK saves the result as a new rate of the task's
    /// profile and gives it to the task.
    /// </summary>
    public class CalculateRateDialog : Form
    {
        private Task Task;
        private Profile Profile;
        private string Symbol;

        private Label amountLabel;
        private NumericUpDown amount;
        private RadioButton actualTime;
        private RadioButton estimate;
        private Label result;
        private Label rateNameLabel;
        private TextBox rateName;
        private Button ok;
        private Button cancel;

        public CalculateRateDialog()
        {
            InitializeComponent();
        }

        public static void ShowDialog(IWin32Window owner, Task task)
        {
            using (var dialog = new CalculateRateDialog())
            {
                dialog.Task = task;
                dialog.Profile = task.GetProfile();
                // The alphabetically first rate's symbol wins. A profile with no rates falls back
                // to the culture's currency symbol.
                string[] symbols = dialog.Profile.Rates.OrderBy(rate => rate.Name).Select(rate => rate.Symbol).Distinct().ToArray();
                dialog.Symbol = symbols.Length > 0 ? symbols[0] : Lib.Culture.NumberFormat.CurrencySymbol;
                dialog.Text = "Calculate Rate: " + task.Name;
                dialog.amountLabel.Text = "Total amount (" + dialog.Symbol + "):";
                dialog.actualTime.Text = "over the time recorded (" + Lib.TimeSpanString(dialog.RecordedTime) + ")";
                dialog.estimate.Enabled = task.Estimate.HasValue;
                dialog.estimate.Text = "over the estimate" + (task.Estimate.HasValue ? " (" + Lib.TimeSpanString(task.Estimate.Value) + ")" : "");
                dialog.rateName.Text = task.Name;
                // Called once directly so the result text is correct before any change event
                // fires.
                dialog.Recalculate(null, null);
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    // HourlyCharge has a value here because FormClosing cancels an OK close while
                    // it is null.
                    dialog.Profile.Rates.Add(new Rate { Name = dialog.rateName.Text.Trim(), HourlyCharge = dialog.HourlyCharge.Value, Symbol = dialog.Symbol });
                    task.Rate = dialog.rateName.Text.Trim();
                }
            }
        }

        private TimeSpan RecordedTime
        {
            get { return TimeSpan.FromTicks(Task.Time.Sum(time => time.Duration.Ticks)); }
        }

        /// <summary>
        /// The amount divided by the hours of the chosen basis, to the cent; null while there are
        /// no hours to divide by.
        /// </summary>
        public double? HourlyCharge
        {
            get
            {
                // Choosing the estimate basis when there is no estimate counts as zero hours and
                // gives null.
                TimeSpan basis = estimate.Checked ? Task.Estimate ?? TimeSpan.Zero : RecordedTime;
                if (basis <= TimeSpan.Zero)
                    return null;
                // For example, 150.00 over 2 h 30 min gives 150 / 2.5 = 60.00 per hour.
                return Math.Round((double)amount.Value / basis.TotalHours, 2);
            }
        }

        private void Recalculate(object sender, EventArgs e)
        {
            result.Text = HourlyCharge.HasValue ? "comes to " + Symbol + HourlyCharge.Value.ToString("n2") + " per hour." : "There is no time to calculate a rate over.";
        }

        private void CalculateRateDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked; the Close button and the window's close box pass
            // through.
            if (DialogResult != DialogResult.OK)
                return;
            if (!HourlyCharge.HasValue)
            {
                e.Cancel = true;
                InfoDialog.ShowDialog(this, "Calculate Rate", "There is no time to calculate a rate over.");
            }
            else if (rateName.Text.Trim().Length == 0 || Profile.Rates.Any(rate => rate.Name.Trim().ToLower() == rateName.Text.Trim().ToLower()))
            {
                // The name test trims and lowercases both sides, so " Design " clashes with an
                // existing "design".
                e.Cancel = true;
                InfoDialog.ShowDialog(this, "Calculate Rate", "Please give the new rate a name that no other rate of this profile has.");
            }
        }

        /// <summary>
        /// Only actualTime's CheckedChanged is wired to Recalculate. Because the two radio buttons
        /// share one container, checking either one changes actualTime and fires it.
        /// </summary>
        private void InitializeComponent()
        {
            amountLabel = new Label();
            amount = new NumericUpDown();
            actualTime = new RadioButton();
            estimate = new RadioButton();
            result = new Label();
            rateNameLabel = new Label();
            rateName = new TextBox();
            ok = new Button();
            cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)amount).BeginInit();
            SuspendLayout();
            // amountLabel
            amountLabel.AutoSize = true;
            amountLabel.Location = new Point(9, 15);
            // amount
            amount.DecimalPlaces = 2;
            amount.Location = new Point(140, 12);
            amount.Maximum = 1000000000;
            amount.Size = new Size(150, 20);
            amount.TabIndex = 0;
            amount.ThousandsSeparator = true;
            amount.ValueChanged += new EventHandler(Recalculate);
            // actualTime
            actualTime.AutoSize = true;
            actualTime.Checked = true;
            actualTime.Location = new Point(12, 40);
            actualTime.TabIndex = 1;
            actualTime.CheckedChanged += new EventHandler(Recalculate);
            // estimate
            estimate.AutoSize = true;
            estimate.Location = new Point(12, 62);
            estimate.TabIndex = 2;
            // result
            result.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            result.Location = new Point(9, 88);
            result.Size = new Size(281, 20);
            // rateNameLabel
            rateNameLabel.AutoSize = true;
            rateNameLabel.Location = new Point(9, 119);
            rateNameLabel.Text = "Save as rate:";
            // rateName
            rateName.Location = new Point(100, 116);
            rateName.Size = new Size(190, 20);
            rateName.TabIndex = 3;
            // ok
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(134, 146);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 4;
            ok.Text = "Save Rate";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(215, 146);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 5;
            cancel.Text = "Close";
            cancel.UseVisualStyleBackColor = true;
            // CalculateRateDialog
            AcceptButton = ok;
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(302, 181);
            Controls.AddRange(new Control[] { amountLabel, amount, actualTime, estimate, result, rateNameLabel, rateName, ok, cancel });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += new FormClosingEventHandler(CalculateRateDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)amount).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
