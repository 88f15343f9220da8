/*
 * Names quota periods, from mQuotaNone at 0 through mQuotaMonthly at 3.
 */
namespace CoreServices.Parser
{
	public enum QuotaType
	{
		mQuotaNone,
		mQuotaDaily,
		mQuotaWeekly,
		mQuotaMonthly
	}
}
