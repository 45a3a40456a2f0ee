/*
 * Time entry record with Id, Deleted flag and TaskId; Start and End default to construction time
 * as UTC text.
 */
using System;

namespace Caltevan.Client.Synchronization
{
    public class Time
    {
        public long Id;
        public bool Deleted;
        public long TaskId;
        public string Start = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss'Z'");
        public string End = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss'Z'");
        public string Notes;
    }
}
