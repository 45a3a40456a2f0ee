using System;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Mono's Windows Forms draws nothing in a number box whose text is right-aligned, so under
    /// Mono the number boxes of a window are left-aligned when it loads.
    /// </summary>
    public static class MonoNumberBoxes
    {
        public static void LeftAlign(Control parent)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            foreach (Control control in parent.Controls)
            {
                if (control is NumericUpDown number)
                    number.TextAlign = HorizontalAlignment.Left;
                LeftAlign(control);
            }
        }
    }
}
