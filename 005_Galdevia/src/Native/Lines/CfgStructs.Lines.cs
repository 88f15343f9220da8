// Native records of the lines and channels, holding the fields their managed
// wrappers use. The channel and entry records keep bytes 0-63 for their header, and their fields
// start at 64, where the code reads them by byte offset (so their bytes 68-83, where the core's
// ConfigObj keeps its GUID, are fields). The records whose fields have no fixed place (CfgLine,
// the SIP descriptors) start them at 84, after the whole ConfigObj. The offsets are those of the
// 32-bit build; where the code reads a raw offset past a pointer, the layout is chosen so that the
// offset still finds what the code expects there (see OSLink).
using System.Runtime.InteropServices;

/// <summary>
/// A link of a circular native list; an empty list's head links to itself. ManagedLineChannels
/// tests for an empty list by reading the word at +4 of the head, where the 32-bit build held the
/// back link after a 4-byte forward link. The back link therefore sits at +4 and the forward link
/// after it, which makes a link 20 bytes, so a list head at 64 ends where a field at 84 starts.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 20, Pack = 4)]
public unsafe struct OSLink
{
	[FieldOffset(4)] public OSLink* prev;
	[FieldOffset(12)] public OSLink* next;
}

/// <summary>
/// An entry of an indirect list: the link and the item it stands for.
/// </summary>
public unsafe struct OSIndirectLink
{
	public OSLink link;
	public void* item;
}

/// <summary>
/// A line's list of channels: the list head at 64 and the channel count at 84 (104 bytes).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 104)]
public unsafe struct CfgLineChannels
{
	[FieldOffset(64)] public OSLink Channels;
	[FieldOffset(84)] public int Count;
}

/// <summary>
/// One channel of a line (180 bytes).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 180)]
public unsafe struct CfgChannel
{
	[FieldOffset(64)] public int IncomingGroupID;
	[FieldOffset(68)] public int OutGoingGroupID;
	[FieldOffset(72)] public fixed char LineAppearanceID[16];
	[FieldOffset(104)] public fixed char LocalNumber[34];
	[FieldOffset(172)] public bool Privacy;
}

/// <summary>
/// One channel of a SIP trunk (1416 bytes). RegAccount and RegIndex both use the byte at 712.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1416)]
public unsafe struct CfgSIPTrunkChannel
{
	[FieldOffset(64)] public int LineNumber;
	[FieldOffset(68)] public fixed char Name[80];
	[FieldOffset(228)] public fixed char AuthName[80];
	[FieldOffset(388)] public fixed char DisplayName[80];
	[FieldOffset(548)] public fixed char Contact[80];
	[FieldOffset(708)] public int UseProfile;
	[FieldOffset(712)] public byte RegIndex;
	[FieldOffset(713)] public bool Privacy;
	[FieldOffset(716)] public int IncomingGroupID;
	[FieldOffset(720)] public int OutGoingGroupID;
	[FieldOffset(724)] public int NumChannels;
	[FieldOffset(733)] public bool DIDIncoming;
	[FieldOffset(734)] public fixed char AppearanceId[16];
	[FieldOffset(766)] public fixed char Password[80];
	[FieldOffset(926)] public fixed char PAIName[80];
	[FieldOffset(1088)] public int HeaderIdentity;
	[FieldOffset(1092)] public fixed char OriginatorNumber[80];
	[FieldOffset(1252)] public int SendCallerID;
	[FieldOffset(1256)] public fixed char DivHeader[80];
}

/// <summary>
/// One T1 channel. The 33 timers sit at 88 as in CfgE1R2Chan.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct CfgT1Chan
{
	[FieldOffset(64)] public int tType;
	[FieldOffset(68)] public int inGrpKey;
	[FieldOffset(72)] public int outGrpKey;
	[FieldOffset(76)] public int direction;
	[FieldOffset(80)] public int cbc;
	[FieldOffset(84)] public int dialtype;
	[FieldOffset(88)] public fixed int Timers[33];
	[FieldOffset(220)] public int ani;
	[FieldOffset(224)] public int inHandstak;
	[FieldOffset(228)] public int outHandstak;
	[FieldOffset(232)] public sbyte txGain;
	[FieldOffset(233)] public sbyte rxGain;
	[FieldOffset(234)] public byte adminStatus;
	[FieldOffset(236)] public fixed char name[16];
	[FieldOffset(268)] public fixed char DialServices[16];
	[FieldOffset(300)] public fixed char LineAppearanceId[16];
}

