using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex.Wizards.CopyTasksPages
{
    /// <summary>
    /// The copy method: into existing profiles, into new profiles, or into the same profile once
    /// for each new value of one of its custom fields.
    /// </summary>
    public class HowToCopy : WizardPage
    {
        private RadioButton selectedProfiles, newProfiles, newCustomValues;
        private ComboBox customField;

        public HowToCopy()
        {
            selectedProfiles = new RadioButton { AutoSize = true, Location = new Point(10, 10), Text = "Copy them into other existing profiles", Checked = true };
            newProfiles = new RadioButton { AutoSize = true, Location = new Point(10, 40), Text = "Copy them into new profiles" };
            newCustomValues = new RadioButton { AutoSize = true, Location = new Point(10, 70), Text = "Copy them within their profile, with new values of the custom field:" };
            customField = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(30, 96), Width = 200, Enabled = false };
            newCustomValues.CheckedChanged += delegate { customField.Enabled = newCustomValues.Checked; };
            Controls.AddRange(new Control[] { selectedProfiles, newProfiles, newCustomValues, customField });
        }

        /// <summary>
        /// Offers the custom fields of the profile the tasks come from; without any, the third
        /// method is not available.
        /// </summary>
        public void UseSourceProfile(Profile profile)
        {
            string previous = customField.Text;
            customField.Items.Clear();
            customField.Items.AddRange(profile.CustomFields.Select(cf => (object)cf.Name).ToArray());
            customField.SelectedIndex = customField.Items.Count == 0 ? -1 : System.Math.Max(0, customField.Items.IndexOf(previous));
            newCustomValues.Enabled = customField.Items.Count > 0;
            if (!newCustomValues.Enabled && newCustomValues.Checked)
                selectedProfiles.Checked = true;
        }

        public CopyTasksMethod SelectedCopyTasksMethod
        {
            get { return newCustomValues.Checked ? CopyTasksMethod.NewCustomValues : newProfiles.Checked ? CopyTasksMethod.NewProfiles : CopyTasksMethod.SelectedProfiles; }
        }

        /// <summary>
        /// The name of the custom field chosen for the NewCustomValues method.
        /// </summary>
        public string SelectedCustomField
        {
            get { return customField.Text; }
        }
    }
}
