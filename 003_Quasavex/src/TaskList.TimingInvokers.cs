using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Quasavex
{
    public partial class TaskList : Form
    {
        static TaskList()
        {
        }
        /// <summary>
        /// These delegate signatures match the Timing event handlers, so a handler
        /// can be passed as a delegate of the matching type.
        /// </summary>
        private delegate void Timing_StartInvoker(object sender, Timing.StartEventArgs e);
        private delegate void Timing_StopInvoker(object sender, Timing.StopEventArgs e);
        private delegate void Timing_TickInvoker(object sender, Timing.TickEventArgs e);
        private delegate void Timing_TimeCreatedInvoker(object sender, Timing.TimeCreatedEventArgs e);
        private delegate void Timing_TimeDeletedInvoker(object sender, Timing.TimeDeletedEventArgs e);
    }
}
