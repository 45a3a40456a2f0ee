/*
 * Builds an HTML timesheet of hours per day for the tasks and date range held by
 * Core.SelectionExchange, grouped by task, by profile or by a custom field's value, and shows it
 * in an embedded WebBrowser. RefreshReport is the hub: the Shown event, selection changes, report
 * refresh requests, task field changes and both combo boxes all call it. It rebuilds the
 * custom-field choices, takes per-day hours from GetData (rounded by RoundHours before any
 * summing), writes the table and keeps the page in report. Export rebuilds the same grouping into
 * a DataTable for CSV or saves report as HTML. Load registers handlers and bumps ActiveReports,
 * and FormClosed must undo both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Quasavex
{
	/// <summary>
	/// Displays a timesheet report of selected tasks and time for the selected date
	/// range, delineated by task, profile or custom field, and rounded according to
	/// the selected rounding method.
	/// </summary>
	public class TimesheetEx : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label instructions;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.WebBrowser webBrowser;
        /// <summary>
        /// Items 0 and 1 are the fixed Task and Profile choices; RefreshReport appends one item per
        /// custom field from index 2 on, and every branch tests the index against 0, 1 or anything
        /// else.
        /// </summary>
        private ComboBox breakdownBy;
        private Label label1;
        private Label label2;
        /// <summary>
        /// The item order (hundredths, tenths, quarter blocks, tenth blocks, whole minutes) is the
        /// index RoundHours switches on, the index the format string is chosen from, and the value
        /// cast to and from TimesheetExRounding.
        /// </summary>
        private ComboBox rounding;
        private Button copy;
        private Button print;
        private Button export;
        /// <summary>
        /// The chosen file name's extension, not the filter index, decides whether export writes
        /// CSV or HTML.
        /// </summary>
        private SaveFileDialog exportFileDialog;
        private Button deselectBlankLines;
        /// <summary>
        /// The page last built by RefreshReport, which the HTML export writes (the WebBrowser
        /// may not read its document back).
        /// </summary>
        private string report;

        /// <summary>
        /// The classic timesheet (class Timesheet) is this window delineated by task and rounded
        /// to hundredths, without those choices and without touching the saved rounding.
        /// </summary>
        protected virtual bool Classic { get { return false; } }

		/// <summary>
		/// Only builds the controls; registration with the shared selection state waits for the
		/// Load event.
		/// </summary>
		public TimesheetEx()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void TimesheetEx_Load(object sender, System.EventArgs e)
		{
            // Registers the form with the window manager, using these values as its default bounds
            // and state.
            WindowManager.Register(this, 40, 40, 744, 550, FormWindowState.Normal);
            Icon = Lib.GetResourceLargeIcon("Graphics.Icon.ico");
            // Assigning SelectedIndex here raises breakdownBy_SelectedIndexChanged, so
            // RefreshReport already runs during Load, before Shown.
            breakdownBy.SelectedIndex = 0;
            // The saved rounding is cast straight to an item index, so it must lie in 0..4 or the
            // assignment throws ArgumentOutOfRangeException.
            rounding.SelectedIndex = Classic ? 0 : (int)Core.Config.TimesheetExRounding;
            // With the combos hidden the classic window stays on Task at index 0 and hundredths at
            // index 0.
            label1.Visible = breakdownBy.Visible = label2.Visible = rounding.Visible = !Classic;

			// Register as a report and listen for refresh requests.
			++Core.SelectionExchange.ActiveReports;
			// Each += here has a matching -= in TimesheetEx_FormClosed; the delegates compare
			// equal by target and method, so the removals detach these same handlers.
			Core.SelectionExchange.ReportRefresh += new EventHandler(SelectionExchange_ReportRefresh);

            // Register to receive selection change notifications and listen for task changes.
            Core.SelectionExchange.SelectionChanged += new SelectionExchange.SelectionChangeEventHandler(SelectionExchange_SelectionChanged);
            // FieldChanged is raised through the Task type rather than an instance, so this
            // subscription keeps the form referenced until FormClosed removes it.
            Task.FieldChanged += new Task.FieldChangedEventHandler(Task_FieldChanged);
		}

        /// <summary>
        /// Builds the page again once the form is on screen; the combo assignments in Load may
        /// already have built it.
        /// </summary>
        private void TimesheetEx_Shown(object sender, EventArgs e)
        {
            RefreshReport();
        }

		/// <summary>
		/// Reverses every step of TimesheetEx_Load so the report count and the shared events no
		/// longer point at this closed form.
		/// </summary>
		private void TimesheetEx_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Close up after ourselves.
			--Core.SelectionExchange.ActiveReports;
            Core.SelectionExchange.SelectionChanged -= new SelectionExchange.SelectionChangeEventHandler(SelectionExchange_SelectionChanged);
			Core.SelectionExchange.ReportRefresh -= new EventHandler(SelectionExchange_ReportRefresh);
			Task.FieldChanged -= new Task.FieldChangedEventHandler(Task_FieldChanged);
		}

		/// <summary>
		/// Only changes to tasks in the current selection matter; other tasks cannot appear in the
		/// report.
		/// </summary>
		private void Task_FieldChanged(object sender, Task.FieldChangedEventArgs e)
		{
			if (Core.SelectionExchange.SelectedTasks.Contains(e.Task))
            {
                // A Time change is skipped while Core.Timing.IsTiming is true, so a running timer
                // does not rebuild the page on each time update; any other field change, or a Time
                // change while not timing, refreshes.
                if (e.Field != Task.Field.Time || !Core.Timing.IsTiming)
                {
                    RefreshReport();
                }
            }
		}

        private void SelectionExchange_SelectionChanged(object sender, SelectionExchange.SelectionChangeEventArgs e)
        {
            RefreshReport();
        }

		private void SelectionExchange_ReportRefresh(object sender, EventArgs e)
		{
			RefreshReport();
		}

        private void breakdownBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshReport();
        }

        /// <summary>
        /// Persists the choice only outside the classic window, so the classic timesheet never
        /// changes the saved rounding.
        /// </summary>
        private void rounding_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Classic)
                Core.Config.TimesheetExRounding = (TimesheetExRounding)rounding.SelectedIndex;
            RefreshReport();
        }

		/// <summary>
		/// Refreshes the report.
		/// </summary>
		private void RefreshReport()
		{
            // The old selection is captured before the custom-field items are removed, because
            // removing them can change or clear the selection.
            int oldBreakdownBySelectedIndex = breakdownBy.SelectedIndex;
            string oldBreakdownBySelectedItem = (string)breakdownBy.SelectedItem;

            // Detached so that clearing, refilling and restoring the list does not call
            // RefreshReport again from inside itself.
            breakdownBy.SelectedIndexChanged -= new EventHandler(breakdownBy_SelectedIndexChanged);

            // Keeps the fixed Task and Profile items at indices 0 and 1 and drops every custom
            // field added last time.
            while (breakdownBy.Items.Count > 2)
                breakdownBy.Items.RemoveAt(2);

            // Keeps only fields that at least one selected task has a key for, matched after Trim
            // and ToLower, so a field " Client " matches a task key "client".
            var cfs = Core.SelectionExchange.GetInclusiveCustomFields()
                        .Where(cf => Core.SelectionExchange.SelectedTasks.Any(t => t.CustomValues.Keys.Any(k => k.Trim().ToLower() == cf.Trim().ToLower())))
                        .ToArray();
            foreach (string cf in cfs)
            {
                breakdownBy.Items.Add(cf);
            }

            // Only a custom-field choice (index above 1) needs restoring; indices 0 and 1 survive
            // the removal. The name is looked up with an exact Contains, and if it is gone the
            // view falls back to Task.
            if (oldBreakdownBySelectedIndex > 1)
            {
                if (cfs.Contains(oldBreakdownBySelectedItem))
                    breakdownBy.SelectedItem = oldBreakdownBySelectedItem;
                else
                    breakdownBy.SelectedIndex = 0;
            }

            // Reattached only after the list and selection are final, so user changes refresh the
            // report again.
            breakdownBy.SelectedIndexChanged += new EventHandler(breakdownBy_SelectedIndexChanged);

			StringBuilder html = new StringBuilder();

			// The odd and even classes give alternating shading to rows and, within a row, to date
			// columns; first and last mark the label and total columns.
			html.Append(@"<html>
<head>
    <style>
        body {
            font-family: Sans-Serif;
        }
        table {
            border: 2px solid #226;
            border-spacing: 0;
        }
        th, td {
            border-top: 1px solid #226;
            font-size: 9pt;
            padding: 3px 5px 3px 5px;
            white-space: nowrap;
        }
        th {
            background-color: #226;
            color: #fff;
            font-weight: bold;
            text-align: left;
        }
        th.odd {
            background-color: #226;
        }
        th.even {
            background-color: #266;
        }
        tr.odd td {
            background-color: #fff;
        }
        tr.even td {
            background-color: #eee;
        }
        tr.odd td.odd {
            background-color: #ddf;
        }
        tr.odd td.even {
            background-color: #dff;
        }
        tr.even td.odd {
            background-color: #cce;
        }
        tr.even td.even {
            background-color: #cee;
        }
        th.first, th.last {
            background-color: #000;
        }
        .hours {
            text-align: right;
        }
    </style>
</head>
<body>
<table cellspacing=""0"" cellpadding=""0"" border=""0"">");

            // In Task mode every surviving custom field gets its own label column after the task
            // name; the other modes have one label column.
            if (breakdownBy.SelectedIndex == 0)
            {
                html.Append(@"<tr><th class=""first"">Task</th>");
                foreach (string cf in cfs)
                    html.Append(string.Format("<th class=\"first\">{0}</th>", HttpUtility.HtmlEncode(cf)));
            }
            else if (breakdownBy.SelectedIndex == 1)
                html.Append(@"<tr><th class=""first"">Profile</th>");
            else
                html.Append(string.Format("<tr><th class=\"first\">{0}</th>", HttpUtility.HtmlEncode((string)breakdownBy.SelectedItem)));

            // altRow starts true and is flipped before use, so the first date column is odd, the
            // second even and so on; each row resets it the same way so cells match the header.
            bool altRow = true;
            
            // Walks whole days from StartDate to EndDate inclusive; the same loop appears in every
            // section, so header, body and footer have the same number of date columns. If
            // StartDate is after EndDate there are no date columns.
            for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                html.Append(string.Format("<th class=\"{1} hours\">{0}</th>", HttpUtility.HtmlEncode(date.ToString("ddd MMM d")), (altRow = !altRow) ? "even" : "odd"));

            if (breakdownBy.SelectedIndex == 0)
                html.Append(@"<th class=""last hours"">Task Total</th></tr>");
            else if (breakdownBy.SelectedIndex == 1)
                html.Append(@"<th class=""last hours"">Profile Total</th></tr>");
            else
                html.Append(string.Format(@"<th class=""last hours"">{0} Total</th></tr>", HttpUtility.HtmlEncode((string)breakdownBy.SelectedItem)));

            var data = GetData();

            // Picks the display format: tenths (1) and tenth blocks (3) show one decimal, whole
            // minutes (4) shows none, and hundredths and quarter blocks keep two so 0.25 is not
            // cut to 0.3.
            string r = "0.00";
            if (rounding.SelectedIndex == 1 || rounding.SelectedIndex == 3) r = "0.0";
            else if (rounding.SelectedIndex == 4) r = "0";

            // Task mode: one row per selected task, with its custom-field values, its rounded
            // hours per day and a row total.
            if (breakdownBy.SelectedIndex == 0)
            {
                bool altField = true;
                var fHours = new Dictionary<DateTime, double>();
                // data holds every selected task, including those with no time in the range, so
                // they appear as rows of zeros.
                foreach (var task in data.Keys.OrderBy(t => t.Name))
                {
                    html.Append(string.Format(@"<tr class=""{1}""><td class=""first"">{0}</td>", HttpUtility.HtmlEncode(task.Name), (altField = !altField) ? "even" : "odd"));
                    foreach (string cf in cfs)
                    {
                        // Unblank runs after HtmlEncode so its &nbsp; entity isn't escaped. A task
                        // lacking the field gets an empty cell, so the columns stay aligned with
                        // the header.
                        try { html.Append(string.Format(@"<td class=""first"">{0}</td>", Unblank(HttpUtility.HtmlEncode(task.GetDisplayValuesByNames(new string[] { cf })[0])))); }
                        catch (ArgumentOutOfRangeException) { html.Append(@"<td class=""first"">&nbsp;</td>"); }
                    }
                    // The row total sums values already rounded by GetData; with quarter blocks,
                    // 0.1 hours on each of two days becomes 0.25 + 0.25 = 0.5, not a rounded 0.2.
                    var tHours = 0.0;
                    altRow = true;
                    // Sorting by date puts the values in header order; GetData stores exactly one
                    // entry per date, so the counts match.
                    foreach (var h in data[task].OrderBy(d => d.Key))
                    {
                        html.Append(string.Format(@"<td class=""{1} hours"">{0:" + r + "}</td>", h.Value, (altRow = !altRow) ? "even" : "odd"));
                        tHours += h.Value;
                        // fHours collects each day's total across all rows for the Day Total
                        // footer.
                        if (fHours.ContainsKey(h.Key)) fHours[h.Key] += h.Value;
                        else fHours.Add(h.Key, h.Value);
                    }
                    html.Append(string.Format(@"<td class=""last hours"">{0:" + r + @"}</td>", tHours));
                    html.Append("</tr>");
                }
                // The footer label spans the task column plus one column per custom field so the
                // day totals sit under the date columns.
                html.Append(string.Format(@"<tr><th class=""first"" colspan=""{0}"">Day Total</td>", cfs.Length + 1));
                altRow = true;
                for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                    html.Append(string.Format(@"<th class=""{1} hours"">{0:" + r + "}</td>", fHours.ContainsKey(date) ? fHours[date] : 0.0, (altRow = !altRow) ? "even" : "odd"));
                // The grand total is the sum of the day totals, which equals the sum of all
                // rounded cells.
                html.Append(string.Format(@"<th class=""last hours"">{0:" + r + @"}</td>", fHours.Select(d => d.Value).Sum()));
            }
            else if (breakdownBy.SelectedIndex == 1)
            {
                bool altField = true;
                var fHours = new Dictionary<DateTime, double>();
                // Profile mode: tasks are grouped by GetProfile, with distinct profiles compared
                // by default equality and ordered by name.
                foreach (var profile in data.Keys.Select(k => k.GetProfile()).Distinct().OrderBy(p => p.Name))
                {
                    html.Append(string.Format(@"<tr class=""{1}""><td class=""first"">{0}</td>", HttpUtility.HtmlEncode(profile.Name), (altField = !altField) ? "even" : "odd"));
                    var tHours = 0.0;
                    altRow = true;
                    for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                    {
                        // Sums the day's rounded hours of each task in this profile; Single
                        // succeeds because GetData adds one entry per date for each task.
                        var dHours = data.Where(d => d.Key.GetProfile() == profile).Select(d => d.Value.Single(h => h.Key == date).Value).Sum();
                        html.Append(string.Format(@"<td class=""{1} hours"">{0:" + r + "}</td>", dHours, (altRow = !altRow) ? "even" : "odd"));
                        tHours += dHours;
                        if (fHours.ContainsKey(date)) fHours[date] += dHours;
                        else fHours.Add(date, dHours);
                    }
                    html.Append(string.Format(@"<td class=""last hours"">{0:" + r + @"}</td>", tHours));
                    html.Append("</tr>");
                }
                html.Append(@"<tr><th class=""first"">Day Total</td>");
                altRow = true;
                for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                    html.Append(string.Format(@"<th class=""{1} hours"">{0:" + r + "}</td>", fHours.ContainsKey(date) ? fHours[date] : 0.0, (altRow = !altRow) ? "even" : "odd"));
                html.Append(string.Format(@"<th class=""last hours"">{0:" + r + @"}</td>", fHours.Select(d => d.Value).Sum()));
            }
            else
            {
                string customField = (string)breakdownBy.SelectedItem;
                bool altField = true;
                var fHours = new Dictionary<DateTime, double>();
                // Custom-field mode: each task's group is its value for the chosen field, with the
                // key matched after Trim and ToLower; a missing, null or blank value groups as
                // "Other". The value is used untrimmed, so "A" and "A " form two rows, and a real
                // value "Other" joins the blank ones. Single throws InvalidOperationException if
                // one task has two keys that match the field.
                foreach (var customValue in data.Keys.Select(k => k.CustomValues.Any(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower() && cv.Value != null && cv.Value.Trim().Length > 0) ? k.CustomValues.Single(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower()).Value : "Other").Distinct().OrderBy(cv => cv))
                {
                    html.Append(string.Format(@"<tr class=""{1}""><td class=""first"">{0}</td>", HttpUtility.HtmlEncode(customValue), (altField = !altField) ? "even" : "odd"));
                    var tHours = 0.0;
                    altRow = true;
                    for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                    {
                        // Recomputes the same group key for every task on every date and sums the
                        // hours of the tasks whose key equals this row's value.
                        var dHours = data.Where(d => customValue == (d.Key.CustomValues.Any(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower() && cv.Value != null && cv.Value.Trim().Length > 0) ? d.Key.CustomValues.Single(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower()).Value : "Other")).Select(d => d.Value.Single(h => h.Key == date).Value).Sum();
                        html.Append(string.Format(@"<td class=""{1} hours"">{0:" + r + "}</td>", dHours, (altRow = !altRow) ? "even" : "odd"));
                        tHours += dHours;
                        if (fHours.ContainsKey(date)) fHours[date] += dHours;
                        else fHours.Add(date, dHours);
                    }
                    html.Append(string.Format(@"<td class=""last hours"">{0:" + r + @"}</td>", tHours));
                    html.Append("</tr>");
                }
                html.Append(@"<tr><th class=""first"">Day Total</td>");
                altRow = true;
                for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                    html.Append(string.Format(@"<th class=""{1} hours"">{0:" + r + "}</td>", fHours.ContainsKey(date) ? fHours[date] : 0.0, (altRow = !altRow) ? "even" : "odd"));
                html.Append(string.Format(@"<th class=""last hours"">{0:" + r + @"}</td>", fHours.Select(d => d.Value).Sum()));
            }

			html.Append(@"</table>
</body>
</html>");

			// The page is kept in report as well, because export and the fallbacks write or use
			// this string rather than reading the document back.
			webBrowser.DocumentText = report = html.ToString();
		}

        /// <summary>
        /// Returns, for each selected task, a map from every date in the range to the hours logged
        /// in the day-long window [date, date + 1 day), already rounded with the current rounding
        /// choice. Dictionary.Add throws if a task appears twice in SelectedTasks.
        /// </summary>
        private Dictionary<Task, Dictionary<DateTime, double>> GetData()
        {
            Dictionary<Task, Dictionary<DateTime, double>> result = new Dictionary<Task, Dictionary<DateTime, double>>();

            // Calculate hours by task and date.
            foreach (Task task in Core.SelectionExchange.SelectedTasks)
            {
                Dictionary<DateTime, double> dates = new Dictionary<DateTime, double>();

                for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                    dates.Add(date, RoundHours(task.Time.Sum(date, date.AddDays(1.0)).TotalHours));

                result.Add(task, dates);
            }

            return result;
        }

        /// <summary>
        /// Rounds one day's hours by the rounding index; -1, 0 and any other index fall to the
        /// default of hundredths.
        /// </summary>
        private double RoundHours(double hours)
        {
            switch (rounding.SelectedIndex)
            {
                case 1:
                    // Nearest tenth, for example 0.44 becomes 0.4.
                    return Math.Round(hours, 1);
                case 2:
                    // Always rounds up to the next quarter: 1.1 hours gives ceiling(4.4) = 5
                    // quarters, so 1.25.
                    return Math.Ceiling(hours * 4.0) / 4.0;
                case 3:
                    // Always rounds up to the next tenth: 0.01 hours gives ceiling(0.1) = 1, so
                    // 0.1.
                    return Math.Ceiling(hours * 10.0) / 10.0;
                case 4:
                    // Returns minutes, not hours: 1.5 hours gives 90, and 0.99 minutes is floored
                    // to 0. Every cell and total in this mode is in minutes.
                    return Math.Floor(hours * 60.0);
                default:
                    return Math.Round(hours, 2);
            }
        }

        private string Unblank(string text)
        {
            // Blank cells get &nbsp; so the table still draws their borders and backgrounds.
            if (text == null || text.Trim().Length == 0)
                return "&nbsp;";

            // Callers pass text that is already HTML-encoded, so the entity returned above is not
            // escaped again.
            return text;
        }

        private void copy_Click(object sender, EventArgs e)
        {
            // Without a loaded document, the saved page goes to WebBrowserFallback; otherwise the
            // whole page is selected, copied to the clipboard and the selection cleared.
            if (webBrowser.Document == null) { WebBrowserFallback.Copy(report); return; }
            webBrowser.Document.ExecCommand("SelectAll", false, null);
            webBrowser.Document.ExecCommand("Copy", false, null);
            webBrowser.Document.ExecCommand("Unselect", false, null);
        }

        private void print_Click(object sender, EventArgs e)
        {
            if (webBrowser.Document == null) { WebBrowserFallback.Print(report); return; }
            // Opened writable so the browser's page header and footer can be blanked for this
            // print and put back afterwards; if the key is missing nothing is changed.
            using (RegistryKey pageSetupKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true))
            {
                string header = null, footer = null;
                if (pageSetupKey != null)
                {
                    header = (string)pageSetupKey.GetValue("header");
                    footer = (string)pageSetupKey.GetValue("footer");
                    // A single space replaces each saved header and footer so the printout carries
                    // none while the dialog is shown.
                    pageSetupKey.SetValue("header", " ");
                    pageSetupKey.SetValue("footer", " ");
                }

                webBrowser.ShowPrintDialog();

                if (pageSetupKey != null)
                {
                    // Only values that existed beforehand are written back.
                    if (header != null) pageSetupKey.SetValue("header", header);
                    if (footer != null) pageSetupKey.SetValue("footer", footer);
                }
            }
        }

        private void export_Click(object sender, EventArgs e)
        {
            if (exportFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // A name ending in ".csv" (after Trim and ToLower) gets the CSV built below; any
                // other name gets the HTML page in report. Either way, a failure is shown in an
                // ErrorDialog.
                if (exportFileDialog.FileName.Trim().ToLower().EndsWith(".csv"))
                    try
                    {
                        using (var outputFile = new System.IO.StreamWriter(exportFileDialog.FileName))
                        {
                            // Same field filter as RefreshReport, so the CSV has the same
                            // custom-field columns as the page.
                            var cfs = Core.SelectionExchange.GetInclusiveCustomFields()
                                        .Where(cf => Core.SelectionExchange.SelectedTasks.Any(t => t.CustomValues.Keys.Any(k => k.Trim().ToLower() == cf.Trim().ToLower())))
                                        .ToArray();

                            // Columns mirror the HTML headers; date and total columns are typed
                            // double. A custom field whose name clashes with another column, such
                            // as "Task", throws DuplicateNameException, which the catch below
                            // reports.
                            var table = new DataTable();

                            if (breakdownBy.SelectedIndex == 0)
                            {
                                table.Columns.Add("Task", typeof(string));
                                foreach (string cf in cfs)
                                    table.Columns.Add(cf, typeof(string));
                            }
                            else if (breakdownBy.SelectedIndex == 1)
                                table.Columns.Add("Profile", typeof(string));
                            else
                                table.Columns.Add((string)breakdownBy.SelectedItem, typeof(string));

                            for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                                table.Columns.Add(date.ToString("ddd MMM d"), typeof(double));

                            if (breakdownBy.SelectedIndex == 0)
                                table.Columns.Add("Task Total", typeof(double));
                            else if (breakdownBy.SelectedIndex == 1)
                                table.Columns.Add("Profile Total", typeof(double));
                            else
                                table.Columns.Add(string.Format("{0} Total", (string)breakdownBy.SelectedItem), typeof(double));

                            // The values carry the rounding from GetData but not the display
                            // format r, so they are written as plain numbers.
                            var data = GetData();

                            if (breakdownBy.SelectedIndex == 0)
                            {
                                var fHours = new Dictionary<DateTime, double>();
                                foreach (var task in data.Keys.OrderBy(t => t.Name))
                                {
                                    var row = new List<object>();
                                    row.Add(task.Name);
                                    foreach (string cf in cfs)
                                    {
                                        // A task without the field gets null, leaving an empty
                                        // cell; no Unblank here, since CSV has no HTML entities.
                                        try { row.Add(task.GetDisplayValuesByNames(new string[] { cf })[0]); }
                                        catch (ArgumentOutOfRangeException) { row.Add(null); }
                                    }
                                    var tHours = 0.0;
                                    foreach (var h in data[task].OrderBy(d => d.Key))
                                    {
                                        row.Add(h.Value);
                                        tHours += h.Value;
                                        if (fHours.ContainsKey(h.Key)) fHours[h.Key] += h.Value;
                                        else fHours.Add(h.Key, h.Value);
                                    }
                                    row.Add(tHours);
                                    table.Rows.Add(row.ToArray());
                                }
                                var footerRow = new List<object>();
                                footerRow.Add("Day Total");
                                // One empty cell per custom-field column keeps the day totals
                                // under their date columns.
                                for (int i = 0; i < cfs.Length; i++) footerRow.Add(null);
                                for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                                    footerRow.Add(fHours.ContainsKey(date) ? fHours[date] : 0.0);
                                footerRow.Add(fHours.Select(d => d.Value).Sum());
                                table.Rows.Add(footerRow.ToArray());
                            }
                            else if (breakdownBy.SelectedIndex == 1)
                            {
                                var fHours = new Dictionary<DateTime, double>();
                                foreach (var profile in data.Keys.Select(k => k.GetProfile()).Distinct().OrderBy(p => p.Name))
                                {
                                    var row = new List<object>();
                                    row.Add(profile.Name);
                                    var tHours = 0.0;
                                    for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                                    {
                                        var dHours = data.Where(d => d.Key.GetProfile() == profile).Select(d => d.Value.Single(h => h.Key == date).Value).Sum();
                                        row.Add(dHours);
                                        tHours += dHours;
                                        if (fHours.ContainsKey(date)) fHours[date] += dHours;
                                        else fHours.Add(date, dHours);
                                    }
                                    row.Add(tHours);
                                    table.Rows.Add(row.ToArray());
                                }
                                var footerRow = new List<object>();
                                footerRow.Add("Day Total");
                                for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                                    footerRow.Add(fHours.ContainsKey(date) ? fHours[date] : 0.0);
                                footerRow.Add(fHours.Select(d => d.Value).Sum());
                                table.Rows.Add(footerRow.ToArray());
                            }
                            else
                            {
                                string customField = (string)breakdownBy.SelectedItem;
                                var fHours = new Dictionary<DateTime, double>();
                                foreach (var customValue in data.Keys.Select(k => k.CustomValues.Any(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower() && cv.Value != null && cv.Value.Trim().Length > 0) ? k.CustomValues.Single(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower()).Value : "Other").Distinct().OrderBy(cv => cv))
                                {
                                    var row = new List<object>();
                                    row.Add(customValue);
                                    var tHours = 0.0;
                                    for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                                    {
                                        var dHours = data.Where(d => customValue == (d.Key.CustomValues.Any(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower() && cv.Value != null && cv.Value.Trim().Length > 0) ? d.Key.CustomValues.Single(cv => cv.Key.Trim().ToLower() == customField.Trim().ToLower()).Value : "Other")).Select(d => d.Value.Single(h => h.Key == date).Value).Sum();
                                        row.Add(dHours);
                                        tHours += dHours;
                                        if (fHours.ContainsKey(date)) fHours[date] += dHours;
                                        else fHours.Add(date, dHours);
                                    }
                                    row.Add(tHours);
                                    table.Rows.Add(row.ToArray());
                                }
                                var footerRow = new List<object>();
                                footerRow.Add("Day Total");
                                for (DateTime date = Core.SelectionExchange.StartDate.Date; date <= Core.SelectionExchange.EndDate.Date; date = date.AddDays(1.0))
                                    footerRow.Add(fHours.ContainsKey(date) ? fHours[date] : 0.0);
                                footerRow.Add(fHours.Select(d => d.Value).Sum());
                                table.Rows.Add(footerRow.ToArray());
                            }

                            // The whole table is turned into text by Transformation.GenerateCSV
                            // and written in one call.
                            outputFile.Write(Transformation.GenerateCSV(table));
                        }

                        InfoDialog.ShowDialog(this, "Export Timesheet", "File successfully saved.");
                    }
                    catch (Exception ex)
                    {
                        ErrorDialog.ShowDialog(this, "Error Exporting Timesheet", "Windows reported the following error while attempting to save: " + ex.Message);
                    }
                else
                    try
                    {
                        // Writes the last page built by RefreshReport, not a freshly built one.
                        using (var outputFile = new System.IO.StreamWriter(exportFileDialog.FileName))
                            outputFile.Write(report);

                        InfoDialog.ShowDialog(this, "Save Timesheet", "File successfully saved.");
                    }
                    catch (Exception ex)
                    {
                        ErrorDialog.ShowDialog(this, "Error Saving Timesheet", "Windows reported the following error while attempting to save: " + ex.Message);
                    }
            }
        }

        private void deselectBlankLines_Click(object sender, EventArgs e)
        {
            // Passes an empty list and the selected tasks whose unrounded time over StartDate to
            // EndDate plus one day totals exactly zero. A task with a few seconds shows 0.00 but
            // is kept. Unlike the report, these bounds are used without .Date.
            Core.SelectionExchange.ChangeTaskSelection(new List<Task>(), Core.SelectionExchange.SelectedTasks.Where(task => task.Time.Sum(Core.SelectionExchange.StartDate, Core.SelectionExchange.EndDate.AddDays(1)) == TimeSpan.Zero));
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when called from Dispose rather than
			// a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.instructions = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.breakdownBy = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rounding = new System.Windows.Forms.ComboBox();
            this.copy = new System.Windows.Forms.Button();
            this.print = new System.Windows.Forms.Button();
            this.export = new System.Windows.Forms.Button();
            this.exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.deselectBlankLines = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // instructions
            // 
            this.instructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.instructions.Location = new System.Drawing.Point(1, 445);
            this.instructions.Name = "instructions";
            this.instructions.Size = new System.Drawing.Size(722, 32);
            this.instructions.TabIndex = 12;
            this.instructions.Text = "The tasks and date range chosen on the Task List window determine what time is us" +
                "ed to generate this report.\r\n";
            this.instructions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.webBrowser);
            this.panel.Location = new System.Drawing.Point(-1, 34);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(726, 408);
            this.panel.TabIndex = 13;
			// 
			// webBrowser
			// 
			this.webBrowser.AllowWebBrowserDrop = false;
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(724, 406);
			this.webBrowser.TabIndex = 0;
            // 
            // breakdownBy
            // 
            this.breakdownBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.breakdownBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.breakdownBy.FormattingEnabled = true;
            this.breakdownBy.Items.AddRange(new object[] {
            "Task",
            "Profile"});
            this.breakdownBy.Location = new System.Drawing.Point(89, 7);
            this.breakdownBy.Name = "breakdownBy";
            this.breakdownBy.Size = new System.Drawing.Size(116, 21);
            this.breakdownBy.TabIndex = 14;
            this.breakdownBy.SelectedIndexChanged += new System.EventHandler(this.breakdownBy_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Delineate by:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(221, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Rounding:";
            // 
            // rounding
            // 
            this.rounding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rounding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rounding.FormattingEnabled = true;
            this.rounding.Items.AddRange(new object[] {
            "Hours to Hundredths",
            "Hours to Tenths",
            "Quarter Hour Blocks",
            "Tenth Hour Blocks",
            "Whole Minutes"});
            this.rounding.Location = new System.Drawing.Point(283, 7);
            this.rounding.Name = "rounding";
            this.rounding.Size = new System.Drawing.Size(124, 21);
            this.rounding.TabIndex = 17;
            this.rounding.SelectedIndexChanged += new System.EventHandler(this.rounding_SelectedIndexChanged);
            // 
            // copy
            // 
            this.copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.copy.Location = new System.Drawing.Point(547, 7);
            this.copy.Name = "copy";
            this.copy.Size = new System.Drawing.Size(52, 21);
            this.copy.TabIndex = 18;
            this.copy.Text = "Copy";
            this.copy.UseVisualStyleBackColor = true;
            this.copy.Click += new System.EventHandler(this.copy_Click);
            // 
            // print
            // 
            this.print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.print.Location = new System.Drawing.Point(665, 7);
            this.print.Name = "print";
            this.print.Size = new System.Drawing.Size(52, 21);
            this.print.TabIndex = 20;
            this.print.Text = "Print";
            this.print.UseVisualStyleBackColor = true;
            this.print.Click += new System.EventHandler(this.print_Click);
            // 
            // export
            // 
            this.export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.export.Location = new System.Drawing.Point(605, 7);
            this.export.Name = "export";
            this.export.Size = new System.Drawing.Size(54, 21);
            this.export.TabIndex = 21;
            this.export.Text = "Export";
            this.export.UseVisualStyleBackColor = true;
            this.export.Click += new System.EventHandler(this.export_Click);
            // 
            // exportFileDialog
            // 
            this.exportFileDialog.Filter = "CSV Files|*.csv|HTML Files|*.htm;*.html";
            this.exportFileDialog.Title = "Save Summary Report As...";
            // 
            // deselectBlankLines
            // 
            this.deselectBlankLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deselectBlankLines.Location = new System.Drawing.Point(422, 7);
            this.deselectBlankLines.Name = "deselectBlankLines";
            this.deselectBlankLines.Size = new System.Drawing.Size(119, 21);
            this.deselectBlankLines.TabIndex = 22;
            this.deselectBlankLines.Text = "Deselect Blank Lines";
            this.deselectBlankLines.UseVisualStyleBackColor = true;
            this.deselectBlankLines.Click += new System.EventHandler(this.deselectBlankLines_Click);
            // 
            // TimesheetEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(724, 478);
            this.Controls.Add(this.deselectBlankLines);
            this.Controls.Add(this.export);
            this.Controls.Add(this.copy);
            this.Controls.Add(this.print);
            this.Controls.Add(this.rounding);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.breakdownBy);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.instructions);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TimesheetEx";
            this.Text = "Timesheet";
            this.Load += new System.EventHandler(this.TimesheetEx_Load);
            this.Shown += new System.EventHandler(this.TimesheetEx_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TimesheetEx_FormClosed);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
