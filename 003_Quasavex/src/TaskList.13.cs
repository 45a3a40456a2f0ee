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
        /// These delegate signatures match the AwayDialog and Timing event handlers, so a handler
        /// can be passed as a delegate of the matching type.
        /// </summary>
        private delegate void AwayDialog_TimeCreatedInvoker(object sender, AwayDialog.TimeCreatedEventArgs e);
        private delegate void AwayDialog_TimeModifiedInvoker(object sender, AwayDialog.TimeModifiedEventArgs e);
        private delegate void Timing_StartInvoker(object sender, Timing.StartEventArgs e);
        private delegate void Timing_StopInvoker(object sender, Timing.StopEventArgs e);
        private delegate void Timing_TickInvoker(object sender, Timing.TickEventArgs e);
        private delegate void Timing_TimeCreatedInvoker(object sender, Timing.TimeCreatedEventArgs e);
        private delegate void Timing_TimeDeletedInvoker(object sender, Timing.TimeDeletedEventArgs e);
    }
}