/// <summary>
/// One E1 R2 channel. ManagedE1R2Channel reads the 33 timers from 88 up to 220 by byte offset.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct CfgE1R2Chan
{
	[FieldOffset(64)] public int TrunkType;
	[FieldOffset(68)] public int inGrpKey;
	[FieldOffset(72)] public int outGrpKey;
	[FieldOffset(76)] public int direction;
	[FieldOffset(80)] public int cbc;
	[FieldOffset(84)] public int dialtype;
	[FieldOffset(88)] public fixed int Timers[33];
	[FieldOffset(220)] public ushort txGain;
	[FieldOffset(222)] public ushort rxGain;
	[FieldOffset(224)] public byte adminStatus;
	[FieldOffset(226)] public fixed char name[16];
	[FieldOffset(258)] public fixed char LineAppearanceId[16];
}

/// <summary>
/// One channel of a US PRI line (156 bytes).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 156)]
public unsafe struct USPRIChannel
{
	[FieldOffset(64)] public int m_IncomingGroupID;
	[FieldOffset(68)] public int m_OutGoingGroupID;
	[FieldOffset(72)] public fixed char m_LineAppearanceID[16];
	[FieldOffset(104)] public int m_Direction;
	[FieldOffset(108)] public int m_Bearer;
	[FieldOffset(112)] public sbyte m_TxGain;
	[FieldOffset(113)] public sbyte m_RxGain;
	[FieldOffset(114)] public byte m_AdminState;
	[FieldOffset(115)] public byte m_Service;
	[FieldOffset(116)] public fixed char m_Name[16];
	[FieldOffset(148)] public bool m_Privacy;

	/// <summary>
	/// Constructs a channel in place: every field zero.
	/// </summary>
	public static USPRIChannel* Construct(USPRIChannel* channel)
	{
		NativeHeap.Clear(channel, sizeof(USPRIChannel));
		return channel;
	}

	/// <summary>
	/// Copies the channel's fields from one record to another; each keeps its own header.
	/// </summary>
	public static void op_Assign(ref USPRIChannel to, ref USPRIChannel from)
	{
		fixed (USPRIChannel* pTo = &to, pFrom = &from)
		{
			NativeHeap.CopyBytes(pTo, pFrom, NativeHeap.RecordHeaderSize, sizeof(USPRIChannel));
		}
	}
}

/// <summary>
/// A call-barring-class entry (208 bytes).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 208)]
public unsafe struct CfgCBCEntry
{
	[FieldOffset(64)] public fixed char ShortCode[34];
	[FieldOffset(132)] public fixed char Number[34];
	[FieldOffset(200)] public CBCBearer Bearer;
	[FieldOffset(204)] public byte Service;
}

/// <summary>
/// Bearer of a CBC entry. Carried by number; the numbers are those of AnalogueCBCBearer.
/// </summary>
public enum CBCBearer
{
}

/// <summary>
/// A special short-code entry (0xD0 bytes).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 0xD0)]
public unsafe struct CfgSSSEntry
{
	[FieldOffset(64)] public fixed char ShortCode[34];
	[FieldOffset(132)] public fixed char Number[34];
	[FieldOffset(0xC8)] public Special special;
	[FieldOffset(0xCC)] public Plan plan;

	/// <summary>
	/// Carried by number; the numbers are those of SpecialPlan.
	/// </summary>
	public enum Plan
	{
	}
}

/// <summary>
/// The registration settings of a SIP trunk. Bytes 0-63 are the header, as for the records.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct CfgSIPTrunkParams
{
	[FieldOffset(64)] public fixed char Username[80];
	[FieldOffset(224)] public fixed char AuthName[80];
	[FieldOffset(384)] public fixed char Password[80];
	[FieldOffset(544)] public fixed char Contact[80];
	[FieldOffset(704)] public int Expires;
	[FieldOffset(708)] public bool DoRegister;
}

