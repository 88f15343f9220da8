/*
 * Registers the routing and data networking record types with the system's type table and exposes
 * each type's record list. RegisterRoutingRecords runs from the static constructor after the line
 * and user families. Each RegisterRecordType call appends an entry, so the order here is the order
 * these types are saved and validated. Types paired with RegisterXmlGroup are read from XML
 * elements of that name, and the list methods hand out the system's live per-type lists.
 */
using System.Collections;
using System.Runtime.InteropServices;
using CoreServices.Interface.Cfg;

/// <summary>
/// The routing and data networking family of records: their record types, the XML groups they
/// are read from, and their lists.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterRoutingRecords()
	{
		// A null new-record factory means CreateTemporary allocates native data of the given size
		// itself, wraps it and records it as owned, so DeleteItem and Dispose free it.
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
		RegisterRecordType(ManagedRecordType.mRecordIPRoute, sizeof(CfgIPRoute),
			(system, obj) => new ManagedCfgIPRoute(system, (CfgIPRoute*)obj), null);
		RegisterXmlGroup("IPRoutes", system => system.CreateTemporary(ManagedRecordType.mRecordIPRoute));
		// In-call routes pass their own factory, so CreateTemporary returns that record without
		// adding its data to the owned table; DeleteItem then disposes the record but frees no
		// data itself.
		RegisterRecordType(ManagedRecordType.mRecordInCallRoute, sizeof(CfgInCallRoute),
			(system, obj) => new ManagedCfgInCallRoute(system, (CfgInCallRoute*)obj),
			system => new ManagedCfgInCallRoute(system));
		RegisterXmlGroup("IncomingCallRoutes", system => system.CreateTemporary(ManagedRecordType.mRecordInCallRoute));
		RegisterRecordType(ManagedRecordType.mRecordAutoAttendant, sizeof(CfgAutoAttendant),
			(system, obj) => new ManagedCfgAutoAttendant(system, (CfgAutoAttendant*)obj), null);
		RegisterRecordType(ManagedRecordType.mRecordTimeProfile, sizeof(CfgTimeProfile),
			(system, obj) => new ManagedCfgTimeProfile(system, (CfgTimeProfile*)obj), null);
		RegisterXmlGroup("TimeProfiles", system => system.CreateTemporary(ManagedRecordType.mRecordTimeProfile));
		// IPv6 routes, LRQ settings, auto attendants and services get no XML group here, so
		// OpenConfigXml builds none of them from a group registered in this method.
		RegisterRecordType(ManagedRecordType.mRecordService, sizeof(CfgService),
			(system, obj) => new ManagedCfgService(system, (CfgService*)obj), null);
	}

	/// <summary>
	/// Whether the system runs as a hosted operation, where a LAN with a host mask does not limit
	/// the gateways of its IP routes.
	/// </summary>
	public bool IsHostedOperation
	{
		// The native flag is a byte: any nonzero value reads as true, and the setter stores
		// exactly 1 or 0.
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GodSystem->HostedOperation != 0; }
		[param: MarshalAs(UnmanagedType.U1)]
		set { GodSystem->HostedOperation = (byte)(value ? 1 : 0); }
	}

	/// <summary>
	/// RecordList makes and stores an empty list on its first call, so this never returns null, and
	/// adding to the returned list adds to the system's records.
	/// </summary>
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

	public ArrayList Services()
	{
		return RecordList(ManagedRecordType.mRecordService);
	}
}
