using System.Runtime.InteropServices;

// Native structs of the core: the common record header, the system record and the kernel
// objects that GodSystemData starts. Other families add their fields in partial parts of their own.
namespace CoreServices
{
	/// <summary>
	/// Common header of every configuration record. The records read their GUID at byte 68
	/// ((byte*)record + 68), so the header puts it there.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 84)]
	public unsafe partial struct ConfigObj
	{
		[FieldOffset(68)] public fixed byte guid[16];
	}

	/// <summary>
	/// The system record: 25684 bytes, as GodSystemData allocates it, starting with the common header.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 25684)]
	public unsafe partial struct CfgSystem
	{
		[FieldOffset(0)] public ConfigObj CommonObj;
		[FieldOffset(84)] public int MajorVersion;
		[FieldOffset(88)] public int MinorVersion;
	}

	/// <summary>
	/// Kernel configuration, 84 bytes; GodSystemData sets its limits by int index.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 84)]
	public unsafe partial struct KernelCfg
	{
	}

	/// <summary>
	/// A local switch, 212 bytes. GodSystemData reads its initial user and group lists as the 8th
	/// and 9th pointer-sized slots.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 212)]
	public unsafe partial struct NetworkedPBX
	{
		public void* Link0, Link1, Link2, Link3, Link4, Link5, Link6;
		public OSIndirectList* Users;
		public OSIndirectList* Groups;
		public CfgSystem* System;
	}

	/// <summary>
	/// A native list of records.
	/// </summary>
	public unsafe partial struct OSIndirectList
	{
	}

	/// <summary>
	/// A record as a merge destination.
	/// </summary>
	public unsafe partial struct CfgGUIDListObj
	{
	}
}
