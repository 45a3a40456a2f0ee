namespace Quasavex
{
	/// <summary>
	/// What Twitter does for the program: grant an access token pair, and post a status with it.
	/// A social sign-in service is not rebuilt here; Twitter calls this on the stand-in in
	/// stubs/ServiceStub through Scaffold.Client.ServiceClient.
	/// </summary>
	public interface ITwitterService
	{
		/// <summary>
		/// The access token and its secret, or null when access is refused.
		/// </summary>
		string[] GetAccessToken();
		/// <summary>
		/// Posts the status to the account of the token; false when it was not posted.
		/// </summary>
		bool UpdateStatus(string accessToken, string accessTokenSecret, string status);
	}
}
