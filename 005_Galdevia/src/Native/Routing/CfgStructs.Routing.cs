// Native records of routing, data networking and time profiles, holding the fields
// their managed wrappers use. The records start with the 84-byte common header (the GUID at 68,
// where the code reads it by byte offset); their fields follow at 84, or at the byte offsets the
// code reads them at. Strings are fixed wide-character buffers sized from the lengths the code
// copies with. A GUID that the code takes the address of (&p->uiGUID) is its first byte, the other
// 15 following it. Records kept inside another record (firewall entries, DHCP pools, NAPT records,
// DLCIs) have no header and the sizes the code allocates them with.
using System.Runtime.InteropServices;

/// <summary>
/// An IP route: address, mask and gateway in network byte order, the destination (a LAN, a
/// service or a RAS name) and the metric; proxy ARP is 'T' or 'F'.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgIPRoute
{
	private fixed byte _header[68];
	public byte uiGUID;
	private fixed byte _guidRest[15];
	public int uiIPAddr;
	public int uiIPMask;
	public int uiGateway;
	public fixed char wzDestination[32];
	public int iMetric;
	public sbyte byProxyARP;
}

/// <summary>
/// An IPv6 route: the 16 bytes of the address and of the gateway, the prefix length, the
/// destination and the metric.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgIPV6Route
{
	private fixed byte _header[68];
	public fixed byte GUID[16];
	public fixed byte ipAddr[16];
	public int prefixLen;
	public fixed byte gateway[16];
	public fixed char szDestination[32];
	public int metric;
}

/// <summary>
/// A VLAN interface (228 bytes), read by byte offset: GUID 68, name 104 (32 characters), address
/// 168, mask 172, gateway MAC 176, gateway 184, firewall profile 188 (16 characters), primary
/// translation address 220, NAT flag 224.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 228)]
public unsafe struct CfgVLAN
{
}

/// <summary>
/// One rule of a firewall profile (100 bytes): the direction, the addresses and masks in network
/// byte order, the IP protocol, and 16 bytes of data matched under a 16-byte mask at an offset in
/// the packet, with notes. The first 8 bytes link the entry into its profile.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 100)]
public unsafe struct CfgFirewallEntry
{
	[FieldOffset(8)] public int Direction;
	[FieldOffset(12)] public uint RemoteIpAddress;
	[FieldOffset(16)] public uint RemoteIpMask;
	[FieldOffset(20)] public uint LocaleIpAddress;
	[FieldOffset(24)] public uint LocaleIpMask;
	[FieldOffset(28)] public byte IPProtocol;
	[FieldOffset(29)] public byte MatchOffset;
	[FieldOffset(30)] public byte MatchLength;
	[FieldOffset(31)] public fixed byte MatchData[16];
	[FieldOffset(47)] public fixed byte MatchMask[16];
	[FieldOffset(64)] public fixed char pNotes[18];
}

/// <summary>
/// A NAPT rule of the SSL VPN service (44 bytes), read by byte offset: application 4, transport
/// protocol 8, external port 12, internal address 36 (network byte order), internal port 40.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
public unsafe struct NAPTRecord
{
}

/// <summary>
/// A DLCI of a frame relay WAN port (132 bytes), read by byte offset: frame link type 64, DLCI 68,
/// RAS name 72 (16 characters), TC 104, CIR 108, EIR 112, IPHC flag 116, TCP contexts 120, non-TCP
/// contexts 124.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 132)]
public unsafe struct CfgDLCI
{
}

/// <summary>
/// A DHCP address pool of a LAN (20 bytes): start address, subnet mask and default router in
/// network byte order, and the number of addresses.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public unsafe struct DHCPAddressPool
{
	[FieldOffset(4)] public int iStartAddr;
	[FieldOffset(8)] public int iSubnet;
	[FieldOffset(12)] public int iRouter;
	[FieldOffset(16)] public int iPoolSize;
}

