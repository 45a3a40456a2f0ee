using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex.Synchronization
{
    /// <summary>
    /// Chooses which local deletions of a paired profile are also sent to Task Force.
    /// </summary>
    public class TaskForceSyncOptions : Form
    {
        private CheckBox customFields;
        private CheckBox tasks;
        private CheckBox timeSegments;
        private Button ok;
        private Button cancel;

        public TaskForceSyncOptions()
        {
            InitializeComponent();
        }

        public static void Present(IWin32Window owner, Profile profile)
        {
            using (TaskForceSyncOptions dialog = new TaskForceSyncOptions())
            {
                dialog.customFields.Checked = profile.TaskForceRemoteDeleteCustomFields;
                dialog.tasks.Checked = profile.TaskForceRemoteDeleteTasks;
                dialog.timeSegments.Checked = profile.TaskForceRemoteDeleteTimeSegments;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return;
                profile.TaskForceRemoteDeleteCustomFields = dialog.customFields.Checked;
                profile.TaskForceRemoteDeleteTasks = dialog.tasks.Checked;
                profile.TaskForceRemoteDeleteTimeSegments = dialog.timeSegments.Checked;
            }
        }

        private void InitializeComponent()
        {
            Font = new Font("Tahoma", 8.25F);
            Text = "Task Force Sync Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 160);
            Controls.Add(new Label { Text = "When I delete one of these, delete it in Task Force too:", Location = new Point(12, 12), AutoSize = true });
            customFields = new CheckBox { Text = "Custom fields", Location = new Point(24, 38), AutoSize = true };
            tasks = new CheckBox { Text = "Tasks", Location = new Point(24, 62), AutoSize = true };
            timeSegments = new CheckBox { Text = "Time segments", Location = new Point(24, 86), AutoSize = true };
            ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 124), Size = new Size(75, 25) };
            cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 124), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { customFields, tasks, timeSegments, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
