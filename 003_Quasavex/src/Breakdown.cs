/*
 * Keeps a pie chart window in step with the Task List's selection. GetData totals each selected
 * task's time within the selected date range, and RefreshChart turns that into slices sized in
 * hours plus a title showing the grand total. Load registers the window, counts it in
 * ActiveReports and subscribes to selection, report-refresh and task-field events. FormClosed
 * undoes each of these and clears Core.Breakdown.
 */
namespace Quasavex
{
    using PieChart;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Window that shows the time of the selected tasks in the selected date range as a pie chart,
    /// one slice per task. It redraws when the selection, a selected task or the report refresh
    /// signal changes.
    /// </summary>
    public class Breakdown : Form
    {
        private PieChartControl chart;
        private Label instructions;
        private Panel panel;

        public Breakdown()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each selected task with time in the range, and that time, largest first. As in the
        /// other reports the range runs from midnight of the start date to the midnight after the
        /// end date, and only the part of an entry inside it counts.
        /// </summary>
        private List<KeyValuePair<Task, TimeSpan>> GetData()
        {
            // For example, a start and end both on 5 March give a range from 5 March 00:00 to 6
            // March 00:00, so a one-day selection covers that whole day.
            DateTime rangeStart = Core.SelectionExchange.StartDate.Date, rangeEnd = Core.SelectionExchange.EndDate.Date.AddDays(1.0);
            // Tasks with no time in the range get no slice, and tasks with equal time are ordered
            // by name.
            return (from t in Core.SelectionExchange.SelectedTasks
                    let time = Extensions.Sum(t.Time, rangeStart, rangeEnd)
                    where time > TimeSpan.Zero
                    orderby time descending, t.Name
                    select new KeyValuePair<Task, TimeSpan>(t, time)).ToList();
        }

        private void RefreshChart()
        {
            List<KeyValuePair<Task, TimeSpan>> data = this.GetData();
            // Labels and values come from the same list, so slice i always matches label i. Values
            // are in hours, so 90 minutes becomes 1.5.
            this.chart.SetValues(data.Select(d => d.Key.Name + ": " + Lib.TimeSpanString(d.Value)).ToArray(), data.Select(d => d.Value.TotalHours).ToArray());
            // The title shows the total of all slices, summed in ticks.
            this.Text = "Breakdown - " + Lib.TimeSpanString(new TimeSpan(data.Sum(d => d.Value.Ticks)));
        }

        private void Breakdown_Load(object sender, EventArgs e)
        {
            WindowManager.Register(this, 40, 40, 600, 400, FormWindowState.Normal);
            base.Icon = Lib.GetResourceLargeIcon("Graphics.Icon.ico");
            // Undone in Breakdown_FormClosed.
            Core.SelectionExchange.ActiveReports++;
            Core.SelectionExchange.ReportRefresh += new EventHandler(this.SelectionExchange_ReportRefresh);
            Core.SelectionExchange.SelectionChanged += new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            Task.FieldChanged += new Task.FieldChangedEventHandler(this.Task_FieldChanged);
            this.RefreshChart();
        }

        private void Breakdown_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes each subscription made in Breakdown_Load. Task.FieldChanged is reached
            // through the class, so it would otherwise keep calling this closed form.
            Core.SelectionExchange.ActiveReports--;
            Core.SelectionExchange.SelectionChanged -= new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            Core.SelectionExchange.ReportRefresh -= new EventHandler(this.SelectionExchange_ReportRefresh);
            Task.FieldChanged -= new Task.FieldChangedEventHandler(this.Task_FieldChanged);
            // Drops the shared reference to this closed window.
            Core.Breakdown = null;
        }

        private void SelectionExchange_ReportRefresh(object sender, EventArgs e)
        {
            this.RefreshChart();
        }

        private void SelectionExchange_SelectionChanged(object sender, SelectionExchange.SelectionChangeEventArgs e)
        {
            this.RefreshChart();
        }

        private void Task_FieldChanged(object sender, Task.FieldChangedEventArgs e)
        {
            // Only the names and times of selected tasks are drawn.
            if ((e.Field == Task.Field.Name || e.Field == Task.Field.Time) && Core.SelectionExchange.SelectedTasks.Contains(e.Task))
            {
                this.RefreshChart();
            }
        }

        private void InitializeComponent()
        {
            this.chart = new PieChartControl();
            this.instructions = new Label();
            this.panel = new Panel();
            this.panel.SuspendLayout();
            base.SuspendLayout();

            this.chart.Dock = DockStyle.Fill;
            this.chart.Name = "chart";
            this.chart.TabIndex = 0;

            this.panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel.BorderStyle = BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.chart);
            this.panel.Location = new Point(-1, -1);
            this.panel.Name = "panel";
            this.panel.Size = new Size(586, 332);
            this.panel.TabIndex = 1;

            this.instructions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.instructions.Location = new Point(1, 332);
            this.instructions.Name = "instructions";
            this.instructions.Size = new Size(582, 30);
            this.instructions.TabIndex = 2;
            this.instructions.Text = "The tasks and date range chosen on the Task List window determine what time is used to generate this report.\r\n";
            this.instructions.TextAlign = ContentAlignment.BottomCenter;

            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(584, 362);
            base.Controls.Add(this.panel);
            base.Controls.Add(this.instructions);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "Breakdown";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Breakdown";
            base.FormClosed += new FormClosedEventHandler(this.Breakdown_FormClosed);
            base.Load += new EventHandler(this.Breakdown_Load);
            this.panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
