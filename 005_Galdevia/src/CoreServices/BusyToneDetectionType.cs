namespace CoreServices
{
	/// <summary>
	/// Busy-tone detection mode, numbered as mBusyToneDetectionType so the two cast into each other.
	/// </summary>
	public enum BusyToneDetectionType
	{
		SYSTEM_FREQ,
		SINGLE_FREQ,
		DUAL_FREQ,
		// The names the telephony settings' busy tone table uses.
		None = SYSTEM_FREQ,
		SingleTone = SINGLE_FREQ,
		DualTone = DUAL_FREQ
	}
}
