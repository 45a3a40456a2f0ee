using System.Linq;
using System.Web;
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Globalization;

namespace Quasavex
{
    /// <summary>
    /// Static helpers that turn records into export text. Public readable properties or table
    /// columns become fields, and one record becomes one row or element.
    /// </summary>
    public class Transformation
    {

        /// <summary>
        /// Transforms a collection into a comma-delimited string.
        /// </summary>
        /// <param name="enumeration">Collection to transform.</param>
        /// <returns>Delimited string of values.</returns>
        public static string GenerateCSV<T>(IEnumerable<T> enumeration)
        {
            // Holds formatted string.
            StringBuilder result = new StringBuilder();
            // Holds individual values to be joined later.
            List<String> values = new List<string>();

            // Create a list of properties that can be read from the supplied data type.
            PropertyInfo[] properties = typeof(T).GetProperties();
            // The same properties array drives the header and every row, so columns always line up
            // even though GetProperties() promises no particular order.
            foreach (PropertyInfo property in properties)
            {
                // Wrap values in double quotes to make fault tolerant. Escape double quotes by swapping in two double quotes.
                values.Add("\"" + property.Name.Replace("\"", "\"\"") + "\"");
            }
            // Join items for header row.
            result.Append(String.Join(",", values.ToArray()));

            // Declared outside the loops and reset to null before each read, so a failed read
            // cannot leave a stale value behind.
            object value;

            // Cycle through all supplied items.
            foreach (T item in enumeration)
            {
                // Clear "previous" item values.
                values.Clear();

                // Cycle through all properties of type.
                foreach (PropertyInfo property in properties)
                {
                    // Try to get value.
                    value = null;
                    try
                    {
                        // Indexed properties need index arguments, so passing null makes GetValue
                        // throw; those columns and any getter that throws land in the catch below.
                        value = property.GetValue(item, null);
                        // If there isn't a property value, show as an empty string.
                        if (value != null)
                        {
                            // If there is a value, take the resulting string and ensure that it is enclosed in double quotes and escape any double quotes
                            // that are contained in the property value by doubling them.
                            values.Add("\"" + value.ToString().Replace("\"", "\"\"") + "\"");
                        }
                        else
                        {
                            // A null value is written unquoted, so it stays distinct from an empty
                            // string, which is written as "".
                            values.Add(string.Empty);
                        }
                    }
                    catch
                    {
                        // Represents that the property can't be read. This is represented by an
                        // empty string unenclosed by double quotes.
                        values.Add(string.Empty);
                    }
                }

                // Each row is prefixed with a line break, so there is no trailing newline and an
                // empty enumeration yields the header row alone. This overload separates rows with
                // "\n" while the DataTable overload uses "\r\n".
                result.Append("\n" + String.Join(",", values.ToArray()));
            }

            return result.ToString();
        }

        /// <summary>
        /// Creates a comma-delimited string from a DataTable object.
        /// </summary>
        /// <param name="table">Table to transform into comma-delimited string.</param>
        /// <returns>Table data as comma-delimited string.</returns>
        public static string GenerateCSV(DataTable table)
        {
            // Holds output.
            StringBuilder result = new StringBuilder();
            // The same list is reused, first for the header names and then cleared for each row.
            List<String> values = new List<string>();

            // Move through all columns and add to first row of 
            // the resulting data.
            foreach (DataColumn column in table.Columns)
            {
                // Add column name to output. We use the same
                // format for each output item to make sure they are
                // enclosed in double quotes with any contained
                // double quotes escaped by doubling them.
                values.Add("\"" + column.ColumnName.Replace("\"", "\"\"") + "\"");
            }

            // Append values for header row.
            result.Append(String.Join(",", values.ToArray()));

            // Holds value of item in column.
            object item;

            // Move through all rows in table and concatentate
            // all columns in each row.
            foreach (DataRow zrow in table.Rows)
            {
                // Cleared per row so values from the previous row are not joined again.
                values.Clear();

                // Cycle through all the columns in the table.
                foreach (DataColumn column in table.Columns)
                {
                    // Get value of item.
                    item = zrow[column];

                    // A DataRow never holds null for a missing value; it holds DBNull.Value, whose
                    // ToString() is empty, so such cells fall to the quoted branch and come out as
                    // "" rather than as a bare empty field.
                    if (item == null)
                    {
                        values.Add("");
                    }
                    else if (item is Byte || item is Int16 || item is UInt16 || item is Int32 || item is UInt32 ||
                        item is Int64 || item is UInt64 || item is Single || item is Double)
                    {
                        // Numerical results should not be encased in double quotes since they
                        // will be treated as strings when you do numeric operators on them.
                        values.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // All other types need to be wrapped in double quotes and escaped.
                        values.Add("\"" + item.ToString().Replace("\"", "\"\"") + "\"");
                    }
                }
                // Rows are separated with "\r\n" and prefixed rather than suffixed, so an empty
                // table produces only the header row.
                result.Append("\r\n" + String.Join(",", values.ToArray()));
            }

            return result.ToString();
        }

