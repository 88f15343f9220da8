// The part of the hunt group record that the native layer of the users did not declare: its
// overflow groups.

public unsafe partial struct CfgHuntGroup
{
	/// <summary>
	/// The names of up to 10 overflow groups, 16 characters each; an empty slot ends the list.
	/// </summary>
	public fixed char OverflowGroupNames[160];
}
