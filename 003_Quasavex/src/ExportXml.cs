using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Which tasks Export XML writes: the selected ones or all tasks of the active profile.
    /// </summary>
    public enum ExportXmlTaskRange
    {
        Selection,
        Profile
    }

    /// <summary>
    /// Which time Export XML writes: the dates shown in the time pane, or all time of the
    /// exported tasks.
    /// </summary>
    public enum ExportXmlTimeRange
    {
        TimePane,
        MaximumApplicable
    }

    /// <summary>
    /// Asks which tasks and which time Export XML writes. ShowOptionsDialog returns the closed
    /// dialog with the choices, or null when cancelled.
    /// </summary>
    public class ExportXml : Form
    {
        RadioButton selectedTasks, profileTasks, timePane, allTime;

        public ExportXmlTaskRange TaskRange { get; private set; }
        public ExportXmlTimeRange TimeRange { get; private set; }

        public ExportXml()
        {
            Text = "Export XML";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 200);
            var tasks = new GroupBox { Text = "Tasks", Location = new Point(9, 6), Size = new Size(312, 68) };
            tasks.Controls.Add(selectedTasks = new RadioButton { Text = "Selected tasks", Location = new Point(12, 18), AutoSize = true, Checked = true });
            tasks.Controls.Add(profileTasks = new RadioButton { Text = "All tasks in the profile", Location = new Point(12, 40), AutoSize = true });
            var time = new GroupBox { Text = "Time", Location = new Point(9, 80), Size = new Size(312, 68) };
            time.Controls.Add(timePane = new RadioButton { Text = "Dates shown in the time pane", Location = new Point(12, 18), AutoSize = true, Checked = true });
            time.Controls.Add(allTime = new RadioButton { Text = "All time of the exported tasks", Location = new Point(12, 40), AutoSize = true });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(165, 162), Size = new Size(75, 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(246, 162), Size = new Size(75, 26) };
            Controls.AddRange(new Control[] { tasks, time, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public static ExportXml ShowOptionsDialog(IWin32Window owner)
        {
            using (var dialog = new ExportXml())
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return null;
                dialog.TaskRange = dialog.profileTasks.Checked ? ExportXmlTaskRange.Profile : ExportXmlTaskRange.Selection;
                dialog.TimeRange = dialog.allTime.Checked ? ExportXmlTimeRange.MaximumApplicable : ExportXmlTimeRange.TimePane;
                return dialog;
            }
        }
    }
}
