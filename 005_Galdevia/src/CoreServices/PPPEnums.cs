namespace CoreServices
{
	/// <summary>
	/// PPP security mode: 0 PAP, 1 CHAP, 2 MS-CHAP.
	/// </summary>
	public enum PPPSecurityMode
	{
		PPPPAP,
		PPPCHAP,
		PPPMSCHAP,
		// The names ManagedCfgPPP uses: no password encryption (PAP) and encrypted (CHAP).
		mPPPNoSecurity = PPPPAP,
		mPPPEncryptPW = PPPCHAP
	}

	/// <summary>
	/// PPP compression check: 0 none, 1 LCB, 2 CRC, 3 sequence number, 4 extended mode.
	/// </summary>
	public enum PPPCompressionCheck
	{
		PPPNoCheck,
		PPPLCBCheck,
		PPPCRCCheck,
		PPPSeqNumCheck,
		PPPExtModeCheck
	}

	/// <summary>
	/// PPP multilink mode: 0 off, 1 on.
	/// </summary>
	public enum PPPMPMode
	{
		PPPMPDisable,
		PPPMPEnable,
		mPPPMPModeOff = PPPMPDisable,
		mPPPMPModeOn = PPPMPEnable
	}

	/// <summary>
	/// PPP BACP mode: 0 off, 1 on.
	/// </summary>
	public enum PPPBACPMode
	{
		PPPBACPDisable,
		PPPBACPEnable,
		mPPPBACPModeOff = PPPBACPDisable,
		mPPPBACPModeOn = PPPBACPEnable
	}

	/// <summary>
	/// PPP authentication direction: 0 disabled, 1 incoming, 2 both ways.
	/// </summary>
	public enum PPPAuth
	{
		PPPAuthDisable,
		PPPAuthIncoming,
		PPPAuthBothway,
		mPPPAuthenticationNone = PPPAuthDisable,
		mPPPAuthenticationChapBidirectional = PPPAuthBothway
	}
}
