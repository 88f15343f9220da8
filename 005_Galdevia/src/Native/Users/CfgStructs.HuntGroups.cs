using System.Runtime.InteropServices;

// The overflow groups of a hunt group, and the parts of the system record that the checks of a
// hunt group read, which the native layer of the users did not declare.

/// <summary>
/// The names of up to 10 overflow groups of a hunt group, 16 characters each; an empty slot ends
/// the list. They follow the hunt group record in its data block: the hunt group's registered size
/// covers both.
/// </summary>
public unsafe struct CfgHuntGroupOverflow
{
	public fixed char Names[160];
}

namespace CoreServices
{
	public unsafe partial struct CfgSystem
	{
		// Offset 24500, after the telephony settings (20236 to 24372)
		[FieldOffset(24500)] public int MinPasswordLength;
		// Offset 24504
		[FieldOffset(24504)] public byte VMPINSecurityEnforced;
		[FieldOffset(24505)] public byte VMPINComplexityEnabled;
		[FieldOffset(24506)] public byte ApplicationServer;
		[FieldOffset(24507)] public byte DisplayUserSIPFields;
	}
}