/// <summary>
/// One SIP header field with its meanings. The three call meanings are kept beside
/// contentMeaning, one set per field. Its fields start at 84, after the ConfigObj header.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct SIPFieldDescriptor
{
	[FieldOffset(84)] public fixed char content[80];
	[FieldOffset(244)] public fixed char display[80];
	[FieldOffset(404)] public uint contentMeaning;
	[FieldOffset(408)] public uint outGoingCallMeaning;
	[FieldOffset(412)] public uint forwardTwinningMeaning;
	[FieldOffset(416)] public uint incomingCallMeaning;

	/// <summary>
	/// Constructs the descriptor in place (its memory may be unzeroed): every field zero.
	/// </summary>
	public SIPFieldDescriptor* SIPFieldDescriptor_ctor()
	{
		fixed (SIPFieldDescriptor* self = &this)
		{
			NativeHeap.Clear(self, sizeof(SIPFieldDescriptor));
			return self;
		}
	}

	/// <summary>
	/// Takes the texts and meanings of another descriptor; the header stays.
	/// </summary>
	public SIPFieldDescriptor* SIPFieldDescriptor_copy_ctor(SIPFieldDescriptor* from)
	{
		fixed (SIPFieldDescriptor* self = &this)
		{
			NativeHeap.CopyBytes(self, from, 84, sizeof(SIPFieldDescriptor));
			return self;
		}
	}

	// The callers pass whether the owner is a line appearance; a field keeps one set of meanings.
	public uint GetOutGoingCallMeaning(bool isLA)
	{
		return outGoingCallMeaning;
	}

	public void SetOutGoingCallMeaning(bool isLA, uint value)
	{
		outGoingCallMeaning = value;
	}

	public uint GetForwardTwinningMeaning(bool isLA)
	{
		return forwardTwinningMeaning;
	}

	public void SetForwardTwinningMeaning(bool isLA, uint value)
	{
		forwardTwinningMeaning = value;
	}

	public uint GetIncomingCallMeaning(bool isLA)
	{
		return incomingCallMeaning;
	}

	public void SetIncomingCallMeaning(bool isLA, uint value)
	{
		incomingCallMeaning = value;
	}
}

/// <summary>
/// The SIP descriptor of a call or line appearance. localUri and contact are embedded; pai, ppi,
/// diversion and rpid are optional descriptors owned by this one (null when absent). Its fields
/// start at 84, after the ConfigObj header.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct CfgSIPCallDescriptor
{
	[FieldOffset(84)] public int lineNumber;
	[FieldOffset(88)] public sbyte isLineAppearance;
	[FieldOffset(89)] public sbyte credentialIndex;
	[FieldOffset(90)] public bool outgoingFromLowerToHigherId;
	[FieldOffset(91)] public bool valid;
	[FieldOffset(92)] public int incomingGroupId;
	[FieldOffset(96)] public int outgoingGroupId;
	[FieldOffset(100)] public int numberOfChannels;
	[FieldOffset(104)] public int numberOfIncoming;
	[FieldOffset(108)] public int numberOfOutgoing;
	[FieldOffset(112)] public int activeCallCounter;
	[FieldOffset(116)] public fixed char appearanceId[16];
	[FieldOffset(152)] public SIPFieldDescriptor* pai;
	[FieldOffset(160)] public SIPFieldDescriptor* ppi;
	[FieldOffset(168)] public SIPFieldDescriptor* diversion;
	[FieldOffset(176)] public SIPFieldDescriptor* rpid;
	[FieldOffset(184)] public SIPFieldDescriptor localUri;
	[FieldOffset(604)] public SIPFieldDescriptor contact;

	/// <summary>
	/// Constructs the descriptor in place (its memory may be unzeroed): no optional fields, and
	/// the line-appearance flag set from isLA.
	/// </summary>
	public CfgSIPCallDescriptor* CfgSIPCallDescriptor_ctor(bool isLA)
	{
		fixed (CfgSIPCallDescriptor* self = &this)
		{
			NativeHeap.Clear(self, sizeof(CfgSIPCallDescriptor));
			self->localUri.SIPFieldDescriptor_ctor();
			self->contact.SIPFieldDescriptor_ctor();
			self->isLineAppearance = (sbyte)(isLA ? 1 : 0);
			return self;
		}
	}

	/// <summary>
	/// Takes the values of another descriptor (84 up to appearanceId's end at 148, then the
	/// embedded and optional fields, the latter as copies); the header stays. Called on a newly
	/// constructed descriptor.
	/// </summary>
	public CfgSIPCallDescriptor* CfgSIPCallDescriptor_copy_ctor(CfgSIPCallDescriptor* from)
	{
		fixed (CfgSIPCallDescriptor* self = &this)
		{
			NativeHeap.CopyBytes(self, from, 84, 148);
			self->localUri.SIPFieldDescriptor_copy_ctor(&from->localUri);
			self->contact.SIPFieldDescriptor_copy_ctor(&from->contact);
			self->pai = CopyOf(from->pai);
			self->ppi = CopyOf(from->ppi);
			self->diversion = CopyOf(from->diversion);
			self->rpid = CopyOf(from->rpid);
			return self;
		}
	}

	private static SIPFieldDescriptor* CopyOf(SIPFieldDescriptor* from)
	{
		if (from == null)
			return null;
		SIPFieldDescriptor* copy = (SIPFieldDescriptor*)NativeHeap.New((uint)sizeof(SIPFieldDescriptor));
		copy->SIPFieldDescriptor_ctor();
		return copy->SIPFieldDescriptor_copy_ctor(from);
	}
}

