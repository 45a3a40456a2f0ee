/*
 * Bundles the custom fields, tasks and times returned by FullRefresh and GetUpdates.
 */
namespace Caltevan.Client.Synchronization
{
    public class UpdatePackage
    {
        public CustomField[] CustomFields;
        public Task[] Tasks;
        public Time[] Times;
    }
}
