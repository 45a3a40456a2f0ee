/*
 * Sets up a small fixed-size dialog, centred and kept above other windows, with a message, a text
 * box and an Activate button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex.Holidays
{
    /// <summary>
    /// The April Fools' Day prank: a pretend product activation prompt that cannot succeed.
    /// </summary>
    public class AprilFoolsDay : Form
    {
        public AprilFoolsDay()
        {
            Text = "Quasavex Activation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 130);
            TopMost = true;
            Button activate = new Button { Text = "Activate", DialogResult = DialogResult.OK, Location = new Point(270, 95) };
            Controls.Add(new Label { Text = "Quasavex must be activated to keep working. Enter your activation code:", Location = new Point(12, 12), Size = new Size(336, 32) });
            // The box is not kept in a field, so nothing here reads what is typed into it.
            Controls.Add(new TextBox { Location = new Point(12, 55), Width = 336 });
            Controls.Add(activate);
            // Enter triggers Activate, whose DialogResult closes the form with OK when it is shown
            // modally.
            AcceptButton = activate;
        }
    }
}