/// <summary>
/// A line record. The VoIP block sits at 0x1A0 and the analogue block at 0x4C4C, where the line
/// wrappers take their addresses; the other fields have no fixed place and start at 84, after the
/// ConfigObj header. adminStatus/m_AdminStatus, NeedsAuthentication/MediaSecurity and
/// irdaUnitNumber/Port are each one field under the two names the wrappers use for it.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CfgLine
{
	[FieldOffset(84)] public byte adminStatus;
	[FieldOffset(84)] public byte m_AdminStatus;
	[FieldOffset(88)] public int NeedsAuthentication;
	[FieldOffset(88)] public MEDIASecurityVal MediaSecurity;
	[FieldOffset(92)] public byte RTP_Authentication;
	[FieldOffset(93)] public byte RTP_Encryption;
	[FieldOffset(94)] public byte RTCP_Authentication;
	[FieldOffset(95)] public byte RTCP_Encryption;
	[FieldOffset(96)] public ushort SRTP_Window_Size;
	[FieldOffset(98)] public byte Crypto_Suite_SHA_80;
	[FieldOffset(99)] public byte Crypto_Suite_SHA_32;
	[FieldOffset(100)] public ushort irdaUnitNumber;
	[FieldOffset(100)] public short Port;
	[FieldOffset(104)] public LineIPOSecurityLevel SecurityLevel;
	[FieldOffset(108)] public LineTypeInfo line_type;
	[FieldOffset(112)] public int line_subtype;
	[FieldOffset(116)] public int line_number;
	[FieldOffset(120)] public int line_group_id;
	[FieldOffset(124)] public int incoming_group_id;
	[FieldOffset(128)] public uint Location;
	[FieldOffset(132)] public byte AdmmProvisioning;
	[FieldOffset(133)] public byte AdmmResiliency;
	[FieldOffset(136)] public fixed char AccountName[32];
	[FieldOffset(200)] public fixed char Password[32];
	[FieldOffset(264)] public fixed char RemoteSystemName[32];
	[FieldOffset(0x1A0)] public CfgVoIP.CfgVoIP VoIP;
	[FieldOffset(0x4C4C)] public CfgAlogLine AlogLine;
}

/// <summary>
/// The analogue settings of a line, at 0x4C4C in CfgLine.
/// </summary>
public unsafe struct CfgAlogLine
{
	public fixed char DialService[15];
	public int FSKVMWIDetect;
	public int TrunkType;
	public int SignallingType;
	public byte RingPersistency;
	public byte RingOffMaximum;
	public byte FlashPulseWidth;
	public byte DTMFMark;
	public byte DTMFSpace;
	public byte PulseOnWidth;
	public byte PulseOffWidth;
	public byte InterDigitPause;
	public byte DisconnectClear;
	public byte BusyTone;
	public byte AwaitDialTone;
	public byte DialTone;
	public byte TXGain;
	public byte RXGain;
	public int Direction;
	public int Bearer;
	public byte AllowForwarding;
	public byte DetectDisconnectClear;
	public byte EnableBCC;
	public byte BCCflashPulseWidth;
	public int ImpedanceType;
	public int VMRecordingLevel;
	public byte SecondaryDialTone;
	public byte AwaitSecondaryDialTone;
	public byte AfterDigitN;
	public byte MatchingDigit;
	public byte longCliLine;
	public byte ModemPermitted;
	public byte ModemEnabled;
	public fixed char LineAppearanceId[15];
	public fixed char NoDestinationDDI[15];
	public byte NearEndEchoCancelLen;
	public byte NearEndEchoPowerDetec;
	public byte NearEndEchoDeltaPower;
	public byte NearEndEchoDeltaQuality;
	public byte NearEndEchoCancelInUse;
	public int EchoDelay;
	public byte EchoPermitted;
	public byte quietLineImpedance;
	public int MainsHumFilter;
	public byte AutoImpedance;
	public int EchoReduction;
}

