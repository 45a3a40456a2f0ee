using System.Windows.Forms;

namespace Quasavex.Wizards.CopyTasksPages
{
    /// <summary>
    /// A page that shows a read-only text, such as a summary.
    /// </summary>
    public class BlockOfText : WizardPage
    {
        private TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public BlockOfText()
        {
            Controls.Add(text);
        }

        public void SetText(string value)
        {
            text.Text = value;
        }
    }
}
