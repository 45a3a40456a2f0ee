using System;
using System.Collections;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Orders time list items (whose Tag is a TaskTimePair) by the column named in Column, "Task",
    /// "Start", "End" or "Length", in the direction of the list view's Sorting. Ties fall back to
    /// the start time.
    /// </summary>
    public class TimeSorter : IComparer
    {
        public string Column;

        public int Compare(object x, object y)
        {
            var itemX = (ListViewItem)x;
            var itemY = (ListViewItem)y;
            var pairX = (TaskTimePair)itemX.Tag;
            var pairY = (TaskTimePair)itemY.Tag;
            int result;
            switch (Column.Trim().ToLower())
            {
                case "task": result = string.Compare(pairX.Task.Name, pairY.Task.Name, StringComparison.CurrentCultureIgnoreCase); break;
                case "end": result = pairX.Time.EndTime.CompareTo(pairY.Time.EndTime); break;
                case "length": result = pairX.Time.Duration.CompareTo(pairY.Time.Duration); break;
                default: result = 0; break;
            }
            if (result == 0)
                result = pairX.Time.StartTime.CompareTo(pairY.Time.StartTime);
            return itemX.ListView != null && itemX.ListView.Sorting == SortOrder.Descending ? -result : result;
        }
    }
}
