using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quasavex
{
    public partial class OptionsDialog
    {
        protected override void OnLoad(EventArgs e)
        {
            MonoNumberBoxes.LeftAlign(this);
            base.OnLoad(e);
        }

        /// <summary>
        /// Windows keeps a dialog centred on its owner inside the working area; Mono does not, so
        /// opened from the Stopwatch at the top of the screen the dialog would start above it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            Lib.KeepInWorkingArea(this);
            base.OnShown(e);
        }
    }
}
