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
