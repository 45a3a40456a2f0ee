/*
 * Builds each report window on tasks made in a fresh Config, selects them through
 * Core.SelectionExchange, and reads the page or data back by reflection on private members. The
 * constructor replaces Core.Config, Core.Timing, Core.SelectionExchange, the data path and the
 * thread culture. Dispose closes every form that Open recorded, then restores those values. Each
 * test runs in the order AddTask, Select, Open, inspect. Belonging to the "Core" collection keeps
 * xUnit from running these tests in parallel with others in that collection that change the same
 * static state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Quasavex.Tests
{
    /// <summary>
    /// The reports (Summary, Timesheet extended and classic, Breakdown, Invoice and the printable
    /// task list), each through the method that builds its page or data, on tasks and times made
    /// here and selected through Core.SelectionExchange as the Task List does.
    /// </summary>
    [Collection("Core")]
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, so anything written under ApplicationDataPath
        /// stays apart from other runs; Dispose deletes it recursively.
        /// </summary>
        readonly string dataPath = Path.Combine(Path.GetTempPath(), "quasavex-reports-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// These static values are captured before the constructor overwrites them, so that Dispose
        /// can put every one back.
        /// </summary>
        readonly string savedDataPath = Lib.ApplicationDataPath;
        readonly CultureInfo savedCulture = Thread.CurrentThread.CurrentCulture;
        readonly Config savedConfig = Core.Config;
        readonly Timing savedTiming = Core.Timing;
        readonly SelectionExchange savedExchange = Core.SelectionExchange;
        readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Two consecutive days; AddTask offsets entries from Day1, and Select uses them as range
        /// ends that include the whole last day.
        /// </summary>
        static readonly DateTime Day1 = new DateTime(2026, 3, 2), Day2 = new DateTime(2026, 3, 3);
        readonly Profile work;

        public ReportTests()
        {
            Directory.CreateDirectory(dataPath);
            Lib.ApplicationDataPath = dataPath;
            // Pins month names, day names and number formatting, so the expected strings do not
            // depend on the machine's culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Core.Config = new Config();
            Core.Timing = null;
            Core.SelectionExchange = new SelectionExchange();
            work = Core.Config.GetActiveProfile();
            // The four rates cover the cases the tests check: plain hourly, billing in
            // quarter-hour blocks, a fixed charge whatever the time, and a second currency symbol.
            work.Rates.Add(new Rate { Name = "Hourly", HourlyCharge = 60, Symbol = "$" });
            work.Rates.Add(new Rate { Name = "Quarters", HourlyCharge = 60, BlocksPerHour = 4, Symbol = "$" });
            work.Rates.Add(new Rate { Name = "Flat", HourlyCharge = 100, Fixed = true, Symbol = "$" });
            work.Rates.Add(new Rate { Name = "Euro", HourlyCharge = 50, Symbol = "€" });
        }

        public void Dispose()
        {
            // Closing unhooks the windows from the static Task.FieldChanged event.
            foreach (Form form in forms)
            {
                form.Close();
                form.Dispose();
            }
            Thread.CurrentThread.CurrentCulture = savedCulture;
            Core.Config = savedConfig;
            Core.Timing = savedTiming;
            Core.SelectionExchange = savedExchange;
            Lib.ApplicationDataPath = savedDataPath;
            Directory.Delete(dataPath, true);
        }

        Task AddTask(string name, string rate, params double[] hoursFromNine)
        {
            // Pairs of (day offset from Day1, hours) starting at 9:00 that day.
            var task = new Task { Name = name, Rate = rate };
            // Expects an even count of values; for example (0, 1.5, 1, 0.5) gives 9:00–10:30 on
            // Day1 and 9:00–9:30 on Day2, and no values leave the task without time.
            for (int i = 0; i < hoursFromNine.Length; i += 2)
            {
                DateTime start = Day1.AddDays(hoursFromNine[i]).AddHours(9);
                task.Time.Add(new Time { StartTime = start, EndTime = start.AddHours(hoursFromNine[i + 1]) });
            }
            // Adding the task to the active profile is what PrintableTaskPane reads, since that
            // test never calls Select.
            work.Tasks.Add(task);
            return task;
        }

        static void Select(DateTime start, DateTime end, params Task[] tasks)
        {
            // Every test calls this before Open, so the selection is already in place when the
            // window is shown and builds its page.
            Core.SelectionExchange.ChangeTaskSelection(tasks, new Task[0]);
            Core.SelectionExchange.ChangeTimeSelection(start, end);
            // Left-over windows of other tests must not move this selection.
            Core.SelectionExchange.SuppressRecoil = true;
        }

        /// <summary>
        /// Showing the form runs its load-time work, and recording it lets Dispose close it even
        /// when an assertion fails.
        /// </summary>
        T Open<T>() where T : Form, new()
        {
            var form = new T();
            forms.Add(form);
            form.Show();
            return form;
        }

        /// <summary>
        /// FieldOf takes the declaring type because GetField with these flags does not return
        /// private fields declared on a base class; the Timesheet test relies on this.
        /// </summary>
        static object Field(object o, string name) => FieldOf(o.GetType(), o, name);
        static object FieldOf(Type type, object o, string name) => type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        [Fact]
        public void SummaryGroupsTheRangesEntriesByDateWithTotals()
        {
            // Alpha has 1.5 h on Day1, 0.5 h on Day2 and 4 h two days later, outside the range;
            // Beta has 1 h on Day1, so Day1 holds two segments totalling 1.5 + 1 = 3:00:00.
            var a = AddTask("Alpha", "Hourly", 0, 1.5, 1, 0.5, 2, 4);
            var b = AddTask("Beta", "Hourly", 0, 1);
            Select(Day1, Day2, a, b);
            var summary = Open<Summary>();
            var html = (string)Call(summary, "GenerateReport", true);
            Assert.Contains("<b>Monday, March 2, 2026</b>", html);
            Assert.Contains("<b>Tuesday, March 3, 2026</b>", html);
            Assert.DoesNotContain("March 4", html);
            Assert.Contains("<td nowrap>2 Time Segment(s)</td>", html);
            Assert.Contains("<td nowrap>2 Day(s)</td>", html);
            Assert.Contains("<td align=\"right\" nowrap>3:00:00</td>", html);
            Assert.Contains("<style>", html);
        }

        [Fact]
        public void SummaryBillsThroughTheRateOnlyWhenAllRatesShareOneSymbol()
        {
            var a = AddTask("Alpha", "Quarters", 0, 70 / 60.0);
            var b = AddTask("Beta", "Hourly", 0, 0.5);
            Select(Day1, Day1, a, b);
            var summary = Open<Summary>();
            ((CheckBox)Field(summary, "forBilling")).Checked = true;
            var html = (string)Call(summary, "GenerateReport", true);
            // 1:10 at quarter-hour blocks bills 1:15 for $75.00; the day's total adds Beta's $30.00.
            Assert.Contains("<th align=\"right\" nowrap>Charge</th>", html);
            // With billing on, the Started column gives way to Charge, and durations show the
            // billed time rather than the actual time.
            Assert.DoesNotContain("Started", html);
            Assert.Contains("<td align=\"right\" nowrap>1:15:00</td>", html);
            Assert.Contains("<td align=\"right\" nowrap>$75.00</td>", html);
            Assert.Contains("<td align=\"right\" nowrap>$105.00</td>", html);

            // Moving Beta to the euro rate leaves two symbols, so the report falls back to actual
            // time without charges even though forBilling stays checked.
            b.Rate = "Euro";
            html = (string)Call(summary, "GenerateReport", true);
            Assert.DoesNotContain("Charge", html);
            Assert.Contains("Started", html);
            Assert.Contains("<td align=\"right\" nowrap>1:10:00</td>", html);
        }

        [Fact]
        public void CopyWithoutABrowserEnginePutsTheReportsTableOnTheClipboard()
        {
            // The task has no rate, and the private click handler is invoked directly with a null
            // sender; rows are tab-separated, end in CRLF, and carry the day column and then the
            // row total.
            var a = AddTask("Alpha", null, 0, 1.5);
            Select(Day1, Day1, a);
            var timesheet = Open<TimesheetEx>();
            Call(timesheet, "copy_Click", null, EventArgs.Empty);
            Assert.Contains("Alpha\t1.50\t1.50\r\nDay Total\t1.50\t1.50", Clipboard.GetText());
        }

        /// <summary>
        /// 1.234 h is 74.04 minutes: hundredths give 1.23, tenths 1.2, quarter blocks round up
        /// 4.936 to 5 blocks (1.25), tenth blocks round up 12.34 to 13 (1.3), and whole minutes
        /// give 74.
        /// </summary>
        [Theory]
        [InlineData(TimesheetExRounding.HoursToHundredths, "1.23")]
        [InlineData(TimesheetExRounding.HoursToTenths, "1.2")]
        [InlineData(TimesheetExRounding.QuarterHourBlocks, "1.25")]
        [InlineData(TimesheetExRounding.TenthHourBlocks, "1.3")]
        [InlineData(TimesheetExRounding.WholeMinutes, "74")]
        public void TimesheetRoundsEachDaysHoursByTheChosenRounding(TimesheetExRounding rounding, string cell)
        {
            // 1.234 hours on the first day, nothing on the second.
            var a = AddTask("Alpha", null, 0, 1.234);
            Select(Day1, Day2, a);
            Core.Config.TimesheetExRounding = rounding;
            var timesheet = Open<TimesheetEx>();
            var html = (string)FieldOf(typeof(TimesheetEx), timesheet, "report");
            // Day columns alternate odd and even classes; the last cell is the row total over the
            // range, which equals Day1 here because Day2 is empty.
            Assert.Contains("<th class=\"odd hours\">Mon Mar 2</th><th class=\"even hours\">Tue Mar 3</th>", html);
            Assert.Contains("<tr class=\"odd\"><td class=\"first\">Alpha</td><td class=\"odd hours\">" + cell + "</td>", html);
            Assert.Contains("<td class=\"last hours\">" + cell + "</td>", html);
        }

        [Fact]
        public void TimesheetDelineatesByProfileAndSumsEachDay()
        {
            var a = AddTask("Alpha", null, 0, 1, 1, 2);
            var b = AddTask("Beta", null, 1, 0.5);
            Select(Day1, Day2, a, b);
            var timesheet = Open<TimesheetEx>();
            ((ComboBox)FieldOf(typeof(TimesheetEx), timesheet, "breakdownBy")).SelectedIndex = 1;
            var html = (string)FieldOf(typeof(TimesheetEx), timesheet, "report");
            Assert.Contains("<td class=\"first\">" + work.Name + "</td><td class=\"odd hours\">1.00</td><td class=\"even hours\">2.50</td><td class=\"last hours\">3.50</td>", html);
        }

        [Fact]
        public void ClassicTimesheetIsTheTaskTableToHundredthsAndKeepsTheSavedRounding()
        {
            var a = AddTask("Alpha", null, 0, 1.234);
            Select(Day1, Day1, a);
            Core.Config.TimesheetExRounding = TimesheetExRounding.WholeMinutes;
            var timesheet = Open<Timesheet>();
            // Reading Timesheet's private fields through TimesheetEx's type works only because
            // Timesheet derives from it.
            var html = (string)FieldOf(typeof(TimesheetEx), timesheet, "report");
            // The cell shows hundredths despite the saved WholeMinutes setting, and that setting
            // must survive opening the classic view.
            Assert.Contains("<td class=\"odd hours\">1.23</td>", html);
            Assert.False(((ComboBox)FieldOf(typeof(TimesheetEx), timesheet, "rounding")).Visible);
            Assert.Equal(TimesheetExRounding.WholeMinutes, Core.Config.TimesheetExRounding);
        }

        [Fact]
        public void BreakdownSlicesTheSelectionsTimeInTheRangeByTask()
        {
            // Alpha has 1 h on Day1 and 3 h five days later; Beta has 2 h on Day2; Gamma has time
            // only outside the range. The 23:00 entry is clipped at midnight, so Beta has 2 + 1 =
            // 3 h, Alpha 1 h, and Gamma is left out.
            var a = AddTask("Alpha", null, 0, 1, 5, 3);
            var b = AddTask("Beta", null, 1, 2);
            var c = AddTask("Gamma", null, 5, 1);
            // An entry running from 23:00 into the next day counts only up to the end of the range.
            b.Time.Add(new Time { StartTime = Day2.AddHours(23), EndTime = Day2.AddHours(25) });
            Select(Day1, Day2, a, b, c);
            var breakdown = Open<Breakdown>();
            var data = (List<KeyValuePair<Task, TimeSpan>>)Call(breakdown, "GetData");
            Assert.Equal(new[] { b, a }, data.Select(d => d.Key));
            Assert.Equal(new[] { TimeSpan.FromHours(3), TimeSpan.FromHours(1) }, data.Select(d => d.Value));
            // The title carries the sum of the listed slices, 3 h + 1 h.
            Assert.Equal("Breakdown - 4:00:00", breakdown.Text);
        }

        [Fact]
        public void InvoiceItemisesChargeableTimeThroughEachRateAndTotalsIt()
        {
            // Alpha's 1:10 is billed in quarter blocks as 1:15 at $60, which is $75; Beta's 15
            // minutes on the Flat rate still charges the whole $100. The total is 1:30:00 and
            // $175.00.
            var a = AddTask("Alpha", "Quarters", 0, 70 / 60.0);
            var b = AddTask("Beta", "Flat", 0, 0.25);
            var c = AddTask("Gamma", null, 0, 2);
            var d = AddTask("Delta", "Hourly", 3, 2);
            Select(Day1, Day1, a, b, c, d);
            var invoice = Open<Invoice>();
            var html = (string)Call(invoice, "GenerateInvoice");
            // The expected rows include their CRLF breaks and four-space indents, so any change to
            // the invoice markup's whitespace breaks these checks.
            Assert.Contains("<td nowrap>Alpha</td>\r\n    <td nowrap>Quarters: $60.00 per hour</td>\r\n    <td align=\"right\" nowrap>1:15:00</td>\r\n    <td align=\"right\" nowrap>$75.00</td>", html);
            Assert.Contains("<td nowrap>Beta</td>\r\n    <td nowrap>Flat: $100.00 fixed</td>\r\n    <td align=\"right\" nowrap>0:15:00</td>\r\n    <td align=\"right\" nowrap>$100.00</td>", html);
            // Gamma has no rate and Delta no time in the range, so neither is billed.
            Assert.DoesNotContain("Gamma", html);
            Assert.DoesNotContain("Delta", html);
            Assert.Contains("Total: 2 Task(s)</td>\r\n    <td align=\"right\" nowrap>1:30:00</td>\r\n    <td align=\"right\" nowrap>$175.00</td>", html);
        }

        [Fact]
        public void InvoiceTotalsEachCurrencyApart()
        {
            // 2 h at $60 gives $120.00 and 1 h at €50 gives €50.00; each currency gets its own
            // totals row, counted by splitting the page on the total text.
            var a = AddTask("Alpha", "Hourly", 0, 2);
            var b = AddTask("Beta", "Euro", 0, 1);
            Select(Day1, Day1, a, b);
            var html = (string)Call(Open<Invoice>(), "GenerateInvoice");
            Assert.Contains("<td align=\"right\" nowrap>$120.00</td>\r\n</tr>", html);
            Assert.Contains("<td align=\"right\" nowrap>" + System.Net.WebUtility.HtmlEncode("€50.00") + "</td>\r\n</tr>", html);
            Assert.Equal(2, html.Split(new[] { "Total: 1 Task(s)" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void PrintableTaskListFiltersSortsAndGroupsTheActiveProfile()
        {
            // AddTask with no time values only sets the name and rate.
            AddTask("Beta", "Hourly");
            AddTask("Alpha", "Hourly");
            AddTask("Gamma", null);
            AddTask("Hidden", null);
            // The term "a" keeps Beta, Alpha and Gamma and drops Hidden. Descending name order
            // puts Beta before Alpha, and grouping by Rate places the Hourly group before the No
            // Rate group that holds Gamma.
            work.SearchTerm = "a";
            work.SortColumn = "Name";
            work.SortOrder = SortOrder.Descending;
            work.GroupColumn = "Rate";
            var html = (string)Field(Open<PrintableTaskPane>(), "report");
            Assert.Contains("<th class=\"left\">Name</th>", html);
            Assert.DoesNotContain("Hidden", html);
            // A missing text gives -1 and breaks the chain of comparisons; the page is passed as
            // the failure message.
            int hourly = html.IndexOf("Rate: Hourly"), beta = html.IndexOf(">Beta<"), alpha = html.IndexOf(">Alpha<"), none = html.IndexOf("No Rate"), gamma = html.IndexOf(">Gamma<");
            Assert.True(hourly >= 0 && hourly < beta && beta < alpha && alpha < none && none < gamma, html);
        }
    }
}
