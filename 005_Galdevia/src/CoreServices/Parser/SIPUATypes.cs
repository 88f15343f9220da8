namespace CoreServices.Parser
{
	/// <summary>
	/// Names five SIP_UAS options, valued 0 to 4, with SIP_UAS_ALL as the default.
	/// </summary>
	public enum SIPUATypes
	{
		SIP_UAS_ALL,
		SIP_UAS_BLACKLISTED_ONLY,
		SIP_UAS_GALDEVIA_AND_WHITELISTED,
		SIP_UAS_GALDEVIA_ONLY,
		SIP_UAS_WHITELISTED_ONLY
	}
}
