/*
 * Builds a printable HTML view of the active profile's task list and prints it from an embedded
 * browser. On load, the form takes the profile's tasks and applies one filter: focused tasks, the
 * search term or automatic hiding. It then sorts them by the profile's sort column and, if set,
 * groups them by its group column. The LINQ queries are deferred and run only when the two
 * GenerateHtml overloads walk them to write table rows, one cell per profile column. The finished
 * page is shown in the browser and also kept in report, which print_Click prints through a
 * fallback when the browser has no document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Globalization;
using Microsoft.Win32;

namespace Quasavex
{
    /// <summary>
    /// Dialog that previews the task report and prints it; Cancel or Esc closes it without
    /// printing.
    /// </summary>
    public class PrintableTaskPane : Form
    {
        private IContainer components;
        /// <summary>
        /// Shows the generated page; print_Click checks its Document to choose between printing
        /// from the browser and printing through the fallback.
        /// </summary>
        private WebBrowser webBrowser;
        private Button print;
        private Button cancel;
        private Panel panel1;
        /// <summary>
        /// The page built on load, kept because the WebBrowser may not read its document back.
        /// </summary>
        private string report;

        public PrintableTaskPane()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the whole report in one pass: filter, sort, optional grouping, then HTML. Each
        /// step only wraps the query; tasks are read, compared and grouped when GenerateHtml
        /// enumerates the result, so every DateTime.Now in the group keys is read at that moment.
        /// </summary>
        private void PrintableTaskPane_Load(object sender, EventArgs e)
        {
            this.Icon = Lib.GetResourceLargeIcon(@"Graphics.Icon.ico");

            Profile activeProfile = Core.Config.GetActiveProfile();

            // Day names in the weekday group keys come from this format info.
            DateTimeFormatInfo dtf = Lib.Culture.DateTimeFormat;

            DayOfWeek weekStartDay = Core.Config.TaskListGroupFirstDayOfTheWeek;

            // Copies the profile's tasks into an array, so the queries below run over this fixed
            // set.
            Task[] tasks = activeProfile.Tasks.ToArray();

            // Identity query that each filter, sort and group step below wraps in turn.
            IEnumerable<Task> taskQuery = from t in tasks select t;

            // Only one filter applies, in this order of precedence: a focused list for this
            // profile, then a search term, then automatic hiding; with none of them every task is
            // kept.
            if (Core.Config.FocusedTasks.ContainsKey(activeProfile))
            {
                // A task stays only if List.Contains finds it in the focused list, which compares
                // by the task's Equals.
                List<Task> focusedTasks = Core.Config.FocusedTasks[activeProfile];
                taskQuery = from t in taskQuery
                            where focusedTasks.Contains(t)
                            select t;
            }
            else if (!string.IsNullOrEmpty(activeProfile.SearchTerm))
            {
                // The term is trimmed and lowercased once. Name, notes and custom-field values are
                // trimmed and lowercased per task, so matching ignores case and outer spaces; the
                // due date and total time strings are compared as formatted, without lowercasing.
                string searchFor = activeProfile.SearchTerm.Trim().ToLower();
                taskQuery = from t in taskQuery
                            where (((t.Name != null) && t.Name.Trim().ToLower().Contains(searchFor)) ||
                                ((t.Notes != null) && t.Notes.Trim().ToLower().Contains(searchFor)) ||
                                ((t.Due != null) && t.Due.ToString().Contains(searchFor)) ||
                                (Lib.TimeSpanString(t.Time.Sum()).Contains(searchFor)) ||
                                (t.GetDisplayValuesByNames(activeProfile.CustomFields.Select(cf => cf.Name).ToArray()).
                                Any(cv => cv.Trim().ToLower().Contains(searchFor))))
                            select t;
            }
            else if (Core.Config.AutomaticTaskHiding)
            {
                // Incomplete tasks are always kept. A completed task stays only while its
                // completion time plus AutomaticTaskHideTime is later than
                // SelectionExchange.StartDate plus the current time of day; e.g. with a one-hour
                // hide time and StartDate at midnight today, a task completed at 09:00 drops out
                // after 10:00.
                taskQuery = from t in taskQuery
                            where ((t.Complete != null) ? (t.Complete.Value + Core.Config.AutomaticTaskHideTime) > Core.SelectionExchange.StartDate.Add(DateTime.Now.TimeOfDay) : true)
                            select t;
            }

            // Sort names are matched after trimming and lowercasing, so " Due " picks the typed
            // Due property. Null Complete or Due values sort first ascending and last descending
            // under the default comparer.
            if (!string.IsNullOrEmpty(activeProfile.SortColumn))
            {
                if (activeProfile.SortColumn.Trim().ToLower() == "charge")
                {
                    // Charge is the value ChargeFor returns for the task's summed time under the
                    // rate from GetGuaranteedRate.
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.GetGuaranteedRate().ChargeFor(t.Time.Sum()) descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.GetGuaranteedRate().ChargeFor(t.Time.Sum())
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "complete")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Complete descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Complete
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "computer")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Computer descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Computer
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "due")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Due descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Due
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "name")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Name descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Name
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "notes")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Notes descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Notes
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "process")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Process descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Process
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "estimate")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Estimate descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Estimate
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "time")
                {
                    // Orders by total logged time, the sum of the task's Time entries.
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Time.Sum() descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Time.Sum()
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "window")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Window descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Window
                                    select t;
                }
                else if (activeProfile.SortColumn.Trim().ToLower() == "rate")
                {
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.Rate descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.Rate
                                    select t;
                }
                else
                {
                    // Any other name is treated as a custom field and ordered by its display
                    // string, so numbers sort as text, e.g. "10" before "9".
                    if (activeProfile.SortOrder == SortOrder.Descending)
                        taskQuery = from t in taskQuery
                                    orderby t.GetDisplayValuesByNames(new string[] { activeProfile.SortColumn })[0] descending
                                    select t;
                    else
                        taskQuery = from t in taskQuery
                                    orderby t.GetDisplayValuesByNames(new string[] { activeProfile.SortColumn })[0]
                                    select t;
                }
            }

            // Stays null when the profile has no group column, which selects the flat output
            // below. The when-completed and when-due keys begin with an HTML comment holding a
            // two-digit rank, e.g. "<!-- 03 -->Completed: 5 Minutes Ago". The browser hides it,
            // but it makes the string sort of the keys follow the rank.
            IEnumerable<IGrouping<string, Task>> groupedTaskQuery = null;

            // In the time-based keys the first true test wins, so each bucket holds only times
            // that failed every narrower test; e.g. a task completed 7 minutes ago fails the
            // 5-minute test and gets "5 Minutes Ago". Day names use the Sunday that starts the
            // completion's week plus 7: Wednesday the 10th gives Sunday the 7th, plus 7 is the
            // 14th, so up to the 14th the key is Wednesday with rank 17 + 3 = 20. Month tests use
            // the first of the month plus N months, e.g. 20 March gives 1 May for Last Month.
            if (!string.IsNullOrEmpty(activeProfile.GroupColumn))
            {
                // User text inside a key is HTML-encoded here, once, because keys are written raw
                // in the group rows. For when due, a date that is not today or tomorrow, and whose
                // Sunday-based week starts on or before today, gets its day name with rank 15 +
                // DayOfWeek, e.g. Friday gives 20. Later weeks compare that week start with today
                // plus 7, 14, 21 and 28 days.
                if (activeProfile.GroupColumn.Trim().ToLower() == "complete")
                    groupedTaskQuery = from t in taskQuery
                                       group t by ((t.Complete == null) ? "Incomplete" : "Completed");
                else if (activeProfile.GroupColumn.Trim().ToLower() == "due")
                    groupedTaskQuery = from t in taskQuery
                                       group t by ((t.Due == null) ? "No Due Date" : "Due Date");
                else if (activeProfile.GroupColumn.Trim().ToLower() == "rate")
                    groupedTaskQuery = from t in taskQuery
                                       group t by ((!string.IsNullOrEmpty(t.Rate)) ? ("Rate: " + HttpUtility.HtmlEncode(t.Rate)) : "No Rate");
                else if (activeProfile.GroupColumn.Trim().ToLower() == "when completed")
                    groupedTaskQuery = from t in taskQuery
                                       group t by
                                            string.Empty +
                                            (t.Complete == null ? "<!-- 00 -->Incomplete" :
                                                t.Complete.Value > DateTime.Now ? "<!-- 01 -->Completed: With A Heavily Modified DeLorean" :
                                                t.Complete.Value.AddMinutes(5) > DateTime.Now ? "<!-- 02 -->Completed: Less Than 5 Minutes Ago" :
                                                t.Complete.Value.AddMinutes(10) > DateTime.Now ? "<!-- 03 -->Completed: 5 Minutes Ago" :
                                                t.Complete.Value.AddMinutes(15) > DateTime.Now ? "<!-- 04 -->Completed: 10 Minutes Ago" :
                                                t.Complete.Value.AddMinutes(20) > DateTime.Now ? "<!-- 05 -->Completed: 15 Minutes Ago" :
                                                t.Complete.Value.AddMinutes(30) > DateTime.Now ? "<!-- 06 -->Completed: 20 Minutes Ago" :
                                                t.Complete.Value.AddMinutes(45) > DateTime.Now ? "<!-- 07 -->Completed: 30 Minutes Ago" :
                                                t.Complete.Value.AddHours(1) > DateTime.Now ? "<!-- 08 -->Completed: 45 Minutes Ago" :
                                                t.Complete.Value.AddHours(2) > DateTime.Now ? "<!-- 09 -->Completed: 1 Hour Ago" :
                                                t.Complete.Value.AddHours(3) > DateTime.Now ? "<!-- 10 -->Completed: 2 Hours Ago" :
                                                t.Complete.Value.AddHours(4) > DateTime.Now ? "<!-- 11 -->Completed: 3 Hours Ago" :
                                                t.Complete.Value.AddHours(5) > DateTime.Now ? "<!-- 12 -->Completed: 4 Hours Ago" :
                                                t.Complete.Value.AddHours(6) > DateTime.Now ? "<!-- 13 -->Completed: 5 Hours Ago" :
                                                t.Complete.Value.AddHours(7) > DateTime.Now ? "<!-- 14 -->Completed: 6 Hours Ago" :
                                                t.Complete.Value.Date == DateTime.Now.Date ? "<!-- 15 -->Completed: Today" :
                                                t.Complete.Value.AddDays(1).Date == DateTime.Now.Date ? "<!-- 16 -->Completed: Yesterday" :
                                                t.Complete.Value.Date.AddDays(((int)t.Complete.Value.DayOfWeek) * -1).AddDays(7) >= DateTime.Now.Date ? string.Format("<!-- {1:00} -->Completed: {0}",
                                                    HttpUtility.HtmlEncode(dtf.DayNames[(int)t.Complete.Value.DayOfWeek]), 17 + (int)t.Complete.Value.DayOfWeek) :
                                                t.Complete.Value.Date.AddDays(((int)t.Complete.Value.DayOfWeek) * -1).AddDays(14) >= DateTime.Now.Date ? "<!-- 24 -->Completed: Last Week" :
                                                t.Complete.Value.Date.AddDays(((int)t.Complete.Value.DayOfWeek) * -1).AddDays(21) >= DateTime.Now.Date ? "<!-- 25 -->Completed: 2 Weeks Ago" :
                                                t.Complete.Value.Date.AddDays(((int)t.Complete.Value.DayOfWeek) * -1).AddDays(28) >= DateTime.Now.Date ? "<!-- 26 -->Completed: 3 Weeks Ago" :
                                                new DateTime(t.Complete.Value.Year, t.Complete.Value.Month, 1).AddMonths(2) >= DateTime.Now.Date ? "<!-- 27 -->Completed: Last Month" :
                                                new DateTime(t.Complete.Value.Year, t.Complete.Value.Month, 1).AddMonths(3) >= DateTime.Now.Date ? "<!-- 28 -->Completed: 2 Months Ago" :
                                                new DateTime(t.Complete.Value.Year, t.Complete.Value.Month, 1).AddMonths(4) >= DateTime.Now.Date ? "<!-- 29 -->Completed: 3 Months Ago" :
                                                new DateTime(t.Complete.Value.Year, t.Complete.Value.Month, 1).AddMonths(5) >= DateTime.Now.Date ? "<!-- 30 -->Completed: 4 Months Ago" :
                                                new DateTime(t.Complete.Value.Year, t.Complete.Value.Month, 1).AddMonths(6) >= DateTime.Now.Date ? "<!-- 31 -->Completed: 5 Months Ago" :
                                                new DateTime(t.Complete.Value.Year, t.Complete.Value.Month, 1).AddMonths(7) >= DateTime.Now.Date ? "<!-- 32 -->Completed: 6 Months Ago" :
                                                t.Complete.Value.Year == DateTime.Now.Year ? "<!-- 33 -->Completed: This Year" :
                                                t.Complete.Value.Year + 1 == DateTime.Now.Year ? "<!-- 34 -->Completed: Last Year" :
                                                "<!-- 35 -->Completed: A Long Time Ago, In A Galaxy Far Away");
                else if (activeProfile.GroupColumn.Trim().ToLower() == "when due")
                    groupedTaskQuery = from t in taskQuery
                                       group t by
                                            string.Empty +
                                            (t.Due == null ? "<!-- 35 -->No Due Date" :
                                                t.Due < DateTime.Now ? "<!-- 00 -->Past Due" :
                                                t.Due < DateTime.Now.AddMinutes(5) ? "<!-- 01 -->Due: In 5 Minutes" :
                                                t.Due < DateTime.Now.AddMinutes(10) ? "<!-- 02 -->Due: In 10 Minutes" :
                                                t.Due < DateTime.Now.AddMinutes(15) ? "<!-- 03 -->Due: In 15 Minutes" :
                                                t.Due < DateTime.Now.AddMinutes(20) ? "<!-- 04 -->Due: In 20 Minutes" :
                                                t.Due < DateTime.Now.AddMinutes(30) ? "<!-- 05 -->Due: In 30 Minutes" :
                                                t.Due < DateTime.Now.AddMinutes(45) ? "<!-- 06 -->Due: In 45 Minutes" :
                                                t.Due < DateTime.Now.AddHours(1) ? "<!-- 07 -->Due: In 1 Hour" :
                                                t.Due < DateTime.Now.AddHours(2) ? "<!-- 08 -->Due: In 2 Hours" :
                                                t.Due < DateTime.Now.AddHours(3) ? "<!-- 09 -->Due: In 3 Hours" :
                                                t.Due < DateTime.Now.AddHours(4) ? "<!-- 10 -->Due: In 4 Hours" :
                                                t.Due < DateTime.Now.AddHours(5) ? "<!-- 11 -->Due: In 5 Hours" :
                                                t.Due < DateTime.Now.AddHours(6) ? "<!-- 12 -->Due: In 6 Hours" :
                                                t.Due.Value.Date == DateTime.Now.Date ? "<!-- 13 -->Due: Today" :
                                                t.Due.Value.Date == DateTime.Now.AddDays(1).Date ? "<!-- 14 -->Due: Tomorrow" :
                                                t.Due.Value.Date.AddDays(((int)t.Due.Value.DayOfWeek) * -1) <= DateTime.Now.Date ? string.Format("<!-- {1:00} -->Due: {0}",
                                                    HttpUtility.HtmlEncode(dtf.DayNames[(int)t.Due.Value.DayOfWeek]), 15 + (int)t.Due.Value.DayOfWeek) :
                                                t.Due.Value.Date.AddDays(((int)t.Due.Value.DayOfWeek) * -1) < DateTime.Now.Date.AddDays(7) ? "<!-- 22 -->Due: Next Week" :
                                                t.Due.Value.Date.AddDays(((int)t.Due.Value.DayOfWeek) * -1) < DateTime.Now.Date.AddDays(14) ? "<!-- 23 -->Due: In 2 Weeks" :
                                                t.Due.Value.Date.AddDays(((int)t.Due.Value.DayOfWeek) * -1) < DateTime.Now.Date.AddDays(21) ? "<!-- 24 -->Due: In 3 Weeks" :
                                                t.Due.Value.Date.AddDays(((int)t.Due.Value.DayOfWeek) * -1) < DateTime.Now.Date.AddDays(28) ? "<!-- 25 -->Due: In 4 Weeks" :
                                                new DateTime(t.Due.Value.Year, t.Due.Value.Month, 1) < DateTime.Now.Date.AddMonths(1) ? "<!-- 26 -->Due: Next Month" :
                                                new DateTime(t.Due.Value.Year, t.Due.Value.Month, 1) < DateTime.Now.Date.AddMonths(2) ? "<!-- 27 -->Due: In 2 Months" :
                                                new DateTime(t.Due.Value.Year, t.Due.Value.Month, 1) < DateTime.Now.Date.AddMonths(3) ? "<!-- 28 -->Due: In 3 Months" :
                                                new DateTime(t.Due.Value.Year, t.Due.Value.Month, 1) < DateTime.Now.Date.AddMonths(4) ? "<!-- 29 -->Due: In 4 Months" :
                                                new DateTime(t.Due.Value.Year, t.Due.Value.Month, 1) < DateTime.Now.Date.AddMonths(5) ? "<!-- 30 -->Due: In 5 Months" :
                                                new DateTime(t.Due.Value.Year, t.Due.Value.Month, 1) < DateTime.Now.Date.AddMonths(6) ? "<!-- 31 -->Due: In 6 Months" :
                                                t.Due.Value.Year == DateTime.Now.Year ? "<!-- 32 -->Due: This Year" :
                                                t.Due.Value.Year == DateTime.Now.Year + 1 ? "<!-- 33 -->Due: Next Year" :
                                                "<!-- 34 -->Due: In The Distant Future");
                else
                {
                    // Any other group column is a custom field. Blank or whitespace values share
                    // one "Other" group, and the rest get a "Column: value" key, e.g. "Priority:
                    // High".
                    groupedTaskQuery = from t in taskQuery
                                       let groupValue = t.GetDisplayValuesByNames(new string[] { activeProfile.GroupColumn })[0]
                                       group t by
                                            ((string.IsNullOrEmpty(groupValue) || groupValue.Trim().Length == 0) ?
                                                "Other" :
                                                string.Format("{0}: {1}", HttpUtility.HtmlEncode(activeProfile.GroupColumn), HttpUtility.HtmlEncode(groupValue)));
                }
            }

            // The page is built as one string: a fixed style sheet and heading, the header row,
            // the task rows, then the closing tags.
            StringBuilder sb = new StringBuilder();

            sb.Append("<html>\r\n" +
                      "<head>\r\n" +
                      "    <style>\r\n" +
                      "        body {\r\n" +
                      "            font-family: Sans-Serif;\r\n" +
                      "        }\r\n" +
                      "        table {\r\n" +
                      "            border: 2px solid #226;\r\n" +
                      "            border-spacing: 0;\r\n" +
                      "            width: 100%;\r\n" +
                      "        }\r\n" +
                      "        th, td {\r\n" +
                      "            font-size: 9pt;\r\n" +
                      "            padding: 3px 5px 3px 5px;\r\n" +
                      "            white-space: nowrap;\r\n" +
                      "        }\r\n" +
                      "        th {\r\n" +
                      "            background-color: #226;\r\n" +
                      "            color: #fff;\r\n" +
                      "            font-weight: bold;\r\n" +
                      "            text-align: left;\r\n" +
                      "        }\r\n" +
                      "        td.groupName {\r\n" +
                      "            border-top: 1px solid #226;\r\n" +
                      "            border-bottom: 1px solid #226;\r\n" +
                      "            background-color: #ccf;\r\n" +
                      "            font-style: italic;\r\n" +
                      "        }\r\n" +
                      "        .center {\r\n" +
                      "            text-align: center;\r\n" +
                      "        }\r\n" +
                      "        .right {\r\n" +
                      "            text-align: right;\r\n" +
                      "        }\r\n" +
                      "    </style>\r\n" +
                      "</head>\r\n" +
                      "<body>\r\n" +
                      "<h1>Grindstone Task List</h1>\r\n" +
                      "<table cellspacing=\"0\" cellpadding=\"0\" border=\"0\">" +
                      "<tr>");
            // Each header cell's class is the lowercased alignment name, e.g. Right becomes
            // "right", which matches the .center and .right rules; left has no rule and keeps the
            // default alignment.
            foreach (Column c in activeProfile.Columns)
                sb.Append(string.Format("<th class=\"{1}\">{0}</th>", HttpUtility.HtmlEncode(c.Name), c.HorizontalAlignment.ToString().ToLower()));
            sb.Append("</tr>");

            // Without a group column the sorted tasks are written straight out as rows.
            if (groupedTaskQuery == null)
                GenerateHtml(ref sb, ref activeProfile, ref taskQuery);
            else
            {
                // The second orderby re-sorts the whole sequence by whether the key has a colon.
                // OrderBy is stable, so the key order from the first sort holds inside each tier:
                // keys with a colon come first, e.g. "Rate: 10" before "No Rate". GroupBy keeps
                // source order within a group, so tasks keep the earlier sort.
                groupedTaskQuery = from g in groupedTaskQuery orderby g.Key orderby ((g.Key.Contains(':') ? 0 : 1)) select g;
                GenerateHtml(ref sb, ref activeProfile, ref groupedTaskQuery);
            }

            sb.Append("</table>\r\n" +
                      "</body>\r\n" +
                      "</html>");

            // The page is stored in report as well as shown, because print_Click prints this
            // string when the browser has no Document.
            webBrowser.DocumentText = report = sb.ToString();
        }

        /// <summary>
        /// Writes one row per task in the query's order. Each profile column gets one cell with the
        /// HTML-encoded display value and the same alignment class as its header. Enumerating
        /// taskQuery here is what runs the filter and sort built in the Load handler.
        /// </summary>
        private void GenerateHtml(ref StringBuilder sb, ref Profile activeProfile, ref IEnumerable<Task> taskQuery)
        {
            foreach (Task task in taskQuery)
            {
                sb.Append("<tr>");
                foreach (Column c in activeProfile.Columns)
                    sb.Append(string.Format("<td class=\"{1}\">{0}</td>", HttpUtility.HtmlEncode(task.GetDisplayValuesByNames(new string[] { c.Name })[0]), c.HorizontalAlignment.ToString().ToLower()));
                sb.Append("</tr>");
            }
        }

        /// <summary>
        /// Writes each group as a header row across all columns, then passes its tasks to the flat
        /// overload, so rows keep the task order of the sorted query.
        /// </summary>
        private void GenerateHtml(ref StringBuilder sb, ref Profile activeProfile, ref IEnumerable<IGrouping<string, Task>> groupedTaskQuery)
        {
            foreach (IGrouping<string, Task> groupName in groupedTaskQuery)
            {
                // The key goes in unencoded, since its user text was encoded when the key was
                // built and the rank prefix has to stay a hidden HTML comment.
                sb.Append(string.Format("<tr><td colspan=\"{0}\" class=\"groupName\">{1}</td></tr>", activeProfile.Columns.Count, groupName.Key));
                // An IGrouping is itself the group's task sequence, so it can serve as the flat
                // overload's query.
                IEnumerable<Task> taskQuery = groupName;
                GenerateHtml(ref sb, ref activeProfile, ref taskQuery);
            }
        }

        /// <summary>
        /// Prints from the browser's print dialog with the page-setup header and footer blanked
        /// while it is open. The form then closes whether or not the user printed.
        /// </summary>
        private void print_Click(object sender, EventArgs e)
        {
            // With no loaded Document, the saved report string goes to WebBrowserFallback.Print
            // instead, and the page-setup values are left alone.
            if (webBrowser.Document == null) { WebBrowserFallback.Print(report); this.Close(); return; }
            // Opens the per-user page-setup key for writing; if it does not exist, key is null and
            // the dialog uses whatever header and footer are in effect.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true))
            {
                string header = null, footer = null;

                if (key != null)
                {
                    // The current values are read before a single space is written over each.
                    header = (string)key.GetValue("header");
                    footer = (string)key.GetValue("footer");
                    key.SetValue("header", " ");
                    key.SetValue("footer", " ");
                }

                // The dialog is shown while the blank values are in place, and the old values are
                // written back only after it returns.
                webBrowser.ShowPrintDialog();

                if (key != null)
                {
                    // Only values that existed before are restored; a header or footer that was
                    // absent stays as the single space.
                    if (header != null)
                        key.SetValue("header", header);
                    if (footer != null)
                        key.SetValue("footer", footer);
                }

                this.Close();
            }
        }

        /// <summary>
        /// Frees the designer component container when disposing; the base Form disposes its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out a top panel with Print on the left and Cancel anchored right, and below it the
        /// browser, anchored on all sides so it grows with the form. CancelButton with Cancel's
        /// DialogResult lets Esc close the dialog. The Load handler is attached here, so the report
        /// is built when the form first loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.print = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(1, 38);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(782, 473);
            this.webBrowser.TabIndex = 0;
            // 
            // print
            // 
            this.print.Location = new System.Drawing.Point(7, 7);
            this.print.Name = "print";
            this.print.Size = new System.Drawing.Size(75, 23);
            this.print.TabIndex = 1;
            this.print.Text = "Print...";
            this.print.UseVisualStyleBackColor = true;
            this.print.Click += new System.EventHandler(this.print_Click);
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(702, 7);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 2;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.print);
            this.panel1.Controls.Add(this.cancel);
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(786, 39);
            this.panel1.TabIndex = 3;
            // 
            // PrintableTaskPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.webBrowser);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintableTaskPane";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preview Print Tasks";
            this.Load += new System.EventHandler(this.PrintableTaskPane_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
