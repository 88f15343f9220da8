/*
 * Names three post-alert-state application choices; NoCalls is 0 and the default.
 */
namespace CoreServices.Parser
{
	public enum PostAlertStateApplication
	{
		NoCalls,
		AllCalls,
		ExternalIncoming
	}
}
