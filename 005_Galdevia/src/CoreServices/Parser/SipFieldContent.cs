namespace CoreServices.Parser
{
	/// <summary>
	/// Each value is a distinct bit, so values can be combined as flags. No member is zero.
	/// </summary>
	public enum SipFieldContent
	{
		SipContentExplicit = 0x1,
		SipContentCaller = 0x2,
		SipContentOriginalCaller = 0x4,
		SipContentCalled = 0x8,
		SipContentNone = 0x10
	}
}
