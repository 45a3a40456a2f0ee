/*
 * Loads a fixed set of images from a Graphics folder next to the application binaries and keeps
 * them in public static fields, so the rest of the program can share one decoded Bitmap per
 * picture. LoadFromDisk has to run before any field is read, because until then every field is
 * null. Each file path is written with backslashes and passes through the nested Image class,
 * which turns them into the running system's separator before decoding. Loading goes one image at
 * a time with no error handling, so one missing or unreadable file stops the whole load partway
 * through.
 */
namespace Quasavex
{
    using System.Drawing;

    /// <summary>
    /// Holds only static state and is never instantiated in the code shown. Every field is public
    /// and writable, so any caller can replace a cached image after loading.
    /// </summary>
    public class GraphicsCache
    {
        /// <summary>
        /// Each of the 93 fields below is null until LoadFromDisk assigns it. LoadFromDisk assigns
        /// each one exactly once per call.
        /// </summary>
        public static Bitmap About;
        public static Bitmap AlwaysOnTop;
        public static Bitmap Autopilot;
        public static Bitmap Autopilot500;
        public static Bitmap Autopilot500D;
        public static Bitmap BlankSmallTaskImage;
        public static Bitmap Blog;
        public static Bitmap Breakdown;
        public static Bitmap Briefcase16;
        public static Bitmap Briefcase64;
        public static Bitmap ClearSearch;
        public static Bitmap Close;
        public static Bitmap Close16;
        public static Bitmap ColorPicker;
        public static Bitmap Columns;
        public static Bitmap ConfigureProfile;
        public static Bitmap CreateProfile;
        public static Bitmap CreateTask;
        public static Bitmap CreateTime;
        public static Bitmap CustomFields;
        public static Bitmap CustomFields16;
        public static Bitmap DeleteProfile;
        public static Bitmap DeleteTasks;
        public static Bitmap DeleteTime;
        public static Bitmap DeleteView;
        public static Bitmap EggTimer;
        /// <summary>
        /// Error48, Info48, Question48 and Warning48 are loaded from PNG files. The matching
        /// ...Back fields are loaded from GIF files, so the two kinds in each pair may differ in
        /// format and transparency.
        /// </summary>
        public static Bitmap Error48;
        public static Bitmap ErrorBack;
        public static Bitmap Exit;
        public static Bitmap Exit16;
        public static Bitmap ExportXML;
        public static Bitmap Film16;
        public static Bitmap Forum16;
        public static Bitmap GrindstoneOlympics;
        public static Bitmap GroupTasks;
        public static Bitmap Help;
        public static Bitmap Help16;
        /// <summary>
        /// Loaded from "Icon 256.png", with a space that the field name drops. Field names and file
        /// names do not always match, so find a field's file through its assignment in
        /// LoadFromDisk, not by its name.
        /// </summary>
        public static Bitmap Icon256;
        public static Bitmap Info48;
        public static Bitmap InfoBack;
        public static Bitmap Invoice;
        public static Bitmap LaunchURL;
        public static Bitmap LaunchURL16;
        public static Bitmap Magnify;
        public static Bitmap ModifyTasks;
        public static Bitmap ModifyTime;
        public static Bitmap Move;
        public static Bitmap Move16;
        public static Bitmap NotificationTitle;
        public static Bitmap Options;
        public static Bitmap Options16;
        public static Bitmap Paste;
        public static Bitmap Paste16;
        public static Bitmap PhotoCopier;
        public static Bitmap PhotoCopier16;
        public static Bitmap Presentation16;
        /// <summary>
        /// Declared here in alphabetical order, but assigned out of that order in LoadFromDisk,
        /// after RecentlyTimedTasks256. The order does not matter because no assignment reads
        /// another field.
        /// </summary>
        public static Bitmap Process48;
        public static Bitmap Question48;
        public static Bitmap QuestionBack;
        public static Bitmap Rate;
        public static Bitmap RecentlyTimedTasks16;
        public static Bitmap RecentlyTimedTasks256;
        public static Bitmap SaveView;
        public static Bitmap SearchHelp16;
        public static Bitmap SendEmail;
        public static Bitmap SendEmail16;
        public static Bitmap ShowTime;
        public static Bitmap SortAscending;
        public static Bitmap SortAscendingExtended;
        public static Bitmap SortDescending;
        public static Bitmap SortDescendingExtended;
        public static Bitmap StartTiming;
        public static Bitmap StartTiming500;
        public static Bitmap StartTiming500D;
        public static Bitmap StartTimingAndHide;
        public static Bitmap StopTiming;
        public static Bitmap StopTiming500;
        public static Bitmap Stopwatch;
        public static Bitmap Summary16;
        public static Bitmap Support;
        public static Bitmap Task;
        public static Bitmap TaskFocus;
        public static Bitmap TaskForceLogo;
        public static Bitmap TellAFriend;
        public static Bitmap TellAFriend16;
        public static Bitmap Time;
        public static Bitmap Timesheet;
        public static Bitmap TimeTasks;
        public static Bitmap TimeToday;
        public static Bitmap TwitterLogo;
        public static Bitmap Update16;
        public static Bitmap Warning48;
        public static Bitmap WarningBack;

