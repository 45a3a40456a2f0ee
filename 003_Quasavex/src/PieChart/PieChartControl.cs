using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace PieChart
{
    /// <summary>
    /// Draws a pie chart of named values with a legend beside it, using System.Drawing. Slices
    /// start at twelve o'clock and run clockwise in the order given; the slice under the mouse is
    /// pulled out and its text shown as a tool tip.
    /// </summary>
    public class PieChartControl : Control
    {
        private static readonly Color[] Palette = {
            Color.FromArgb(0x44, 0x72, 0xc4), Color.FromArgb(0xed, 0x7d, 0x31), Color.FromArgb(0xa5, 0xa5, 0xa5),
            Color.FromArgb(0xff, 0xc0, 0x00), Color.FromArgb(0x5b, 0x9b, 0xd5), Color.FromArgb(0x70, 0xad, 0x47),
            Color.FromArgb(0x26, 0x44, 0x78), Color.FromArgb(0x9e, 0x48, 0x0e), Color.FromArgb(0x63, 0x63, 0x63),
            Color.FromArgb(0x99, 0x73, 0x00), Color.FromArgb(0x25, 0x5e, 0x91), Color.FromArgb(0x43, 0x68, 0x2b) };
        private string[] texts = new string[0];
        private double[] values = new double[0];
        private int highlighted = -1;
        private readonly ToolTip toolTip = new ToolTip();

        public PieChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        /// <summary>
        /// Replaces the slices. A value of zero or less gets no slice; each legend line is the text
        /// followed by the slice's share of the whole.
        /// </summary>
        public void SetValues(string[] texts, double[] values)
        {
            this.texts = texts;
            this.values = values;
            highlighted = -1;
            toolTip.SetToolTip(this, null);
            Invalidate();
        }

        private double Total { get { return values.Where(v => v > 0).Sum(); } }

        private RectangleF PieBounds
        {
            get
            {
                // The pie takes at most 60% of the width, leaving the rest for the legend.
                float d = Math.Max(10f, Math.Min(ClientSize.Width * 0.6f, ClientSize.Height) - 20f);
                return new RectangleF(10f, (ClientSize.Height - d) / 2f, d, d);
            }
        }

        private string LegendText(int i)
        {
            return string.Format("{0} ({1:0.0%})", texts[i], values[i] / Total);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            double total = Total;
            if (total <= 0)
            {
                TextRenderer.DrawText(g, "There is no time for the selected tasks and dates.", Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                return;
            }
            RectangleF pie = PieBounds;
            float start = -90f, legendY = 10f;
            using (Font bold = new Font(Font, FontStyle.Bold))
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] <= 0)
                    continue;
                float sweep = (float)(values[i] / total * 360.0);
                RectangleF r = pie;
                if (i == highlighted && sweep < 360f)
                {
                    // The highlighted slice moves 8 pixels outwards along its middle.
                    double mid = (start + sweep / 2f) * Math.PI / 180.0;
                    r.Offset((float)(Math.Cos(mid) * 8.0), (float)(Math.Sin(mid) * 8.0));
                }
                using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                {
                    g.FillPie(brush, r.X, r.Y, r.Width, r.Height, start, sweep);
                    g.FillRectangle(brush, pie.Right + 20f, legendY + 2f, 12f, 12f);
                }
                g.DrawPie(Pens.White, r.X, r.Y, r.Width, r.Height, start, sweep);
                TextRenderer.DrawText(g, LegendText(i), i == highlighted ? bold : Font, new Point((int)pie.Right + 38, (int)legendY), ForeColor);
                legendY += Math.Max(16f, Font.Height + 4f);
                start += sweep;
            }
        }

        /// <summary>
        /// Returns the index of the value whose slice holds the point, or -1 outside the pie.
        /// </summary>
        private int SliceAt(Point p)
        {
            double total = Total;
            RectangleF pie = PieBounds;
            double dx = p.X - (pie.X + pie.Width / 2.0), dy = p.Y - (pie.Y + pie.Height / 2.0);
            if (total <= 0 || Math.Sqrt(dx * dx + dy * dy) > pie.Width / 2.0)
                return -1;
            // Degrees clockwise from twelve o'clock, where the first slice starts.
            double angle = (Math.Atan2(dy, dx) * 180.0 / Math.PI + 450.0) % 360.0, end = 0;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] <= 0)
                    continue;
                end += values[i] / total * 360.0;
                if (angle < end)
                    return i;
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int i = SliceAt(e.Location);
            if (i != highlighted)
            {
                highlighted = i;
                toolTip.SetToolTip(this, i < 0 ? null : LegendText(i));
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            highlighted = -1;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
