/*
 * Asks where the travel installation is and returns the answer as a string. The user either
 * searches the removable drives or names a folder in a combo box that lists the configured known
 * locations. Typing, picking a listed location or browsing into the combo box switches the choice
 * to the folder option. ShowSelectDialog maps the outcome to null for cancel, "" for a search, or
 * the trimmed folder text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Asks where the travel installation to transfer data to or from is: found by a search of the
    /// removable drives, or in a folder the user names (the known locations are offered).
    /// </summary>
    public class TravelInstallationLocationDialog : Form
    {
        RadioButton search, folder;
        ComboBox location;

        public TravelInstallationLocationDialog()
        {
            Text = "Travel Installation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 130);
            search = new RadioButton { Text = "Search my removable drives for the travel installation", Location = new Point(12, 12), AutoSize = true, Checked = true };
            folder = new RadioButton { Text = "The travel installation is in this folder:", Location = new Point(12, 36), AutoSize = true };
            location = new ComboBox { Location = new Point(30, 60), Size = new Size(297, 21) };
            // Reads Core.Config at construction, so the configuration must already be loaded.
            location.Items.AddRange(Core.Config.TravelInstallationKnownLocations.ToArray());
            // Any change to the text selects the folder option, including a pick from the list or
            // a browse result.
            location.TextChanged += (sender, e) => folder.Checked = true;
            var browse = new Button { Text = "Browse...", Location = new Point(333, 59), Size = new Size(75, 23) };
            browse.Click += (sender, e) =>
            {
                using (var browser = new FolderBrowserDialog { Description = "Select the folder of the travel installation." })
                    if (browser.ShowDialog(this) == DialogResult.OK)
                        location.Text = browser.SelectedPath;
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 96), Size = new Size(75, 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 96), Size = new Size(75, 26) };
            Controls.AddRange(new Control[] { search, folder, location, browse, ok, cancel });
            // Enter and Esc press OK and Cancel, and their DialogResult values close the modal
            // form.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Returns the chosen folder, "" to search the removable drives, or null when cancelled.
        /// </summary>
        public static string ShowSelectDialog(IWin32Window owner)
        {
            using (var dialog = new TravelInstallationLocationDialog())
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return null;
                // A folder choice with blank text, for example "  ", trims to "" and so reads the
                // same as a search.
                return dialog.folder.Checked ? dialog.location.Text.Trim() : "";
            }
        }
    }
}
