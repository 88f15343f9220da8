/*
 * Names topology sources None, LAN1 and LAN2, valued 0 to 2.
 */
namespace CoreServices.Parser
{
	public enum SIPTopologySource
	{
		None,
		LAN1,
		LAN2
	}
}
