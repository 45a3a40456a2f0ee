using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// A "please wait" window with a status line and a moving bar. NewWindow shows one modally and
    /// runs the work on a background thread once it is shown; the work reports through
    /// Window.ChangeStatus and ends with CloseWindow, both callable from any thread. A caller may
    /// also make one with new, set its Text and ChangeStatus, and show and close it itself.
    /// </summary>
    public class ProcessDialog : Form
    {
        /// <summary>
        /// The window NewWindow opened, until CloseWindow closes it; null otherwise.
        /// </summary>
        public static ProcessDialog Window { get; private set; }

        private PictureBox icon;
        private Label status;
        private ProgressBar progress;

        public ProcessDialog()
        {
            InitializeComponent();
            if (!Core.ResourceDamage)
                icon.BackgroundImage = GraphicsCache.Process48;
        }

        /// <summary>
        /// Shows the window over the owner and returns once it is closed. Without an owner it
        /// stands on its own in the task bar. Off the UI thread the call is re-run on the thread
        /// that owns Core.Splash.
        /// </summary>
        public static void NewWindow(IWin32Window owner, string title, string status, ThreadStart work)
        {
            if (Core.Splash != null && Core.Splash.InvokeRequired)
            {
                Core.Splash.Invoke(new Action<IWin32Window, string, string, ThreadStart>(NewWindow), owner, title, status, work);
                return;
            }
            using (var window = new ProcessDialog())
            {
                window.Text = title;
                window.ChangeStatus(status);
                if (owner == null)
                {
                    window.ShowInTaskbar = true;
                    window.StartPosition = FormStartPosition.CenterScreen;
                }
                window.Shown += delegate
                {
                    window.Refresh();
                    new Thread(work) { IsBackground = true }.Start();
                };
                Window = window;
                try { window.ShowDialog(owner); }
                finally { if (Window == window) Window = null; }
            }
        }

        /// <summary>
        /// Closes the window NewWindow opened, if any.
        /// </summary>
        public static void CloseWindow()
        {
            var window = Window;
            Window = null;
            if (window == null || window.IsDisposed)
                return;
            if (window.InvokeRequired)
                window.Invoke(new MethodInvoker(window.Close));
            else
                window.Close();
        }

        protected override void WndProc(ref Message m)
        {
            // Mono drops the WM_CLOSE of Close() while another modal window has the focus; a shown
            // dialog is ended through its DialogResult instead, and hidden at once so that the
            // window under it can be closed in the same call.
            if (m.Msg != 0x0010 || !Modal)
                base.WndProc(ref m);
            else
            {
                DialogResult = DialogResult.Cancel;
                if (DialogResult != DialogResult.None)
                    Hide();
            }
        }

        private void ProcessDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window NewWindow opened stays until its work calls CloseWindow.
            if (Window == this)
                e.Cancel = true;
        }

        public void ChangeStatus(string text)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                Invoke(new Action<string>(ChangeStatus), text);
            else
            {
                status.Text = text;
                status.Update();
            }
        }

        private void InitializeComponent()
        {
            icon = new PictureBox();
            status = new Label();
            progress = new ProgressBar();
            SuspendLayout();
            // icon
            icon.BackgroundImageLayout = ImageLayout.Stretch;
            icon.Location = new Point(12, 12);
            icon.Size = new Size(48, 48);
            icon.TabStop = false;
            // status
            status.AutoEllipsis = true;
            status.Location = new Point(66, 12);
            status.Size = new Size(330, 30);
            status.TextAlign = ContentAlignment.MiddleLeft;
            // progress
            progress.Location = new Point(66, 45);
            progress.MarqueeAnimationSpeed = 15;
            progress.Size = new Size(330, 15);
            progress.Style = ProgressBarStyle.Marquee;
            // ProcessDialog
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(408, 72);
            Controls.Add(progress);
            Controls.Add(status);
            Controls.Add(icon);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Please Wait...";
            FormClosing += new FormClosingEventHandler(ProcessDialog_FormClosing);
            ResumeLayout(false);
        }
    }
}
