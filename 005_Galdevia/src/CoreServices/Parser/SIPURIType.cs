namespace CoreServices.Parser
{
	/// <summary>
	/// Names three URI schemes: SIPURI at 0, TELURI at 1 and SIPSURI at 2.
	/// </summary>
	public enum SIPURIType
	{
		SIPURI,
		TELURI,
		SIPSURI
	}
}
