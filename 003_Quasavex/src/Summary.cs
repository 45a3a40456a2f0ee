/*
 * Shows recorded time as an HTML report in an embedded browser and rebuilds it when the grouping
 * choice, the billing box, the task or date selection, or a task field changes. GenerateReport
 * reads the tasks and date range held by Core.SelectionExchange. It keeps time segments that fall
 * inside the selected days and are not the segment Core.Timing is running, then groups them by
 * day, profile, task or a chosen custom field, with subtotals and a grand total. The on-screen
 * page links a stylesheet written to the application data folder, while saving and the no-document
 * fallbacks embed the same CSS. On load the form counts itself in ActiveReports and subscribes to
 * shared events, and it undoes both on close.
 */
namespace Quasavex
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Report window whose data comes from the shared Core objects; its own state is the controls,
    /// the Loaded flag and the stylesheet text.
    /// </summary>
    public class Summary : Form
    {
        /// <summary>
        /// Stays false until Summary_Load has subscribed to events and restored the billing box, so
        /// forBilling_CheckedChanged does not render while setup is under way.
        /// </summary>
        private bool Loaded;
        private IContainer components;
        private Button copy;
        private Button save;
        private Button print;
        private Label instructions;
        private WebBrowser browser;
        private Panel panel1;
        private Label label1;
        private RadioButton groupChrono;
        private RadioButton groupProfile;
        private RadioButton groupTask;
        private RadioButton groupCustomField;
        private ComboBox groupCustomFieldSelected;
        private RadioButton groupDate;
        private Button today;
        private SaveFileDialog saveFileDialog;
        private CheckBox forBilling;
        /// <summary>
        /// Stylesheet used by both delivery paths: written to Summary.css for the on-screen view,
        /// or pasted into a style block when the report must stand alone. Its selectors category,
        /// notes, total and grandTotal match the classes GenerateReport puts on cells and rows, so
        /// renaming either side unstyles the report.
        /// </summary>
        private readonly string css = "\r\ntable {\r\n    border-left: 2px solid #000000;\r\n    border-right: 2px solid #000000;\r\n}\r\n\r\nth {\r\n    background-color: #d0e0ff;\r\n    border-top: 1px solid #000000;\r\n    font: 9pt sans-serif;\r\n    font-weight: bold;\r\n}\r\n\r\ntd {\r\n    border-top: 1px solid #000000;\r\n    font: 9pt sans-serif;\r\n}\r\n\r\ntd.notes {\r\n    border-top: 0px none;\r\n    font-style: italic;\r\n}\r\n\r\ntd.category {\r\n    border-top: 2px solid #000000;\r\n    background-color: #b0d0ff;\r\n}\r\n\r\ntr.total td {\r\n    background-color: #d0e0ff;\r\n    font-weight: bold;\r\n    border-bottom: none;\r\n}\r\n\r\ntr.grandTotal td {\r\n    background-color: #b0d0ff;\r\n    border-top: 2px solid #000000;\r\n    border-bottom: 2px solid #000000;\r\n    font-weight: bold;\r\n}\r\n\r\n";

        /// <summary>
        /// Only builds the controls; hooking into the shared selection and drawing the first report
        /// happen in Summary_Load.
        /// </summary>
        public Summary()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies the rendered page with the browser's own editing commands: select everything,
        /// copy it to the clipboard, then clear the selection so the view looks unchanged.
        /// </summary>
        private void copy_Click(object sender, EventArgs e)
        {
            // When the control has no document to run commands on, the fallback receives a
            // self-contained report with the CSS embedded, because a linked stylesheet path would
            // not travel with the copied text.
            if (this.browser.Document == null) { WebBrowserFallback.Copy(this.GenerateReport(true)); return; }
            this.browser.Document.ExecCommand("SelectAll", false, null);
            this.browser.Document.ExecCommand("Copy", false, null);
            this.browser.Document.ExecCommand("Unselect", false, null);
        }

        /// <summary>
        /// Writes the stylesheet to Summary.css in the application data folder and replaces any
        /// existing copy. In removable execution it writes nothing, and GenerateReport always
        /// embeds the CSS in that mode, so the page never depends on the file there.
        /// </summary>
        private void GenerateCssFile()
        {
            if (!Core.RemovableExecution)
            {
                using (StreamWriter writer = new StreamWriter(Lib.ApplicationDataPath + @"\Summary.css"))
                {
                    writer.Write(this.css);
                }
            }
        }

        /// <summary>
        /// HTML-encodes the text first and only then swaps each line-break match for &lt;br /&gt;,
        /// so the inserted tags are not escaped themselves. Null passes through as null, which
        /// string.Format prints as an empty string.
        /// </summary>
        private string ReplaceLineBreaks(string text)
        {
            if (text == null)
            {
                return null;
            }
            return Lib.LineBreakRegex.Replace(this.HtmlEncode(text), "<br />");
        }

        /// <summary>
        /// Escapes markup characters in names, values and notes before they are placed in the page.
        /// Null stays null, so callers can pass optional text straight through.
        /// </summary>
        private string HtmlEncode(string text)
        {
            if (text == null)
            {
                return null;
            }
            return System.Net.WebUtility.HtmlEncode(text);
        }

        /// <summary>
        /// Builds the whole report as one HTML string. embedCss set to true inlines the stylesheet
        /// so the output stands alone, and false links Summary.css by its full path. Only one of
        /// the four grouping branches runs, chosen by the checked radio button in the order date,
        /// profile, task, custom field. If none of them is checked, as with the hidden groupChrono,
        /// the body stays empty. Every branch uses the same window, from StartDate at midnight up
        /// to midnight after EndDate, and counts a segment only when its duration inside that
        /// window is positive.
        /// </summary>
        private string GenerateReport(bool embedCss)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<html>\r\n<head>\r\n    <title>Summary Report</title>");
            // Removable execution forces embedding whatever the argument is, matching
            // GenerateCssFile, which skips writing the file in that mode.
            if (embedCss || Core.RemovableExecution)
            {
                builder.Append("\r\n    <style>\r\n    <!--\r\n\r\n");
                builder.Append(this.css);
                builder.Append("\r\n\r\n    -->\r\n    </style>");
            }
            else
            {
                // The href is the absolute file path, so the on-screen page is styled only while
                // that file exists; RefreshReport recreates it before each render when it is
                // missing.
                builder.Append("\r\n    <link rel=\"stylesheet\" href=\"" + Lib.ApplicationDataPath + "\\Summary.css\" type=\"text/css\">");
            }
            builder.Append("\r\n</head>\r\n<body>");
            // Date and time cells use Lib.Culture's patterns, spliced into the format strings
            // below. For example, a LongTimePattern of h:mm:ss tt yields the placeholder
            // {1:h:mm:ss tt}.
            System.Globalization.DateTimeFormatInfo dateTimeFormat = Lib.Culture.DateTimeFormat;
            // Date grouping: one section per calendar day of a segment's StartTime, with Task,
            // Started, Finished and Duration columns, optional Notes, and Charge in place of the
            // two time columns when billing.
            if (this.groupDate.Checked)
            {
                builder.Append("\r\n<table cellpadding=\"3\" cellspacing=\"0\" border=\"0\" width=\"100%\">");
                // Collects one task, segment and rate triple for each qualifying segment across
                // every selected task, before any grouping.
                List<TaskTimeRate> list = new List<TaskTimeRate>();
                foreach (Task task in Core.SelectionExchange.SelectedTasks)
                {
                    // Adding one day to EndDate.Date makes the whole last day count. For example,
                    // Monday to Wednesday becomes Monday 00:00 up to Thursday 00:00. A segment
                    // that starts before the window but reaches into it still qualifies, and it is
                    // filed under the day of its StartTime. The segment Core.Timing is currently
                    // running is left out.
                    foreach (Time time in from t in task.Time
                        where (t.GetDuration(Core.SelectionExchange.StartDate.Date, Core.SelectionExchange.EndDate.Date.AddDays(1.0)) > TimeSpan.Zero) && ((Core.Timing == null) || !Core.Timing.IsTiming || (Core.Timing.Time != t))
                        select t)
                    {
                        // The rate is stored with each segment, so the charge and currency steps
                        // below read it from the triple and do not ask the task again.
                        list.Add(new TaskTimeRate { Task = task, Time = time, Rate = task.GetGuaranteedRate() });
                    }
                }
                // Sorting by StartTime before grouping leaves each day's list in time order and
                // adds days to the dictionary earliest first.
                list = new List<TaskTimeRate>(from pair in list
                    orderby pair.Time.StartTime
                    select pair);
                string symbol = null;
                // The billing layout is used only when the box is checked and every listed
                // segment's rate has the same currency symbol. For example, two tasks priced in
                // one symbol give one distinct value, and the Charge column appears. A third task
                // in another symbol makes two distinct values, symbol stays null, and the plain
                // time layout is shown even with the box checked. With no segments the check is
                // skipped.
                if (this.forBilling.Checked && (list.Count > 0))
                {
                    string[] source = (from t in list select t.Rate.Symbol).Distinct<string>().ToArray<string>();
                    if (source.Length == 1)
                    {
                        symbol = source[0];
                    }
                }
                // Buckets segments by calendar day. A day not yet present makes the indexer throw,
                // and the catch adds a new empty list under that day before the segment is
                // appended.
                Dictionary<DateTime, List<TaskTimeRate>> dictionary = new Dictionary<DateTime, List<TaskTimeRate>>();
                foreach (TaskTimeRate rate in list)
                {
                    List<TaskTimeRate> list2 = null;
                    try
                    {
                        list2 = dictionary[rate.Time.StartTime.Date];
                    }
                    catch
                    {
                        list2 = new List<TaskTimeRate>();
                        dictionary.Add(rate.Time.StartTime.Date, list2);
                    }
                    list2.Add(rate);
                }
                // Grand totals across all days. span sums the time shown in the Duration column
                // and num sums charges; charges are computed even when no Charge column is
                // printed.
                TimeSpan span = TimeSpan.Zero;
                decimal num = (decimal) 0m;
                foreach (DateTime time2 in dictionary.Keys)
                {
                    // The category row spans the whole table: 4 base columns (Task, Started,
                    // Finished, Duration), plus 1 for Notes, minus 1 when billing replaces Started
                    // and Finished with Charge. For example, notes on and billing on gives 4 + 1 -
                    // 1 = 4. {0:D} prints the day in long date form.
                    builder.Append(string.Format("\r\n<tr>\r\n    <td class=\"category\" colspan=\"{1}\"><b>{0:D}</b></td>\r\n</tr>", time2, 4 + (Core.Config.SummaryNotesColumn ? 1 : 0) + ((symbol != null) ? -1 : 0)));
                    // list is reused to hold just this day's segments; the subtotal row counts it,
                    // while the grand total counts days through dictionary.Count.
                    list = dictionary[time2];
                    builder.Append("\r\n<tr>\r\n    <th align=\"left\" nowrap>Task</th>\r\n" + ((symbol != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((symbol != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + (Core.Config.SummaryNotesColumn ? "    <th align=\"left\" >Notes</th>\r\n" : "") + "\r\n</tr>");
                    TimeSpan span2 = TimeSpan.Zero;
                    decimal num2 = (decimal) 0m;
                    foreach (TaskTimeRate rate2 in list)
                    {
                        // The charge is computed from the raw duration. In billing mode the
                        // Duration cell and the totals show Rate.ApplicableTime of that duration,
                        // and otherwise the raw duration.
                        decimal num3 = (decimal) rate2.Rate.ChargeFor(rate2.Time.Duration);
                        span2 += (symbol != null) ? rate2.Rate.ApplicableTime(rate2.Time.Duration) : rate2.Time.Duration;
                        num2 += num3;
                        if (Core.Config.SummaryNotesColumn)
                        {
                            // One format string serves both layouts. In billing mode {1} and {2}
                            // are left out of the string and {5} is added; string.Format ignores
                            // the arguments it is not asked for. Blank or whitespace-only notes
                            // print "&nbsp;" so the cell still renders. Only a "$" in the
                            // culture's currency text is swapped for the rate symbol.
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n" + ((symbol == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((symbol != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "    <td align=\"left\">{4}</td>\r\n</tr>", new object[] { this.HtmlEncode(rate2.Task.Name), rate2.Time.StartTime, rate2.Time.EndTime, Lib.TimeSpanString((symbol != null) ? rate2.Rate.ApplicableTime(rate2.Time.Duration) : rate2.Time.Duration), ((rate2.Time.Notes == null) || (rate2.Time.Notes.Trim().Length == 0)) ? "&nbsp;" : this.ReplaceLineBreaks(rate2.Time.Notes), num3.ToString("c").Replace("$", symbol) }));
                        }
                        else
                        {
                            // Without a Notes column, a non-blank note gets its own full-width row
                            // directly under its segment. The colspan is 4, or 3 when billing, to
                            // match the columns. Blank or whitespace-only notes add no row.
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n" + ((symbol == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((symbol != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "</tr>\r\n{4}", new object[] { this.HtmlEncode(rate2.Task.Name), rate2.Time.StartTime, rate2.Time.EndTime, Lib.TimeSpanString((symbol != null) ? rate2.Rate.ApplicableTime(rate2.Time.Duration) : rate2.Time.Duration), ((rate2.Time.Notes == null) || (rate2.Time.Notes.Trim().Length == 0)) ? "" : string.Format("<tr valign=\"top\"><td colspan=\"{1}\" class=\"notes\">{0}</td></tr>", this.ReplaceLineBreaks(rate2.Time.Notes), 4 + ((symbol != null) ? -1 : 0)), num3.ToString("c").Replace("$", symbol) }));
                        }
                    }
                    // Day subtotals roll into the grand totals only after the day's rows are
                    // written, so each subtotal row shows that day alone.
                    span += span2;
                    num += num2;
                    if (Core.Config.SummaryNotesColumn)
                    {
                        // Subtotal row: the segment count with thousands grouping ({0:n0}), blank
                        // cells under Started and Finished when not billing, the day's time, and
                        // the charge only when billing. The trailing empty cell keeps the Notes
                        // column aligned.
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n" + ((symbol != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((symbol != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\">&nbsp;</td>\r\n</tr>", list.Count, Lib.TimeSpanString(span2), num2.ToString("c").Replace("$", symbol)));
                    }
                    else
                    {
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n" + ((symbol != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((symbol != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", list.Count, Lib.TimeSpanString(span2), num2.ToString("c").Replace("$", symbol)));
                    }
                }
                // The grand total row counts days as dictionary entries and follows the subtotal
                // column pattern, so both layouts line up with the header.
                if (Core.Config.SummaryNotesColumn)
                {
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Day(s)</td>\r\n" + ((symbol != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((symbol != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\">&nbsp;</td>\r\n</tr>", dictionary.Count, Lib.TimeSpanString(span), num.ToString("c").Replace("$", symbol)));
                }
                else
                {
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Day(s)</td>\r\n" + ((symbol != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((symbol != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", dictionary.Count, Lib.TimeSpanString(span), num.ToString("c").Replace("$", symbol)));
                }
                builder.Append("\r\n</table>");
            }
            else if (this.groupProfile.Checked)
            {
                builder.Append("\r\n<table cellpadding=\"3\" cellspacing=\"0\" border=\"0\" width=\"100%\">");
                TimeSpan span3 = TimeSpan.Zero;
                decimal num4 = (decimal) 0m;
                // Profile grouping: profiles come from the selected tasks that have any time in
                // the window, are taken once each, and are sorted by name. Each section has a Date
                // column ahead of the time columns.
                List<Profile> list3 = (from p in (from t in Core.SelectionExchange.SelectedTasks
                    where (Extensions.Sum(t.Time, Core.SelectionExchange.StartDate.Date, Core.SelectionExchange.EndDate.Date.AddDays(1.0)) > TimeSpan.Zero)
                    select t.GetProfile()).Distinct<Profile>()
                    orderby p.Name
                    select p).ToList<Profile>();
                string str2 = null;
                // The currency check here covers every selected task, including tasks with no time
                // in the window, so one such task in another currency also turns the billing
                // layout off.
                if (this.forBilling.Checked && (Core.SelectionExchange.SelectedTasks.Length > 0))
                {
                    string[] strArray2 = (from t in Core.SelectionExchange.SelectedTasks select t.GetGuaranteedRate().Symbol).Distinct<string>().ToArray<string>();
                    if (strArray2.Length == 1)
                    {
                        str2 = strArray2[0];
                    }
                }
                foreach (Profile profile in list3)
                {
                    List<TaskTimeRate> list = new List<TaskTimeRate>();
                    // A profile section gathers the selected tasks found in that profile's Tasks
                    // list, then their qualifying segments, sorted by start time across those
                    // tasks.
                    foreach (Task task2 in from t in Core.SelectionExchange.SelectedTasks
                        where profile.Tasks.Contains(t)
                        select t)
                    {
                        foreach (Time time3 in from t in task2.Time
                            where (t.GetDuration(Core.SelectionExchange.StartDate.Date, Core.SelectionExchange.EndDate.Date.AddDays(1.0)) > TimeSpan.Zero) && ((Core.Timing == null) || !Core.Timing.IsTiming || (Core.Timing.Time != t))
                            select t)
                        {
                            list.Add(new TaskTimeRate { Task = task2, Time = time3, Rate = task2.GetGuaranteedRate() });
                        }
                    }
                    list = new List<TaskTimeRate>(from pair in list
                        orderby pair.Time.StartTime
                        select pair);
                    // The header shows the profile name in bold and its notes underneath. It spans
                    // 5 columns (Task, Date, Started, Finished, Duration), plus 1 for Notes, minus
                    // 1 when billing.
                    builder.Append(string.Format("\r\n<tr>\r\n    <td class=\"category\" colspan=\"{2}\"><b>{0}</b><br />{1}</td>\r\n</tr>", this.HtmlEncode(profile.Name), this.ReplaceLineBreaks(profile.Notes), 5 + (Core.Config.SummaryNotesColumn ? 1 : 0) + ((str2 != null) ? -1 : 0)));
                    if (Core.Config.SummaryNotesColumn)
                    {
                        builder.Append("\r\n<tr>\r\n    <th align=\"left\" nowrap>Task</th>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str2 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str2 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "    <th align=\"left\" nowrap>Notes</th>\r\n</tr>");
                    }
                    else
                    {
                        builder.Append("\r\n<tr>\r\n    <th align=\"left\" nowrap>Task</th>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str2 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str2 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "</tr>");
                    }
                    TimeSpan span4 = TimeSpan.Zero;
                    decimal num5 = (decimal) 0m;
                    foreach (TaskTimeRate rate3 in list)
                    {
                        decimal num6 = (decimal) rate3.Rate.ChargeFor(rate3.Time.Duration);
                        span4 += (str2 != null) ? rate3.Rate.ApplicableTime(rate3.Time.Duration) : rate3.Time.Duration;
                        num5 += num6;
                        if (Core.Config.SummaryNotesColumn)
                        {
                            // {1} is StartTime used twice: with the short date pattern for the
                            // Date cell and with the long time pattern for the Started cell.
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str2 == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((str2 != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "    <td align=\"left\">{4}</td>\r\n</tr>", new object[] { this.HtmlEncode(rate3.Task.Name), rate3.Time.StartTime, rate3.Time.EndTime, Lib.TimeSpanString((str2 != null) ? rate3.Rate.ApplicableTime(rate3.Time.Duration) : rate3.Time.Duration), ((rate3.Time.Notes == null) || (rate3.Time.Notes.Trim().Length == 0)) ? "&nbsp;" : this.ReplaceLineBreaks(rate3.Time.Notes), num6.ToString("c").Replace("$", str2) }));
                        }
                        else
                        {
                            // In this mode the separate notes row spans a fixed 5 columns.
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str2 == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((str2 != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "</tr>\r\n{4}", new object[] { this.HtmlEncode(rate3.Task.Name), rate3.Time.StartTime, rate3.Time.EndTime, Lib.TimeSpanString((str2 != null) ? rate3.Rate.ApplicableTime(rate3.Time.Duration) : rate3.Time.Duration), ((rate3.Time.Notes == null) || (rate3.Time.Notes.Trim().Length == 0)) ? "" : string.Format("<tr valign=\"top\"><td colspan=\"5\" class=\"notes\">{0}</td></tr>", this.ReplaceLineBreaks(rate3.Time.Notes)), num6.ToString("c").Replace("$", str2) }));
                        }
                    }
                    span3 += span4;
                    num4 += num5;
                    if (Core.Config.SummaryNotesColumn)
                    {
                        // The subtotal row adds a blank Date cell before the time columns so its
                        // cells stay under the right headers.
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str2 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str2 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\">&nbsp;</td>\r\n</tr>", list.Count, Lib.TimeSpanString(span4), num5.ToString("c").Replace("$", str2)));
                    }
                    else
                    {
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str2 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str2 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", list.Count, Lib.TimeSpanString(span4), num5.ToString("c").Replace("$", str2)));
                    }
                }
                if (Core.Config.SummaryNotesColumn)
                {
                    // The grand total counts profiles listed, and its time and charge sums cover
                    // every profile section.
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Profile(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str2 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str2 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\">&nbsp;</td>\r\n</tr>", list3.Count, Lib.TimeSpanString(span3), num4.ToString("c").Replace("$", str2)));
                }
                else
                {
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Profile(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str2 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str2 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", list3.Count, Lib.TimeSpanString(span3), num4.ToString("c").Replace("$", str2)));
                }
                builder.Append("\r\n</table>");
            }
            else if (this.groupTask.Checked)
            {
                builder.Append("\r\n<table cellpadding=\"3\" cellspacing=\"0\" border=\"0\" width=\"100%\">");
                TimeSpan span5 = TimeSpan.Zero;
                decimal num7 = (decimal) 0m;
                // Task grouping: a task is kept only when the total of its time inside the window,
                // with the running segment removed first, is positive. Tasks are sorted by name.
                List<Task> list5 = (from t in Core.SelectionExchange.SelectedTasks
                    where Extensions.Sum(from ti in t.Time where (Core.Timing == null) || !Core.Timing.IsTiming || (Core.Timing.Time != ti) select ti, Core.SelectionExchange.StartDate.Date, Core.SelectionExchange.EndDate.Date.AddDays(1.0)) > TimeSpan.Zero
                    orderby t.Name
                    select t).ToList<Task>();
                string str3 = null;
                if (this.forBilling.Checked && (list5.Count > 0))
                {
                    string[] strArray3 = (from t in list5 select t.GetGuaranteedRate().Symbol).Distinct<string>().ToArray<string>();
                    if (strArray3.Length == 1)
                    {
                        str3 = strArray3[0];
                    }
                }
                foreach (Task task3 in list5)
                {
                    // One rate per task, fetched once and applied to every segment of that task.
                    Rate rate4 = task3.GetGuaranteedRate();
                    // The task name and notes go in the header, so there is no Task column: 4 base
                    // columns (Date, Started, Finished, Duration), plus Notes, minus 1 when
                    // billing.
                    builder.Append(string.Format("\r\n<tr>\r\n    <td class=\"category\" colspan=\"{2}\"><b>{0}</b><br />{1}</td>\r\n</tr>", this.HtmlEncode(task3.Name), this.ReplaceLineBreaks(task3.Notes), 4 + (Core.Config.SummaryNotesColumn ? 1 : 0) + ((str3 != null) ? -1 : 0)));
                    if (Core.Config.SummaryNotesColumn)
                    {
                        builder.Append("\r\n<tr>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str3 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str3 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "    <th align=\"left\" nowrap>Notes</th>\r\n</tr>");
                    }
                    else
                    {
                        builder.Append("\r\n<tr>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str3 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str3 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "</tr>");
                    }
                    TimeSpan span6 = TimeSpan.Zero;
                    decimal num8 = (decimal) 0m;
                    // Rows of this task are its qualifying segments in start order; list6.Count
                    // feeds the subtotal's segment count.
                    List<Time> list6 = (from t in task3.Time
                        where (t.GetDuration(Core.SelectionExchange.StartDate.Date, Core.SelectionExchange.EndDate.Date.AddDays(1.0)) > TimeSpan.Zero) && ((Core.Timing == null) || !Core.Timing.IsTiming || (Core.Timing.Time != t))
                        orderby t.StartTime
                        select t).ToList<Time>();
                    foreach (Time time6 in list6)
                    {
                        decimal num9 = (decimal) rate4.ChargeFor(time6.Duration);
                        span6 += (str3 != null) ? rate4.ApplicableTime(time6.Duration) : time6.Duration;
                        num8 += num9;
                        if (Core.Config.SummaryNotesColumn)
                        {
                            // Argument indexes differ from the other modes because there is no
                            // Task column: {0} is StartTime, used for both Date and Started, {1}
                            // is EndTime, {2} is the duration, {3} is the notes and {4} is the
                            // charge.
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td align=\"right\" nowrap>{0:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str3 == null) ? "    <td align=\"right\" nowrap>{0:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{2}</td>\r\n" + ((str3 != null) ? "    <td align=\"right\" nowrap>{4}</td>\r\n" : "") + "    <td align=\"left\">{3}</td>\r\n</tr>", new object[] { time6.StartTime, time6.EndTime, Lib.TimeSpanString((str3 != null) ? rate4.ApplicableTime(time6.Duration) : time6.Duration), ((time6.Notes == null) || (time6.Notes.Trim().Length == 0)) ? "&nbsp;" : this.ReplaceLineBreaks(time6.Notes), num9.ToString("c").Replace("$", str3) }));
                        }
                        else
                        {
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td align=\"right\" nowrap>{0:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str3 == null) ? "    <td align=\"right\" nowrap>{0:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{2}</td>\r\n" + ((str3 != null) ? "    <td align=\"right\" nowrap>{4}</td>\r\n" : "") + "</tr>\r\n{3}", new object[] { time6.StartTime, time6.EndTime, Lib.TimeSpanString((str3 != null) ? rate4.ApplicableTime(time6.Duration) : time6.Duration), ((time6.Notes == null) || (time6.Notes.Trim().Length == 0)) ? "" : string.Format("<tr valign=\"top\"><td colspan=\"4\" class=\"notes\">{0}</td></tr>", this.ReplaceLineBreaks(time6.Notes)), num9.ToString("c").Replace("$", str3) }));
                        }
                    }
                    span5 += span6;
                    num7 += num8;
                    if (Core.Config.SummaryNotesColumn)
                    {
                        // The segment count sits in the first cell, which in this mode is under
                        // the Date header.
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n" + ((str3 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str3 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\">&nbsp;</td>\r\n</tr>", list6.Count, Lib.TimeSpanString(span6), num8.ToString("c").Replace("$", str3)));
                    }
                    else
                    {
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n" + ((str3 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str3 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", list6.Count, Lib.TimeSpanString(span6), num8.ToString("c").Replace("$", str3)));
                    }
                }
                if (Core.Config.SummaryNotesColumn)
                {
                    // The grand total counts tasks, the number of sections written above.
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Task(s)</td>\r\n" + ((str3 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str3 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\">&nbsp;</td>\r\n</tr>", list5.Count, Lib.TimeSpanString(span5), num7.ToString("c").Replace("$", str3)));
                }
                else
                {
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Task(s)</td>\r\n" + ((str3 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str3 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", list5.Count, Lib.TimeSpanString(span5), num7.ToString("c").Replace("$", str3)));
                }
                builder.Append("\r\n</table>");
            }
            else if (this.groupCustomField.Checked)
            {
                // Custom field grouping: each selected task with time in the window is filed under
                // its display value for the field chosen in the combo box, and its qualifying
                // segments are added to that value's list.
                Dictionary<string, List<TaskTimeRate>> dictionary2 = new Dictionary<string, List<TaskTimeRate>>();
                foreach (Task task5 in from t in Core.SelectionExchange.SelectedTasks
                    where Extensions.Sum(t.Time, Core.SelectionExchange.StartDate.Date, Core.SelectionExchange.EndDate.Date.AddDays(1.0)) > TimeSpan.Zero
                    select t)
                {
                    string str4;
                    try
                    {
                        // With no field selected, SelectedIndex is -1, the Items indexer throws
                        // ArgumentOutOfRangeException, and the task is filed under the empty
                        // value.
                        str4 = task5.GetDisplayValuesByNames(new string[] { (string) this.groupCustomFieldSelected.Items[this.groupCustomFieldSelected.SelectedIndex] })[0];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        str4 = "";
                    }
                    List<TaskTimeRate> list8 = null;
                    try
                    {
                        // A value seen for the first time makes the indexer throw
                        // KeyNotFoundException, and the catch creates its list.
                        list8 = dictionary2[str4];
                    }
                    catch (KeyNotFoundException)
                    {
                        list8 = new List<TaskTimeRate>();
                        dictionary2.Add(str4, list8);
                    }
                    foreach (Time time8 in from t in task5.Time
                        where (t.GetDuration(Core.SelectionExchange.StartDate.Date, Core.SelectionExchange.EndDate.Date.AddDays(1.0)) > TimeSpan.Zero) && ((Core.Timing == null) || !Core.Timing.IsTiming || (Core.Timing.Time != t))
                        select t)
                    {
                        list8.Add(new TaskTimeRate { Task = task5, Time = time8, Rate = task5.GetGuaranteedRate() });
                    }
                }
                string str5 = null;
                if (this.forBilling.Checked && (dictionary2.Count > 0))
                {
                    // As in profile mode, the currency check spans every selected task, not only
                    // those filed into a group.
                    string[] strArray4 = (from t in Core.SelectionExchange.SelectedTasks select t.GetGuaranteedRate().Symbol).Distinct<string>().ToArray<string>();
                    if (strArray4.Length == 1)
                    {
                        str5 = strArray4[0];
                    }
                }
                builder.Append("\r\n<table cellpadding=\"3\" cellspacing=\"0\" border=\"0\" width=\"100%\">");
                TimeSpan span7 = TimeSpan.Zero;
                decimal num10 = (decimal) 0m;
                // Named groups come first: values that are not blank, sorted as strings. The
                // header joins the field name, a colon and the trimmed value, encoded together,
                // and spans 5 columns plus Notes, minus 1 when billing.
                foreach (string str6 in from v in dictionary2.Keys
                    where v != null
                    where v.Trim().Length > 0
                    orderby v
                    select v)
                {
                    builder.Append(string.Format("\r\n<tr>\r\n    <td class=\"category\" colspan=\"{1}\"><b>{0}</b></td>\r\n</tr>", this.HtmlEncode(((string) this.groupCustomFieldSelected.Items[this.groupCustomFieldSelected.SelectedIndex]) + ": " + str6.Trim()), 5 + (Core.Config.SummaryNotesColumn ? 1 : 0) + ((str5 != null) ? -1 : 0)));
                    List<TaskTimeRate> list = dictionary2[str6];
                    // Segments from different tasks that share a value are merged, so they are
                    // sorted by start time together.
                    list = new List<TaskTimeRate>(from pair in list
                        orderby pair.Time.StartTime
                        select pair);
                    if (Core.Config.SummaryNotesColumn)
                    {
                        builder.Append("\r\n<tr>\r\n    <th nowrap>Task</th>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str5 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str5 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "    <th align=\"left\" nowrap>Notes</th>\r\n</tr>");
                    }
                    else
                    {
                        builder.Append("\r\n<tr>\r\n    <th nowrap>Task</th>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str5 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str5 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "</tr>");
                    }
                    TimeSpan span8 = TimeSpan.Zero;
                    decimal num11 = (decimal) 0m;
                    foreach (TaskTimeRate rate5 in list)
                    {
                        decimal num12 = (decimal) rate5.Rate.ChargeFor(rate5.Time.Duration);
                        span8 += (str5 != null) ? rate5.Rate.ApplicableTime(rate5.Time.Duration) : rate5.Time.Duration;
                        num11 += num12;
                        if (Core.Config.SummaryNotesColumn)
                        {
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str5 == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "    <td align=\"left\">{4}</td>\r\n</tr>", new object[] { this.HtmlEncode(rate5.Task.Name), rate5.Time.StartTime, rate5.Time.EndTime, Lib.TimeSpanString((str5 != null) ? rate5.Rate.ApplicableTime(rate5.Time.Duration) : rate5.Time.Duration), ((rate5.Time.Notes == null) || (rate5.Time.Notes.Trim().Length == 0)) ? "&nbsp;" : this.ReplaceLineBreaks(rate5.Time.Notes), num12.ToString("c").Replace("$", str5) }));
                        }
                        else
                        {
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str5 == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "</tr>\r\n{4}", new object[] { this.HtmlEncode(rate5.Task.Name), rate5.Time.StartTime, rate5.Time.EndTime, Lib.TimeSpanString((str5 != null) ? rate5.Rate.ApplicableTime(rate5.Time.Duration) : rate5.Time.Duration), ((rate5.Time.Notes == null) || (rate5.Time.Notes.Trim().Length == 0)) ? "" : string.Format("<tr valign=\"top\"><td colspan=\"4\" class=\"notes\">{0}</td></tr>", this.ReplaceLineBreaks(rate5.Time.Notes)), num12.ToString("c").Replace("$", str5) }));
                        }
                    }
                    span7 += span8;
                    num10 += num11;
                    if (Core.Config.SummaryNotesColumn)
                    {
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str5 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\">&nbsp;</td>\r\n</tr>", list.Count, Lib.TimeSpanString(span8), num11.ToString("c").Replace("$", str5)));
                    }
                    else
                    {
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str5 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", list.Count, Lib.TimeSpanString(span8), num11.ToString("c").Replace("$", str5)));
                    }
                }
                // Tasks whose value is the empty string form a final Other section after all named
                // groups. Its header spans 6 columns with notes and 5 without.
                if (dictionary2.Keys.Contains<string>(""))
                {
                    builder.Append(string.Format("\r\n<tr>\r\n    <td class=\"category\" colspan=\"{1}\"><b>{0}</b></td>\r\n</tr>", "Other", Core.Config.SummaryNotesColumn ? 6 : 5));
                    List<TaskTimeRate> list = dictionary2[""];
                    list = new List<TaskTimeRate>(from pair in list
                        orderby pair.Time.StartTime
                        select pair);
                    if (Core.Config.SummaryNotesColumn)
                    {
                        builder.Append("\r\n<tr>\r\n    <th align=\"left\" nowrap>Task</th>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str5 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str5 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "    <th align=\"left\" nowrap>Notes</th>\r\n</tr>");
                    }
                    else
                    {
                        builder.Append("\r\n<tr>\r\n    <th align=\"left\" nowrap>Task</th>\r\n    <th align=\"right\" nowrap>Date</th>\r\n" + ((str5 != null) ? "" : "    <th align=\"right\" nowrap>Started</th>\r\n    <th align=\"right\" nowrap>Finished</th>\r\n") + "    <th align=\"right\" nowrap>Duration</th>\r\n" + ((str5 != null) ? "    <th align=\"right\" nowrap>Charge</th>\r\n" : "") + "</tr>");
                    }
                    TimeSpan span9 = TimeSpan.Zero;
                    decimal num13 = (decimal) 0m;
                    foreach (TaskTimeRate rate6 in list)
                    {
                        decimal num14 = (decimal) rate6.Rate.ChargeFor(rate6.Time.Duration);
                        span9 += (str5 != null) ? rate6.Rate.ApplicableTime(rate6.Time.Duration) : rate6.Time.Duration;
                        num13 += num14;
                        if (Core.Config.SummaryNotesColumn)
                        {
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str5 == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "    <td align=\"left\">{4}</td>\r\n</tr>", new object[] { this.HtmlEncode(rate6.Task.Name), rate6.Time.StartTime, rate6.Time.EndTime, Lib.TimeSpanString((str5 != null) ? rate6.Rate.ApplicableTime(rate6.Time.Duration) : rate6.Time.Duration), ((rate6.Time.Notes == null) || (rate6.Time.Notes.Trim().Length == 0)) ? "&nbsp;" : this.ReplaceLineBreaks(rate6.Time.Notes), num14.ToString("c").Replace("$", str5) }));
                        }
                        else
                        {
                            builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n    <td align=\"right\" nowrap>{1:" + dateTimeFormat.ShortDatePattern + "}</td>\r\n" + ((str5 == null) ? "    <td align=\"right\" nowrap>{1:" + dateTimeFormat.LongTimePattern + "}</td>\r\n    <td align=\"right\" nowrap>{2:" + dateTimeFormat.LongTimePattern + "}</td>\r\n" : "") + "    <td align=\"right\" nowrap>{3}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{5}</td>\r\n" : "") + "</tr>\r\n{4}", new object[] { this.HtmlEncode(rate6.Task.Name), rate6.Time.StartTime, rate6.Time.EndTime, Lib.TimeSpanString((str5 != null) ? rate6.Rate.ApplicableTime(rate6.Time.Duration) : rate6.Time.Duration), ((rate6.Time.Notes == null) || (rate6.Time.Notes.Trim().Length == 0)) ? "" : string.Format("<tr valign=\"top\"><td colspan=\"4\" class=\"notes\">{0}</td></tr>", this.ReplaceLineBreaks(rate6.Time.Notes)), num14.ToString("c").Replace("$", str5) }));
                        }
                    }
                    // Other's time and charges count toward the grand totals like any named group.
                    span7 += span9;
                    num10 += num13;
                    if (Core.Config.SummaryNotesColumn)
                    {
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str5 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\" nowrap>&nbsp;</td>\r\n</tr>", list.Count, Lib.TimeSpanString(span9), num13.ToString("c").Replace("$", str5)));
                    }
                    else
                    {
                        builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap>{0:n0} Time Segment(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str5 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", list.Count, Lib.TimeSpanString(span9), num13.ToString("c").Replace("$", str5)));
                    }
                }
                if (Core.Config.SummaryNotesColumn)
                {
                    // The grand total counts distinct values as dictionary entries, so the empty
                    // value behind Other counts as one.
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Distinct Value(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str5 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "    <td align=\"left\" nowrap>&nbsp;</td>\r\n</tr>", dictionary2.Count, Lib.TimeSpanString(span7), num10.ToString("c").Replace("$", str5)));
                }
                else
                {
                    builder.Append(string.Format("\r\n<tr class=\"grandTotal\" valign=\"top\">\r\n    <td nowrap>{0:n0} Distinct Value(s)</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n" + ((str5 != null) ? "" : "    <td align=\"right\" nowrap>&nbsp;</td>\r\n    <td align=\"right\" nowrap>&nbsp;</td>\r\n") + "    <td align=\"right\" nowrap>{1}</td>\r\n" + ((str5 != null) ? "    <td align=\"right\" nowrap>{2}</td>\r\n" : "") + "</tr>", dictionary2.Count, Lib.TimeSpanString(span7), num10.ToString("c").Replace("$", str5)));
                }
                builder.Append("\r\n</table>");
            }
            // Every path, including the empty one, closes the document, so the browser always gets
            // well-formed html.
            builder.Append("\r\n</body>\r\n</html>");
            return builder.ToString();
        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the cleared and the newly set
        /// button; refreshing only when Checked is true gives one rebuild per switch.
        /// </summary>
        private void groupChrono_CheckedChanged(object sender, EventArgs e)
        {
            if (this.groupChrono.Checked)
            {
                this.RefreshReport();
            }
        }

        /// <summary>
        /// Also enables the field combo box only while custom field grouping is active.
        /// </summary>
        private void groupCustomField_CheckedChanged(object sender, EventArgs e)
        {
            this.groupCustomFieldSelected.Enabled = this.groupCustomField.Checked;
            if (this.groupCustomField.Checked)
            {
                this.RefreshReport();
            }
        }

        /// <summary>
        /// Choosing another field changes the report only in custom field mode.
        /// </summary>
        private void groupCustomFieldSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.groupCustomField.Checked)
            {
                this.RefreshReport();
            }
        }

        private void groupDate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.groupDate.Checked)
            {
                this.RefreshReport();
            }
        }

        /// <summary>
        /// Profile mode reacts to Click rather than CheckedChanged. It asks SelectionExchange to
        /// select tasks by profile, with this form as the owner, while SelectionChanged is unhooked
        /// so that selection change does not trigger a second rebuild. RefreshCustomFields then
        /// rebuilds the field list and the report once, and the handler is hooked back.
        /// </summary>
        private void groupProfile_Click(object sender, EventArgs e)
        {
            Core.SelectionExchange.SelectionChanged -= new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            Core.SelectionExchange.SelectTasksByProfiles(this);
            this.RefreshCustomFields();
            Core.SelectionExchange.SelectionChanged += new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
        }

        private void groupTask_CheckedChanged(object sender, EventArgs e)
        {
            if (this.groupTask.Checked)
            {
                this.RefreshReport();
            }
        }

        /// <summary>
        /// Prints through the browser's print dialog. The current user's Internet Explorer
        /// page-setup header and footer are set to a single space while the dialog is open, and the
        /// earlier values are written back afterwards. Values that did not exist before stay as a
        /// space. With no document, the fallback prints the self-contained report.
        /// </summary>
        private void print_Click(object sender, EventArgs e)
        {
            if (this.browser.Document == null) { WebBrowserFallback.Print(this.GenerateReport(true)); return; }
            // Opened writable so the values can be changed. If the key does not exist, printing
            // goes ahead without touching the settings.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true))
            {
                string str = null;
                string str2 = null;
                if (key != null)
                {
                    str = (string) key.GetValue("header");
                    str2 = (string) key.GetValue("footer");
                    key.SetValue("header", " ");
                    key.SetValue("footer", " ");
                }
                this.browser.ShowPrintDialog();
                if (key != null)
                {
                    if (str != null)
                    {
                        key.SetValue("header", str);
                    }
                    if (str2 != null)
                    {
                        key.SetValue("footer", str2);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the custom field list from the current selection, keeps or picks a sensible
        /// field, and finishes with one report refresh.
        /// </summary>
        private void RefreshCustomFields()
        {
            // The current field is remembered so it can be selected again after the list is
            // rebuilt.
            object selectedValue = this.groupCustomFieldSelected.SelectedItem;
            // Unhooked so clearing, refilling and reselecting do not each trigger a refresh; the
            // single RefreshReport at the end covers them.
            this.groupCustomFieldSelected.SelectedIndexChanged -= new EventHandler(this.groupCustomFieldSelected_SelectedIndexChanged);
            this.groupCustomFieldSelected.Items.Clear();
            this.groupCustomFieldSelected.Items.AddRange(Core.SelectionExchange.GetInclusiveCustomFields().ToArray());
            // Custom field grouping can be chosen only when the selection offers at least one
            // field.
            this.groupCustomField.Enabled = this.groupCustomFieldSelected.Items.Count > 0;
            // Selection rules in order: no earlier field means the first field; an earlier field
            // still on offer is kept; an earlier field now gone while custom mode is active means
            // the first field. With no fields left in custom mode, the hidden groupChrono is
            // checked, which clears custom mode and disables the combo. In any other case the
            // combo has no selection.
            if ((selectedValue == null) && (this.groupCustomFieldSelected.Items.Count > 0))
            {
                this.groupCustomFieldSelected.SelectedIndex = 0;
            }
            else if ((selectedValue != null) && this.groupCustomFieldSelected.Items.Contains(selectedValue))
            {
                this.groupCustomFieldSelected.SelectedItem = selectedValue;
            }
            else if (this.groupCustomField.Checked && (this.groupCustomFieldSelected.Items.Count > 0))
            {
                this.groupCustomFieldSelected.SelectedIndex = 0;
            }
            else if (this.groupCustomField.Checked)
            {
                this.groupChrono.Checked = true;
            }
            this.groupCustomFieldSelected.SelectedIndexChanged += new EventHandler(this.groupCustomFieldSelected_SelectedIndexChanged);
            // This refresh runs on every path, so callers never need to refresh after calling this
            // method.
            this.RefreshReport();
        }

        /// <summary>
        /// Recreates Summary.css if it has been deleted, then loads the linked version of the
        /// report; setting DocumentText replaces the page the browser shows.
        /// </summary>
        private void RefreshReport()
        {
            if (!File.Exists(Lib.ApplicationDataPath + @"\Summary.css"))
            {
                this.GenerateCssFile();
            }
            this.browser.DocumentText = this.GenerateReport(false);
        }

        /// <summary>
        /// Saves the self-contained report with embedded CSS to the chosen file, replacing any
        /// existing file. Any exception is shown to the user with its message instead of
        /// propagating.
        /// </summary>
        private void save_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter writer = new StreamWriter(this.saveFileDialog.FileName))
                    {
                        writer.Write(this.GenerateReport(true));
                    }
                    InfoDialog.ShowDialog(this, "Save Summary Report", "File successfully saved.");
                }
                catch (Exception ex)
                {
                    ErrorDialog.ShowDialog(this, "Error Saving Summary Report", "Windows reported the following error while attempting to save: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Raised through SelectionExchange when other code asks open reports to redraw; only the
        /// page is rebuilt, not the field list.
        /// </summary>
        private void SelectionExchange_ReportRefresh(object sender, EventArgs e)
        {
            this.RefreshReport();
        }

        /// <summary>
        /// A new selection can change which custom fields apply, so the field list is rebuilt,
        /// which also refreshes the report.
        /// </summary>
        private void SelectionExchange_SelectionChanged(object sender, SelectionExchange.SelectionChangeEventArgs e)
        {
            this.RefreshCustomFields();
        }

        /// <summary>
        /// Undoes Summary_Load: saves the billing choice, lowers ActiveReports, and removes every
        /// handler. This includes the static Task.FieldChanged subscription, which would otherwise
        /// keep calling into this closed form. Core.Summary is cleared last.
        /// </summary>
        private void Summary_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Core.Config != null)
            {
                Core.Config.SummaryBilling = this.forBilling.Checked;
            }
            Core.SelectionExchange.ActiveReports--;
            Core.SelectionExchange.SelectionChanged -= new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            Core.SelectionExchange.ReportRefresh -= new EventHandler(this.SelectionExchange_ReportRefresh);
            Task.FieldChanged -= new Task.FieldChangedEventHandler(this.Task_FieldChanged);
            Core.Summary = null;
        }

        /// <summary>
        /// The order matters. The window is registered and given its icon, events are subscribed,
        /// and the billing box is restored while Loaded is still false so its handler does not
        /// render. Then the stylesheet is written, and RefreshCustomFields fills the field list and
        /// draws the first report.
        /// </summary>
        private void Summary_Load(object sender, EventArgs e)
        {
            WindowManager.Register(this, 40, 40, 0x2e8, 550, FormWindowState.Normal);
            base.Icon = Lib.GetResourceLargeIcon("Graphics.Icon.ico");
            Core.SelectionExchange.ActiveReports++;
            Core.SelectionExchange.ReportRefresh += new EventHandler(this.SelectionExchange_ReportRefresh);
            Core.SelectionExchange.SelectionChanged += new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            Task.FieldChanged += new Task.FieldChangedEventHandler(this.Task_FieldChanged);
            if (Core.Config != null)
            {
                this.forBilling.Checked = Core.Config.SummaryBilling;
            }
            this.Loaded = true;
            this.GenerateCssFile();
            this.RefreshCustomFields();
        }

        /// <summary>
        /// Any task field change other than Time can change custom field values or names, so the
        /// field list and the report are rebuilt; Time changes are ignored here.
        /// </summary>
        private void Task_FieldChanged(object sender, Task.FieldChangedEventArgs e)
        {
            if (e.Field != Task.Field.Time)
            {
                this.RefreshCustomFields();
            }
        }

        /// <summary>
        /// Selects every task of every configured profile and sets both ends of the time range to
        /// the current moment. GenerateReport widens the range to whole days, so this covers all of
        /// today. SelectionChanged is unhooked during the two changes, and RefreshCustomFields then
        /// redraws once.
        /// </summary>
        private void today_Click(object sender, EventArgs e)
        {
            List<Task> tasksToSelect = new List<Task>();
            foreach (Profile profile in Core.Config.Profiles)
            {
                tasksToSelect.AddRange(profile.Tasks);
            }
            Core.SelectionExchange.SelectionChanged -= new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            Core.SelectionExchange.ChangeTaskSelection(tasksToSelect, new List<Task>());
            Core.SelectionExchange.ChangeTimeSelection(DateTime.Now, DateTime.Now);
            Core.SelectionExchange.SelectionChanged += new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            this.RefreshCustomFields();
        }

        /// <summary>
        /// Ignored until Summary_Load sets Loaded, so restoring the saved billing setting does not
        /// render before setup is done.
        /// </summary>
        private void forBilling_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Loaded)
            {
                this.RefreshReport();
            }
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose rather than from a
        /// finalizer, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the controls. groupDate is set to checked before its
        /// CheckedChanged handler is attached, so no refresh runs here. groupChrono is hidden and
        /// used only as the no-grouping fallback. groupCustomField and its combo box start disabled
        /// until RefreshCustomFields finds fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.copy = new Button();
            this.save = new Button();
            this.print = new Button();
            this.instructions = new Label();
            this.browser = new WebBrowser();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.groupChrono = new RadioButton();
            this.groupProfile = new RadioButton();
            this.groupTask = new RadioButton();
            this.groupCustomField = new RadioButton();
            this.groupCustomFieldSelected = new ComboBox();
            this.groupDate = new RadioButton();
            this.today = new Button();
            this.saveFileDialog = new SaveFileDialog();
            this.forBilling = new CheckBox();
            base.SuspendLayout();

            this.copy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.copy.Location = new Point(554, 6);
            this.copy.Name = "copy";
            this.copy.Size = new Size(52, 21);
            this.copy.TabIndex = 6;
            this.copy.Text = "Copy";
            this.copy.UseVisualStyleBackColor = true;
            this.copy.Click += new EventHandler(this.copy_Click);

            this.save.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.save.Location = new Point(612, 6);
            this.save.Name = "save";
            this.save.Size = new Size(52, 21);
            this.save.TabIndex = 7;
            this.save.Text = "Save";
            this.save.UseVisualStyleBackColor = true;
            this.save.Click += new EventHandler(this.save_Click);

            this.print.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.print.Location = new Point(670, 6);
            this.print.Name = "print";
            this.print.Size = new Size(52, 21);
            this.print.TabIndex = 8;
            this.print.Text = "Print";
            this.print.UseVisualStyleBackColor = true;
            this.print.Click += new EventHandler(this.print_Click);

            this.instructions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.instructions.Location = new Point(1, 480);
            this.instructions.Name = "instructions";
            this.instructions.Size = new Size(726, 32);
            this.instructions.TabIndex = 11;
            this.instructions.Text = "The tasks and date range chosen on the Task List window determine what time is used to generate this report.\r\n";
            this.instructions.TextAlign = ContentAlignment.BottomCenter;

            this.browser.AllowWebBrowserDrop = false;
            this.browser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new Point(0, 34);
            this.browser.MinimumSize = new Size(20, 20);
            this.browser.Name = "browser";
            this.browser.Size = new Size(728, 442);
            this.browser.TabIndex = 12;

            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new Point(-1, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(730, 444);
            this.panel1.TabIndex = 16;

            this.label1.AutoSize = true;
            this.label1.Location = new Point(63, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Group By:";

            this.groupChrono.AutoSize = true;
            this.groupChrono.Location = new Point(645, 485);
            this.groupChrono.Name = "groupChrono";
            this.groupChrono.Size = new Size(62, 17);
            this.groupChrono.TabIndex = 18;
            this.groupChrono.Text = "Nothing";
            this.groupChrono.UseVisualStyleBackColor = true;
            this.groupChrono.Visible = false;
            this.groupChrono.CheckedChanged += new EventHandler(this.groupChrono_CheckedChanged);

            this.groupProfile.AutoSize = true;
            this.groupProfile.Location = new Point(231, 8);
            this.groupProfile.Name = "groupProfile";
            this.groupProfile.Size = new Size(55, 17);
            this.groupProfile.TabIndex = 19;
            this.groupProfile.Text = "Profile";
            this.groupProfile.UseVisualStyleBackColor = true;
            this.groupProfile.Click += new EventHandler(this.groupProfile_Click);

            this.groupTask.AutoSize = true;
            this.groupTask.Location = new Point(178, 8);
            this.groupTask.Name = "groupTask";
            this.groupTask.Size = new Size(47, 17);
            this.groupTask.TabIndex = 20;
            this.groupTask.Text = "Task";
            this.groupTask.UseVisualStyleBackColor = true;
            this.groupTask.CheckedChanged += new EventHandler(this.groupTask_CheckedChanged);

            this.groupCustomField.AutoSize = true;
            this.groupCustomField.Enabled = false;
            this.groupCustomField.Location = new Point(292, 8);
            this.groupCustomField.Name = "groupCustomField";
            this.groupCustomField.Size = new Size(90, 17);
            this.groupCustomField.TabIndex = 21;
            this.groupCustomField.Text = "Custom Field:";
            this.groupCustomField.UseVisualStyleBackColor = true;
            this.groupCustomField.CheckedChanged += new EventHandler(this.groupCustomField_CheckedChanged);

            this.groupCustomFieldSelected.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupCustomFieldSelected.DropDownStyle = ComboBoxStyle.DropDownList;
            this.groupCustomFieldSelected.Enabled = false;
            this.groupCustomFieldSelected.FormattingEnabled = true;
            this.groupCustomFieldSelected.Location = new Point(379, 6);
            this.groupCustomFieldSelected.Name = "groupCustomFieldSelected";
            this.groupCustomFieldSelected.Size = new Size(97, 21);
            this.groupCustomFieldSelected.TabIndex = 22;
            this.groupCustomFieldSelected.SelectedIndexChanged += new EventHandler(this.groupCustomFieldSelected_SelectedIndexChanged);

            this.groupDate.AutoSize = true;
            this.groupDate.Checked = true;
            this.groupDate.Location = new Point(124, 8);
            this.groupDate.Name = "groupDate";
            this.groupDate.Size = new Size(48, 17);
            this.groupDate.TabIndex = 23;
            this.groupDate.TabStop = true;
            this.groupDate.Text = "Date";
            this.groupDate.UseVisualStyleBackColor = true;
            this.groupDate.CheckedChanged += new EventHandler(this.groupDate_CheckedChanged);

            this.today.Location = new Point(6, 6);
            this.today.Name = "today";
            this.today.Size = new Size(52, 21);
            this.today.TabIndex = 24;
            this.today.Text = "Today";
            this.today.UseVisualStyleBackColor = true;
            this.today.Click += new EventHandler(this.today_Click);

            this.saveFileDialog.Filter = "HTML Files|*.htm;*.html";
            this.saveFileDialog.Title = "Save Summary Report As...";

            this.forBilling.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.forBilling.AutoSize = true;
            this.forBilling.Location = new Point(482, 9);
            this.forBilling.Name = "forBilling";
            this.forBilling.Size = new Size(71, 17);
            this.forBilling.TabIndex = 25;
            this.forBilling.Text = "For Billing";
            this.forBilling.UseVisualStyleBackColor = true;
            this.forBilling.CheckedChanged += new EventHandler(this.forBilling_CheckedChanged);

            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(728, 514);
            base.Controls.Add(this.forBilling);
            base.Controls.Add(this.groupChrono);
            base.Controls.Add(this.today);
            base.Controls.Add(this.groupDate);
            base.Controls.Add(this.groupCustomFieldSelected);
            base.Controls.Add(this.groupCustomField);
            base.Controls.Add(this.groupTask);
            base.Controls.Add(this.groupProfile);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.browser);
            base.Controls.Add(this.instructions);
            base.Controls.Add(this.copy);
            base.Controls.Add(this.save);
            base.Controls.Add(this.print);
            base.Controls.Add(this.panel1);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "Summary";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Summary";
            base.FormClosed += new FormClosedEventHandler(this.Summary_FormClosed);
            base.Load += new EventHandler(this.Summary_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
