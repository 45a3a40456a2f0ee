/*
 * Shows a modal warning or confirmation box and returns true when the user accepts it. The static
 * ShowDialog moves itself onto the splash form's thread when needed. It skips the box entirely
 * when a matching title and text pair is in the config's skip list; otherwise it builds the form,
 * plays a sound and shows it. A marquee bar sits over the button row until the first 2.5 second
 * timer tick, unless delayed warnings are off in the config. Errors go to the fatal error dialog,
 * and the call then counts as accepted.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

namespace Quasavex
{
    public class WarningDialog : Form
    {
        public enum WarningType
        {
            OKCancel,

            YesNo
        }

        private IContainer components;
        private PictureBox icon;
        private Label warning;
        private Button cancel;
        private Button ok;
        private CheckBox neverAgain;
        private ProgressBar readIt;
        private Timer readItTick;

        public WarningDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches the five-argument ShowDialog overload so it can be passed to Control.Invoke.
        /// </summary>
        public delegate bool ShowDialogInvoker(IWin32Window owner, string title, string text, WarningType warningType, bool suppressNeverAgain);

        public static bool ShowDialog(IWin32Window owner, string title, string text)
        {
            return ShowDialog(owner, title, text, WarningType.YesNo);
        }

        public static bool ShowDialog(IWin32Window owner, string title, string text, WarningType warningType)
        {
            return ShowDialog(owner, title, text, warningType, false);
        }

        public static bool ShowDialog(string title, string text, WarningType confirmType, bool suppressNeverAgain)
        {
            return ShowDialog(null, title, text, confirmType, suppressNeverAgain);
        }

        public static bool ShowDialog(IWin32Window owner, string title, string text, WarningType confirmType, bool suppressNeverAgain)
        {
            // When called off the splash form's UI thread, this re-runs the same overload on that
            // thread and unboxes its bool result.
            if (Core.Splash != null && Core.Splash.InvokeRequired)
                return (bool)Core.Splash.Invoke(new ShowDialogInvoker(ShowDialog), owner, title, text, confirmType, suppressNeverAgain);
            try
            {
                // A saved skip matches only when both title and text are exactly equal; with no
                // config, the box always shows.
                if (Core.Config == null || Core.Config.SkipWarnings.Where((skipConfirm) => skipConfirm.Title == title && skipConfirm.Text == text).Count() == 0)
                    using (var confirm = new WarningDialog())
                    {
                        if (!Core.ResourceDamage)
                        {
                            confirm.BackgroundImage = GraphicsCache.WarningBack;
                            confirm.icon.BackgroundImage = GraphicsCache.Warning48;
                        }
                        confirm.Text = title;
                        confirm.warning.Text = text;
                        // The checkbox is hidden when there is no config, because ticking it adds
                        // an entry to Core.Config.SkipWarnings.
                        confirm.neverAgain.Visible = !suppressNeverAgain && Core.Config != null;
                        // OKCancel needs no case because it keeps the designer's OK and Cancel
                        // labels.
                        switch (confirmType)
                        {
                            case WarningType.YesNo:
                                confirm.ok.Text = "Yes";
                                confirm.cancel.Text = "No";
                                break;
                        }
                        // Without an owner the form stands on its own, with a prefixed title, a
                        // taskbar entry and centred, topmost placement.
                        if (owner == null)
                        {
                            confirm.Text = "Grindstone: " + confirm.Text;
                            confirm.ShowInTaskbar = true;
                            confirm.StartPosition = FormStartPosition.CenterScreen;
                            confirm.TopMost = true;
                        }
                        SystemSounds.Asterisk.Play();
                        if (confirm.ShowDialog(owner == null ? FatalErrorDialog.Current : owner) == DialogResult.OK)
                        {
                            if (confirm.neverAgain.Checked)
                                Core.Config.SkipWarnings.Add(new SkipWarning { Title = title, Text = text });
                            return true;
                        }
                        else
                            return false;
                    }
            }
            catch (Exception exception)
            {
                FatalErrorDialog.ShowDialog(exception);
            }
            // Reached when the warning was skipped or an exception was handled, and both count as
            // acceptance.
            return true;
        }

        private void readItTick_Tick(object sender, EventArgs e)
        {
            // The first tick hides the bar and stops the timer, so the delay happens only once.
            readIt.Visible = readItTick.Enabled = false;
        }

        private void WarningDialog_Load(object sender, EventArgs e)
        {
            // With no config the delay is kept.
            if (Core.Config != null && !Core.Config.DelayWarnings)
                readIt.Visible = readItTick.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            icon = new PictureBox();
            warning = new Label();
            cancel = new Button();
            ok = new Button();
            neverAgain = new CheckBox();
            readIt = new ProgressBar();
            readItTick = new Timer(components);
            ((ISupportInitialize)icon).BeginInit();
            SuspendLayout();
            // icon
            icon.BackColor = Color.Transparent;
            icon.BackgroundImageLayout = ImageLayout.Stretch;
            icon.Location = new Point(15, 15);
            icon.Margin = new Padding(4, 4, 4, 4);
            icon.Name = "icon";
            icon.Size = new Size(60, 60);
            icon.TabIndex = 0;
            icon.TabStop = false;
            // warning
            warning.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            warning.BackColor = Color.Transparent;
            warning.ForeColor = Color.Black;
            warning.Location = new Point(82, 0);
            warning.Margin = new Padding(4, 0, 4, 0);
            warning.Name = "warning";
            warning.Size = new Size(372, 90);
            warning.TabIndex = 1;
            warning.Text = "##WARNING";
            warning.TextAlign = ContentAlignment.MiddleLeft;
            // cancel
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(361, 105);
            cancel.Margin = new Padding(4, 4, 4, 4);
            cancel.Name = "cancel";
            cancel.Size = new Size(94, 29);
            cancel.TabIndex = 1;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // ok
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(260, 105);
            ok.Margin = new Padding(4, 4, 4, 4);
            ok.Name = "ok";
            ok.Size = new Size(94, 29);
            ok.TabIndex = 0;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // neverAgain
            neverAgain.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            neverAgain.AutoSize = true;
            neverAgain.BackColor = Color.Transparent;
            neverAgain.Location = new Point(15, 110);
            neverAgain.Margin = new Padding(4, 4, 4, 4);
            neverAgain.Name = "neverAgain";
            neverAgain.Size = new Size(174, 21);
            neverAgain.TabIndex = 2;
            neverAgain.Text = "Never ask me this again";
            neverAgain.UseVisualStyleBackColor = false;
            // readIt
            readIt.Location = new Point(15, 105);
            readIt.Margin = new Padding(4, 4, 4, 4);
            readIt.MarqueeAnimationSpeed = 15;
            readIt.Name = "readIt";
            readIt.Size = new Size(440, 29);
            readIt.Style = ProgressBarStyle.Marquee;
            readIt.TabIndex = 14;
            // readItTick
            readItTick.Enabled = true;
            readItTick.Interval = 2500;
            readItTick.Tick += new EventHandler(readItTick_Tick);
            // WarningDialog
            AcceptButton = ok;
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackgroundImageLayout = ImageLayout.Stretch;
            CancelButton = cancel;
            ClientSize = new Size(470, 149);
            Controls.Add(readIt);
            Controls.Add(neverAgain);
            Controls.Add(ok);
            Controls.Add(cancel);
            Controls.Add(warning);
            Controls.Add(icon);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WarningDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Confirm";
            Load += new EventHandler(WarningDialog_Load);
            ((ISupportInitialize)icon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
