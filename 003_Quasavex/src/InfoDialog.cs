using System;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// A message with an OK button. ErrorDialog and QuestionDialog are the same window with their
    /// own picture, sound and buttons. Like WarningDialog, every static ShowDialog may be called
    /// from any thread: off the UI thread the call is re-run on the thread that owns Core.Splash.
    /// </summary>
    public class InfoDialog : Form
    {
        protected PictureBox icon;
        protected Label message;
        protected Button cancel;
        protected Button ok;
        protected CheckBox neverAgain;
        protected SystemSound Sound = SystemSounds.Asterisk;

        public InfoDialog()
        {
            InitializeComponent();
            if (!Core.ResourceDamage)
            {
                BackgroundImage = GraphicsCache.InfoBack;
                icon.BackgroundImage = GraphicsCache.Info48;
            }
        }

        /// <summary>
        /// Matches ShowMessage so it can be passed to Invoke.
        /// </summary>
        protected delegate DialogResult ShowMessageInvoker(Func<InfoDialog> create, IWin32Window owner, string title, string text);

        public static void ShowDialog(string title, string text)
        {
            ShowDialog(null, title, text);
        }

        public static void ShowDialog(IWin32Window owner, string title, string text)
        {
            ShowMessage(() => new InfoDialog(), owner, title, text);
        }

        /// <summary>
        /// Makes the dialog on the UI thread, shows it modally and disposes it. Without
        /// an owner the window stands on its own: the title is prefixed, it shows in the task bar,
        /// centred and on top, and it is owned by an open FatalErrorDialog if there is one.
        /// </summary>
        protected static DialogResult ShowMessage(Func<InfoDialog> create, IWin32Window owner, string title, string text)
        {
            if (Core.Splash != null && Core.Splash.InvokeRequired)
                return (DialogResult)Core.Splash.Invoke(new ShowMessageInvoker(ShowMessage), create, owner, title, text);
            using (var dialog = create())
            {
                dialog.Text = title;
                dialog.message.Text = text;
                if (owner == null)
                {
                    dialog.Text = "Quasavex: " + dialog.Text;
                    dialog.ShowInTaskbar = true;
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    dialog.TopMost = true;
                }
                dialog.Sound.Play();
                return dialog.ShowDialog(owner ?? FatalErrorDialog.Current);
            }
        }

        private void InfoDialog_Load(object sender, EventArgs e)
        {
            // With Cancel in use (a question), OK moves to its left.
            if (CancelButton == cancel)
                ok.Left = cancel.Left - ok.Width - 6;
            // A long message makes the window taller rather than being cut off.
            int needed = TextRenderer.MeasureText(message.Text, message.Font, new Size(message.Width, int.MaxValue), TextFormatFlags.WordBreak).Height + 10;
            if (needed > message.Height)
                Height += needed - message.Height;
        }

        private void InitializeComponent()
        {
            icon = new PictureBox();
            message = new Label();
            cancel = new Button();
            ok = new Button();
            neverAgain = new CheckBox();
            SuspendLayout();
            // icon
            icon.BackColor = Color.Transparent;
            icon.BackgroundImageLayout = ImageLayout.Stretch;
            icon.Location = new Point(12, 12);
            icon.Size = new Size(48, 48);
            icon.TabStop = false;
            // message
            message.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            message.BackColor = Color.Transparent;
            message.ForeColor = Color.Black;
            message.Location = new Point(66, 0);
            message.Size = new Size(298, 72);
            message.TextAlign = ContentAlignment.MiddleLeft;
            // cancel
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(289, 84);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 1;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            cancel.Visible = false;
            // ok
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(289, 84);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 0;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // neverAgain
            neverAgain.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            neverAgain.AutoSize = true;
            neverAgain.BackColor = Color.Transparent;
            neverAgain.Location = new Point(12, 88);
            neverAgain.TabIndex = 2;
            neverAgain.Text = "Never ask me this again";
            neverAgain.Visible = false;
            // InfoDialog
            AcceptButton = ok;
            CancelButton = ok;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(376, 119);
            Controls.Add(neverAgain);
            Controls.Add(ok);
            Controls.Add(cancel);
            Controls.Add(message);
            Controls.Add(icon);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Information";
            Load += new EventHandler(InfoDialog_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// An error message with an OK button.
    /// </summary>
    public class ErrorDialog : InfoDialog
    {
        public ErrorDialog()
        {
            Sound = SystemSounds.Hand;
            if (!Core.ResourceDamage)
            {
                BackgroundImage = GraphicsCache.ErrorBack;
                icon.BackgroundImage = GraphicsCache.Error48;
            }
        }

        public static new void ShowDialog(string title, string text)
        {
            ShowDialog(null, title, text);
        }

        public static new void ShowDialog(IWin32Window owner, string title, string text)
        {
            ShowMessage(() => new ErrorDialog(), owner, title, text);
        }
    }

    /// <summary>
    /// A question answered Yes (true) or No (false). Unless suppressed, "Never ask me this again"
    /// is offered as in WarningDialog: a Yes with it checked adds a Config.SkipWarnings entry for
    /// the title and text, and a question that matches one is not asked but answered Yes.
    /// </summary>
    public class QuestionDialog : InfoDialog
    {
        public QuestionDialog()
        {
            Sound = SystemSounds.Question;
            if (!Core.ResourceDamage)
            {
                BackgroundImage = GraphicsCache.QuestionBack;
                icon.BackgroundImage = GraphicsCache.Question48;
            }
            ok.Text = "Yes";
            cancel.Text = "No";
            cancel.Visible = true;
            CancelButton = cancel;
        }

        public static bool ShowDialog(IWin32Window owner, string title, string text, bool suppressNeverAgain)
        {
            if (Core.Config != null && Core.Config.SkipWarnings.Any(skip => skip.Title == title && skip.Text == text))
                return true;
            // The box is read before ShowMessage disposes the dialog.
            bool neverAgain = false;
            Func<InfoDialog> create = () =>
            {
                var question = new QuestionDialog();
                question.neverAgain.Visible = !suppressNeverAgain && Core.Config != null;
                question.FormClosing += (sender, e) => neverAgain = question.neverAgain.Checked;
                return question;
            };
            if (ShowMessage(create, owner, title, text) != DialogResult.OK)
                return false;
            if (neverAgain)
                Core.Config.SkipWarnings.Add(new SkipWarning { Title = title, Text = text });
            return true;
        }
    }
}
