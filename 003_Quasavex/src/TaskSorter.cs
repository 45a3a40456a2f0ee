using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Orders task list items (whose Tag is a Task) by the column named in Column, in the
    /// direction of the list view's Sorting. Times, estimates, charges and dates compare by value,
    /// empty dates and estimates first; other columns compare as numbers when both values are
    /// numbers and otherwise as text, ignoring case. Ties fall back to the task name, A to Z.
    /// </summary>
    public class TaskSorter : IComparer
    {
        public string Column;

        public int Compare(object x, object y)
        {
            var itemX = (ListViewItem)x;
            var itemY = (ListViewItem)y;
            int result = Compare((Task)itemX.Tag, (Task)itemY.Tag, Column);
            if (itemX.ListView != null && itemX.ListView.Sorting == SortOrder.Descending)
                result = -result;
            return result != 0 ? result : Compare((Task)itemX.Tag, (Task)itemY.Tag, "Name");
        }

        static int Compare(Task x, Task y, string column)
        {
            switch (column.Trim().ToLower())
            {
                case "time":
                    return x.Time.Sum(time => time.Duration.Ticks).CompareTo(y.Time.Sum(time => time.Duration.Ticks));
                case "estimate":
                    return Nullable.Compare(x.Estimate, y.Estimate);
                case "charge":
                    return x.GetCharge().CompareTo(y.GetCharge());
                case "complete":
                case "when completed":
                    return Nullable.Compare(x.Complete, y.Complete);
                case "due":
                case "when due":
                    return Nullable.Compare(x.Due, y.Due);
            }
            string valueX = x.GetDisplayValuesByNames(false, column)[0];
            string valueY = y.GetDisplayValuesByNames(false, column)[0];
            if (double.TryParse(valueX, NumberStyles.Any, CultureInfo.CurrentCulture, out double numberX) && double.TryParse(valueY, NumberStyles.Any, CultureInfo.CurrentCulture, out double numberY))
                return numberX.CompareTo(numberY);
            return string.Compare(valueX, valueY, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
