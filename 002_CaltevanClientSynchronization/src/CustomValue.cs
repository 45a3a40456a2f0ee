/*
 * Pairs a string value with a custom field Id.
 */
namespace Caltevan.Client.Synchronization
{
    public class CustomValue
    {
        public long CustomFieldId;
        public string Value;
    }
}
