/*
 * Shows small borderless notification windows stacked upward from the bottom-right of the primary
 * screen's working area, and builds each one on the splash form's UI thread. Every shown window is
 * kept in a shared static list guarded by a lock object. The list order sets the stacking, and
 * positions are recomputed whenever a window is added or closed. Each window runs a timer chain:
 * fade-in raises opacity, an optional wait timer holds it, and fade-out lowers opacity and closes
 * it, while a pulse timer tints the panel. Hovering pauses the chain, and Dismiss or a right-click
 * goes straight to fade-out, or closes at once in a terminal session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    public class Notification
        : Form
    {
        /// <summary>
        /// Shown windows in stacking order, bottom first; every read or write goes through
        /// ActiveNotificationsLock.
        /// </summary>
        public static List<Notification> ActiveNotifications = new List<Notification>();
        public static object ActiveNotificationsLock = new object();
        public static readonly int? DefaultTimeOut = 7000;
        /// <summary>
        /// While this is later than now, ShowNotification returns null without showing anything.
        /// </summary>
        public static DateTime? DisabledUntil = null;
        /// <summary>
        /// Pulse tint strength, kept within 0 to 0.25 and flipped in direction by PulseUp.
        /// </summary>
        public double PulseStage;
        public bool PulseUp = true;
        /// <summary>
        /// Set once by Dismiss so that mouse enter and leave can no longer stop or restart the
        /// timers.
        /// </summary>
        private bool InteractionComplete;

        public Notification()
            : base()
        {
            InitializeComponent();
        }

        public static void Disable(TimeSpan forHowLong)
        {
            DisabledUntil = DateTime.Now.Add(forHowLong);
            DismissAll();
        }

        public static void DismissAll()
        {
            lock (ActiveNotificationsLock)
            {
                // Iterates a copy because Dismiss in a terminal session closes the form, and
                // FormClosed then removes it from the live list on the same thread (the lock is
                // re-entrant).
                foreach (Notification notification in ActiveNotifications.ToList())
                    notification.Dismiss();
            }
        }

        public static Notification ShowNotification(string title, string text)
        {
            return ShowNotification(title, text, NotificationType.Info, null, null, null);
        }

        public static Notification ShowNotification(string title, string text, NotificationType notificationType)
        {
            return ShowNotification(title, text, notificationType, null, null, null);
        }

        public static Notification ShowNotification(string title, string text, int? timeOut)
        {
            return ShowNotification(title, text, NotificationType.Info, timeOut, null, null);
        }

        public static Notification ShowNotification(string title, string text, NotificationType notificationType, int? timeOut)
        {
            return ShowNotification(title, text, notificationType, timeOut, null, null);
        }

        public static Notification ShowNotification(string title, string text, string linkText, Action linkClick)
        {
            return ShowNotification(title, text, NotificationType.Info, null, linkText, linkClick);
        }

        public static Notification ShowNotification(string title, string text, NotificationType notificationType, string linkText, Action linkClick)
        {
            return ShowNotification(title, text, notificationType, null, linkText, linkClick);
        }

        public static Notification ShowNotification(string title, string text, int? timeOut, string linkText, Action linkClick)
        {
            return ShowNotification(title, text, NotificationType.Info, timeOut, linkText, linkClick);
        }

        /// <summary>
        /// Returns null when notifications are disabled, in presentation mode, when one with the
        /// same title is already shown, or when the splash form has no handle. Otherwise it returns
        /// the new window, which Invoke has built before returning.
        /// </summary>
        public static Notification ShowNotification(string title, string text, NotificationType notificationType, int? timeOut, string linkText, Action linkClick)
        {
            lock (ActiveNotificationsLock)
            {
                if (DisabledUntil.HasValue && DisabledUntil.Value > DateTime.Now)
                    return null;
                if (Core.PresentationMode)
                    return null;
                if (ActiveNotifications.Any(notification => notification.title.Text == title))
                    return null;
            }
            Notification note = null;
            if (Core.Splash != null && Core.Splash.IsHandleCreated)
                Core.Splash.Invoke((MethodInvoker)delegate
                {
                    note = new Notification();
                    note.title.Text = title;
                    // The title label auto-sizes, so the form widens to fit it with 6 pixels to
                    // spare.
                    if (note.title.Width + 6 > note.Width)
                        note.Width = note.title.Width + 6;
                    note.text.Text = text;
                    switch (notificationType)
                    {
                        case NotificationType.Info:
                            note.title.ForeColor = Color.DarkBlue;
                            note.panel.BackColor = Lib.Tint(Color.White, Color.DarkBlue, 0.15);
                            break;
                        case NotificationType.Warning:
                            note.title.ForeColor = Color.OrangeRed;
                            note.panel.BackColor = Lib.Tint(Color.White, Color.OrangeRed, 0.15);
                            break;
                        case NotificationType.Error:
                            note.title.ForeColor = Color.Red;
                            note.panel.BackColor = Lib.Tint(Color.White, Color.Red, 0.15);
                            break;
                    }
                    // Without a timeout, wait keeps its designer interval of 1, which fadeUp_Tick
                    // treats as "never time out", so the window stays until dismissed.
                    if (timeOut != null)
                        note.wait.Interval = timeOut.Value;
                    if (!string.IsNullOrEmpty(linkText) && linkClick != null)
                    {
                        note.link.Text = linkText;
                        note.link.Visible = true;
                        // The designer's link_LinkClicked handler was subscribed first, so Dismiss
                        // runs before the caller's action.
                        note.link.LinkClicked += delegate { linkClick(); };
                    }
                    lock (ActiveNotificationsLock)
                        ActiveNotifications.Add(note);
                    // Runs after the Add so the new window is placed above the existing ones.
                    AdjustPositions();
                    if (Core.RemovableExecution && !System.IO.File.Exists(Application.ExecutablePath))
                        note.imageFailed.Visible = true;
                    else
                    {
                        note.imageTitle.Visible = true;
                        note.imageTitle.BackgroundImage = GraphicsCache.NotificationTitle;
                    }
                    // Terminal sessions skip fading: the window appears fully opaque and wait_Tick
                    // closes it directly.
                    if (Lib.IsTerminalSession())
                        note.Opacity = 1;
                    else
                        note.fadeUp.Start();
                    Lib.InactiveShow(note);
                    Lib.InactiveTopmost(note);
                });
            return note;
        }

        /// <summary>
        /// Stacks windows from the working area's height upward in list order, each right-aligned.
        /// For example, with a height of 1040 and two windows 188 high, their tops are 852 and 664.
        /// </summary>
        private static void AdjustPositions()
        {
            Rectangle usableScreenBounds = Screen.PrimaryScreen.WorkingArea;
            int offset = usableScreenBounds.Height;
            lock (ActiveNotificationsLock)
                foreach (Notification notification in ActiveNotifications)
                {
                    offset -= notification.Height;
                    notification.Top = (offset);
                    notification.Left = usableScreenBounds.Width - notification.Width;
                }
        }

        private void fadeUp_Tick(object sender, EventArgs e)
        {
            try
            {
                // Adds 0.05 every 10 ms, so fade-in takes about 20 ticks. At the end, opacity
                // snaps to 1 and the wait countdown starts only if a real timeout was set.
                if ((this.Opacity = this.Opacity + 0.05) > 0.95)
                {
                    this.Opacity = 1;
                    if (wait.Interval > 1)
                        wait.Start();
                    fadeUp.Stop();
                }
            }
            catch (Win32Exception) { }
        }

        /// <summary>
        /// Fires once after the timeout. It stops the pulse so the fading window keeps a fixed
        /// tint.
        /// </summary>
        private void wait_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Lib.IsTerminalSession())
                    this.Close();
                else
                {
                    this.pulse.Stop();
                    fadeDown.Start();
                    wait.Stop();
                }
            }
            catch (Win32Exception) { }
        }

        private void fadeDown_Tick(object sender, EventArgs e)
        {
            // Closes once opacity falls to 0.05 or less. FormClosed then unregisters the window
            // and restacks the rest.
            if ((this.Opacity = this.Opacity - 0.05) <= 0.05)
                this.Close();
        }

        /// <summary>
        /// Hovering freezes the window fully visible. The pulse timer keeps running.
        /// </summary>
        private void Notification_MouseEnter(object sender, EventArgs e)
        {
            if (!InteractionComplete)
            {
                fadeUp.Stop();
                wait.Stop();
                fadeDown.Stop();
                this.Opacity = 1;
            }
        }

        private void Notification_MouseLeave(object sender, EventArgs e)
        {
            // Resumes the full timeout from the start, and only when one was set.
            if (!InteractionComplete)
                if (wait.Interval > 1)
                    wait.Start();
        }

        private void Notification_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing before AdjustPositions closes the gap left by this window.
            lock (ActiveNotificationsLock)
                ActiveNotifications.Remove(this);
            AdjustPositions();
        }

        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// Safe to call repeatedly: only the first call acts. It restores full opacity before
        /// fading so that fade-out always starts from 1.
        /// </summary>
        public void Dismiss()
        {
            if (!InteractionComplete)
            {
                pulse.Stop();
                fadeUp.Stop();
                wait.Stop();
                InteractionComplete = true;
                if (Lib.IsTerminalSession())
                    this.Close();
                else
                {
                    this.Opacity = 1;
                    fadeDown.Start();
                }
            }
        }

        private void pulse_Tick(object sender, EventArgs e)
        {
            if (PulseUp)
            {
                // Steps 0.01 every 25 ms, about 25 ticks each way between 0 and 0.25. The clamps
                // below catch floating-point drift past either bound.
                if ((PulseStage += 0.01) >= 0.25)
                    PulseUp = false;
            }
            else if ((PulseStage -= 0.01) <= 0)
                PulseUp = true;
            if (PulseStage < 0)
                PulseStage = 0;
            if (PulseStage > 0.25)
                PulseStage = 0.25;
            // Tints from white toward the title colour, which ShowNotification set by notification
            // type.
            panel.BackColor = Lib.Tint(Color.White, title.ForeColor, PulseStage);
        }

        private void Notification_MouseClick(object sender, MouseEventArgs e)
        {
            // Right-click anywhere on the form, panel or labels dismisses the window, because each
            // of them routes MouseClick here.
            if (e.Button == MouseButtons.Right)
                Dismiss();
        }

        private void Notification_Load(object sender, EventArgs e)
        {
            // Pulsing only starts outside terminal sessions, matching the no-fade behaviour there.
            if (!Lib.IsTerminalSession())
                pulse.Start();
        }

        #region Disposition
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Label title;
        private Label text;
        private LinkLabel link;
        private PictureBox imageTitle;
        private Panel panel;
        /// <summary>
        /// Timers owned by components, so Dispose releases them with the form.
        /// </summary>
        private Timer fadeUp;
        private Timer wait;
        private Timer fadeDown;
        private LinkLabel dismiss;
        private Timer pulse;
        private Label imageFailed;

        /// <summary>
        /// Mouse handlers are attached to the panel and its children because the panel covers the
        /// whole client area. The form starts at opacity 0 for the fade-in.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new System.Windows.Forms.Panel();
            this.imageFailed = new System.Windows.Forms.Label();
            this.dismiss = new System.Windows.Forms.LinkLabel();
            this.link = new System.Windows.Forms.LinkLabel();
            this.title = new System.Windows.Forms.Label();
            this.imageTitle = new System.Windows.Forms.PictureBox();
            this.text = new System.Windows.Forms.Label();
            this.fadeUp = new System.Windows.Forms.Timer(this.components);
            this.wait = new System.Windows.Forms.Timer(this.components);
            this.fadeDown = new System.Windows.Forms.Timer(this.components);
            this.pulse = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.imageFailed);
            this.panel.Controls.Add(this.dismiss);
            this.panel.Controls.Add(this.link);
            this.panel.Controls.Add(this.title);
            this.panel.Controls.Add(this.imageTitle);
            this.panel.Controls.Add(this.text);
            this.panel.ForeColor = System.Drawing.Color.Black;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(250, 187);
            this.panel.TabIndex = 0;
            this.panel.MouseLeave += new System.EventHandler(this.Notification_MouseLeave);
            this.panel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notification_MouseClick);
            this.panel.MouseEnter += new System.EventHandler(this.Notification_MouseEnter);
            // 
            // imageFailed
            // 
            this.imageFailed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageFailed.AutoSize = true;
            this.imageFailed.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageFailed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.imageFailed.Location = new System.Drawing.Point(6, 8);
            this.imageFailed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.imageFailed.Name = "imageFailed";
            this.imageFailed.Size = new System.Drawing.Size(238, 41);
            this.imageFailed.TabIndex = 5;
            this.imageFailed.Text = "Grindstone 2";
            this.imageFailed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.imageFailed.Visible = false;
            this.imageFailed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notification_MouseClick);
            // 
            // dismiss
            // 
            this.dismiss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dismiss.AutoSize = true;
            this.dismiss.Location = new System.Drawing.Point(196, 165);
            this.dismiss.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dismiss.Name = "dismiss";
            this.dismiss.Size = new System.Drawing.Size(52, 17);
            this.dismiss.TabIndex = 4;
            this.dismiss.TabStop = true;
            this.dismiss.Text = "Dismiss";
            this.dismiss.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            this.dismiss.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notification_MouseClick);
            // 
            // link
            // 
            this.link.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.link.AutoSize = true;
            this.link.Location = new System.Drawing.Point(4, 165);
            this.link.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.link.Name = "link";
            this.link.Size = new System.Drawing.Size(46, 17);
            this.link.TabIndex = 2;
            this.link.TabStop = true;
            this.link.Text = "Action";
            this.link.UseMnemonic = false;
            this.link.Visible = false;
            this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.Location = new System.Drawing.Point(4, 60);
            this.title.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(37, 17);
            this.title.TabIndex = 3;
            this.title.Text = "Title";
            this.title.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notification_MouseClick);
            // 
            // imageTitle
            // 
            this.imageTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imageTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imageTitle.Location = new System.Drawing.Point(0, 0);
            this.imageTitle.Margin = new System.Windows.Forms.Padding(4);
            this.imageTitle.Name = "imageTitle";
            this.imageTitle.Size = new System.Drawing.Size(248, 56);
            this.imageTitle.TabIndex = 1;
            this.imageTitle.TabStop = false;
            this.imageTitle.Visible = false;
            this.imageTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notification_MouseClick);
            // 
            // text
            // 
            this.text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.text.Location = new System.Drawing.Point(4, 76);
            this.text.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.text.Name = "text";
            this.text.Size = new System.Drawing.Size(240, 105);
            this.text.TabIndex = 0;
            this.text.Text = "Text";
            this.text.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notification_MouseClick);
            // 
            // fadeUp
            // 
            this.fadeUp.Interval = 10;
            this.fadeUp.Tick += new System.EventHandler(this.fadeUp_Tick);
            // 
            // wait
            // 
            this.wait.Interval = 1;
            this.wait.Tick += new System.EventHandler(this.wait_Tick);
            // 
            // fadeDown
            // 
            this.fadeDown.Interval = 10;
            this.fadeDown.Tick += new System.EventHandler(this.fadeDown_Tick);
            // 
            // pulse
            // 
            this.pulse.Interval = 25;
            this.pulse.Tick += new System.EventHandler(this.pulse_Tick);
            // 
            // Notification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(250, 188);
            this.Controls.Add(this.panel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 188);
            this.Name = "Notification";
            this.Opacity = 0;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Notification";
            this.Load += new System.EventHandler(this.Notification_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notification_MouseClick);
            this.MouseEnter += new System.EventHandler(this.Notification_MouseEnter);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Notification_FormClosed);
            this.MouseLeave += new System.EventHandler(this.Notification_MouseLeave);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageTitle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