        /// <summary>
        /// Transforms a collection to a SQL-like set of XML elements.
        /// </summary>
        /// <param name="rootName">Root element name to encase result.</param>
        /// <param name="objectName">Name of individual items in collection.</param>
        /// <param name="enumeration">values to transform into results.</param>
        /// <returns>New XML element named containing results of operation.</returns>
        /// <remarks>
        ///   LIMITATIONS:
        ///     1.) if the item does not have a public getter that can be used in
        ///         the property it is skipped.
        ///     2.) Booleans become 1 and 0 instead of "True" and "False".
        ///     3.) There is no formatting exception that occurs when a
        ///         property cannot be read.
        ///     4.) No consideration for empty row sets.
        /// </remarks>
        public static string GenerateSQLXML<T>(string rootName, string objectName, IEnumerable<T> enumeration)
        {
            StringBuilder result = new StringBuilder();
            // Holds individual values to be joined later.
            List<String> values = new List<string>();
            object objValue;
            string strValue;

            // Create a list of properties that can be read from the supplied data type.
            PropertyInfo[] properties = typeof(T).GetProperties();

            // Start root element.
            result.Append("<" + rootName + ">");

            // With an empty enumeration the output is just the opening and closing root tags, for
            // example "<rows></rows>" when rootName is "rows".
            foreach (T item in enumeration)
            {
                // Cleared per item so each element holds only its own fields.
                values.Clear();

                // cycle through all properties of type.
                foreach (PropertyInfo property in properties)
                {
                    // Try to get value.
                    objValue = null;
                    // Reset per property, so a null value produces an empty element instead of
                    // repeating the previous property's text.
                    strValue = String.Empty;
                    try
                    {
                        // Any exception from the getter, including the one thrown for an indexed
                        // property, is caught below and becomes an empty element, so one bad
                        // property never aborts the whole export.
                        objValue = property.GetValue(item, null);

                        // The test is on the declared type, so a bool? property does not match and
                        // is written through the general branch as "True" or "False".
                        if (property.PropertyType == typeof(Boolean))
                        {
                            // Specialty conversion of boolean types to 0/1.
                            strValue = ((Boolean)objValue) ? "1" : "0";
                        }
                        else if (objValue != null)
                        {
                            // If there is a value, HTML-encode the resulting string.
                            // We check the value of 'objValue' here because if it equals null, then there is no property value and we want to
                            // encase it as such.
                            strValue = HttpUtility.HtmlEncode(objValue.ToString());
                        }

                        // Mark values in XML row element.
                        values.Add("<" + property.Name + ">" + strValue + "</" + property.Name + ">");
                    }
                    catch
                    {
                        // Represents that the property can't be read. This is represented by an
                        // empty element.
                        values.Add("<" + property.Name + "></" + property.Name + ">");
                    }
                }

                // Wrap the item's values in its own element.
                result.Append("<" + objectName + ">" + String.Join("", values.ToArray()) + "</" + objectName + ">");
            }

            // Terminate root element.
            result.Append("</" + rootName + ">");

            return result.ToString();
        }
    }
}
