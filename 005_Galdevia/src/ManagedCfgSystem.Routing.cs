using System.Collections;
using CoreServices.Interface.Cfg;
using ManagedCS.CoreServices;

/// <summary>
/// The routing and data networking family of records: their record types, the XML groups they
/// are read from, and their lists.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterRoutingRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordIPRouteV6, sizeof(CfgIPV6Route),
			(system, obj) => new ManagedCfgIPv6Route(system, (CfgIPV6Route*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordVLAN, sizeof(CfgVLAN),
			(system, obj) => new ManagedCfgVLAN(system, (CfgVLAN*)obj), null);
		RegisterXmlGroup("VLANs", system => system.CreateTemporary(ManagedRecordType.mRecordVLAN));
		RegisterRecordType(ManagedRecordType.mRecordIPSecPolicy, sizeof(CfgIPSecPolicy),
			(system, obj) => new ManagedCfgTunnelIPSecPolicy(system, (CfgIPSecPolicy*)obj), null);
		RegisterXmlGroup("IPSecPolicies", system => system.CreateTemporary(ManagedRecordType.mRecordIPSecPolicy));
		RegisterRecordType(ManagedRecordType.mRecordTunnel, sizeof(CfgTunnel),
			(system, obj) => new ManagedCfgTunnelL2TP(system, (CfgTunnel*)obj), null);
		RegisterXmlGroup("Tunnels", system => system.CreateTemporary(ManagedRecordType.mRecordTunnel));
		RegisterRecordType(ManagedRecordType.mRecordLRQSettings, sizeof(CfgH323LRQSettings),
			(system, obj) => new ManagedCfgH323LRQSettings(system, (CfgH323LRQSettings*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordRAS, sizeof(CfgRAS),
			(system, obj) => new ManagedCfgRAS(system, (CfgRAS*)obj), null);
		RegisterXmlGroup("RASs", system => system.CreateTemporary(ManagedRecordType.mRecordRAS));
		RegisterIPRouteRecords();
		RegisterInCallRouteRecords();
		RegisterTimeProfileRecords();
	}

	// The records of the family that join the build later register in their own parts.
	static partial void RegisterIPRouteRecords();
	static partial void RegisterInCallRouteRecords();
	static partial void RegisterTimeProfileRecords();

	public ArrayList IPRoutes()
	{
		return RecordList(ManagedRecordType.mRecordIPRoute);
	}

	public ArrayList RASs()
	{
		return RecordList(ManagedRecordType.mRecordRAS);
	}

	public ArrayList InCallRoutes()
	{
		return RecordList(ManagedRecordType.mRecordInCallRoute);
	}

	public ArrayList AutoAttendants()
	{
		return RecordList(ManagedRecordType.mRecordAutoAttendant);
	}

	public ArrayList TimeProfiles()
	{
		return RecordList(ManagedRecordType.mRecordTimeProfile);
	}

	public ArrayList VLANs()
	{
		return RecordList(ManagedRecordType.mRecordVLAN);
	}

	public ArrayList IPSecPolicies()
	{
		return RecordList(ManagedRecordType.mRecordIPSecPolicy);
	}

	/// <summary>
	/// The VoIP (H.323 VPN) lines.
	/// </summary>
	public ArrayList VPNLines()
	{
		return VoipLines();
	}
}
