/*
 * Names SIP transports as SipTCP 1, SipUDP 2, SipTLS 16 and SipDNS 17, so no member is 0.
 */
namespace CoreServices.Parser
{
	public enum SIPProtocol
	{
		SipTCP = 1,
		SipUDP,
		SipTLS = 16,
		SipDNS
	}
}
