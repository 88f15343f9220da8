/*
 * Lists phone connection options, numbered 0 to 38 in declaration order, with NoConnections at 0
 * as the default.
 */
namespace CoreServices.Parser
{
	public enum PhoneTypeConnection
	{
		NoConnections,
		/// <summary>
		/// Values are implicit, so inserting a member anywhere renumbers every member after it.
		/// </summary>
		EU24x1,
		EU24x2,
		XM24x1,
		XM24x2,
		DSS4450x1,
		DSS4450x2,
		SAGEBM32x1,
		SAGEBM32x2,
		SAGEBM32x3,
		BM24x1,
		BM24x2,
		BM24x3,
		BM12x1,
		BM12x2,
		BM12x3,
		T7316Ex1,
		T7316Ex2,
		T7316Ex3,
		T7316Ex4,
		T7316Ex5,
		T7316Ex6,
		T7316Ex7,
		T7316Ex8,
		T7316Ex9,
		M7324x1,
		M7324x2,
		SIPLCD18x1,
		SIPLCD18x2,
		SIPLCD18x3,
		SIPLCD12x1,
		SIPLCD12x2,
		SIPLCD12x3,
		SIPLCD12x4,
		SIPLCD12x5,
		SIPLCD12x6,
		SIPLCD12x7,
		SIPLED18x1,
		SIPLED18x2
	}
}
