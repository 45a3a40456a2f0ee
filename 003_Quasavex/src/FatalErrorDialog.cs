/*
 * Reports an unhandled exception. ShowDialog first moves to the splash window's thread when
 * needed. It fills in the message, full exception text and saved support name and e-mail, then
 * shows the form modally above any error dialog already open. On Send it saves the name and e-mail
 * to Config and stores the report in Core.SupportTransmission* before starting the send in a
 * ProcessDialog. Current works like a stack: each call saves the previous dialog and restores it
 * afterwards.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Reports an exception that nothing else handled and offers to send it to support. The user
    /// may add a name, an e-mail address and what was being done; sending stores those with the
    /// stack trace in Core.SupportTransmission* for the support transmission. Callable from any
    /// thread, as WarningDialog is.
    /// </summary>
    public class FatalErrorDialog : Form
    {
        /// <summary>
        /// The dialog open now, or null. Windows opened without an owner while it is open are
        /// owned by it, so they show above it.
        /// </summary>
        public static FatalErrorDialog Current { get; private set; }

        private PictureBox icon;
        private Label message;
        private TextBox details;
        private Label userNameLabel;
        private TextBox userName;
        private Label userEmailLabel;
        private TextBox userEmail;
        private Label descriptionLabel;
        private TextBox description;
        private Button send;
        private Button close;

        public FatalErrorDialog()
        {
            InitializeComponent();
            // When resources are damaged, the icon stays blank.
            if (!Core.ResourceDamage)
                icon.BackgroundImage = GraphicsCache.Error48;
        }

        /// <summary>
        /// Matches ShowDialog so it can be passed to Invoke.
        /// </summary>
        public delegate void ShowDialogInvoker(Exception exception);

        public static void ShowDialog(Exception exception)
        {
            // Invoke runs ShowDialog again on the splash's thread and blocks the caller until it
            // finishes. That second call finds InvokeRequired false. With no splash, the dialog
            // runs on the calling thread.
            if (Core.Splash != null && Core.Splash.InvokeRequired)
            {
                Core.Splash.Invoke(new ShowDialogInvoker(ShowDialog), exception);
                return;
            }
            using (var dialog = new FatalErrorDialog())
            {
                dialog.message.Text = "Something went wrong that I didn't expect: " + exception.Message + "\r\nPlease send this report so it can be fixed. You may carry on working afterwards.";
                dialog.details.Text = exception.ToString();
                // Config is null when the failure comes before it is loaded. The name fields then
                // start empty, and nothing is saved back.
                if (Core.Config != null)
                {
                    dialog.userName.Text = Core.Config.SupportUserName;
                    dialog.userEmail.Text = Core.Config.SupportUserEmail;
                }
                // A second error while one is shown opens above the first.
                var previous = Current;
                Current = dialog;
                try
                {
                    SystemSounds.Hand.Play();
                    // With no previous dialog the owner is null and the form shows unowned,
                    // relying on TopMost.
                    if (dialog.ShowDialog(previous) != DialogResult.OK)
                        return;
                }
                finally
                {
                    // Runs on cancel and on exceptions too, so the outer dialog becomes current
                    // again.
                    Current = previous;
                }
                if (Core.Config != null)
                {
                    Core.Config.SupportUserName = dialog.userName.Text.Trim();
                    Core.Config.SupportUserEmail = dialog.userEmail.Text.Trim();
                }
                // These fields are set before the send starts. SendSupportTransmission is passed
                // as the ProcessDialog's work.
                Core.SupportTransmissionType = SupportTransmissionType.Crash;
                Core.SupportTransmissionStackTrace = exception.ToString();
                Core.SupportTransmissionText = dialog.description.Text.Trim();
                Core.SupportTransmissionUserName = dialog.userName.Text.Trim();
                Core.SupportTransmissionUserEmail = dialog.userEmail.Text.Trim();
                ProcessDialog.NewWindow(null, "Sending Error Report", "Sending the error report to Support...", UserSubmission.SendSupportTransmission);
            }
        }

        /// <summary>
        /// The details box is read-only and unwrapped, with both scroll bars. TopMost and
        /// ShowInTaskbar keep the form findable when no other window is open. Enter sends and Esc
        /// closes without sending, except in the description box, where Enter adds a line.
        /// </summary>
        private void InitializeComponent()
        {
            icon = new PictureBox();
            message = new Label();
            details = new TextBox();
            userNameLabel = new Label();
            userName = new TextBox();
            userEmailLabel = new Label();
            userEmail = new TextBox();
            descriptionLabel = new Label();
            description = new TextBox();
            send = new Button();
            close = new Button();
            SuspendLayout();
            // icon
            icon.BackgroundImageLayout = ImageLayout.Stretch;
            icon.Location = new Point(12, 12);
            icon.Size = new Size(48, 48);
            icon.TabStop = false;
            // message
            message.Location = new Point(66, 9);
            message.Size = new Size(376, 56);
            message.TextAlign = ContentAlignment.MiddleLeft;
            // details
            details.Location = new Point(12, 70);
            details.Multiline = true;
            details.ReadOnly = true;
            details.ScrollBars = ScrollBars.Both;
            details.Size = new Size(430, 100);
            details.TabIndex = 5;
            details.WordWrap = false;
            // userNameLabel
            userNameLabel.AutoSize = true;
            userNameLabel.Location = new Point(9, 181);
            userNameLabel.Text = "Your name:";
            // userName
            userName.Location = new Point(100, 178);
            userName.Size = new Size(342, 20);
            userName.TabIndex = 0;
            // userEmailLabel
            userEmailLabel.AutoSize = true;
            userEmailLabel.Location = new Point(9, 207);
            userEmailLabel.Text = "Your e-mail:";
            // userEmail
            userEmail.Location = new Point(100, 204);
            userEmail.Size = new Size(342, 20);
            userEmail.TabIndex = 1;
            // descriptionLabel
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new Point(9, 232);
            descriptionLabel.Text = "What were you doing when this happened?";
            // description
            description.AcceptsReturn = true;
            description.Location = new Point(12, 250);
            description.Multiline = true;
            description.ScrollBars = ScrollBars.Vertical;
            description.Size = new Size(430, 60);
            description.TabIndex = 2;
            // send
            send.DialogResult = DialogResult.OK;
            send.Location = new Point(246, 320);
            send.Size = new Size(110, 23);
            send.TabIndex = 3;
            send.Text = "Send Report";
            send.UseVisualStyleBackColor = true;
            // close
            close.DialogResult = DialogResult.Cancel;
            close.Location = new Point(362, 320);
            close.Size = new Size(80, 23);
            close.TabIndex = 4;
            close.Text = "Don't Send";
            close.UseVisualStyleBackColor = true;
            // FatalErrorDialog
            AcceptButton = send;
            CancelButton = close;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(454, 355);
            Controls.AddRange(new Control[] { icon, message, details, userNameLabel, userName, userEmailLabel, userEmail, descriptionLabel, description, send, close });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Quasavex: Unexpected Error";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
