namespace CoreServices.Parser
{
	/// <summary>
	/// Names two location-info sending options; SEND_LOCINFO_NEVER is 0 and the default.
	/// </summary>
	public enum SendLocationInfo
	{
		SEND_LOCINFO_NEVER,
		SEND_LOCINFO_EMERG_PIDFLO
	}
}
