/*
 * Task to submit, without Id or Deleted; CustomValues starts null, not empty.
 */
namespace Caltevan.Client.Synchronization
{
    public class NewTask
    {
        public string Name;
        public long? Estimate = null;
        public string Notes;
        public string Due;
		public string Complete;
		public CustomValue[] CustomValues;
    }
}
