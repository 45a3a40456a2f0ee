/*
 * Builds a fixed-size About box showing the about picture and a version line made from the product
 * name and Lib's major, minor and build numbers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Shows the program's picture and version.
    /// </summary>
    public class AboutDialog : Form
    {
        private PictureBox picture;
        private Label version;
        private Button ok;

        public AboutDialog()
        {
            InitializeComponent();
            // When Core.ResourceDamage is set, no image is assigned and the picture box stays
            // blank.
            if (!Core.ResourceDamage)
                picture.Image = GraphicsCache.About;
            Text = "About " + Application.ProductName;
            version.Text = string.Format("{0} version {1}.{2} (build {3})", Application.ProductName, Lib.MajorVersion, Lib.MinorVersion, Lib.BuildNumber);
        }

        private void InitializeComponent()
        {
            picture = new PictureBox();
            version = new Label();
            ok = new Button();
            SuspendLayout();
            // picture
            picture.Location = new Point(12, 12);
            picture.Size = new Size(360, 160);
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.TabStop = false;
            // version
            version.Location = new Point(9, 181);
            version.Size = new Size(280, 23);
            version.TextAlign = ContentAlignment.MiddleLeft;
            // ok
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(297, 181);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 0;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // AboutDialog
            AcceptButton = ok;
            CancelButton = ok;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 216);
            Controls.AddRange(new Control[] { picture, version, ok });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
