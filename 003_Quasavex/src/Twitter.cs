using System;
using System.Threading;
using System.Windows.Forms;
using Scaffold.Client;

namespace Quasavex
{
	/// <summary>
	/// The Twitter tab of the profile dialog and the announcement made when timing starts in a
	/// profile that holds an access token.
	/// </summary>
	public static class Twitter
	{
		/// <summary>
		/// Twitter's address (Lib.VendorUrl points it at the stand-in when configured).
		/// </summary>
		public const string ServiceUrl = "https://api.twitter.com/1.1/Twitter.aspx";

		/// <summary>
		/// Asks Twitter for access to the user's account. Failures are told to the user over
		/// owner and give false.
		/// </summary>
		public static bool RequestToken(IWin32Window owner, out string accessToken, out string accessTokenSecret)
		{
			accessToken = accessTokenSecret = null;
			try
			{
				string[] token = new ServiceClient<ITwitterService>(Lib.VendorUrl(ServiceUrl)).Invoke(svc => svc.GetAccessToken());
				if (token == null || token.Length != 2)
				{
					ErrorDialog.ShowDialog(owner, "Twitter Access Refused", "Twitter did not grant access to your account.");
					return false;
				}
				accessToken = token[0];
				accessTokenSecret = token[1];
				return true;
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowDialog(owner, "Twitter Integration Failed", "I could not negotiate with Twitter: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Posts the profile's TwitterFormat, with {task}, {date} and {time} filled in, in the
		/// background. Does nothing for a profile without an access token.
		/// </summary>
		public static void Announce(Profile profile, Task task, Time time)
		{
			if (profile == null || String.IsNullOrEmpty(profile.TwitterAccessToken) || String.IsNullOrEmpty(profile.TwitterFormat))
				return;
			string token = profile.TwitterAccessToken, secret = profile.TwitterAccessTokenSecret;
			string status = profile.TwitterFormat.Replace("{task}", task.Name.Trim())
				.Replace("{date}", time.StartTime.ToString(Lib.Culture.DateTimeFormat.ShortDatePattern))
				.Replace("{time}", time.StartTime.ToString(Lib.Culture.DateTimeFormat.ShortTimePattern));
			ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					if (!new ServiceClient<ITwitterService>(Lib.VendorUrl(ServiceUrl)).Invoke(svc => svc.UpdateStatus(token, secret, status)))
						Notification.ShowNotification("Twitter Update Failed", "Twitter did not accept the update. You may need to grant access again in the profile's settings.", NotificationType.Warning);
				}
				catch (Exception ex)
				{
					Notification.ShowNotification("Twitter Update Failed", "I could not tell Twitter that you started timing: " + ex.Message, NotificationType.Warning);
				}
			});
		}
	}
}
