using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex.Wizards.CopyTasksPages
{
    /// <summary>
    /// The existing profiles to copy into, all but the one the tasks come from.
    /// </summary>
    public class HowToCopyProfiles : WizardPage
    {
        private CheckedListBox profiles;
        private List<Profile> Listed = new List<Profile>();

        public HowToCopyProfiles()
        {
            profiles = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            Controls.Add(profiles);
        }

        /// <summary>
        /// Lists every profile but the given one, keeping the checks of those listed before.
        /// </summary>
        public void SetExcludedProfile(Profile excluded)
        {
            var chosen = SelectedProfiles.ToList();
            Listed = Core.Config.Profiles.Where(p => p != excluded).ToList();
            profiles.Items.Clear();
            foreach (Profile profile in Listed)
                profiles.Items.Add(profile.Name.Trim(), chosen.Contains(profile));
        }

        public IEnumerable<Profile> SelectedProfiles
        {
            get { return profiles.CheckedIndices.Cast<int>().Select(i => Listed[i]).ToList(); }
        }

        public override bool ValidatePage()
        {
            return SelectedProfiles.Any() || Refuse("No Profiles Selected", "Please check the profiles into which the tasks will be copied.");
        }
    }
}
