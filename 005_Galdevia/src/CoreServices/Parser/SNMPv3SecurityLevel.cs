namespace CoreServices.Parser
{
	/// <summary>
	/// No security is zero, and the levels increase in order.
	/// </summary>
	public enum SNMPv3SecurityLevel
	{
		SNMPv3SecurityLevel_NOSECURITY,
		SNMPv3SecurityLevel_AUTH,
		SNMPv3SecurityLevel_PRIVAUTH
	}
}
