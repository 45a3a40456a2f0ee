/*
 * Custom field record with its Id, a Deleted flag, its name, notes and pattern settings.
 */
namespace Caltevan.Client.Synchronization
{
    public class CustomField
    {
        public long Id;
        public bool Deleted;
        public string Name;
        public string Notes;
        public string MatchPattern;
        public string FormatPattern;
        public bool RemoveMatchFromName;
    }
}
