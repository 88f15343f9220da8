namespace CoreServices.Parser
{
	/// <summary>
	/// Names automatic failback at 0 and manual at 1, the reverse of PhoneFailbackType, so the two
	/// cannot be converted by number.
	/// </summary>
	public enum SMManualFailbackType
	{
		SMFALLBCKAUTO,
		SMFALLBCKMANUAL
	}
}
