namespace CoreServices.Parser
{
	/// <summary>
	/// Names five ring modes, valued 0 to 4 in declaration order.
	/// </summary>
	public enum RingMode
	{
		RingGroup,
		RingHunt,
		RingRotary,
		RingIdle,
		RingGroupCW
	}
}
