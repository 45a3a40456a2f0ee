// Part of the Task Force stand-in (see Program.cs): the synchronization service itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Caltevan.Client;
using Caltevan.Client.Synchronization;

namespace ServiceStub
{
	/// <summary>
	/// Everything the service knows, saved as XML in the data folder after each change.
	/// </summary>
	public class State
	{
		public long LastId;
		public long Revision;
		public List<Grant> Grants = new List<Grant>();
		public List<Entry<CustomField>> CustomFields = new List<Entry<CustomField>>();
		public List<Entry<Task>> Tasks = new List<Entry<Task>>();
		public List<Entry<Time>> Times = new List<Entry<Time>>();
	}

	/// <summary>
	/// A client access key; Seen is the revision of its last full refresh or get-updates (0 before any).
	/// </summary>
	public class Grant
	{
		public Guid Key;
		public string Account, User, Client, Nickname;
		public long Seen;
	}

	/// <summary>
	/// One custom field, task or time of an account, with the revision and key of its last change.
	/// </summary>
	public class Entry<T>
	{
		public string Account;
		public long Revision;
		public Guid By;
		public T Item;
	}

	public class SyncService : ISynchronization
	{
		private readonly string File;
		private readonly string[][] Users;
		private readonly State State;

		/// <summary>
		/// users holds "account:user:password" entries.
		/// </summary>
		public SyncService(string file, IEnumerable<string> users)
		{
			File = file;
			Users = users.Select(u => u.Split(new[] { ':' }, 3)).Where(u => u.Length == 3).ToArray();
			if (System.IO.File.Exists(file))
				using (var stream = System.IO.File.OpenRead(file))
					State = (State)new XmlSerializer(typeof(State)).Deserialize(stream);
			else
				State = new State();
		}

		private void Save()
		{
			using (var stream = System.IO.File.Create(File))
				new XmlSerializer(typeof(State)).Serialize(stream, State);
		}

		private Grant GetGrant(Guid key)
		{
			return State.Grants.FirstOrDefault(g => g.Key == key);
		}

		private static long IdOf(object item) { return (long)item.GetType().GetField("Id").GetValue(item); }
		private static bool IsDeleted(object item) { return (bool)item.GetType().GetField("Deleted").GetValue(item); }
		private static bool Same(string a, string b) { return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase); }

		private IEnumerable<Entry<T>> Of<T>(List<Entry<T>> list, Grant grant, bool live)
		{
			return list.Where(e => e.Account == grant.Account && !(live && IsDeleted(e.Item)));
		}

		/// <summary>
		/// A task as sent out: values of fields that are gone are left off, and so are blank ones.
		/// </summary>
		private Task Out(Grant grant, Task task)
		{
			return new Task { Id = task.Id, Deleted = task.Deleted, Name = task.Name, Estimate = task.Estimate, Notes = task.Notes, Due = task.Due, Complete = task.Complete, CustomValues = Values(grant, task.CustomValues) };
		}

		private CustomValue[] Values(Grant grant, CustomValue[] values)
		{
			var live = Of(State.CustomFields, grant, true).Select(e => e.Item.Id).ToList();
			return (values ?? new CustomValue[0]).Where(v => live.Contains(v.CustomFieldId) && !string.IsNullOrEmpty(v.Value)).ToArray();
		}

		private bool TimeIsValid(Grant grant, long taskId, string start, string end)
		{
			DateTime? s = TimeTranslation.GetDateTime(start), e = TimeTranslation.GetDateTime(end);
			return s.HasValue && e.HasValue && e >= s && Of(State.Tasks, grant, true).Any(t => t.Item.Id == taskId);
		}

		private bool CustomFieldNameIsFree(Grant grant, string name, long id)
		{
			return !string.IsNullOrWhiteSpace(name) && !Of(State.CustomFields, grant, true).Any(e => e.Item.Id != id && Same(e.Item.Name, name));
		}

		private UpdatePackage Package(Grant grant, bool all)
		{
			// A full refresh is every live item; updates are every change by another key since
			// this key last looked, deletions included.
			Func<long, Guid, bool> wanted = (revision, by) => all || (revision > grant.Seen && by != grant.Key);
			var package = new UpdatePackage
			{
				CustomFields = Of(State.CustomFields, grant, all).Where(e => wanted(e.Revision, e.By)).Select(e => e.Item).ToArray(),
				Tasks = Of(State.Tasks, grant, all).Where(e => wanted(e.Revision, e.By)).Select(e => Out(grant, e.Item)).ToArray(),
				Times = Of(State.Times, grant, all).Where(e => wanted(e.Revision, e.By)).Select(e => e.Item).ToArray()
			};
			grant.Seen = State.Revision;
			Save();
			return package;
		}

		public UpdatePackage FullRefresh(Guid clientAccessKey)
		{
			Grant grant = GetGrant(clientAccessKey);
			return grant == null ? null : Package(grant, true);
		}

		public UpdatePackage GetUpdates(Guid clientAccessKey)
		{
			Grant grant = GetGrant(clientAccessKey);
			return grant == null ? null : Package(grant, false);
		}

