using System.Runtime.InteropServices;
using Braleto.PAR.CSI.CoreServices;

/// <summary>
/// The IP routes, and whether the system runs as a hosted operation (where a LAN with a host
/// mask does not limit its routes' gateways).
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterIPRouteRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordIPRoute, sizeof(CfgIPRoute),
			(system, obj) => new ManagedCfgIPRoute(system, (CfgIPRoute*)obj), null);
		RegisterXmlGroup("IPRoutes", system => system.CreateTemporary(ManagedRecordType.mRecordIPRoute));
	}

	public bool IsHostedOperation
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->HostedOperation != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->HostedOperation = (byte)(value ? 1 : 0); }
	}
}
