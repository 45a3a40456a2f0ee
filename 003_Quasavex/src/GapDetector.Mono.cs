/*
 * Calls MonoNumberBoxes.LeftAlign on the form before base.OnLoad raises Load.
 */
using System;

namespace Quasavex
{
    public partial class GapDetector
    {
        protected override void OnLoad(EventArgs e)
        {
            MonoNumberBoxes.LeftAlign(this);
            base.OnLoad(e);
        }
    }
}
