/*
 * Names two phone display choices, numbered 0 and 1 in declaration order.
 */
namespace CoreServices.Parser
{
	public enum PhoneDisplayType
	{
		NAMEANDEXTENSION,
		DATEANDTIME
	}
}
