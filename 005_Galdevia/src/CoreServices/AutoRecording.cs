namespace CoreServices
{
	/// <summary>
	/// The two automatic recording rules of a record, AR_INBOUND and AR_OUTBOUND, which index its
	/// rules. A rule's setting is carried in this type by number; the numbers are those of mAutoRec.
	/// </summary>
	public enum AutoRecording
	{
		AR_INBOUND,
		AR_OUTBOUND
	}
}
