/*
 * Invoice_Load registers the window, counts it in SelectionExchange.ActiveReports and subscribes
 * to report-refresh, selection and task-field events, and each of these ends in RefreshReport,
 * which rebuilds the whole page from GetItems. Copy and Print use the browser's loaded document
 * and fall back to WebBrowserFallback with freshly generated HTML when there is none, while Save
 * always writes freshly generated HTML. Invoice_FormClosed reverses the count and the
 * subscriptions and clears Core.Invoice.
 */
namespace Quasavex
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Window that shows an invoice for the selected tasks and date range in a WebBrowser: one
    /// line per task with chargeable time, priced through the task's rate, and a total for each
    /// currency symbol. It rebuilds the invoice when the selection or a task field changes.
    /// </summary>
    public class Invoice : Form
    {
        private Button copy;
        private Button save;
        private Button print;
        private Label instructions;
        private WebBrowser browser;
        private Panel panel;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Inserted into the page's style block by GenerateInvoice; the total class styles the
        /// per-currency total rows.
        /// </summary>
        private readonly string css = "\r\nbody { font: 9pt sans-serif; }\r\ntable { border: 2px solid #000000; border-spacing: 0; }\r\nth { background-color: #d0e0ff; font-weight: bold; }\r\nth, td { border-top: 1px solid #000000; font: 9pt sans-serif; padding: 3px 5px 3px 5px; }\r\ntr.total td { background-color: #b0d0ff; border-top: 2px solid #000000; font-weight: bold; }\r\n";

        /// <summary>
        /// One invoice line: a task, its rate and the task's time in the range.
        /// </summary>
        private class Item
        {
            public Task Task;
            public Rate Rate;
            public TimeSpan Time;
            /// <summary>The time billed: the time rounded up to the rate's blocks, if it has any.</summary>
            public TimeSpan Billed { get { return this.Rate.ApplicableTime(this.Time); } }
            /// <summary>
            /// Priced by the rate from the raw Time, not from Billed.
            /// </summary>
            public double Charge { get { return this.Rate.ChargeFor(this.Time); } }
        }

        public Invoice()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The selected tasks whose time in the range has a charge, ordered by profile and task.
        /// The range runs from midnight of the start date to the midnight after the end date, only
        /// the part of an entry inside it counts, and the entry being timed right now is left out.
        /// A task's rate is applied to its whole time in the range, as the Task List's Charge
        /// column does.
        /// </summary>
        private List<Item> GetItems()
        {
            // Adding a day to the end date makes the range end-exclusive: a start on the 1st and
            // an end on the 3rd give midnight of the 1st up to midnight of the 4th, which is three
            // whole days.
            DateTime rangeStart = Core.SelectionExchange.StartDate.Date, rangeEnd = Core.SelectionExchange.EndDate.Date.AddDays(1.0);
            // The entry equal to Core.Timing.Time is dropped only while timing is on; with no
            // Timing, or with timing stopped, every entry is summed. Items with no time or a zero
            // charge are left out, and tasks without a profile sort first under an empty name.
            return (from t in Core.SelectionExchange.SelectedTasks
                    let item = new Item
                    {
                        Task = t,
                        Rate = t.GetGuaranteedRate(),
                        Time = Extensions.Sum(from ti in t.Time where (Core.Timing == null) || !Core.Timing.IsTiming || (Core.Timing.Time != ti) select ti, rangeStart, rangeEnd)
                    }
                    where item.Time > TimeSpan.Zero && item.Charge != 0.0
                    orderby (t.GetProfile() == null ? "" : t.GetProfile().Name), t.Name
                    select item).ToList();
        }

        /// <summary>
        /// Profile, task and rate names pass through this before entering the page, so characters
        /// such as &lt; and &amp; show as text.
        /// </summary>
        private string HtmlEncode(string text)
        {
            return System.Net.WebUtility.HtmlEncode(text);
        }

        /// <summary>
        /// Uses the current culture's number format: symbol "$" and 1234.5 give "$1,234.50" where
        /// the group separator is a comma.
        /// </summary>
        private string Money(Rate rate, double amount)
        {
            return rate.Symbol + amount.ToString("n2");
        }

        /// <summary>
        /// Builds the whole page: a heading with the date range, one row per item and one total
        /// row per currency symbol, since charges in different currencies cannot be added.
        /// </summary>
        private string GenerateInvoice()
        {
            // Fetched once per build, so the rows and the totals come from the same list.
            List<Item> items = this.GetItems();
            StringBuilder builder = new StringBuilder();
            builder.Append("<html>\r\n<head>\r\n    <title>Invoice</title>\r\n    <style>\r\n    <!--\r\n" + this.css + "    -->\r\n    </style>\r\n</head>\r\n<body>");
            // The heading shows the dates as chosen, in the long date pattern, not the extended
            // end that GetItems uses.
            builder.Append(string.Format("\r\n<h2>Invoice</h2>\r\n<p>{0:D} - {1:D}</p>", Core.SelectionExchange.StartDate, Core.SelectionExchange.EndDate));
            builder.Append("\r\n<table cellpadding=\"3\" cellspacing=\"0\" border=\"0\" width=\"100%\">\r\n<tr>\r\n    <th align=\"left\" nowrap>Profile</th>\r\n    <th align=\"left\" nowrap>Task</th>\r\n    <th align=\"left\" nowrap>Rate</th>\r\n    <th align=\"right\" nowrap>Time</th>\r\n    <th align=\"right\" nowrap>Charge</th>\r\n</tr>");
            foreach (Item item in items)
            {
                Profile profile = item.Task.GetProfile();
                // A fixed rate charges its amount whatever the time; otherwise the amount is per
                // hour.
                string rate = this.Money(item.Rate, item.Rate.HourlyCharge) + (item.Rate.Fixed ? " fixed" : " per hour");
                // The Time cell shows Billed while Charge comes from the raw time, so a row's time
                // can read higher than the time worked. A named rate reads, for example, "Design:
                // $50.00 per hour".
                builder.Append(string.Format("\r\n<tr valign=\"top\">\r\n    <td nowrap>{0}</td>\r\n    <td nowrap>{1}</td>\r\n    <td nowrap>{2}</td>\r\n    <td align=\"right\" nowrap>{3}</td>\r\n    <td align=\"right\" nowrap>{4}</td>\r\n</tr>", this.HtmlEncode(profile == null ? "" : profile.Name), this.HtmlEncode(item.Task.Name), this.HtmlEncode(string.IsNullOrEmpty(item.Rate.Name) ? rate : item.Rate.Name + ": " + rate), Lib.TimeSpanString(item.Billed), this.HtmlEncode(this.Money(item.Rate, item.Charge))));
            }
            // One total row per distinct symbol, sorted by symbol: two tasks in "$" and one in "€"
            // give a "$" row counting 2 tasks and a "€" row counting 1.
            foreach (IGrouping<string, Item> currency in items.GroupBy(i => i.Rate.Symbol).OrderBy(g => g.Key))
            {
                // The first item's rate is used only for its symbol, which every item in the group
                // shares; times are added as ticks because Enumerable.Sum has no TimeSpan
                // overload.
                builder.Append(string.Format("\r\n<tr class=\"total\" valign=\"top\">\r\n    <td nowrap colspan=\"3\">Total: {0:n0} Task(s)</td>\r\n    <td align=\"right\" nowrap>{1}</td>\r\n    <td align=\"right\" nowrap>{2}</td>\r\n</tr>", currency.Count(), Lib.TimeSpanString(new TimeSpan(currency.Sum(i => i.Billed.Ticks))), this.HtmlEncode(this.Money(currency.First().Rate, currency.Sum(i => i.Charge)))));
            }
            builder.Append("\r\n</table>\r\n</body>\r\n</html>");
            return builder.ToString();
        }

        private void RefreshReport()
        {
            this.browser.DocumentText = this.GenerateInvoice();
        }

        private void copy_Click(object sender, EventArgs e)
        {
            // With no loaded document, the invoice is regenerated and passed to WebBrowserFallback
            // instead.
            if (this.browser.Document == null) { WebBrowserFallback.Copy(this.GenerateInvoice()); return; }
            // Selecting the whole page, copying and then unselecting puts the rendered invoice on
            // the clipboard and leaves no selection on screen.
            this.browser.Document.ExecCommand("SelectAll", false, null);
            this.browser.Document.ExecCommand("Copy", false, null);
            this.browser.Document.ExecCommand("Unselect", false, null);
        }

        private void print_Click(object sender, EventArgs e)
        {
            if (this.browser.Document == null) { WebBrowserFallback.Print(this.GenerateInvoice()); return; }
            // As in the Summary, Internet Explorer's page setup header and footer are blanked
            // while the print dialog runs and put back afterwards.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true))
            {
                // A null means the value was absent, and then nothing is written back after
                // printing.
                string header = null, footer = null;
                if (key != null)
                {
                    header = (string)key.GetValue("header");
                    footer = (string)key.GetValue("footer");
                    // Set before ShowPrintDialog, so the blank values are in place while the
                    // dialog prints.
                    key.SetValue("header", " ");
                    key.SetValue("footer", " ");
                }
                this.browser.ShowPrintDialog();
                // Restored after the dialog returns; a value that was absent stays as the single
                // space.
                if (key != null)
                {
                    if (header != null) key.SetValue("header", header);
                    if (footer != null) key.SetValue("footer", footer);
                }
            }
        }

        private void save_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // An existing file is overwritten; any failure to create or write it is caught
                    // below and shown as an error dialog.
                    using (StreamWriter writer = new StreamWriter(this.saveFileDialog.FileName))
                    {
                        writer.Write(this.GenerateInvoice());
                    }
                    InfoDialog.ShowDialog(this, "Save Invoice", "File successfully saved.");
                }
                catch (Exception ex)
                {
                    ErrorDialog.ShowDialog(this, "Error Saving Invoice", "Windows reported the following error while attempting to save: " + ex.Message);
                }
            }
        }

        private void Invoice_Load(object sender, EventArgs e)
        {
            WindowManager.Register(this, 40, 40, 0x2e8, 550, FormWindowState.Normal);
            base.Icon = Lib.GetResourceLargeIcon("Graphics.Icon.ico");
            // Undone in Invoice_FormClosed.
            Core.SelectionExchange.ActiveReports++;
            Core.SelectionExchange.ReportRefresh += new EventHandler(this.SelectionExchange_ReportRefresh);
            Core.SelectionExchange.SelectionChanged += new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            // Task.FieldChanged is static, so it keeps a reference to this form until
            // Invoice_FormClosed removes the handler.
            Task.FieldChanged += new Task.FieldChangedEventHandler(this.Task_FieldChanged);
            this.RefreshReport();
        }

        private void Invoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            Core.SelectionExchange.ActiveReports--;
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler that Invoice_Load added.
            Core.SelectionExchange.SelectionChanged -= new SelectionExchange.SelectionChangeEventHandler(this.SelectionExchange_SelectionChanged);
            Core.SelectionExchange.ReportRefresh -= new EventHandler(this.SelectionExchange_ReportRefresh);
            Task.FieldChanged -= new Task.FieldChangedEventHandler(this.Task_FieldChanged);
            Core.Invoice = null;
        }

        private void SelectionExchange_ReportRefresh(object sender, EventArgs e)
        {
            this.RefreshReport();
        }

        private void SelectionExchange_SelectionChanged(object sender, SelectionExchange.SelectionChangeEventArgs e)
        {
            this.RefreshReport();
        }

        private void Task_FieldChanged(object sender, Task.FieldChangedEventArgs e)
        {
            // Time changes while timing are left out, as in the Timesheet; the running entry is
            // not billed anyway.
            if (Core.SelectionExchange.SelectedTasks.Contains(e.Task) && (e.Field != Task.Field.Time || Core.Timing == null || !Core.Timing.IsTiming))
            {
                this.RefreshReport();
            }
        }

        /// <summary>
        /// Scales by DPI from a 96-per-inch design; the browser fills a bordered panel anchored on
        /// all sides, between the buttons and the instructions.
        /// </summary>
        private void InitializeComponent()
        {
            this.copy = new Button();
            this.save = new Button();
            this.print = new Button();
            this.instructions = new Label();
            this.browser = new WebBrowser();
            this.panel = new Panel();
            this.saveFileDialog = new SaveFileDialog();
            base.SuspendLayout();

            this.copy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.copy.Location = new Point(554, 6);
            this.copy.Name = "copy";
            this.copy.Size = new Size(52, 21);
            this.copy.TabIndex = 0;
            this.copy.Text = "Copy";
            this.copy.UseVisualStyleBackColor = true;
            this.copy.Click += new EventHandler(this.copy_Click);

            this.save.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.save.Location = new Point(612, 6);
            this.save.Name = "save";
            this.save.Size = new Size(52, 21);
            this.save.TabIndex = 1;
            this.save.Text = "Save";
            this.save.UseVisualStyleBackColor = true;
            this.save.Click += new EventHandler(this.save_Click);

            this.print.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.print.Location = new Point(670, 6);
            this.print.Name = "print";
            this.print.Size = new Size(52, 21);
            this.print.TabIndex = 2;
            this.print.Text = "Print";
            this.print.UseVisualStyleBackColor = true;
            this.print.Click += new EventHandler(this.print_Click);

            this.instructions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.instructions.Location = new Point(1, 480);
            this.instructions.Name = "instructions";
            this.instructions.Size = new Size(726, 32);
            this.instructions.TabIndex = 3;
            this.instructions.Text = "The tasks and date range chosen on the Task List window determine what time is used to generate this report.\r\n";
            this.instructions.TextAlign = ContentAlignment.BottomCenter;

            this.browser.AllowWebBrowserDrop = false;
            this.browser.Dock = DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.MinimumSize = new Size(20, 20);
            this.browser.Name = "browser";
            this.browser.TabIndex = 4;

            this.panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel.BorderStyle = BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.browser);
            this.panel.Location = new Point(-1, 33);
            this.panel.Name = "panel";
            this.panel.Size = new Size(730, 444);
            this.panel.TabIndex = 5;

            this.saveFileDialog.Filter = "HTML Files|*.htm;*.html";
            this.saveFileDialog.Title = "Save Invoice As...";

            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(728, 514);
            base.Controls.Add(this.copy);
            base.Controls.Add(this.save);
            base.Controls.Add(this.print);
            base.Controls.Add(this.panel);
            base.Controls.Add(this.instructions);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "Invoice";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Invoice";
            base.FormClosed += new FormClosedEventHandler(this.Invoice_FormClosed);
            base.Load += new EventHandler(this.Invoice_Load);
            base.ResumeLayout(false);
        }
    }
}
