// Part of the service stand-in (see Program.cs): the maker's web service (IGrindstone2) and the
// Twitter stand-in (ITwitterService). Everything they are sent is appended to text files in the
// data folder, which a run or a test can read:
//   usage.txt         one line per usage statistics report or heartbeat
//   support.txt       one block per support transmission (inquiry, bug, feature, crash)
//   tellafriend.txt   one block per tell-a-friend message
//   twitter.txt       one line per granted token and per status update
// Update manifests and update files are served from DATAFOLDER/Update (see Program.cs).
using System;
using System.IO;
using System.Linq;
using Quasavex;
using Valdeno.Client;

namespace ServiceStub
{
	public class VendorService : IGrindstone2
	{
		private readonly string Folder;
		public VendorService(string folder) { Folder = folder; }

		private void Record(string file, string text)
		{
			File.AppendAllText(Path.Combine(Folder, file), text + "\n");
		}

		public bool TellAFriend(string fromName, string fromEmail, string[] toEmails, string subject, string message)
		{
			Record("tellafriend.txt", "From: " + fromName + " <" + fromEmail + ">\nTo: " + string.Join(", ", toEmails ?? new string[0]) + "\nSubject: " + subject + "\n" + message + "\n");
			return toEmails != null && toEmails.Length > 0;
		}

		public void SubmitUsageStats2(long statIdentifier, string osVersion, string clrVersion, string culture, string platform, int profiles, int customFields, int rates, int tasks, double hours, int campaignId, Guid[] clientAccessKeys)
		{
			Record("usage.txt", string.Join("\t", new object[] { "stats", statIdentifier, osVersion, clrVersion, culture, platform, profiles, customFields, rates, tasks, hours.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture), campaignId, string.Join(",", (clientAccessKeys ?? new Guid[0]).Select(k => k.ToString())) }));
		}

		public void SubmitUsageHeartbeat(long statIdentifier)
		{
			Record("usage.txt", "heartbeat\t" + statIdentifier);
		}

		public bool SubmitSupportTransmission(SupportTransmissionType type, string userName, string userEmail, string text, string stackTrace)
		{
			Record("support.txt", "Type: " + type + "\nFrom: " + userName + " <" + userEmail + ">\n" + text + (stackTrace != null ? "\nStack trace:\n" + stackTrace : "") + "\n");
			return true;
		}
	}

	/// <summary>
	/// Grants every request a new token pair and accepts a status only with a token it granted.
	/// </summary>
	public class TwitterService : ITwitterService
	{
		private readonly string File;
		public TwitterService(string folder) { File = Path.Combine(folder, "twitter.txt"); }

		public string[] GetAccessToken()
		{
			string[] token = { Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N") };
			System.IO.File.AppendAllText(File, "token\t" + token[0] + "\t" + token[1] + "\n");
			return token;
		}

		public bool UpdateStatus(string accessToken, string accessTokenSecret, string status)
		{
			if (!System.IO.File.Exists(File) || !System.IO.File.ReadAllLines(File).Contains("token\t" + accessToken + "\t" + accessTokenSecret))
				return false;
			System.IO.File.AppendAllText(File, "status\t" + accessToken + "\t" + status + "\n");
			return true;
		}
	}
}
