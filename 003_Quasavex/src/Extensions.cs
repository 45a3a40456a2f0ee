using System;
using System.Collections.Generic;
using System.Linq;

namespace Quasavex
{
    /// <summary>
    /// Sums and bounds of time entries, and look-ups by name, over the data model's lists.
    /// </summary>
    public static class Extensions
    {
        #region Time
        public static TimeSpan Sum(this IEnumerable<TimeSpan> timeSpans)
        {
            var sum = TimeSpan.Zero;
            foreach (var timeSpan in timeSpans) sum += timeSpan;
            return sum;
        }
        public static TimeSpan Sum(this IEnumerable<Time> times) => times.Select(t => t.Duration).Sum();
        /// <summary>
        /// Only the part of each entry inside [fromTime, toTime] counts (see Time.GetDuration).
        /// </summary>
        public static TimeSpan Sum(this IEnumerable<Time> times, DateTime fromTime, DateTime toTime) => times.Select(t => t.GetDuration(fromTime, toTime)).Sum();
        /// <summary>
        /// Null when there are no entries.
        /// </summary>
        public static DateTime? EarliestStartTime(this IEnumerable<Time> times) => times.Any() ? times.Min(t => t.StartTime) : (DateTime?)null;
        public static DateTime? LatestEndTime(this IEnumerable<Time> times) => times.Any() ? times.Max(t => t.EndTime) : (DateTime?)null;
        public static DateTime? EarliestStartTime(this IEnumerable<Task> tasks) => tasks.SelectMany(t => t.Time).EarliestStartTime();
        public static DateTime? LatestEndTime(this IEnumerable<Task> tasks) => tasks.SelectMany(t => t.Time).LatestEndTime();
        #endregion

        #region Collections
        /// <summary>
        /// True when both hold the same items, whatever their order.
        /// </summary>
        public static bool ContainsIdenticalSet<T>(this IEnumerable<T> items, IEnumerable<T> others)
        {
            var set = new HashSet<T>(items);
            return set.SetEquals(others);
        }
        /// <summary>
        /// The position of the item, or -1.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, T item)
        {
            var index = 0;
            foreach (var i in items)
            {
                if (EqualityComparer<T>.Default.Equals(i, item)) return index;
                index++;
            }
            return -1;
        }
        public static IEnumerable<T> GetOriginals<T>(this IEnumerable<RevisedOriginal<T>> items) => items.Select(i => i.Original);
        public static IEnumerable<T> GetRevisions<T>(this IEnumerable<RevisedOriginal<T>> items) => items.Select(i => i.Revised);
        #endregion

        #region Names
        /// <summary>
        /// An exact name wins; otherwise names match trimmed and case-insensitively. Throws
        /// ArgumentOutOfRangeException when nothing matches.
        /// </summary>
        static T GetByName<T>(IEnumerable<T> items, Func<T, string> getName, string name)
        {
            var found = items.FirstOrDefault(i => getName(i) == name);
            if (found == null && name != null)
                found = items.FirstOrDefault(i => getName(i) != null && getName(i).Trim().ToLower() == name.Trim().ToLower());
            if (found == null)
                throw new ArgumentOutOfRangeException("name", name, "Nothing could be found with the name: " + name);
            return found;
        }
        public static Profile GetByName(this IEnumerable<Profile> profiles, string name) => GetByName(profiles, p => p.Name, name);
        public static Rate GetByName(this IEnumerable<Rate> rates, string name) => GetByName(rates, r => r.Name, name);
        public static View GetByName(this IEnumerable<View> views, string name) => GetByName(views, v => v.Name, name);
        public static IEnumerable<string> GetNames(this IEnumerable<CustomField> customFields) => customFields.Select(cf => cf.Name);
        public static IEnumerable<string> GetNames(this IEnumerable<Rate> rates) => rates.Select(r => r.Name);
        public static IEnumerable<string> Trim(this IEnumerable<string> strings) => strings.Select(s => s.Trim());
        public static IEnumerable<string> ToLower(this IEnumerable<string> strings) => strings.Select(s => s.ToLower());
        #endregion

        #region Strings
        public static bool IsNullOrWhitespace(this string text) => text == null || text.Trim().Length == 0;
        /// <summary>
        /// Texts that differ only in surrounding white space or line endings, or that are both
        /// blank (null included), count as the same.
        /// </summary>
        public static bool EssentiallyEquivalent(string a, string b)
        {
            Func<string, string> normal = s => s == null ? "" : s.Replace("\r\n", "\n").Replace('\r', '\n').Trim();
            return normal(a) == normal(b);
        }
        /// <summary>
        /// Joins two parts of an address with exactly one "/": "https://host/" and "/API/x" give
        /// "https://host/API/x".
        /// </summary>
        public static string UnixCombinePath(this string path1, string path2) => path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        #endregion
    }
}
