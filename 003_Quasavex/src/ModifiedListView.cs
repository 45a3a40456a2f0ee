using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// The list view of the Task List's two lists and of the task selector drop-down. It is a
    /// plain ListView drawn double-buffered, so the frequent refreshes of the timed task's row and
    /// the owner-drawn time list do not flicker.
    /// </summary>
    public class ModifiedListView : ListView
    {
        public ModifiedListView()
        {
            DoubleBuffered = true;
        }
    }
}
