using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Chooses any number of profiles by ticking them.
    /// </summary>
    public class SelectProfilesDialog : Form
    {
        private Label prompt;
        private CheckedListBox profiles;
        private Button ok;
        private Button cancel;

        public SelectProfilesDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the ticked profiles (possibly none), or null when cancelled.
        /// </summary>
        public static Profile[] ShowSelectProfilesDialog(IWin32Window owner)
        {
            using (var dialog = new SelectProfilesDialog())
            {
                // The items are the Profile objects themselves, which is why CheckedItems can be
                // cast back.
                dialog.profiles.Items.AddRange(Core.Config.Profiles.ToArray());
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return null;
                // The ticked profiles come back in the order of Core.Config.Profiles.
                return dialog.profiles.CheckedItems.Cast<Profile>().ToArray();
            }
        }

        private void InitializeComponent()
        {
            prompt = new Label();
            profiles = new CheckedListBox();
            ok = new Button();
            cancel = new Button();
            SuspendLayout();
            // prompt
            prompt.AutoSize = true;
            prompt.Location = new Point(9, 9);
            prompt.Text = "Select the tasks of these profiles:";
            // profiles
            profiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            profiles.CheckOnClick = true;
            profiles.IntegralHeight = false;
            profiles.Location = new Point(12, 28);
            profiles.Size = new Size(258, 150);
            profiles.TabIndex = 0;
            // ok
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(114, 186);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 1;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(195, 186);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 2;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // SelectProfilesDialog
            AcceptButton = ok;
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(282, 221);
            Controls.AddRange(new Control[] { prompt, profiles, ok, cancel });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(220, 200);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Tasks by Profile";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
