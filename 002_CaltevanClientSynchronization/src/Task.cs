/*
 * Task record with a nullable Estimate; CustomValues starts as an empty array, not null.
 */
namespace Caltevan.Client.Synchronization
{
    public class Task
    {
        public long Id;
        public bool Deleted;
        public string Name;
		public long? Estimate = null;
        public string Notes;
        public string Due;
		public string Complete;
		public CustomValue[] CustomValues = new CustomValue[0];
    }
}
