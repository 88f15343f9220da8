using System.Runtime.InteropServices;

// The parts of the hunt group record and of the system record that the native layer of the users
// did not declare: the overflow groups of a hunt group, and the system settings its checks read.

public unsafe partial struct CfgHuntGroup
{
	/// <summary>
	/// The names of up to 10 overflow groups, 16 characters each; an empty slot ends the list.
	/// </summary>
	public fixed char OverflowGroupNames[160];
}

namespace CoreServices
{
	public unsafe partial struct CfgSystem
	{
		// Offset 24100
		[FieldOffset(24100)] public int MinPasswordLength;
		// Offset 24104
		[FieldOffset(24104)] public byte VMPINSecurityEnforced;
		[FieldOffset(24105)] public byte VMPINComplexityEnabled;
		[FieldOffset(24106)] public byte ApplicationServer;
		[FieldOffset(24107)] public byte DisplayUserSIPFields;
	}
}
