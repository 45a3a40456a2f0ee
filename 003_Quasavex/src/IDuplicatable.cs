namespace Quasavex
{
    /// <summary>
    /// An item that an editor can work on as a copy (see RevisedOriginal).
    /// </summary>
    public interface IDuplicatable<T>
    {
        T Duplicate();
    }
}
