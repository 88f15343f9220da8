/*
 * Defines 21 SIP field content selectors as distinct bits from 0x1 to 0x100000, so several can be
 * OR-ed into one value.
 */
namespace CoreServices.Parser
{
	public enum SipFieldContent
	{
		/// <summary>
		/// No member is 0, so a default or cleared value matches no name, and combined values
		/// should be tested with a bitwise AND rather than equality.
		/// </summary>
		SipContentExplicit = 0x1,
		SipContentCaller = 0x2,
		SipContentOriginalCaller = 0x4,
		SipContentCalled = 0x8,
		SipContentNone = 0x10,
		Native = 0x20,
		MyExtension = 0x40,
		MyName = 0x80,
		MyNextRollOverDn = 0x100,
		TargetNumber = 0x200,
		TargetName = 0x400,
		PAIHeader = 0x800,
		PPIHeader = 0x1000,
		DiversionHeader = 0x2000,
		RemotePartyIDHeader = 0x4000,
		MyDevice = 0x8000,
		TenantName = 0x10000,
		HeaderReferenceTarget = 0x20000,
		SessionExpire = 0x40000,
		Privacy = 0x80000,
		Reason = 0x100000
	}
}
