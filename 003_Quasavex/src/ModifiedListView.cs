using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// The list view of the Task List's two lists and of the task selector drop-down. It is a
    /// ListView drawn double-buffered, so the frequent refreshes of the timed task's row and the
    /// owner-drawn time list do not flicker, and its drag events carry the mouse buttons and
    /// modifier keys in KeyState (right drag, Ctrl to copy) where the platform leaves it 0, as
    /// Mono does.
    /// </summary>
    public class ModifiedListView : ListView
    {
        [DllImport("user32.dll")]
        static extern short GetAsyncKeyState(int vKey);

        static readonly int[][] KeyStates =
        {
            new[] { 0x01, (int)KeyState.MK_LBUTTON }, new[] { 0x02, (int)KeyState.MK_RBUTTON },
            new[] { 0x10, (int)KeyState.MK_SHIFT }, new[] { 0x11, (int)KeyState.MK_CONTROL },
            new[] { 0x04, (int)KeyState.MK_MBUTTON }, new[] { 0x12, (int)KeyState.MK_ALT }
        };

        public ModifiedListView()
        {
            DoubleBuffered = true;
        }

        protected override void OnDragEnter(DragEventArgs e) => WithKeyState(e, base.OnDragEnter);

        protected override void OnDragOver(DragEventArgs e) => WithKeyState(e, base.OnDragOver);

        protected override void OnDragDrop(DragEventArgs e) => WithKeyState(e, base.OnDragDrop);

        static void WithKeyState(DragEventArgs e, Action<DragEventArgs> raise)
        {
            if (e.KeyState != 0)
            {
                raise(e);
                return;
            }
            int keyState = 0;
            foreach (var key in KeyStates)
                if (GetAsyncKeyState(key[0]) < 0)
                    keyState |= key[1];
            var withKeyState = new DragEventArgs(e.Data, keyState, e.X, e.Y, e.AllowedEffect, e.Effect);
            raise(withKeyState);
            e.Effect = withKeyState.Effect;
        }
    }
}
