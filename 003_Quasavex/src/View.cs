/*
 * The public fields are XmlIgnore. XML goes through the *Xml wrapper properties, which name the
 * "view" attributes and the repeated "column" elements. The nullable sizes travel as strings
 * converted by Lib.XmlSerializeLong and Lib.XmlDeserializeLong, because XmlSerializer cannot write
 * a nullable int as an attribute. Duplicate gives a copy whose column list is its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Quasavex
{
    /// <summary>
    /// A named Task List layout of a profile: columns, grouping, sorting, search and the window's
    /// sizes when it was saved (see Profile.SaveView and Profile.SetView).
    /// </summary>
    [Serializable]
    [XmlType("view")]
    public class View : IDuplicatable<View>
    {
        [XmlIgnore]
        public List<Column> Columns = new List<Column>();
        [XmlIgnore]
        public string GroupColumn;
        [XmlIgnore]
        public string Name;
        [XmlIgnore]
        public string SearchTerm;
        [XmlIgnore]
        public bool ShowTime;
        /// <summary>
        /// A view read from XML without sortColumn or timeSortColumn keeps these defaults, "Name"
        /// and "Start", both ascending. XmlSerializer sets only the attributes that are present.
        /// </summary>
        [XmlIgnore]
        public string SortColumn = "Name";
        [XmlIgnore]
        public SortOrder SortOrder = SortOrder.Ascending;
        /// <summary>
        /// Null means no size was saved for this dimension.
        /// </summary>
        [XmlIgnore]
        public int? TaskListHeight;
        [XmlIgnore]
        public int? TaskListSplitterDistance;
        [XmlIgnore]
        public int? TaskListWidth;
        [XmlIgnore]
        public string TimeSortColumn = "Start";
        [XmlIgnore]
        public SortOrder TimeSortOrder = SortOrder.Ascending;

        [XmlElement("column")]
        public Column[] ColumnsXml
        {
            // The getter returns a new array, so changing it does not change Columns.
            get { return Columns.ToArray(); }
            // A null value leaves the current list in place, so this setter never makes Columns
            // null.
            set { if (value != null) Columns = new List<Column>(value); }
        }
        [XmlAttribute("groupColumn")]
        public string GroupColumnXml { get { return GroupColumn; } set { GroupColumn = value; } }
        [XmlAttribute("name")]
        public string NameXml { get { return Name; } set { Name = value; } }
        [XmlAttribute("searchTerm")]
        public string SearchTermXml { get { return SearchTerm; } set { SearchTerm = value; } }
        [XmlAttribute("showTime")]
        public bool ShowTimeXml { get { return ShowTime; } set { ShowTime = value; } }
        [XmlAttribute("sortColumn")]
        public string SortColumnXml { get { return SortColumn; } set { SortColumn = value; } }
        [XmlAttribute("sortOrder")]
        public SortOrder SortOrderXml { get { return SortOrder; } set { SortOrder = value; } }
        [XmlAttribute("taskListHeight")]
        public string TaskListHeightXml { get { return Lib.XmlSerializeLong(TaskListHeight); } set { TaskListHeight = (int?)Lib.XmlDeserializeLong(value); } }
        [XmlAttribute("taskListSplitterDistance")]
        public string TaskListSplitterDistanceXml { get { return Lib.XmlSerializeLong(TaskListSplitterDistance); } set { TaskListSplitterDistance = (int?)Lib.XmlDeserializeLong(value); } }
        [XmlAttribute("taskListWidth")]
        public string TaskListWidthXml { get { return Lib.XmlSerializeLong(TaskListWidth); } set { TaskListWidth = (int?)Lib.XmlDeserializeLong(value); } }
        [XmlAttribute("timeSortColumn")]
        public string TimeSortColumnXml { get { return TimeSortColumn; } set { TimeSortColumn = value; } }
        [XmlAttribute("timeSortOrder")]
        public SortOrder TimeSortOrderXml { get { return TimeSortOrder; } set { TimeSortOrder = value; } }

        /// <summary>
        /// The columns are cloned, so the copy's layout can change without touching this view.
        /// </summary>
        public View Duplicate()
        {
            // MemberwiseClone would share the Columns list, so the list is replaced with
            // duplicates of each column.
            var view = (View)MemberwiseClone();
            view.Columns = Columns.Select(c => c.Duplicate()).ToList();
            return view;
        }

        /// <summary>
        /// A view shows as its Name wherever it is turned into text, and as null when it has no
        /// name.
        /// </summary>
        public override string ToString() => Name;
    }
}