		public Guid? RequestClientAccess(string accountLogin, string userLogin, string password, string client, string nickname)
		{
			if (!Users.Any(u => Same(u[0], accountLogin) && Same(u[1], userLogin) && u[2] == password))
				return null;
			var grant = new Grant { Key = Guid.NewGuid(), Account = accountLogin.Trim().ToLower(), User = userLogin.Trim().ToLower(), Client = client, Nickname = nickname };
			State.Grants.Add(grant);
			Save();
			return grant.Key;
		}

		/// <summary>
		/// Stores each new item that make turns into a stored one (null refuses it) under a new id.
		/// </summary>
		private long?[] Submit<TNew, T>(Guid key, TNew[] items, List<Entry<T>> list, Func<Grant, TNew, long, T> make) where T : class
		{
			Grant grant = GetGrant(key);
			if (grant == null || items == null)
				return null;
			var ids = new long?[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				T item = items[i] == null ? null : make(grant, items[i], State.LastId + 1);
				if (item == null)
					continue;
				ids[i] = ++State.LastId;
				list.Add(new Entry<T> { Account = grant.Account, Revision = ++State.Revision, By = key, Item = item });
			}
			Save();
			return ids;
		}

		public long?[] SubmitCustomFields(Guid clientAccessKey, NewCustomField[] newCustomFields)
		{
			return Submit(clientAccessKey, newCustomFields, State.CustomFields, (g, n, id) => !CustomFieldNameIsFree(g, n.Name, id) ? null :
				new CustomField { Id = id, Name = n.Name.Trim(), Notes = n.Notes, MatchPattern = n.MatchPattern, FormatPattern = n.FormatPattern, RemoveMatchFromName = n.RemoveMatchFromName });
		}

		public long?[] SubmitTasks(Guid clientAccessKey, NewTask[] newTasks)
		{
			return Submit(clientAccessKey, newTasks, State.Tasks, (g, n, id) => string.IsNullOrWhiteSpace(n.Name) ? null :
				new Task { Id = id, Name = n.Name, Estimate = n.Estimate, Notes = n.Notes, Due = n.Due, Complete = n.Complete, CustomValues = Values(g, n.CustomValues) });
		}

		public long?[] SubmitTimes(Guid clientAccessKey, NewTime[] newTimes)
		{
			return Submit(clientAccessKey, newTimes, State.Times, (g, n, id) => !TimeIsValid(g, n.TaskId, n.Start, n.End) ? null :
				new Time { Id = id, TaskId = n.TaskId, Start = n.Start, End = n.End, Notes = n.Notes });
		}

		/// <summary>
		/// Applies each change or deletion and returns, with the service's current state, those it
		/// did not accept: unknown items (sent back as deleted), items already deleted, items another
		/// key changed since this key last looked, and changes that valid refuses.
		/// </summary>
		private T[] Update<T>(Guid key, T[] items, List<Entry<T>> list, Func<Grant, T, bool> valid, Func<T, T> gone, Func<Grant, T, T> output) where T : class
		{
			Grant grant = GetGrant(key);
			if (grant == null || items == null)
				return null;
			var rejected = new List<T>();
			foreach (T item in items)
			{
				Entry<T> entry = Of(list, grant, false).FirstOrDefault(e => IdOf(e.Item) == IdOf(item));
				if (entry == null)
					rejected.Add(gone(item));
				else if (IsDeleted(entry.Item))
				{
					if (!IsDeleted(item))
						rejected.Add(output(grant, entry.Item));
				}
				else if ((entry.Revision > grant.Seen && entry.By != key) || (!IsDeleted(item) && !valid(grant, item)))
					rejected.Add(output(grant, entry.Item));
				else
				{
					if (IsDeleted(item))
						entry.Item.GetType().GetField("Deleted").SetValue(entry.Item, true);
					else
						entry.Item = item;
					entry.Revision = ++State.Revision;
					entry.By = key;
					// A deleted task takes its times with it.
					if (IsDeleted(item) && item is Task)
						foreach (var time in Of(State.Times, grant, true).Where(t => t.Item.TaskId == IdOf(item)).ToList())
						{
							time.Item.Deleted = true;
							time.Revision = ++State.Revision;
							time.By = key;
						}
				}
			}
			Save();
			return rejected.ToArray();
		}

		public CustomField[] UpdateCustomFields(Guid clientAccessKey, CustomField[] customFields)
		{
			return Update(clientAccessKey, customFields, State.CustomFields, (g, cf) => CustomFieldNameIsFree(g, cf.Name, cf.Id),
				cf => new CustomField { Id = cf.Id, Deleted = true, Name = cf.Name }, (g, cf) => cf);
		}

		public Task[] UpdateTasks(Guid clientAccessKey, Task[] tasks)
		{
			return Update(clientAccessKey, tasks, State.Tasks, (g, t) => { t.CustomValues = Values(g, t.CustomValues); return !string.IsNullOrWhiteSpace(t.Name); },
				t => new Task { Id = t.Id, Deleted = true, Name = t.Name }, Out);
		}

		public Time[] UpdateTimes(Guid clientAccessKey, Time[] times)
		{
			return Update(clientAccessKey, times, State.Times, (g, t) => TimeIsValid(g, t.TaskId, t.Start, t.End),
				t => new Time { Id = t.Id, Deleted = true, TaskId = t.TaskId, Start = t.Start, End = t.End }, (g, t) => t);
		}
	}
}
