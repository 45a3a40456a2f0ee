/*
 * Custom field to submit; it is CustomField without Id and Deleted.
 */
namespace Caltevan.Client.Synchronization
{
    public class NewCustomField
    {
        public string Name;
        public string Notes;
        public string MatchPattern;
        public string FormatPattern;
        public bool RemoveMatchFromName;
    }
}
