using System.Runtime.InteropServices;

/// <summary>
/// What the system is and supports: the manager's modes (static, set by the program that runs
/// the manager) and the system record's kind and VoIP support.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	/// <summary>
	/// The configuration is that of a partner system.
	/// </summary>
	public static bool _partnerSystem;

	public static bool PartnerSystem
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return _partnerSystem; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { _partnerSystem = value; }
	}

	/// <summary>
	/// The manager runs in its business edition mode.
	/// </summary>
	public static bool IsBusinessEditionManager;

	public bool IsIP1000Server
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->IP1000Server != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->IP1000Server = (byte)(value ? 1 : 0); }
	}

	public bool IsIP1000Expansion
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->IP1000Expansion != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->IP1000Expansion = (byte)(value ? 1 : 0); }
	}

	/// <summary>
	/// The system is a branch (Aardvark) system.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsAardvarkSupported()
	{
		return GodSystem->AardvarkSupported != 0;
	}

	public bool SupportsT38Fax
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->T38FaxSupported != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->T38FaxSupported = (byte)(value ? 1 : 0); }
	}
}
