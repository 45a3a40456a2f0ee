using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Sets up a travel installation: the program is copied into a folder on a removable drive,
    /// with a start script that runs it with -travel (so it keeps its data beside itself, see
    /// Core.RemovableExecution), and the data of this computer is transferred to it; the folder
    /// becomes a known travel location. The Task List finds it again first among the known
    /// locations, then by scanning the drives that DriveInfo reports as not Fixed. Mono on Linux
    /// lists as drives only the mounts whose source is a device path and takes the type from the
    /// file system (ext4 is Fixed, tmpfs is Ram), so a stick whose file system Mono counts as
    /// Fixed is found through the known locations or by naming its folder;
    /// stubs/removable-drive.sh mounts a stand-in drive that the scan finds.
    /// </summary>
    public class TravelSetup : Form
    {
        /// <summary>
        /// Starts the copy in its own folder. On Windows a program on a removable drive notices
        /// that by itself; elsewhere the -travel argument tells it.
        /// </summary>
        public const string StartScriptName = "Quasavex.sh";

        TextBox location;

        public TravelSetup()
        {
            Text = "Set Up a Travel Installation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 110);
            var prompt = new Label { Text = "Folder on the removable drive to install into:", Location = new Point(12, 12), AutoSize = true };
            location = new TextBox { Location = new Point(12, 36), Size = new Size(315, 21) };
            var browse = new Button { Text = "Browse...", Location = new Point(333, 35), Size = new Size(75, 23) };
            browse.Click += (sender, e) =>
            {
                using (var browser = new FolderBrowserDialog { Description = "Select a folder on the removable drive." })
                    if (browser.ShowDialog(this) == DialogResult.OK)
                        location.Text = browser.SelectedPath;
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 74), Size = new Size(75, 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 74), Size = new Size(75, 26) };
            Controls.AddRange(new Control[] { prompt, location, browse, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Asks for the folder, copies the program there and transfers this computer's data to it
        /// through the Task List (config.gsc2 beside the program, the folder a known location).
        /// </summary>
        public static void ShowSetupDialog(TaskList owner)
        {
            string folder;
            using (var dialog = new TravelSetup())
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK || dialog.location.Text.Trim() == "")
                    return;
                folder = Path.GetFullPath(dialog.location.Text.Trim());
            }
            try
            {
                CopyProgram(folder);
            }
            catch (Exception x)
            {
                ErrorDialog.ShowDialog(owner, "Travel Installation Failed", "\"" + x.Message.Trim() + "\"\r\nThe program could not be copied to " + folder + ".");
                return;
            }
            owner.TransferConfigurationToRemovableDrive(folder);
        }

        /// <summary>
        /// Copies every file of the program's folder, subfolders included, into the folder, and
        /// writes the start script.
        /// </summary>
        public static void CopyProgram(string folder)
        {
            var source = Path.GetFullPath(Lib.ApplicationBinariesPath);
            if ((folder + Path.DirectorySeparatorChar).StartsWith(source + Path.DirectorySeparatorChar))
                throw new IOException("The travel installation cannot be inside the program's own folder.");
            foreach (var directory in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(Path.Combine(folder, directory.Substring(source.Length + 1)));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                if (!file.EndsWith(".gsc2bin"))
                    File.Copy(file, Path.Combine(folder, file.Substring(source.Length + 1)), true);
            var script = Path.Combine(folder, StartScriptName);
            File.WriteAllText(script, "#!/bin/sh\n# Runs this travel installation on the data beside it.\ncd \"$(dirname \"$0\")\" && MONO_IOMAP=all exec mono " + Path.GetFileName(typeof(TravelSetup).Assembly.Location) + " -travel \"$@\"\n");
            if (Type.GetType("Mono.Runtime") != null)
                System.Diagnostics.Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
        }
    }
}
