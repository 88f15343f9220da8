using System.Runtime.InteropServices;

/// <summary>
/// The system settings family: the two LAN ports of the system record, their gatekeepers and
/// what the hardware offers.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	public ManagedCfgLANSettings Lan1
	{
		get { return new ManagedCfgLANSettings(this, &GodSystem->Lan1); }
	}

	public ManagedCfgLANSettings Lan2
	{
		get { return new ManagedCfgLANSettings(this, &GodSystem->Lan2); }
	}

	public ManagedCfgH323 H323GateKeeper
	{
		get { return new ManagedCfgH323(this, &GodSystem->Lan1.H323); }
	}

	public ManagedCfgH323 H323GateKeeperLan2
	{
		get { return new ManagedCfgH323(this, &GodSystem->Lan2.H323); }
	}

	public bool IsLan2Applicable
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->Lan2Applicable != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->Lan2Applicable = (byte)(value ? 1 : 0); }
	}

	public bool IsAppCardInstalled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->AppCardInstalled != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->AppCardInstalled = (byte)(value ? 1 : 0); }
	}
}
