/*
 * Names manual and automatic phone failback, valued 0 and 1 respectively.
 */
namespace CoreServices.Parser
{
	public enum PhoneFailbackType
	{
		PHONEFAILBACKMANUAL,
		PHONEFAILBACKAUTO
	}
}
