using System.Runtime.InteropServices;

// The user rights fields the prepared layout did not hold, and the system's platform.

public unsafe partial struct CfgUserRestrictions
{
	// Offset 848: the GUIDs (16 bytes each) of the hunt groups whose missed calls are logged
	[FieldOffset(848)] public OSIndirectList LogMissedCallsForHG;
}

namespace CoreServices
{
	public unsafe partial struct CfgSystem
	{
		// Offset 24016: the kind of hardware the configuration is for
		[FieldOffset(24016)] public int PlatformType;
	}
}
