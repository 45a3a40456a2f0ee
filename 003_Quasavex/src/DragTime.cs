using System;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// The drag payload of time entries dragged from the time list onto a task: the dragged rows,
    /// whose Tags are TaskTimePairs.
    /// </summary>
    public class DragTime
    {
        public ListViewItem[] ListViewItems;
    }

    /// <summary>
    /// The bits of DragEventArgs.KeyState: the mouse buttons and modifier keys held during a drag.
    /// </summary>
    [Flags]
    public enum KeyState
    {
        MK_LBUTTON = 1,
        MK_RBUTTON = 2,
        MK_SHIFT = 4,
        MK_CONTROL = 8,
        MK_MBUTTON = 16,
        MK_ALT = 32
    }
}
