using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Asks for one line of text. Returns the text as typed, or null when cancelled. Callable from
    /// any thread: off the UI thread the call is re-run on the thread that owns Core.Splash.
    /// </summary>
    public class InputBox : Form
    {
        protected Label prompt;
        protected TextBox input;
        protected Button ok;
        protected Button cancel;

        public InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches Ask so it can be passed to Invoke.
        /// </summary>
        protected delegate string AskInvoker(Func<InputBox> create, IWin32Window owner, string text, string defaultValue);

        public static string ShowInputBox(IWin32Window owner, string text, string defaultValue)
        {
            return Ask(() => new InputBox(), owner, text, defaultValue);
        }

        /// <summary>
        /// Makes the dialog on the UI thread, shows it and disposes it.
        /// </summary>
        protected static string Ask(Func<InputBox> create, IWin32Window owner, string text, string defaultValue)
        {
            if (Core.Splash != null && Core.Splash.InvokeRequired)
                return (string)Core.Splash.Invoke(new AskInvoker(Ask), create, owner, text, defaultValue);
            using (var dialog = create())
            {
                dialog.prompt.Text = text;
                dialog.input.Text = defaultValue ?? "";
                dialog.input.SelectAll();
                if (owner == null)
                {
                    dialog.ShowInTaskbar = true;
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    dialog.TopMost = true;
                }
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.input.Text : null;
            }
        }

        private void InitializeComponent()
        {
            prompt = new Label();
            input = new TextBox();
            ok = new Button();
            cancel = new Button();
            SuspendLayout();
            // prompt
            prompt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            prompt.Location = new Point(9, 9);
            prompt.Size = new Size(346, 30);
            prompt.TextAlign = ContentAlignment.BottomLeft;
            // input
            input.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            input.Location = new Point(12, 44);
            input.Size = new Size(340, 20);
            input.TabIndex = 0;
            // ok
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(196, 74);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 1;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(277, 74);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 2;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // InputBox
            AcceptButton = ok;
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 109);
            Controls.Add(cancel);
            Controls.Add(ok);
            Controls.Add(input);
            Controls.Add(prompt);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Quasavex";
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// InputBox with a box of several lines; Enter starts a new line, so OK is clicked.
    /// </summary>
    public class MultilineInputBox : InputBox
    {
        public MultilineInputBox()
        {
            input.Multiline = true;
            input.AcceptsReturn = true;
            input.ScrollBars = ScrollBars.Vertical;
            AcceptButton = null;
            FormBorderStyle = FormBorderStyle.Sizable;
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 80);
            // A box made multiline after layout keeps its one-line height, so it is sized here.
            input.Height = ok.Top - 10 - input.Top;
        }

        public static string ShowDialog(IWin32Window owner, string text, string defaultValue)
        {
            return Ask(() => new MultilineInputBox(), owner, text, defaultValue);
        }
    }
}
