using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// A small window that counts down the Length of its Preset, or without a preset a length the
    /// user gives when it opens. At zero it comes to the front and alerts with the preset's Alert
    /// text. A double-click on the time sets a new length and starts again. It takes the
    /// Stopwatch's colours, opacity and timer font (RefreshAppearance), and leaves Core.EggTimers
    /// when closed.
    /// </summary>
    public class EggTimerDisplay : Form
    {
        Label remaining;
        Timer tick;
        DateTime end;
        bool running;

        public EggTimerPreset Preset;

        public EggTimerDisplay()
        {
            remaining = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "0:00:00" };
            remaining.DoubleClick += (sender, e) => AskLength();
            tick = new Timer { Interval = 200 };
            tick.Tick += (sender, e) => UpdateRemaining();
            Controls.Add(remaining);
            ClientSize = new Size(220, 70);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "Egg Timer";
            RefreshAppearance();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Preset != null)
            {
                Text = "Egg Timer: " + Preset.Name;
                Start(Preset.Length);
            }
            else
                BeginInvoke((MethodInvoker)AskLength);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            tick.Stop();
            Core.EggTimers.Remove(this);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Asks for a length and counts it down; a first cancel, with nothing counted yet, closes
        /// the window.
        /// </summary>
        void AskLength()
        {
            TimeSpan? length = TimeSpanDialog.ShowDialog(this, "Egg Timer", "How long should the egg timer count down?", Preset != null ? Preset.Length : TimeSpan.FromMinutes(5));
            if (length.HasValue)
                Start(length.Value);
            else if (!running && end == default(DateTime))
                Close();
        }

        void Start(TimeSpan length)
        {
            end = DateTime.Now + length;
            running = true;
            remaining.ForeColor = ForeColor;
            tick.Start();
            UpdateRemaining();
        }

        void UpdateRemaining()
        {
            TimeSpan left = end - DateTime.Now;
            if (left < TimeSpan.Zero)
                left = TimeSpan.Zero;
            // Rounded up, so the display reads 0:00:00 only at the end.
            remaining.Text = Lib.TimeSpanString(TimeSpan.FromSeconds(Math.Ceiling(left.TotalSeconds)));
            if (running && left == TimeSpan.Zero)
            {
                running = false;
                tick.Stop();
                remaining.ForeColor = Color.Red;
                Activate();
                InfoDialog.ShowDialog(this, Text, Preset != null && !string.IsNullOrEmpty(Preset.Alert) ? Preset.Alert : "Time is up.");
            }
        }

        /// <summary>
        /// Applies the Stopwatch's colours, opacity and timer font from Config.
        /// </summary>
        public void RefreshAppearance()
        {
            BackColor = Core.Config.StopwatchBackColor;
            ForeColor = Core.Config.StopwatchForeColor;
            if (running)
                remaining.ForeColor = ForeColor;
            Opacity = Core.Config.StopwatchOpacity;
            // By name, as the Stopwatch does: Mono draws a private font's glyphs only that way.
            string family = Core.Config.TimerFont;
            if (family == null && !Core.ResourceDamage && Core.Fonts != null)
                family = Core.Fonts.Families.Where(f => f.Name == "DS-Digital").Select(f => f.Name).FirstOrDefault();
            remaining.Font = new Font(family ?? FontFamily.GenericSansSerif.Name, 28F, FontStyle.Bold);
        }
    }
}
