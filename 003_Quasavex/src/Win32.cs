namespace Quasavex
{
    /// <summary>
    /// Windows message and hit-test codes used by window procedures.
    /// </summary>
    public static class Win32
    {
        public const int WM_NCHITTEST = 0x0084;
        public const int WM_HOTKEY = 0x0312;
        public const int HTCLIENT = 1;
        public const int HTCAPTION = 2;
    }
}
