/*
 * Declares the synchronization calls a client makes. RequestClientAccess returns a nullable Guid,
 * the same type as the access key every other method takes. The other methods fetch an
 * UpdatePackage (a full refresh or updates), submit new custom fields, tasks and times, or send
 * back changed ones.
 */
using System;

namespace Caltevan.Client
{
    public interface ISynchronization
    {
        Synchronization.UpdatePackage FullRefresh(Guid clientAccessKey);
        Synchronization.UpdatePackage GetUpdates(Guid clientAccessKey);
        Guid? RequestClientAccess(string accountLogin, string userLogin, string password, string client, string nickname);
        long?[] SubmitCustomFields(Guid clientAccessKey, Synchronization.NewCustomField[] newCustomFields);
        long?[] SubmitTasks(Guid clientAccessKey, Synchronization.NewTask[] newTasks);
        long?[] SubmitTimes(Guid clientAccessKey, Synchronization.NewTime[] newTimes);
        Synchronization.CustomField[] UpdateCustomFields(Guid clientAccessKey, Synchronization.CustomField[] customFields);
        Synchronization.Task[] UpdateTasks(Guid clientAccessKey, Synchronization.Task[] tasks);
        Synchronization.Time[] UpdateTimes(Guid clientAccessKey, Synchronization.Time[] times);
    }
}
