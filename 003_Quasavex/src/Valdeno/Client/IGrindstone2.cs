using System;
using Quasavex;

namespace Valdeno.Client
{
	/// <summary>
	/// The maker's web service (Core.Grindstone2ServiceUrl), called through
	/// Scaffold.Client.ServiceClient: usage statistics, tell a friend and support submissions.
	/// </summary>
	public interface IGrindstone2
	{
		/// <summary>
		/// Sends the message to each friend's address; false when the server could not send it.
		/// </summary>
		bool TellAFriend(string fromName, string fromEmail, string[] toEmails, string subject, string message);
		/// <summary>
		/// Full usage statistics, sent when the user allows statistics reporting.
		/// </summary>
		void SubmitUsageStats2(long statIdentifier, string osVersion, string clrVersion, string culture, string platform, int profiles, int customFields, int rates, int tasks, double hours, int campaignId, Guid[] clientAccessKeys);
		/// <summary>
		/// Only the installation's identifier, sent instead of the statistics.
		/// </summary>
		void SubmitUsageHeartbeat(long statIdentifier);
		/// <summary>
		/// An inquiry, bug report, feature request or crash report; false when it was not accepted.
		/// </summary>
		bool SubmitSupportTransmission(SupportTransmissionType type, string userName, string userEmail, string text, string stackTrace);
	}
}