/// <summary>
/// An IPv6 DHCP address pool (40 bytes): the 16 bytes of the start address and of the default
/// router, and the number of addresses.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 40)]
public unsafe struct DHCPv6AddressPool
{
	[FieldOffset(0)] public fixed byte _startAddress[16];
	[FieldOffset(16)] public fixed byte _defaultRouter[16];
	[FieldOffset(32)] public int _poolSize;

	/// <summary>
	/// Constructor: an empty pool (the block comes zeroed).
	/// </summary>
	public DHCPv6AddressPool* Init()
	{
		fixed (DHCPv6AddressPool* pool = &this)
		{
			return pool;
		}
	}
}

/// <summary>
/// An L2TP tunnel: its name, the account names and passwords at each end, the addresses in network
/// byte order, the tunnel options and its PPP settings. The checksum and sequence number flags
/// hold 0 when the option is on.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgTunnel
{
	private fixed byte _header[68];
	public fixed byte GUID[16];
	public fixed char Name[16];
	public fixed char LocalAccountName[34];
	public fixed char RemoteAccountName[34];
	public fixed char LocalAccountPassword[32];
	public fixed char RemoteAccountPassword[32];
	public fixed char SharedSecret[32];
	public uint LocalIPAddress;
	public uint RemoteIPAddress;
	public int MinCallTime;
	public bool Multicast;
	public bool UseHiding;
	public byte AddChecksumOnUDPPacket;
	public byte SeqNumberOnDataChannel;
	public ushort ReceiveWindowSize;
	public ushort TotalCtrlReTransmitInterval;
	public CfgPPP PPP;
}

/// <summary>
/// An IPSec tunnel policy: its name, the local and remote networks and end points in network byte
/// order, and the IKE (phase 1) and IPSec (phase 2) settings.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgIPSecPolicy
{
	private fixed byte _header[68];
	public fixed byte guid[16];
	public fixed char name[34];
	public fixed char sharedSecret[32];
	public uint localIPAddress;
	public uint localIPMask;
	public uint endPointIPAddress;
	public uint remoteIPAddress;
	public uint remoteIPMask;
	public uint remoteEndPointIPAddress;
	public IKEexchangeType exchangeType;
	public IKECipherType encryption;
	public IKEHashType authentication;
	public DHGroupType dhGroup;
	public mLifeType lifeType;
	public uint life;
	public IPSecProtType ipSecProtocol;
	public IPSecCipherType ipSecEncryption;
	public IPSecHashType ipSecAuthentication;
	public DHGroupType ipSecDHGroup;
	public mLifeType ipSecLifeType;
	public uint ipSecLife;
	public bool pfs;
}

/// <summary>
/// A remote access service: its name, extension and COM port, the TA and fax flags, the addresses
/// it gives callers in network byte order, its RIP mode, channel and modem limits and PPP settings.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgRAS
{
	private fixed byte _header[68];
	public fixed byte ManagedGUID_[16];
	public fixed char szName_[16];
	public fixed char szExtn_[16];
	public fixed char szComPort_[16];
	public CfgBool bTAEnable_;
	public CfgBool bFaxEnable_;
	public uint dwPPTPIPAddress_;
	public RIPModeEnum sRIPMode_;
	public uint dwWINSIPAddress_;
	public uint dwDNSIPAddress_;
	public int nMaxChannels_;
	public int nMaxModems_;
	public CfgPPP Ppp_;
}

/// <summary>
/// The location request settings of H.323 dialling: the id, the LRQ timeout and the addresses the
/// requests go to (network byte order).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgH323LRQSettings
{
	public const int MaxAddresses = 16;

	private fixed byte _header[84];
	public uint ID;
	public byte lrq_timeout;
	public int lrq_address_count;
	public fixed int lrq_addresses[MaxAddresses];
}

/// <summary>
/// A C bool of the native records: MTRUE is 1.
/// </summary>
public enum MBool
{
	MFALSE,
	MTRUE
}

// The text fields of the incoming call routes: a wide-character buffer of the length the code
// copies with, read as asCharPointer (OSString16 also gives one character with asChar).

public unsafe struct OSString4
{
	public fixed char asCharPointer[4];
}

