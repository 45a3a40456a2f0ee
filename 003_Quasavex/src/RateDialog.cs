using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Creates or modifies a rate: its name, charge and currency symbol, whether the charge is
    /// fixed rather than per hour, and optionally the number of billing blocks per hour that time
    /// is rounded up to. A blank name or one already taken is refused and the dialog stays open.
    /// </summary>
    public class RateDialog : Form
    {
        /// <summary>
        /// The entered name is trimmed and lower-cased before it is looked up here, so these must
        /// be stored the same way.
        /// </summary>
        private string[] TakenNames;

        private Label nameLabel;
        private TextBox name;
        private Label chargeLabel;
        private TextBox symbol;
        private NumericUpDown charge;
        private CheckBox fixedCharge;
        private CheckBox blocksSet;
        private NumericUpDown blocks;
        private Label blocksLabel;
        private Button ok;
        private Button cancel;

        public RateDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The taken names come trimmed and in lower case. Returns the new rate, or null when
        /// cancelled.
        /// </summary>
        public static Rate ShowNewDialog(IWin32Window owner, string[] takenNames, string defaultSymbol)
        {
            var rate = new Rate { Name = "", Symbol = defaultSymbol };
            using (var dialog = new RateDialog())
            {
                dialog.Text = "Create New Rate";
                return dialog.Edit(owner, takenNames, rate) ? rate : null;
            }
        }

        /// <summary>
        /// Edits the rate in place. Returns true on OK.
        /// </summary>
        public static bool ShowModifyDialog(IWin32Window owner, string[] takenNames, Rate rate)
        {
            using (var dialog = new RateDialog())
            {
                dialog.Text = "Modify Rate: " + rate.Name;
                return dialog.Edit(owner, takenNames, rate);
            }
        }

        private bool Edit(IWin32Window owner, string[] takenNames, Rate rate)
        {
            TakenNames = takenNames;
            name.Text = rate.Name;
            symbol.Text = rate.Symbol;
            // NumericUpDown throws when Value falls outside Minimum..Maximum, so the stored charge
            // is clamped; 2,000,000,000 shows as 1,000,000,000.
            charge.Value = Math.Min(charge.Maximum, Math.Max(charge.Minimum, (decimal)rate.HourlyCharge));
            fixedCharge.Checked = rate.Fixed;
            blocksSet.Checked = rate.BlocksPerHour.HasValue;
            if (rate.BlocksPerHour.HasValue)
                blocks.Value = Math.Min(blocks.Maximum, Math.Max(blocks.Minimum, (decimal)rate.BlocksPerHour.Value));
            blocks.Enabled = blocksSet.Checked;
            // RateDialog_FormClosing has already validated the name by the time this returns OK.
            // Nothing is written to the rate before this point, so cancelling leaves it untouched.
            if (ShowDialog(owner) != DialogResult.OK)
                return false;
            rate.Name = name.Text.Trim();
            rate.Symbol = symbol.Text.Trim();
            rate.HourlyCharge = (double)charge.Value;
            rate.Fixed = fixedCharge.Checked;
            // Null means time is not rounded to blocks.
            rate.BlocksPerHour = blocksSet.Checked ? (double)blocks.Value : null as double?;
            return true;
        }

        private void blocksSet_CheckedChanged(object sender, EventArgs e)
        {
            blocks.Enabled = blocksSet.Checked;
        }

        private void fixedCharge_CheckedChanged(object sender, EventArgs e)
        {
            chargeLabel.Text = fixedCharge.Checked ? "Fixed charge:" : "Charge per hour:";
        }

        private void RateDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK is validated; Cancel and the close box always close the dialog.
            if (DialogResult != DialogResult.OK)
                return;
            if (name.Text.Trim().Length == 0)
            {
                // Cancelling the close keeps the dialog open with everything that was entered.
                e.Cancel = true;
                InfoDialog.ShowDialog(this, "Please Name the Rate", "A rate needs a name before it can be saved.");
            }
            else if (TakenNames.Contains(name.Text.Trim().ToLower()))
            {
                e.Cancel = true;
                InfoDialog.ShowDialog(this, "Rate Name Taken", "There is already a rate named \"" + name.Text.Trim() + "\" in this profile. Please choose another name.");
            }
        }

        private void InitializeComponent()
        {
            nameLabel = new Label();
            name = new TextBox();
            chargeLabel = new Label();
            symbol = new TextBox();
            charge = new NumericUpDown();
            fixedCharge = new CheckBox();
            blocksSet = new CheckBox();
            blocks = new NumericUpDown();
            blocksLabel = new Label();
            ok = new Button();
            cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)charge).BeginInit();
            ((System.ComponentModel.ISupportInitialize)blocks).BeginInit();
            SuspendLayout();
            // nameLabel
            nameLabel.AutoSize = true;
            nameLabel.Location = new Point(9, 15);
            nameLabel.Text = "Name:";
            // name
            name.Location = new Point(110, 12);
            name.Size = new Size(180, 20);
            name.TabIndex = 0;
            // chargeLabel
            chargeLabel.AutoSize = true;
            chargeLabel.Location = new Point(9, 41);
            chargeLabel.Text = "Charge per hour:";
            // symbol
            symbol.Location = new Point(110, 38);
            symbol.Size = new Size(30, 20);
            symbol.TabIndex = 1;
            // charge
            charge.DecimalPlaces = 2;
            charge.Location = new Point(146, 38);
            charge.Maximum = 1000000000;
            charge.Size = new Size(144, 20);
            charge.TabIndex = 2;
            charge.ThousandsSeparator = true;
            // fixedCharge
            fixedCharge.AutoSize = true;
            fixedCharge.Location = new Point(110, 64);
            fixedCharge.TabIndex = 3;
            fixedCharge.Text = "Fixed, not per hour";
            fixedCharge.CheckedChanged += new EventHandler(fixedCharge_CheckedChanged);
            // blocksSet
            blocksSet.AutoSize = true;
            blocksSet.Location = new Point(12, 93);
            blocksSet.TabIndex = 4;
            blocksSet.Text = "Bill in blocks:";
            blocksSet.CheckedChanged += new EventHandler(blocksSet_CheckedChanged);
            // blocks
            blocks.DecimalPlaces = 2;
            blocks.Enabled = false;
            blocks.Location = new Point(110, 91);
            blocks.Maximum = 3600;
            blocks.Minimum = 0.01M;
            blocks.Size = new Size(60, 20);
            blocks.TabIndex = 5;
            blocks.Value = 4;
            // blocksLabel
            blocksLabel.AutoSize = true;
            blocksLabel.Location = new Point(173, 94);
            blocksLabel.Text = "per hour (time rounds up)";
            // ok
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(134, 124);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 6;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(215, 124);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 7;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // RateDialog
            AcceptButton = ok;
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(302, 159);
            Controls.AddRange(new Control[] { nameLabel, name, chargeLabel, symbol, charge, fixedCharge, blocksSet, blocks, blocksLabel, ok, cancel });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += new FormClosingEventHandler(RateDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)charge).EndInit();
            ((System.ComponentModel.ISupportInitialize)blocks).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
