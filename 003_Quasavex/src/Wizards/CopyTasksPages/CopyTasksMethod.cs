namespace Quasavex.Wizards.CopyTasksPages
{
    /// <summary>
    /// How the Copy Tasks wizard copies. The values are also the offsets of the step-3 pages
    /// from page 2, so they must stay 0, 1 and 2 in this order.
    /// </summary>
    public enum CopyTasksMethod
    {
        SelectedProfiles = 0,
        NewProfiles = 1,
        NewCustomValues = 2
    }
}
