/*
 * Sets values explicitly, so declaration order differs from numeric order: Default 0, ON 1, OFF 2.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CentralisedCallLogEnum
{
	CentralisedCallLog_Default,
	CentralisedCallLog_OFF = 2,
	CentralisedCallLog_ON = 1
}
