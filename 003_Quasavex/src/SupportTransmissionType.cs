namespace Quasavex
{
	/// <summary>
	/// What a support transmission (Core.SupportTransmissionType) is: the three kinds of Help &gt;
	/// Contact Support (UserSubmission) and the fatal error report.
	/// </summary>
	public enum SupportTransmissionType { Inquiry, Bug, Feature, Crash }
}
