/*
 * Names SIP caller ID methods numbered 0 to 3, then CallerIDPPID at 5, so 4 has no name.
 */
namespace CoreServices.Parser
{
	public enum SIPCallerIDMethod
	{
		CallerIDRPID = 0,
		CallerIDPAID,
		CallerIDNone,
		CallerIDDIV,
		CallerIDPPID = 5
	}
}
