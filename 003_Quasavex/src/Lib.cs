using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Quasavex
{
    /// <summary>
    /// The program's folders and version, file storage of objects (XML and binary images), and
    /// small text, colour, screen and shell helpers.
    /// </summary>
    public static class Lib
    {
        #region Folders and version
        /// <summary>
        /// The user's data folder, which holds config.gsc2, its binary image and the backups.
        /// </summary>
        public static string ApplicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quasavex");
        /// <summary>
        /// The folder of the program itself, without a trailing separator.
        /// </summary>
        public static string ApplicationBinariesPath = Path.GetDirectoryName(typeof(Lib).Assembly.Location);
        public const int MajorVersion = 2;
        public const int MinorVersion = 2;
        /// <summary>
        /// Binary images are named by this number, and a configuration saved by this build skips
        /// the migrations up to it.
        /// </summary>
        public const int BuildNumber = 6033;
        public static CultureInfo Culture { get { return CultureInfo.CurrentCulture; } }
        #endregion

        #region Storage
        static readonly Dictionary<Type, XmlSerializer> Serializers = new Dictionary<Type, XmlSerializer>();
        static XmlSerializer GetSerializer(Type type)
        {
            lock (Serializers)
            {
                XmlSerializer serializer;
                if (!Serializers.TryGetValue(type, out serializer))
                    Serializers.Add(type, serializer = new XmlSerializer(type));
                return serializer;
            }
        }

        public static void SaveObject(string filename, object o) => SaveObject(filename, o, true);
        /// <summary>
        /// Writes the object as XML. Without standardNamespaces the root carries no xsi/xsd
        /// declarations, as in the update server's manifests.
        /// </summary>
        public static void SaveObject(string filename, object o, bool standardNamespaces)
        {
            using (var writer = XmlWriter.Create(filename, new XmlWriterSettings { Indent = true }))
            {
                if (standardNamespaces)
                    GetSerializer(o.GetType()).Serialize(writer, o);
                else
                {
                    var namespaces = new XmlSerializerNamespaces();
                    namespaces.Add("", "");
                    GetSerializer(o.GetType()).Serialize(writer, o, namespaces);
                }
            }
        }
        /// <summary>
        /// Reads an object from an XML file or from an http(s) address. A document that cannot be
        /// read into the type, such as a file cut short, throws StructuralException; a missing
        /// file or an unreachable address throws as usual.
        /// </summary>
        public static object LoadObject(string filename, Type type)
        {
            Stream stream = Regex.IsMatch(filename, "^https?://", RegexOptions.IgnoreCase) ? WebRequest.Create(filename).GetResponse().GetResponseStream() : File.OpenRead(filename);
            using (stream)
                try { return GetSerializer(type).Deserialize(stream); }
                catch (InvalidOperationException x) { throw new StructuralException("The file " + filename + " is structurally damaged: " + (x.InnerException ?? x).Message, x); }
                catch (XmlException x) { throw new StructuralException("The file " + filename + " is structurally damaged: " + x.Message, x); }
        }
        public static void SaveBinaryObject(string filename, object o)
        {
            using (var stream = File.Create(filename))
                new BinaryFormatter().Serialize(stream, o);
        }
        public static object LoadBinaryObject(string filename)
        {
            using (var stream = File.OpenRead(filename))
                return new BinaryFormatter().Deserialize(stream);
        }
        #endregion

        #region XML value texts
        public static string XmlSerializeDateTime(DateTime? value) => value.HasValue ? XmlConvert.ToString(value.Value, XmlDateTimeSerializationMode.RoundtripKind) : null;
        public static DateTime XmlDeserializeDateTime(string value) => XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
        public static string XmlSerializeLong(long? value) => value.HasValue ? XmlConvert.ToString(value.Value) : null;
        public static long? XmlDeserializeLong(string value) => string.IsNullOrEmpty(value) ? (long?)null : XmlConvert.ToInt64(value);
        public static string XmlSerializeTimeSpan(TimeSpan? value) => value.HasValue ? XmlConvert.ToString(value.Value) : null;
        public static TimeSpan? XmlDeserializeTimeSpan(string value) => string.IsNullOrEmpty(value) ? (TimeSpan?)null : XmlConvert.ToTimeSpan(value);
        #endregion

        #region Texts
        public static readonly Regex EmailRegex = new Regex(@"^\s*[\w.%+'-]+@[\w-]+(\.[\w-]+)+\s*$", RegexOptions.IgnoreCase);
        public static readonly Regex UrlRegex = new Regex(@"^\s*(https?|ftp|file)://\S+\s*$", RegexOptions.IgnoreCase);
        public static readonly Regex LineBreakRegex = new Regex(@"\r\n|\r|\n");
        public static readonly Regex WhitespaceRegex = new Regex(@"\s+");

        /// <summary>
        /// Hours, minutes and seconds, the hours not limited to a day: 26:05:09.
        /// </summary>
        public static string TimeSpanString(TimeSpan timeSpan)
        {
            var t = timeSpan.Duration();
            return string.Format("{0}{1}:{2:00}:{3:00}", timeSpan < TimeSpan.Zero ? "-" : "", (long)t.TotalHours, t.Minutes, t.Seconds);
        }
        /// <summary>
        /// Hours and minutes: 26:05.
        /// </summary>
        public static string TimeSpanStringSansSeconds(TimeSpan timeSpan)
        {
            var t = timeSpan.Duration();
            return string.Format("{0}{1}:{2:00}", timeSpan < TimeSpan.Zero ? "-" : "", (long)t.TotalHours, t.Minutes);
        }
        /// <summary>
        /// In words, from days down: "1 day, 2 hours and 5 minutes".
        /// </summary>
        public static string GetTimeSpanExpressionToDays(TimeSpan timeSpan) => GetTimeSpanExpression(timeSpan, true);
        /// <summary>
        /// In words, from hours down: "26 hours and 5 minutes".
        /// </summary>
        public static string GetTimeSpanExpressionToHours(TimeSpan timeSpan) => GetTimeSpanExpression(timeSpan, false);
        static string GetTimeSpanExpression(TimeSpan timeSpan, bool days)
        {
            var t = timeSpan.Duration();
            var parts = new List<string>();
            Action<long, string> add = (n, unit) => { if (n != 0) parts.Add(n.ToString("n0") + " " + unit + (n == 1 ? "" : "s")); };
            if (days) add(t.Days, "day");
            add(days ? t.Hours : (long)t.TotalHours, "hour");
            add(t.Minutes, "minute");
            add(t.Seconds, "second");
            return (timeSpan < TimeSpan.Zero ? "-" : "") + (parts.Count == 0 ? "0 minutes" : VerbalJoin(parts));
        }
        /// <summary>
        /// The culture's short date pattern without its year: "M/d/yyyy" gives "M/d".
        /// </summary>
        public static string GetShortDateAbbreviationPatternWithoutYear(DateTimeFormatInfo dateTimeFormat)
        {
            return Regex.Replace(dateTimeFormat.ShortDatePattern, @"^y+[^dM]*|[^dM]*y+", "").Trim();
        }
        /// <summary>
        /// "a", "a and b", "a, b, and c".
        /// </summary>
        public static string SerialComma(string[] items)
        {
            if (items.Length < 3) return string.Join(" and ", items);
            return string.Join(", ", items.Take(items.Length - 1).ToArray()) + ", and " + items[items.Length - 1];
        }
        /// <summary>
        /// "a", "a and b", "a, b and c".
        /// </summary>
        public static string VerbalJoin(List<string> items)
        {
            if (items.Count < 3) return string.Join(" and ", items.ToArray());
            return string.Join(", ", items.Take(items.Count - 1).ToArray()) + " and " + items[items.Count - 1];
        }
        #endregion

        #region Colours, icons and screens
        /// <summary>
        /// Mixes amount (0 to 1) of the tint into the colour.
        /// </summary>
        public static Color Tint(Color color, Color tint, double amount)
        {
            Func<byte, byte, int> mix = (c, t) => (int)Math.Round(c + (t - c) * amount);
            return Color.FromArgb(color.A, mix(color.R, tint.R), mix(color.G, tint.G), mix(color.B, tint.B));
        }
        /// <summary>
        /// An icon embedded in the program under Quasavex.{name}, for example "Graphics.Icon.ico".
        /// </summary>
        public static Icon GetResourceSmallIcon(string name) => GetResourceIcon(name, SystemInformation.SmallIconSize);
        public static Icon GetResourceLargeIcon(string name) => GetResourceIcon(name, SystemInformation.IconSize);
        static Icon GetResourceIcon(string name, Size size)
        {
            using (var stream = typeof(Lib).Assembly.GetManifestResourceStream(typeof(Lib), name))
                return new Icon(stream, size);
        }
        /// <summary>
        /// The screen under the mouse pointer.
        /// </summary>
        public static Screen ActiveScreen { get { return Screen.FromPoint(Cursor.Position); } }
        /// <summary>
        /// The screen holding most of the window, or the nearest one when it is off every screen.
        /// </summary>
        public static Screen GetClosestScreen(Control window) => Screen.FromRectangle(window.Bounds);
        /// <summary>
        /// Moves a window into the working area of its screen, as Windows does with a dialog
        /// centred on an owner at the screen's edge (the Stopwatch); Mono leaves it off screen.
        /// </summary>
        public static void KeepInWorkingArea(Form window)
        {
            var area = GetClosestScreen(window).WorkingArea;
            window.Location = new Point(Math.Max(area.Left, Math.Min(window.Left, area.Right - window.Width)), Math.Max(area.Top, Math.Min(window.Top, area.Bottom - window.Height)));
        }
        #endregion

        #region Windows and the shell
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);
        const int SW_SHOWNOACTIVATE = 4;
        const uint SWP_NOSIZE = 0x1, SWP_NOMOVE = 0x2, SWP_NOACTIVATE = 0x10;
        static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        static bool IsWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        /// <summary>
        /// Shows the window without taking the focus from the window the user works in. Outside
        /// Windows the toolkit shows it.
        /// </summary>
        public static void InactiveShow(Form window)
        {
            if (IsWindows) ShowWindow(window.Handle, SW_SHOWNOACTIVATE);
            else window.Visible = true;
        }
        /// <summary>
        /// Puts the window above all others without activating it.
        /// </summary>
        public static void InactiveTopmost(Form window)
        {
            if (IsWindows) SetWindowPos(window.Handle, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE);
            else if (!window.TopMost) window.TopMost = true;
        }
        public static bool IsTerminalSession() => SystemInformation.TerminalServerSession;
        public static bool IsAdministrator
        {
            get
            {
                try { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
                catch (NotImplementedException) { return false; }
            }
        }
        /// <summary>
        /// Opens a document, folder or address with the program the desktop has for it. Mono's shell
        /// open fails ("Cannot find the specified file") even with xdg-open there, so under Mono
        /// xdg-open is started directly.
        /// </summary>
        public static void ShellExecuteOpen(string target)
        {
            try { Process.Start(Type.GetType("Mono.Runtime") != null ? new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false } : new ProcessStartInfo(target) { UseShellExecute = true, Verb = "open" }); }
            catch (Win32Exception) { }
        }
        /// <summary>
        /// Opens a local file, asking first when its extension is one of
        /// Config.UnsafeFileExtensions.
        /// </summary>
        public static void OpenPotentiallyUnsafeLocalFile(IWin32Window owner, string path)
        {
            var extension = Path.GetExtension(path).ToLower();
            if (Core.Config != null && Core.Config.UnsafeFileExtensions.Any(e => e.Trim().ToLower() == extension)
                && !WarningDialog.ShowDialog(owner, "Open Potentially Unsafe File?", "The file \"" + path + "\" could run a program or change your computer. Only open it if you trust where it came from. Do you want to open it?", WarningDialog.WarningType.YesNo, true))
                return;
            ShellExecuteOpen(path);
        }
        #endregion

        #region Outside services
        /// <summary>
        /// The appSettings entry VendorServiceUrl of the program's .config (e.g.
        /// http://127.0.0.1:8124/), or null to use the fixed addresses as they are.
        /// </summary>
        public static string VendorServiceUrl = System.Configuration.ConfigurationManager.AppSettings["VendorServiceUrl"];
        /// <summary>
        /// A fixed outside address with its scheme, host and port replaced by VendorServiceUrl's
        /// when that is set; e.g. https://updates.example/Update/Grindstone2.xml becomes
        /// http://127.0.0.1:8124/Update/Grindstone2.xml.
        /// </summary>
        public static string VendorUrl(string url)
        {
            if (string.IsNullOrEmpty(VendorServiceUrl))
                return url;
            return new Uri(new Uri(VendorServiceUrl), new Uri(url).PathAndQuery).ToString();
        }
        #endregion
    }
}
