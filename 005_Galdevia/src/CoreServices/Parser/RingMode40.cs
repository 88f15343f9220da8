namespace CoreServices.Parser
{
	/// <summary>
	/// Names five ring modes valued 0 to 4; RingRotary is 2 here as in RingMode, but the two types
	/// still need a cast between them.
	/// </summary>
	public enum RingMode40
	{
		RingCollective,
		RingSequential,
		RingRotary,
		RingLongestWait,
		RingCollectiveCW
	}
}
