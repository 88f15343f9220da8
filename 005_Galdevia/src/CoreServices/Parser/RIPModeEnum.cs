/*
 * Lists seven RIP modes, valued 0 to 6 in declaration order.
 */
namespace CoreServices.Parser
{
	public enum RIPModeEnum
	{
		mRIPNone,
		mRIPListen,
		mRIP1,
		mRIP1Compat,
		mRIP2,
		mRIP1CompatAuth,
		mRIP2Auth
	}
}
