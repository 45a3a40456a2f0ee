using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex.Wizards.CopyTasksPages
{
    /// <summary>
    /// New names (of profiles, or values of a custom field) typed one per line; the tasks are
    /// copied once for each.
    /// </summary>
    public class HowToCopyNewItems : WizardPage
    {
        /// <summary>
        /// What one line is, e.g. "Profile name".
        /// </summary>
        public string ItemType { get; set; }
        /// <summary>
        /// Names that may not be used (compared trimmed and ignoring case).
        /// </summary>
        public string[] ReservedItems { get; set; } = new string[0];

        private Label hint;
        private TextBox items;

        public HowToCopyNewItems()
        {
            hint = new Label { Dock = DockStyle.Top, Height = 20 };
            items = new TextBox { Dock = DockStyle.Fill, Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
            Controls.AddRange(new Control[] { items, hint });
        }

        /// <summary>
        /// Tells the user, by ItemType, what to type.
        /// </summary>
        public void ResetHint()
        {
            hint.Text = "Type one " + (ItemType ?? "item") + " per line:";
        }

        /// <summary>
        /// The non-blank lines, trimmed.
        /// </summary>
        public IEnumerable<string> Items
        {
            get { return Lib.LineBreakRegex.Split(items.Text).Select(l => l.Trim()).Where(l => l != "").ToList(); }
        }

        public override bool ValidatePage()
        {
            var lines = Items.ToList();
            if (lines.Count == 0)
                return Refuse("Nothing Entered", "Please type at least one " + (ItemType ?? "item") + ".");
            string taken = lines.FirstOrDefault(l => ReservedItems.Any(r => r.Trim().Equals(l, StringComparison.OrdinalIgnoreCase)));
            if (taken != null)
                return Refuse("Name Already Used", "\"" + taken + "\" is already used. Please type another " + (ItemType ?? "item") + ".");
            string twice = lines.GroupBy(l => l.ToLower()).Where(g => g.Count() > 1).Select(g => g.First()).FirstOrDefault();
            if (twice != null)
                return Refuse("Entered Twice", "\"" + twice + "\" is entered more than once.");
            return true;
        }
    }
}
