/*
 * Describes a display column by its name and width. These are serialized to XML through the
 * NameXml and WidthXml attribute properties, because the plain fields are ignored by the
 * serializer. Static helpers supply the default column set and the derived group names, and check
 * a name against the reserved names without regard to case or surrounding whitespace. Alignment is
 * worked out from the name each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Quasavex
{
    [Serializable]
    [XmlType("column")]
    public class Column : IDuplicatable<Column>
    {
        /// <summary>
        /// Names are compared after trimming and lowercasing, so entries must stay lowercase or
        /// they can never match.
        /// </summary>
        public static readonly string[] ReservedNames = new string[]
        {
            "charge",
            "complete",
            "computer",
            "due",
            "name",
            "notes",
            "process",
            "estimate",
            "time",
            "when completed",
            "when due",
            "window",
            "rate"
        };

        [XmlIgnore]
        public string Name;

        [XmlIgnore]
        public int Width;

        [XmlIgnore]
        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                // Name must not be null here, or Trim throws; " Time " becomes "time" and aligns
                // right.
                string name = Name.Trim().ToLower();

                if (name == "charge" ||
                    name == "complete" ||
                    name == "due" ||
                    name == "estimate" ||
                    name == "time")
                {
                    return HorizontalAlignment.Right;
                }

                return HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// The serializer reads and writes the name only through this property, since the field is
        /// XmlIgnore.
        /// </summary>
        [XmlAttribute("name")]
        public string NameXml
        {
            get { return Name; }
            set { Name = value; }
        }

        [XmlAttribute("width")]
        public int WidthXml
        {
            get { return Width; }
            set { Width = value; }
        }

        public Column Clone()
        {
            // This is a shallow copy, but the only fields are a string and an int, so the copy
            // shares nothing mutable.
            return (Column) MemberwiseClone();
        }

        public Column Duplicate()
        {
            return (Column) MemberwiseClone();
        }

        public static List<Column> GetDefaultColumns()
        {
            return new List<Column>
                            {
                                new Column {Name = "Name", Width=283},
                                new Column {Name = "Time", Width=100}
                            };
        }

        public static List<string> GetDerivedGroups()
        {
            return new List<string>
                            {
                                "when completed",
                                "when due"
                            };
        }

        public static bool IsNameReserved(string name)
        {
            // A null name counts as not reserved instead of throwing.
            if (name == null)
            {
                return false;
            }

            name = name.Trim().ToLower();

            return ReservedNames.Contains(name.Trim().ToLower());
        }
    }
}
