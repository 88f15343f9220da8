using System.Runtime.InteropServices;

/// <summary>
/// An ADMM (DECT) line: whether the line provisions its handsets and whether that survives a
/// failure of this system.
/// </summary>
public class ManagedCfgADMMLine : ManagedCfgLine
{
	public unsafe ManagedCfgADMMLine(ManagedCfgSystem mSystem, CfgLine* ADMMLine) : base(mSystem, ADMMLine)
	{
	}

	public unsafe bool AdmmProvisioning
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return _cfgLine->AdmmProvisioning == 1; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { _cfgLine->AdmmProvisioning = (byte)(value ? 1 : 0); }
	}

	public unsafe bool AdmmResiliency
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return _cfgLine->AdmmResiliency == 1; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { _cfgLine->AdmmResiliency = (byte)(value ? 1 : 0); }
	}
}