        /// <summary>
        /// Image.FromFile as LoadFromDisk calls it, with the path's backslashes turned into this
        /// system's separator: under Mono the image decoder opens the path as given.
        /// </summary>
        private static class Image
        {
            /// <summary>
            /// Because this nested class is named Image, the unqualified Image.FromFile calls
            /// inside GraphicsCache bind here and not to System.Drawing.Image. Only the path string
            /// changes. For example, with a base path of /opt/app, "/opt/app\Graphics\Close.png"
            /// becomes "/opt/app/Graphics/Close.png". On Windows the separator is already a
            /// backslash, so the path passes through unchanged. Backslashes inside
            /// Lib.ApplicationBinariesPath itself are converted too. As with
            /// System.Drawing.Image.FromFile, a missing file throws FileNotFoundException, and the
            /// file stays open for as long as the returned image is alive.
            /// </summary>
            public static System.Drawing.Image FromFile(string filename) => System.Drawing.Image.FromFile(filename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Must run before any code reads a field of this class. It depends on
        /// Lib.ApplicationBinariesPath already pointing at the folder that holds the Graphics
        /// subfolder. Every path is built as that base plus a literal "\Graphics\..." suffix, so
        /// the base is expected without a trailing separator. Calling it again creates new Bitmap
        /// objects for all fields.
        /// </summary>
        public static void LoadFromDisk()
        {
            // This is the only JPEG. The others are PNG, apart from four GIFs. Each result of
            // FromFile is cast to Bitmap, which works for raster formats such as these. A metafile
            // would come back as a Metafile and the cast would throw InvalidCastException.
            About = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\About.jpg");
            AlwaysOnTop = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\AlwaysOnTop.png");
            Autopilot = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Autopilot.png");
            // File names can contain spaces and must match the name on disk exactly, including
            // case, on a case-sensitive file system. If they don't, FromFile throws and every
            // later assignment in this method is skipped.
            Autopilot500 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Autopilot 500.png");
            Autopilot500D = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Autopilot 500D.png");
            BlankSmallTaskImage = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Blank Small Task Image.png");
            Blog = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Blog.png");
            Breakdown = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Breakdown.png");
            Briefcase16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Briefcase16.png");
            Briefcase64 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Briefcase64.png");
            ClearSearch = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Clear Search.png");
            Close = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Close.png");
            Close16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Close16.png");
            ColorPicker = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Color Picker.png");
            Columns = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Columns.png");
            ConfigureProfile = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Configure Profile.png");
            CreateProfile = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Create Profile.png");
            CreateTask = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Create Task.png");
            CreateTime = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Create Time.png");
            CustomFields = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\CustomFields.png");
            CustomFields16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\CustomFields16.png");
            DeleteProfile = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Delete Profile.png");
            DeleteTasks = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Delete Tasks.png");
            DeleteTime = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Delete Time.png");
            DeleteView = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Delete View.png");
            EggTimer = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Egg Timer.png");
            // If a file exists but cannot be decoded, System.Drawing.Image.FromFile throws
            // OutOfMemoryException and not a format error. That exception likewise leaves the
            // fields below null on a first call.
            Error48 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Error48.png");
            // The first of four GIF backgrounds. Together with the JPEG above, these are the only
            // files loaded from a format other than PNG.
            ErrorBack = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\ErrorBack.gif");
            // Assigned before Exit even though it is declared after it. Assignments run top to
            // bottom in this listed order, which decides which fields are already set if a load
            // fails partway.
            ExportXML = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\ExportXML.png");
            Exit = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Exit.png");
            Exit16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Exit16.png");
            Film16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Film16.png");
            Forum16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Forum16.png");
            GrindstoneOlympics = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\GrindstoneOlympics.png");
            GroupTasks = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Group Tasks.png");
            Help = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Help.png");
            Help16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Help16.png");
            Icon256 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Icon 256.png");
            Invoice = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Invoice.png");
            // Invoice is assigned just above Info48 and InfoBack, the reverse of their declared
            // order. This shows again that the two lists must be checked field by field and not by
            // position.
            Info48 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Info48.png");
            InfoBack = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\InfoBack.gif");
            LaunchURL = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\LaunchURL.png");
            LaunchURL16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\LaunchURL16.png");
            Magnify = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Magnify.png");
            ModifyTasks = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Modify Tasks.png");
            ModifyTime = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Modify Time.png");
            Move = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Move.png");
            Move16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Move16.png");
            NotificationTitle = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\NotificationTitle.png");
            Options = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Options.png");
            Options16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Options16.png");
            Paste = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Paste.png");
            Paste16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Paste16.png");
            PhotoCopier = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\PhotoCopier.png");
            PhotoCopier16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\PhotoCopier16.png");
            Presentation16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Presentation16.png");
            Question48 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Question48.png");
            QuestionBack = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\QuestionBack.gif");
            Rate = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Rate.png");
            // The files with 16 and 256 in their names are distinct files, each loaded on its own.
            // Nothing in this method scales one image from another.
            RecentlyTimedTasks16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\RecentlyTimedTasks16.png");
            RecentlyTimedTasks256 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\RecentlyTimedTasks256.png");
            Process48 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Process48.png");
            SaveView = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Save View.png");
            SearchHelp16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\SearchHelp16.png");
            SendEmail = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\SendEmail.png");
            SendEmail16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\SendEmail16.png");
            ShowTime = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Show Time.png");
            SortAscending = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Sort Ascending.png");
            SortAscendingExtended = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Sort Ascending Extended.png");
            SortDescending = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Sort Descending.png");
            SortDescendingExtended = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Sort Descending Extended.png");
            StartTiming = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Start Timing.png");
            // The plain, 500 and 500D files are separate images loaded separately. A caller that
            // shows one must read the specific field and cannot derive it from the others.
            StartTiming500 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Start Timing 500.png");
            StartTiming500D = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Start Timing 500D.png");
            StartTimingAndHide = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Start Timing and Hide.png");
            StopTiming = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Stop Timing.png");
            StopTiming500 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Stop Timing 500.png");
            Stopwatch = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Stopwatch.png");
            Summary16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Summary16.png");
            Support = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Support.png");
            Task = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Task.png");
            TaskFocus = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\TaskFocus.png");
            // The file name has spaces ("Task Force Logo.png") where the field name has none, like
            // most of the multi-word images here.
            TaskForceLogo = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Task Force Logo.png");
            TellAFriend = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\TellAFriend.png");
            TellAFriend16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\TellAFriend16.png");
            Time = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Time.png");
            Timesheet = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Timesheet.png");
            TimeTasks = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Time Tasks.png");
            TimeToday = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Time Today.png");
            TwitterLogo = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\TwitterLogo.png");
            Update16 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Update16.png");
            Warning48 = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\Warning48.png");
            // The last assignment. Once it completes, all 93 fields hold a Bitmap. If any earlier
            // load threw, this field and every one after the failing file keep their previous
            // value, which is null on a first call.
            WarningBack = (Bitmap)Image.FromFile(Lib.ApplicationBinariesPath + @"\Graphics\WarningBack.gif");
        }
    }
}
