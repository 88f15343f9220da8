/*
 * Names three refresh choices, from RefreshReinvite at 0 to RefreshAuto at 2.
 */
namespace CoreServices.Parser
{
	public enum RefreshSupportId
	{
		RefreshReinvite,
		RefreshUpdate,
		RefreshAuto
	}
}
