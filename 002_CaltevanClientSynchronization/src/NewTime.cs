/*
 * Time entry to submit for TaskId; Start and End default to construction time as UTC text.
 */
using System;

namespace Caltevan.Client.Synchronization
{
    public class NewTime
    {
        public long TaskId;
        public string Start = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss'Z'");
        public string End = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss'Z'");
        public string Notes;
    }
}
