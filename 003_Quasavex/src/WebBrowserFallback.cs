using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Copy and Print for the report windows when their WebBrowser has no engine behind it (its
    /// Document is null, as under Mono): Copy puts the page's tables on the clipboard as
    /// tab-separated text, and Print opens the page in the system's browser to be printed there.
    /// </summary>
    public static class WebBrowserFallback
    {
        /// <summary>
        /// One line per table row with any cell, cells separated by tabs, markup removed and
        /// entities decoded.
        /// </summary>
        public static string TableText(string html)
        {
            return string.Join("\r\n", Regex.Split(html, "</tr>", RegexOptions.IgnoreCase)
                .Select(row => string.Join("\t", Regex.Matches(row, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Cast<Match>()
                    .Select(m => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(m.Groups[1].Value, "<[^>]*>", " "), @"\s+", " ").Trim()))))
                .Where(line => line.Trim().Length > 0).ToArray());
        }

        public static void Copy(string html)
        {
            Clipboard.SetText(TableText(html) + "\r\n");
        }

        public static void Print(string html)
        {
            string path = Path.Combine(Path.GetTempPath(), "Quasavex Report " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".html");
            File.WriteAllText(path, html);
            Lib.ShellExecuteOpen(path);
        }
    }
}