public unsafe struct OSString16
{
	public fixed char asCharPointer[16];

	public char asChar(int index)
	{
		fixed (char* p = asCharPointer) return p[index];
	}
}

public unsafe struct OSString20
{
	public fixed char asCharPointer[20];
}

public unsafe struct OSString34
{
	public fixed char asCharPointer[34];
}

public unsafe struct OSString128
{
	public fixed char asCharPointer[128];
}

/// <summary>
/// An item of a native list, as the list hands it out; the caller casts it to the item's type.
/// </summary>
public struct OSListObj
{
}

/// <summary>
/// One target of an incoming call route: the time profile it applies in, the destination
/// (ExtensionNumber and Destination are the same field) and the fallback destination.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 168)]
public unsafe struct ICRTarget
{
	[FieldOffset(0)] public OSString16 TimeProfile;
	[FieldOffset(32)] public OSString34 ExtensionNumber;
	[FieldOffset(32)] public fixed char Destination[34];
	[FieldOffset(100)] public OSString34 Fallback;
}

/// <summary>
/// The targets of an incoming call route, held in the route so that they are saved with it: the
/// first is the day target, the second the night service target, then one per time profile.
/// </summary>
public unsafe struct ICRTargetList
{
	public const int MaxTargets = 16;

	private fixed byte _targets[MaxTargets * 168];

	/// <summary>
	/// The target at the index; null past the last one the route can hold.
	/// </summary>
	public OSListObj* AtIndex(int index)
	{
		if ((index < 0) || (index >= MaxTargets))
			return null;
		fixed (byte* targets = _targets)
		{
			return (OSListObj*)(targets + index * sizeof(ICRTarget));
		}
	}
}

/// <summary>
/// The common part of a partner record: whether it is in use.
/// </summary>
public struct PartnerCommonObj
{
	public byte Valid;
}

/// <summary>
/// The partner settings of an incoming call route: ring pattern, the voicemail script delays by
/// day and night, the auto attendant destination and the script schedule.
/// </summary>
public unsafe struct PartnerICR
{
	public PartnerCommonObj CommonObj;
	public byte RingPattern;
	public byte VMSDelayDay;
	public byte VMSDelayNight;
	public fixed char AADestination[34];
	public MVMSSchedule VMSSchedule;

	/// <summary>
	/// Constructor: no partner settings (the block comes zeroed).
	/// </summary>
	public void Construct()
	{
	}

	public static void copyPartnerICR(PartnerICR* destination, PartnerICR* source)
	{
		*destination = *source;
	}
}

/// <summary>
/// An incoming call route: the calls it takes (bearer capability, line group, incoming number,
/// sub address, CLI), its priority, locale, recording and music on hold settings, its targets and
/// partner settings.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgInCallRoute
{
	private fixed byte _header[68];
	public byte GUID;
	private fixed byte _guidRest[15];
	public BearerCap BearerCap;
	public int LineGroupID;
	public OSString34 InComingNumber;
	public OSString20 Subaddress;
	public OSString34 CLI;
	public OSString4 Locale;
	public byte PriorityLevel;
	public byte AutoVRL;
	public byte MohSource;
	public byte ICRRingToneOverridePlanIndex;
	public OSString16 AutoRecordTimeProfile;
	public OSString16 AutoRecordMailbox;
	public int InboundAutoRecord;
	public OSString128 RouteTag;
	public PartnerICR PartnerConfig;
	public int NoOfTargets;
	public ICRTargetList Targets;

	/// <summary>
	/// Makes a route of the system's incoming routes, with its first targets (zeroed).
	/// </summary>
	public static CfgInCallRoute* @new(OSIndirectList* routes, int targets)
	{
		CfgInCallRoute* route = (CfgInCallRoute*)CoreServices.Module1.@new((uint)sizeof(CfgInCallRoute));
		route->NoOfTargets = targets;
		return route;
	}
}

/// <summary>
/// The fields a merge reports as changed, as bits of its difference mask: the name is bit 0.
/// </summary>
[System.Flags]
public enum RecordField : uint
{
	fldName = 1
}
