using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex.Wizards
{
    /// <summary>
    /// A window that walks through Pages one at a time: a header with the wizard's icon and title
    /// and the page's step and instructions, and Back, Next, Finish and Cancel. A wizard adds its
    /// pages and may override Back, Next and Finish to choose which page comes next.
    /// </summary>
    public class WizardBase : Form
    {
        /// <summary>
        /// The pages in the order the wizard addresses them by index.
        /// </summary>
        public readonly List<WizardPage> Pages = new List<WizardPage>();
        /// <summary>
        /// The index in Pages of the page shown, or -1 before SetPage.
        /// </summary>
        public int PageIndex { get; private set; } = -1;
        public string TitleText { get { return title.Text; } set { title.Text = Text = value; } }
        public Image WizardIcon { get { return icon.Image; } set { icon.Image = value; } }

        private PictureBox icon;
        private Label title, step, instructions;
        private Panel header, content, buttons;
        private Button back, next, finish, cancel;

        public WizardBase()
        {
            icon = new PictureBox { Location = new Point(8, 8), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
            title = new Label { AutoSize = true, Location = new Point(64, 6), Font = new Font("Tahoma", 12F, FontStyle.Bold) };
            step = new Label { AutoSize = true, Location = new Point(64, 30), Font = new Font("Tahoma", 8.25F, FontStyle.Bold) };
            instructions = new Label { AutoSize = true, Location = new Point(64, 46) };
            header = new Panel { Dock = DockStyle.Top, Height = 66, BackColor = SystemColors.Window };
            header.Controls.AddRange(new Control[] { icon, title, step, instructions });
            content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10) };
            back = new Button { Text = "< Back", Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            next = new Button { Text = "Next >", Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            finish = new Button { Text = "Finish", Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            cancel = new Button { Text = "Cancel", Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            buttons.Controls.AddRange(new Control[] { back, next, finish, cancel });
            buttons.Resize += delegate
            {
                int x = buttons.Width - 10;
                foreach (Button button in new[] { cancel, finish, next, back })
                    button.Location = new Point(x -= button.Width + 6, 9);
            };
            back.Click += delegate { Back(); };
            next.Click += delegate { if (Pages[PageIndex].ValidatePage()) Next(); };
            finish.Click += delegate { if (Pages[PageIndex].ValidatePage()) Finish(); };
            Controls.AddRange(new Control[] { content, header, buttons });
            CancelButton = cancel;
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Shows a new wizard of type T modally over owner.
        /// </summary>
        public static void ShowWizard<T>(IWin32Window owner) where T : WizardBase, new()
        {
            using (T wizard = new T())
                wizard.ShowDialog(owner);
        }

        /// <summary>
        /// Shows the page at index with its step and instructions. Back is available after the
        /// first page; Finish replaces Next on the last.
        /// </summary>
        public void SetPage(int index)
        {
            WizardPage page = Pages[index];
            content.Controls.Clear();
            page.Dock = DockStyle.Fill;
            content.Controls.Add(page);
            PageIndex = index;
            step.Text = page.StepText;
            instructions.Text = page.InstructionsText;
            back.Enabled = index > 0;
            next.Enabled = index < Pages.Count - 1;
            finish.Enabled = index == Pages.Count - 1;
            AcceptButton = finish.Enabled ? finish : next;
        }

        protected virtual void Back()
        {
            SetPage(PageIndex - 1);
        }

        protected virtual void Next()
        {
            SetPage(PageIndex + 1);
        }

        protected virtual void Finish()
        {
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// One page of a WizardBase.
    /// </summary>
    public class WizardPage : UserControl
    {
        public string StepText { get; set; }
        public string InstructionsText { get; set; }

        /// <summary>
        /// Whether the page's entries allow going on; a page that says no tells the user why.
        /// </summary>
        public virtual bool ValidatePage()
        {
            return true;
        }

        /// <summary>
        /// Tells the user what is missing on the page and gives false, for ValidatePage.
        /// </summary>
        protected bool Refuse(string title, string text)
        {
            InfoDialog.ShowDialog(this, title, text);
            return false;
        }
    }
}
