using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex.Synchronization
{
    /// <summary>
    /// Offered when the Task Force account is empty: pair the profile as it is, or merge chosen
    /// profiles into a new one whose tasks are told apart by a custom field (the differentia).
    /// </summary>
    public class TaskForceMigration : Form
    {
        public class Result
        {
            public string Differentia;
            public List<Profile> MergeProfiles = new List<Profile>();
        }

        /// <summary>
        /// Thrown when the dialog is cancelled, so pairing stops.
        /// </summary>
        public class UserCancelledException : Exception
        {
            public UserCancelledException() : base("The user cancelled pairing.") { }
        }

        private RadioButton asIs;
        private RadioButton merge;
        private CheckedListBox profiles;
        private TextBox differentia;
        private Button ok;
        private Button cancel;

        public TaskForceMigration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null to pair the active profile unchanged, or what to merge.
        /// </summary>
        public static Result ShowMigrationDialog(IWin32Window owner)
        {
            using (TaskForceMigration dialog = new TaskForceMigration())
            {
                Profile active = Core.Config.GetActiveProfile();
                foreach (Profile profile in Core.Config.Profiles)
                    dialog.profiles.Items.Add(profile, profile == active);
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    throw new UserCancelledException();
                if (!dialog.merge.Checked)
                    return null;
                return new Result { Differentia = dialog.differentia.Text.Trim(), MergeProfiles = dialog.profiles.CheckedItems.Cast<Profile>().ToList() };
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (merge.Checked && (profiles.CheckedItems.Count == 0 || differentia.Text.Trim().Length == 0))
            {
                ErrorDialog.ShowDialog(this, "Merge Incomplete", "Check the profiles to merge and name the custom field that will tell their tasks apart.");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Font = new Font("Tahoma", 8.25F);
            Text = "Task Force Account Setup";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(400, 330);
            Controls.Add(new Label { Text = "This Task Force account has no data yet. You can pair this profile as it is, or merge several profiles into a new one for Task Force.", Location = new Point(12, 12), Size = new Size(376, 32) });
            asIs = new RadioButton { Text = "Pair the current profile as it is", Location = new Point(12, 50), AutoSize = true, Checked = true };
            merge = new RadioButton { Text = "Merge these profiles into a new profile:", Location = new Point(12, 74), AutoSize = true };
            profiles = new CheckedListBox { Location = new Point(30, 98), Size = new Size(358, 140), CheckOnClick = true };
            Controls.Add(new Label { Text = "Custom field naming each task's profile:", Location = new Point(30, 250), AutoSize = true });
            differentia = new TextBox { Text = "Profile", Location = new Point(30, 270), Width = 200 };
            merge.CheckedChanged += (s, e) => profiles.Enabled = differentia.Enabled = merge.Checked;
            profiles.Enabled = differentia.Enabled = false;
            ok = new Button { Text = "OK", Location = new Point(232, 298), Size = new Size(75, 25) };
            ok.Click += ok_Click;
            cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(313, 298), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { asIs, merge, profiles, differentia, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
