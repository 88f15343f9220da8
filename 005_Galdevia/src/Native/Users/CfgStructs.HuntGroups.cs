// The parts of the hunt group record that the native layer of the users did not declare: its
// overflow groups, and its member list held as text inside the record so that the list, whose
// entries are separate blocks, survives the configuration stream.

public unsafe partial struct CfgHuntGroup
{
	/// <summary>
	/// The names of up to 10 overflow groups, 16 characters each; an empty slot ends the list.
	/// </summary>
	public fixed char OverflowGroupNames[160];

	/// <summary>
	/// The record's own address while GroupMembers holds entries built for it; a record read from
	/// a configuration stream holds another address (or none), and its entries are rebuilt from
	/// MemberText.
	/// </summary>
	public CfgHuntGroup* Self;

	/// <summary>
	/// The member entries as one text, "201|*202", kept in step with GroupMembers.
	/// </summary>
	public fixed char MemberText[1024];
}
