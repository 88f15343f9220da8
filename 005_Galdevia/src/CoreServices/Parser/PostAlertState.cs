/*
 * Names four post-alert states; Unchanged is 0 and so the default.
 */
namespace CoreServices.Parser
{
	public enum PostAlertState
	{
		Unchanged,
		LoggedOff,
		BusyWrapUp,
		BusyNA
	}
}