namespace CfgVoIP
{
	/// <summary>
	/// The VoIP settings of a line (at 0x1A0 in CfgLine). Declared in namespace CfgVoIP, because
	/// a type of that name beside the namespace CfgVoIP is not allowed; the code names it
	/// CfgVoIP.CfgVoIP.
	/// </summary>
	public unsafe partial struct CfgVoIP
	{
		public bool DHCPEnabled;
		public fixed char BootFile[34];
		public ushort VLanId;
		public fixed byte FixedMac[6];
		// The addresses in network byte order, as IPAddress.Address holds them.
		public uint IPAddr;
		public uint LRQSubnetMask;
		public fixed char GatewayAddress[64];
		public int VoicePacketSize;
		public int CallTimeout;
		public uint Location;
		// The on/off settings, one bit each (ManagedCfgVoIP.VoipFlag).
		public uint VoipFlags;
		public int Compression;
		public int FaxTransportMethod;
		public int H450Support;
		public int SupServices;
		public int VoiceNetworking;
		public CfgT38Fax T38Fax;
	}

	/// <summary>
	/// The T38 fax settings of a VoIP line.
	/// </summary>
	public struct CfgT38Fax
	{
		public int MaxFaxRate;
	}
}

/// <summary>
/// PPP link settings, held inside the records that run PPP (CfgRAS, CfgTunnelL2TP).
/// </summary>
public struct CfgPPP
{
	public ESECPWS_PPPSecurityMode eSecurityMode;
	public ESECPWS_PPPHeaderCompressionMode eHeaderCompressionMode;
	public ESECPWS_PPPCompressionModeType eCompressionMode;
	public ESECPWS_PPPCompressionCheck eCompressionCheck;
	public ESECPWS_PPPMPMode eMPMode;
	public ESECPWS_PPPBACPMode eBACPMode;
	public ESECPWS_PPPAuth eAuthenticationMode;
	public ESECPWS_PPPCallbackModeType eCallbackMode;
	public sbyte bEnLCPNegotiation;
	public int nMaxReceiveUnit;
	public int nRestartTimeout;
	public int nLcpEchoTimeout;
	public int nChapChallengeTimeout;
	public sbyte bShortSequence;
	public sbyte bFragmenting;
	public sbyte bEncapsulation;
	public int nDataPacketSize;
	public sbyte bICTrafficNotUsedForLinkUp;
	public int nMaxTransmitUnit;
	public sbyte bIPFragmentationEnbled;
}

// The native types of the CfgPPP fields. Each is carried by number, with the numbers of the
// managed PPP enum of the same name; only the header compression names its values, which are
// bits (VJ 1, IPHC 2).

public enum ESECPWS_PPPSecurityMode
{
}

public enum ESECPWS_PPPCompressionCheck
{
}

public enum ESECPWS_PPPAuth
{
}

public enum ESECPWS_PPPCompressionModeType
{
}

public enum ESECPWS_PPPCallbackModeType
{
}

public enum ESECPWS_PPPBACPMode
{
}

public enum ESECPWS_PPPMPMode
{
}

public enum ESECPWS_PPPHeaderCompressionMode
{
	mPPPNoHeaderCompression = 0,
	mPPPVJEnable = 1,
	mPPPIPHCEnable = 2,
	mPPPBothEnable = 3
}

namespace CoreServices
{
	/// <summary>
	/// The system's kind and the VoIP support of its lines (ManagedCfgSystem.Flags.cs).
	/// </summary>
	public partial struct CfgSystem
	{
		[FieldOffset(25600)] public byte IP1000Server;
		[FieldOffset(25601)] public byte IP1000Expansion;
		[FieldOffset(25602)] public byte AardvarkSupported;
		[FieldOffset(25603)] public byte T38FaxSupported;
	}
}
