namespace Quasavex
{
    /// <summary>
    /// A time entry together with the task that holds it, as kept in the time list's items.
    /// </summary>
    public class TaskTimePair
    {
        public Task Task;
        public Time Time;
    }
}
