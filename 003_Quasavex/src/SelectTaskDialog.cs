using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Chooses one task: a profile, then one of its tasks.
    /// Returns the task, or null when cancelled or when no task is chosen.
    /// </summary>
    public class SelectTaskDialog : Form
    {
        private Label profileLabel;
        private ComboBox profile;
        private ListBox tasks;
        private Button ok;
        private Button cancel;

        public SelectTaskDialog()
        {
            InitializeComponent();
        }

        public static Task ShowSelectDialog(IWin32Window owner)
        {
            return ShowSelectDialog(owner, null);
        }

        /// <summary>
        /// Opens on the given task's profile with that task selected; without one, on the active
        /// profile.
        /// </summary>
        public static Task ShowSelectDialog(IWin32Window owner, Task task)
        {
            using (var dialog = new SelectTaskDialog())
            {
                dialog.profile.Items.AddRange(Core.Config.Profiles.ToArray());
                dialog.profile.SelectedItem = (task != null ? task.GetProfile() : null) ?? Core.Config.GetActiveProfile();
                if (dialog.profile.SelectedIndex < 0 && dialog.profile.Items.Count > 0)
                    dialog.profile.SelectedIndex = 0;
                if (task != null)
                    dialog.tasks.SelectedItem = task;
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.tasks.SelectedItem as Task : null;
            }
        }

        private void RefreshTasks(object sender, EventArgs e)
        {
            var selected = tasks.SelectedItem;
            tasks.BeginUpdate();
            tasks.Items.Clear();
            if (profile.SelectedItem is Profile selectedProfile)
                tasks.Items.AddRange(selectedProfile.Tasks.OrderBy(t => t.Name).ToArray());
            tasks.EndUpdate();
            if (selected != null && tasks.Items.Contains(selected))
                tasks.SelectedItem = selected;
        }

        private void tasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            ok.Enabled = tasks.SelectedItem != null;
        }

        private void tasks_DoubleClick(object sender, EventArgs e)
        {
            if (tasks.SelectedItem != null)
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            profileLabel = new Label();
            profile = new ComboBox();
            tasks = new ListBox();
            ok = new Button();
            cancel = new Button();
            SuspendLayout();
            // profileLabel
            profileLabel.AutoSize = true;
            profileLabel.Location = new Point(9, 15);
            profileLabel.Text = "Profile:";
            // profile
            profile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            profile.DropDownStyle = ComboBoxStyle.DropDownList;
            profile.Location = new Point(60, 12);
            profile.Size = new Size(230, 21);
            profile.TabIndex = 0;
            profile.SelectedIndexChanged += new EventHandler(RefreshTasks);
            // tasks
            tasks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tasks.IntegralHeight = false;
            tasks.Location = new Point(12, 40);
            tasks.Size = new Size(278, 226);
            tasks.TabIndex = 2;
            tasks.SelectedIndexChanged += new EventHandler(tasks_SelectedIndexChanged);
            tasks.DoubleClick += new EventHandler(tasks_DoubleClick);
            // ok
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ok.DialogResult = DialogResult.OK;
            ok.Enabled = false;
            ok.Location = new Point(134, 274);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 3;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(215, 274);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 4;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // SelectTaskDialog
            AcceptButton = ok;
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(302, 309);
            Controls.AddRange(new Control[] { profileLabel, profile, tasks, ok, cancel });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(250, 250);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select a Task";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
