namespace Quasavex
{
    /// <summary>
    /// A background service for holiday surprises. It is declared by Core but never created, so
    /// it does nothing.
    /// </summary>
    public class BackgroundHolidayMonitor : BackgroundOperation
    {
        public override void Trigger() { }
    }
}
