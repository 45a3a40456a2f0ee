using System;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Serves <see cref="QuasavexIPC.ICoreAccess"/> to other starts of the program over the IPC
    /// channel that Core registers. One object is made for each call.
    /// </summary>
    public class CoreAccess : MarshalByRefObject, QuasavexIPC.ICoreAccess
    {
        public void ShowTaskList()
        {
            Core.ShowTaskList();
        }

        public bool Exit()
        {
            return Exit(null);
        }

        /// <summary>
        /// Refuses until startup has finished, and when the user declines the message. Otherwise
        /// the exit is queued on the UI thread, so the reply goes out before the channel closes.
        /// </summary>
        public bool Exit(string message)
        {
            if (!Core.IPCResponse || Core.Splash == null)
                return false;
            if (message != null && !QuestionDialog.ShowDialog(null, "Exit Quasavex?", message, true))
                return false;
            Core.Splash.BeginInvoke((MethodInvoker)delegate { Application.Exit(); });
            return true;
        }
    }
}
