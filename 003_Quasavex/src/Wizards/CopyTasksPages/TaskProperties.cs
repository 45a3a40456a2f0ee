/*
 * A wizard page that asks which task fields the copies should carry over. Six check boxes cover
 * the fixed fields, and a checked list covers the source profile's custom fields. The wizard reads
 * the answers through the Copy* properties. CopyCustomFields stays empty until
 * SetCustomFieldContext fills Listed, whose order matches the list's items.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex.Wizards.CopyTasksPages
{
    /// <summary>
    /// The fields that the copies take from their tasks; the name is always copied.
    /// </summary>
    public class TaskProperties : WizardPage
    {
        private CheckBox estimate, dueDate, completedDate, rate, notes, time;
        private CheckedListBox customFields;
        private List<CustomField> Listed = new List<CustomField>();

        public TaskProperties()
        {
            int y = 6;
            // Add captures y and moves it down 24 each time, so the boxes stand at y = 6, 30, 54,
            // 78, 102 and 126.
            CheckBox Add(string text, bool check) { var box = new CheckBox { AutoSize = true, Location = new Point(10, y), Text = text, Checked = check }; y += 24; Controls.Add(box); return box; }
            estimate = Add("Estimate", true);
            dueDate = Add("Due date", true);
            // Completed date and time segments start unchecked, and the other fixed fields start
            // checked.
            completedDate = Add("Completed date", false);
            rate = Add("Rate", true);
            notes = Add("Notes", true);
            time = Add("Time segments", false);
            Controls.Add(new Label { AutoSize = true, Location = new Point(200, 6), Text = "Custom fields:" });
            customFields = new CheckedListBox { Location = new Point(200, 24), Size = new Size(280, 130), CheckOnClick = true, IntegralHeight = false };
            Controls.Add(customFields);
        }

        /// <summary>
        /// Lists the custom fields of the profile the tasks come from, except the one that
        /// receives new values (null for none), all checked.
        /// </summary>
        public void SetCustomFieldContext(Profile profile, string excludedCustomField)
        {
            // Names are compared exactly and case-sensitively. With a null exclusion, every field
            // whose name is not null stays.
            Listed = profile.CustomFields.Where(cf => cf.Name != excludedCustomField).ToList();
            customFields.Items.Clear();
            // Each call checks every field again, so earlier unchecks are lost.
            foreach (CustomField customField in Listed)
                customFields.Items.Add(customField.Name, true);
        }

        public bool CopyEstimate { get { return estimate.Checked; } }
        public bool CopyDueDate { get { return dueDate.Checked; } }
        public bool CopyCompletedDate { get { return completedDate.Checked; } }
        public bool CopyRate { get { return rate.Checked; } }
        public bool CopyNotes { get { return notes.Checked; } }
        public bool CopyTime { get { return time.Checked; } }
        public IEnumerable<CustomField> CopyCustomFields
        {
            // Checked indices map into Listed by position, which holds because the items were
            // added in Listed's order.
            get { return customFields.CheckedIndices.Cast<int>().Select(i => Listed[i]).ToList(); }
        }
    }
}
