using System.Runtime.InteropServices;

namespace CoreServices
{
	/// <summary>
	/// The system settings the users family reads: the voicemail type (numbered as
	/// mVoicemailType), the system locale and the branch edition flag.
	/// </summary>
	public unsafe partial struct CfgSystem
	{
		// Offset 24000
		[FieldOffset(24000)] public int VoicemailType;
		// Offset 24004
		[FieldOffset(24004)] public fixed char Locale[4];
		// Offset 24012
		[FieldOffset(24012)] public byte BranchEdition;
	}
}
