namespace QuasavexIPC
{
    /// <summary>
    /// What a second start of the program may ask of the running instance over the IPC channel.
    /// </summary>
    public interface ICoreAccess
    {
        /// <summary>
        /// Brings up the Task List.
        /// </summary>
        void ShowTaskList();
        /// <summary>
        /// Asks the instance to exit (it saves first). Returns false when it refuses.
        /// </summary>
        bool Exit();
        /// <summary>
        /// Asks the instance to exit, first asking the user with the given message. Returns false
        /// when it refuses.
        /// </summary>
        bool Exit(string message);
    }
}
