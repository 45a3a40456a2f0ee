namespace Quasavex
{
    /// <summary>
    /// The classic timesheet: the extended timesheet's table of hours per task and day, rounded
    /// to hundredths, without the delineation and rounding choices. Core.ShowTimesheet opens it
    /// unless Config.TimesheetVersion is "ex".
    /// </summary>
    public class Timesheet : TimesheetEx
    {
        protected override bool Classic { get { return true; } }
    }
}
