// Native records of the system settings, holding the fields their managed
// wrappers use. The settings that belong to the system as a whole (LAN 1 and 2, telephony, SNMP,
// CDR, syslog, time, subtending, SOG and the applications) live inside the system record, in
// CfgSystem from byte 4000 to 24000, so they are saved and loaded with it. The records of their own
// (wireless LANs, licences, locations, E911 zones) start with the core's ConfigObj header and
// put their fields after it; the licences keep their fields at the byte offsets the code reads
// (type at 108, status at 104, ...). String fields are fixed char buffers of the size the code
// passes to CopyManagedString; where the code takes the address of a string or GUID field
// (&p->Locale, &p->guid) the field is its first element, followed by room for the rest.
using System.Runtime.InteropServices;

namespace CoreServices
{
	/// <summary>
	/// The system settings inside the system record.
	/// </summary>
	public unsafe partial struct CfgSystem
	{
		[FieldOffset(8192)] public CfgLANSettings Lan1;
		[FieldOffset(9216)] public CfgLANSettings Lan2;
		[FieldOffset(10240)] public CfgSNMPSettings SNMP;
		[FieldOffset(15360)] public CfgCDRSettings CDR;
		[FieldOffset(15424)] public CfgSyslog Syslog;
		[FieldOffset(15520)] public CfgSubtendingSettings Subtending;
		[FieldOffset(15820)] public CfgTimeHandling TimeHandling;
		[FieldOffset(17120)] public CfgApplicationSSO SSO;
		[FieldOffset(17128)] public CfgApplicationACCS ACCS;
		[FieldOffset(17428)] public CfgApplicationDeploymentSettings Deployment;
		[FieldOffset(17768)] public CfgApplicationZangAccountSync ZangSync;
		[FieldOffset(18768)] public CfgApplicationACOPersistGW ACOPersistGW;
		[FieldOffset(19068)] public CfgApplicationAPNP APNP;
		[FieldOffset(19408)] public CfgApplicationProactive Proactive;
		[FieldOffset(19860)] public CfgE911System E911;
		[FieldOffset(19980)] public fixed char SysAdminEMailAddress[128];
		[FieldOffset(20240)] public CfgSOGSettings SOG;
		// 4136 bytes: here, where it ends before the LAN settings, not after the e-mail address,
		// where it would reach the users' fields from byte 24000.
		[FieldOffset(4000)] public CfgTelephonySettings Telephony;
		// What the system's hardware has: a second LAN and an application card.
		[FieldOffset(8140)] public byte Lan2Applicable;
		[FieldOffset(8141)] public byte AppCardInstalled;
		// The system runs on a Linux server (its licences are numbered as the Linux ones).
		[FieldOffset(8142)] public byte GaldeviaInside;
	}

	/// <summary>
	/// The system record seen as the configuration's root, for the records that ask it for the
	/// system administrator's e-mail address.
	/// </summary>
	public unsafe struct CfgGodSystem
	{
		public CfgSystem System;

		public static CfgGodSystem* GetGodSystem(CfgSystem* system)
		{
			return (CfgGodSystem*)system;
		}

		public char* GetSysAdminEMailAddress()
		{
			fixed (CfgGodSystem* self = &this)
			{
				return self->System.SysAdminEMailAddress;
			}
		}
	}

	/// <summary>
	/// One LAN port's settings. Addresses are IPv4 in network byte order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1024)]
	public unsafe struct CfgLANSettings
	{
		public uint IPAddress;
		public uint IPMask;
		public uint PrimaryTranslationIPAddr;
		public int DHCPmode;
		public int DHCPAddressNumber;
		public int RipMode;
		public fixed char FirewallProfile[16];
		public bool NATforH323;
		public bool QoS;
		public ushort QosRtp;
		public ushort QosVControl;
		public ushort QosExedited;
		public ushort QosStandard;
		public uint StunServerIPAddr;
		public fixed char StunServerFqdn[256];
		public int Connectivity;
		public int RefreshTime;
		public uint PublicIPAddr;
		public ushort PublicPort;
		public ushort PublicPortTCP;
		public ushort PublicPortTLS;
		public ushort PublicRemotePortUDP;
		public ushort PublicRemotePortTCP;
		public ushort PublicRemotePortTLS;
		public ushort STUNPort;
		public bool RunOnFailure;
		public bool Lan2OnPort8;
		public bool DHCPGaldeviaOnly;
		public bool HntSendInitialPacket;
		public ushort HntSendPeriodicPackets;
		public int HntEnable;
		public int DHCPPoolCount;
		/// <summary>
		/// Up to 8 DHCP address pools of 20 bytes each.
		/// </summary>
		public fixed byte DHCPPoolData[160];
		/// <summary>
		/// The H.323 gatekeeper settings of this port.
		/// </summary>
		public CfgH323 H323;
	}

	/// <summary>
	/// The H.323 gatekeeper settings of a LAN port.
	/// </summary>
	public struct CfgH323
	{
		public bool SIPRemoteExtnEnabled;
	}

	/// <summary>
	/// SNMP agent and trap destination settings.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 5120)]
	public unsafe struct CfgSNMPSettings
	{
		public byte agenttype;
		public byte Agenttype;
		public ushort snmpPort;
		public fixed char similarcommunity[33];
		public fixed char diffcommunity[33];
		public fixed char trapDest1[256];
		public fixed char trapDest2[256];
		public fixed char trapDest3[256];
		public fixed char trapDest4[256];
		public fixed char trapDest5[256];
		public uint trapDest1ip, trapDest2ip, trapDest3ip, trapDest4ip, trapDest5ip;
		public ushort trapDest1Port, trapDest2Port, trapDest3Port, trapDest4Port, trapDest5Port;
		public fixed char trapDest1community[33];
		public fixed char trapDest2community[33];
		public fixed char trapDest3community[33];
		public fixed char trapDest4community[33];
		public fixed char trapDest5community[33];
		public uint SNMP_TrapDest1_EventMask, SNMP_TrapDest2_EventMask, SNMP_TrapDest3_EventMask, SNMP_TrapDest4_EventMask, SNMP_TrapDest5_EventMask;
		public ushort QOS_RoundTripDelay;
		public byte QOS_Jitter;
		public byte QOS_PacketLoss;
		public byte trapDest1Format, trapDest2Format, trapDest3Format, trapDest4Format, trapDest5Format;
		public byte trapDest1Protocol, trapDest2Protocol, trapDest3Protocol, trapDest4Protocol, trapDest5Protocol;
		public byte SecurityLevel;
		public byte trapDest1SecurityLevel, trapDest2SecurityLevel, trapDest3SecurityLevel, trapDest4SecurityLevel, trapDest5SecurityLevel;
		public byte SNMP_TrapDest1_Min_Severity, SNMP_TrapDest2_Min_Severity, SNMP_TrapDest3_Min_Severity, SNMP_TrapDest4_Min_Severity, SNMP_TrapDest5_Min_Severity;
		public fixed char authName[32];
		public fixed char localEngineID[33];
		public fixed char authPassword[32];
		public fixed char privPassword[32];
		public fixed char trapDest1ServiceUserName[32];
		public fixed char trapDest2ServiceUserName[32];
		public fixed char trapDest3ServiceUserName[32];
		public fixed char trapDest4ServiceUserName[32];
		public fixed char trapDest5ServiceUserName[32];
		public fixed char trapDest1LocalEngineID[33];
		public fixed char trapDest2LocalEngineID[33];
		public fixed char trapDest3LocalEngineID[33];
		public fixed char trapDest4LocalEngineID[33];
		public fixed char trapDest5LocalEngineID[33];
		public fixed char trapDest1AuthPassword[32];
		public fixed char trapDest2AuthPassword[32];
		public fixed char trapDest3AuthPassword[32];
		public fixed char trapDest4AuthPassword[32];
		public fixed char trapDest5AuthPassword[32];
		public fixed char trapDest1PrivPassword[32];
		public fixed char trapDest2PrivPassword[32];
		public fixed char trapDest3PrivPassword[32];
		public fixed char trapDest4PrivPassword[32];
		public fixed char trapDest5PrivPassword[32];
		public fixed char trapDest1RemoteEngineID[33];
		public fixed char trapDest2RemoteEngineID[33];
		public fixed char trapDest3RemoteEngineID[33];
		public fixed char trapDest4RemoteEngineID[33];
		public fixed char trapDest5RemoteEngineID[33];
	}

	/// <summary>
	/// Where the call detail records go (the values of CDRROutputEnum).
	/// </summary>
	public enum CfgCDROutput
	{
		CDRO_CDROUTPUT_OFF = 0,
		CDRO_CDROUTPUT_ON = 1,
		CDRO_SMDROUTPUT_ON = 2,
	}

	/// <summary>
	/// Call detail record (CDR) and SMDR output settings.
	/// </summary>
	public unsafe struct CfgCDRSettings
	{
		public CfgCDROutput CDROutput;
		public bool bInitialized;
		public bool bLogInternal;
		public bool bMonthDay;
		public bool bUseUDP;
		public CDRRecordFormatType CDRRecordFormatType;
		public CDRRecordSubFormatType CDRRecordSubFormatType;
		public uint nCDRIPAddress;
		public ushort nCDRPort;
		public ushort nSMDRPort;
		public int nCDRMaxQSize;
		public uint nSMDRIPAddress;
		public int nSMDRRecords;
		public uint CallSplitting;
	}

	/// <summary>
	/// Syslog settings, read by byte offset: server 1 options at 4, address at 28, port at 32,
	/// events at 36; server 2 options at 40, address at 64, port at 68, events at 72; relay options
	/// at 76; transports at 80 and 84; formats at 88 and 92.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 96)]
	public unsafe struct CfgSyslog
	{
	}

	/// <summary>
	/// An encryption key: its length in the first two bytes, then 32 key bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 34)]
	public unsafe struct CfgEncryptionKey
	{
	}

	/// <summary>
	/// Settings of a system subtending a central office.
	/// </summary>
	public unsafe struct CfgSubtendingSettings
	{
		public bool Enabled;
		public bool Telephony;
		public bool Internet;
		public bool CutTromBones;
		public bool PPPOEEnabled;
		public bool PPPOEChap;
		public uint CentralOfficeIPAddress;
		public uint MaxCalls;
		public uint LineGroupId;
		public CfgEncryptionKey SubtendingKey;
		public fixed char PPPOEName[34];
		public fixed char PPPOEPassword[32];
		public fixed char PPPOESNetFirewall[16];
		public fixed byte SubtendingMAC[6];
	}

	/// <summary>
	/// One daylight saving period: forward at FDay/FMonth/FYear FHour:FMinute, back at BDay/...;
	/// AdstOffset in minutes (28 bytes).
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 28)]
	public unsafe struct CfgTimeADSTDatePair
	{
		[FieldOffset(0)] public sbyte FDay;
		[FieldOffset(1)] public sbyte FMonth;
		[FieldOffset(4)] public int FYear;
		[FieldOffset(8)] public sbyte FHour;
		[FieldOffset(9)] public sbyte FMinute;
		[FieldOffset(10)] public sbyte BDay;
		[FieldOffset(11)] public sbyte BMonth;
		[FieldOffset(12)] public int BYear;
		[FieldOffset(16)] public sbyte BHour;
		[FieldOffset(17)] public sbyte BMinute;
		[FieldOffset(20)] public int AdstOffset;
	}

	/// <summary>
	/// The system's time settings, with up to 10 daylight saving periods.
	/// </summary>
	public unsafe struct CfgTimeHandling
	{
		public MTimeSource timeSource;
		public byte currentlyInDST;
		public byte autoDst;
		public byte adstForwardHour;
		public byte adstForwardMinute;
		public byte adstBackHour;
		public byte adstBackMinute;
		public int ntpUTCOffset;
		public int adstOffset;
		public fixed char timezoneString[80];
		public int adstDatePairCount;
		public CfgTimeADSTDatePairs adstDatePairs;
		/// <summary>
		/// The NTP servers, as one "|"-separated text.
		/// </summary>
		public fixed char NtpServers[256];
	}

	/// <summary>
	/// A location's time settings, with up to 10 daylight saving periods.
	/// </summary>
	public unsafe struct CfgBasicTimeHandling
	{
		public byte autoDst;
		public int ntpUTCOffset;
		public fixed char timezoneString[80];
		public int adstDatePairCount;
		public CfgTimeADSTDatePairs adstDatePairs;
	}

	/// <summary>
	/// Room for 10 daylight saving periods.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 280)]
	public unsafe struct CfgTimeADSTDatePairs
	{
		public const int Count = 10;

		public CfgTimeADSTDatePair* this[int index]
		{
			get
			{
				fixed (CfgTimeADSTDatePairs* self = &this)
				{
					return (CfgTimeADSTDatePair*)self + index;
				}
			}
		}
	}

	/// <summary>
	/// Small office gateway settings: ten host entries of 12 bytes, each with its address in its
	/// first 4 bytes.
	/// </summary>
	public unsafe struct CfgSOGSettings
	{
		public int SOGActive;
		public fixed uint HostAddress[30];
		public uint RASTime;
		public uint HostLossTime;
		public uint HostLookupTime;
		public uint RetryTime;
		public int TrunkVCMQueue;
		public fixed char SogName[20];
		public fixed char NoDDIDest[16];
		public int PhoneDisplayControl;
		public fixed char PhoneDisplayString[25];
		public ushort RASPort;
		public ushort RTPPort;
		public ushort RegPort;
		public ushort SigPort;
		public uint VMailType;
		public int ReplaceCLI;
		public fixed char ReplacementCLI[32];
	}

	/// <summary>
	/// Single sign-on settings.
	/// </summary>
	public unsafe struct CfgApplicationSSO
	{
		public byte EnableSSO;
		public uint TokenCacheTime;
	}

	/// <summary>
	/// Contact centre (CCMA) access settings.
	/// </summary>
	public unsafe struct CfgApplicationACCS
	{
		public unsafe struct Data
		{
			public fixed char _szCCMAUrl[80];
			public fixed char _szCCMAUsername[32];
			public fixed char _szCCMAPassword[32];
		}

		public Data _data;
	}

	/// <summary>
	/// Web application deployment settings.
	/// </summary>
	public unsafe struct CfgApplicationDeploymentSettings
	{
		public char ClickOncePackagePath;
		public fixed char ClickOncePackagePathRest[80];
		public char BusinessPartnerId;
		public fixed char BusinessPartnerIdRest[80];
		public int EnableApplicationDeployment;
	}

	/// <summary>
	/// Account synchronisation settings.
	/// </summary>
	public unsafe struct CfgApplicationZangAccountSync
	{
		public sbyte isEnabled;
		public sbyte isUserSyncEnabled;
		public sbyte isManualSyncEnabled;
		public int isSyncEnabled;
		public fixed char settingsURL[80];
		public fixed char settingsDomain[80];
		public fixed char settingsKey[150];
		public fixed char settingsSecret[150];
		public fixed char firstNameSource[16];
	}

	/// <summary>
	/// Persistent gateway settings, read through their accessors.
	/// </summary>
	public unsafe struct CfgApplicationACOPersistGW
	{
		public byte State;
		public uint PollingTime;
		public fixed char URL[128];

		public byte GetAcoPersistantGwState() { return State; }
		public void SetAcoPersistantGwState(byte state) { State = state; }
		public uint GetAcoPollingTime() { return PollingTime; }
		public void SetAcoPollingTime(uint time) { PollingTime = time; }

		public char* GetAcoPersistantGwURL()
		{
			fixed (CfgApplicationACOPersistGW* self = &this)
			{
				return self->URL;
			}
		}
	}

	/// <summary>
	/// Auto provisioning (APNP) settings, read through their accessors.
	/// </summary>
	public unsafe struct CfgApplicationAPNP
	{
		public byte State;
		public byte PayloadEncryption;
		public fixed char Address[128];
		public fixed char ApplicationType[32];

		public byte GetAPNPState() { return State; }
		public void SetAPNPState(byte state) { State = state; }
		public byte GetPayloadEncryption() { return PayloadEncryption; }
		public void SetPayloadEncryption(byte encryption) { PayloadEncryption = encryption; }

		public char* GetApnpAddress()
		{
			fixed (CfgApplicationAPNP* self = &this)
			{
				return self->Address;
			}
		}

		public char* GetApplicationType()
		{
			fixed (CfgApplicationAPNP* self = &this)
			{
				return self->ApplicationType;
			}
		}
	}

	/// <summary>
	/// Proactive dialler settings, with up to 8 IP Office servers.
	/// </summary>
	public unsafe struct CfgApplicationProactive
	{
		public byte OutDialerModeType;
		public byte DialModeType;
		public byte RecordModeType;
		public byte RecordManualControlsType;
		public byte HoldMusicModeType;
		public ushort ExtnRange;
		public ushort CallBackTimer;
		public fixed char DisplayName[34];
		public fixed char DisplayString[34];
		public fixed char VMProCallFlow[34];
		public fixed char ExtnStart[16];
		public int ServerCount;
		public CfgProactiveIPOfficeServers Servers;
	}

	/// <summary>
	/// Room for 8 proactive servers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 160)]
	public unsafe struct CfgProactiveIPOfficeServers
	{
		public const int Count = 8;
	}

	/// <summary>
	/// One IP Office server of the proactive dialler (20 bytes); RemoteIP in network byte order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	public unsafe struct CfgProactiveIPOfficeServer
	{
		public int FirstTrunk;
		public int LastTrunk;
		public int LineGroupId;
		public int RemoteIP;
		public bool Marked;
	}

	/// <summary>
	/// The E911 system record, read by byte offset: the enable byte at 65, the alarm extension at
	/// 66 (16 characters), five adjunct trunk numbers at 100-116 (-1 for none).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 120)]
	public unsafe struct CfgE911System
	{
	}

	/// <summary>
	/// Call admission limits of a location.
	/// </summary>
	public unsafe struct CfgLocationRestriction
	{
		public int maxCalls;
		public int maxVoiceBandwidth;
		public int maxVideoBandwidth;
		public CACCallQuality voiceQuality;
		public CACCallQuality videoQuality;
		public CACMediaLimit mediaLimit;
	}

	/// <summary>
	/// A location's identity: its number and GUID.
	/// </summary>
	public unsafe struct CfgLocationSystem
	{
		public uint id;
		public fixed byte guid[16];
	}

	/// <summary>
	/// One civic address element: its type and text.
	/// </summary>
	public unsafe struct cCivicAddressElement
	{
		public int CAType;
		public fixed char CAString[64];
	}

	/// <summary>
	/// An E911 zone record (204 bytes): the ConfigObj header (its GUID at 68), the zone name, the
	/// line type of its trunks, and its stations (extension numbers) and trunks (line numbers) as
	/// lists of strings.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 204)]
	public unsafe struct CfgE911Zone
	{
		[FieldOffset(0)] public ConfigObj CommonObj;
		[FieldOffset(68)] public fixed byte cfg_guid[16];
		[FieldOffset(84)] public fixed char sName[16];
		[FieldOffset(116)] public LineTypeInfo line_type;
		[FieldOffset(120)] public CfgStringList station_list;
		[FieldOffset(136)] public CfgStringList trunk_list;

		public int NumberStations
		{
			get { return station_list.count; }
		}

		public int NumberTrunks
		{
			get { return trunk_list.count; }
		}

		public string GetName()
		{
			fixed (char* name = sName)
			{
				return new string(name);
			}
		}

		/// <summary>
		/// Adds the extension's number to the stations.
		/// </summary>
		public void Add(CfgExtn* extn)
		{
			fixed (CfgStringList* list = &station_list)
			{
				AddString(list, extn->Extn);
			}
		}

		/// <summary>
		/// Adds the line's number to the trunks.
		/// </summary>
		public void Add(CfgLine* line)
		{
			fixed (CfgStringList* list = &trunk_list)
			fixed (char* number = line->line_number.ToString())
			{
				AddString(list, number);
			}
		}

		public void Remove(CfgExtn* extn)
		{
			fixed (CfgStringList* list = &station_list)
			{
				RemoveString(list, new string(extn->Extn));
			}
		}

		public void Remove(CfgLine* line)
		{
			fixed (CfgStringList* list = &trunk_list)
			{
				RemoveString(list, line->line_number.ToString());
			}
		}

		private static void AddString(CfgStringList* list, char* text)
		{
			CfgString* entry = (CfgString*)ManagedLibraryHelper.malloc(sizeof(CfgString));
			entry->ctor(list, text);
		}

		private static void RemoveString(CfgStringList* list, string text)
		{
			for (CfgString** link = &list->first; *link != null; link = &(*link)->next)
			{
				if (new string((*link)->text) == text)
				{
					CfgString* entry = *link;
					*link = entry->next;
					list->count--;
					ManagedLibraryHelper.free(entry);
					return;
				}
			}
		}
	}

	/// <summary>
	/// An extension record: the ConfigObj header, then the extension number and its kind (ExtnType).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 128)]
	public unsafe struct CfgExtn
	{
		public ConfigObj CommonObj;
		public fixed char Extn[16];
		public int Type;
	}

	/// <summary>
	/// A location record, after the ConfigObj header, with up to 20 civic address elements.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct CfgLocation
	{
		public ConfigObj CommonObj;
		public CfgLocationSystem system;
		public fixed char name[20];
		public fixed uint subnetFields[2];
		public uint emerg_ars;
		public uint parent_location;
		public CfgLocationRestriction totalRestriction;
		public CfgLocationRestriction offnetRestriction;
		public CfgLocationRestriction onnetRestriction;
		public int sysFallbk;
		public sbyte swEM;
		public CfgBasicTimeHandling locBasicTimeHandling;
		public int civicAddressCount;
		public CfgCivicAddressElements civicAddress;
	}

	/// <summary>
	/// Room for 20 civic address elements.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 2640)]
	public unsafe struct CfgCivicAddressElements
	{
		public const int Count = 20;
	}

	/// <summary>
	/// A wireless LAN record: the GUID at 68 (inside the ConfigObj header), then the network name
	/// (ssid, ssidlen characters), channel, encryption, four 40-byte keys and 260 access points.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 2400)]
	public unsafe struct CfgWirelessLAN
	{
		[FieldOffset(0)] public ConfigObj CommonObj;
		[FieldOffset(68)] public byte guid;
		[FieldOffset(84)] public fixed char ssid[33];
		[FieldOffset(150)] public byte ssidlen;
		[FieldOffset(151)] public byte channel;
		[FieldOffset(152)] public byte AssociateAny;
		[FieldOffset(153)] public byte keyIndex;
		[FieldOffset(154)] public byte runningState;
		[FieldOffset(156)] public Encryption encryption;
		[FieldOffset(160)] public fixed byte keys[160];
		[FieldOffset(320)] public CfgWirelessAccessPoints ap;
	}

	/// <summary>
	/// One access point's MAC address: the first two octets in the low 16 bits of m_upperOUI, the
	/// other four in m_lowerOUI.
	/// </summary>
	public struct CfgWirelessAccessPoint
	{
		public uint m_upperOUI;
		public uint m_lowerOUI;
	}

	/// <summary>
	/// Room for 260 access points.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 2080)]
	public unsafe struct CfgWirelessAccessPoints
	{
		public CfgWirelessAccessPoint this[int index]
		{
			get
			{
				fixed (CfgWirelessAccessPoints* self = &this)
				{
					return ((CfgWirelessAccessPoint*)self)[index];
				}
			}
		}
	}

	/// <summary>
	/// A licence record, read by byte offset: the GUID at 68 (in the ConfigObj header), the status
	/// at 104, the type byte at 108, the ADI flag at 112, the virtual byte at 116, the source at
	/// 120; the key text and the upgrade licence version follow.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 512)]
	public unsafe struct CfgLicence
	{
		[FieldOffset(0)] public ConfigObj CommonObj;
		[FieldOffset(104)] public int Status;
		[FieldOffset(108)] public byte Type;
		[FieldOffset(124)] public int SoftwareUpgradeLicenseVer;
		[FieldOffset(128)] public fixed char Key[192];
	}

	/// <summary>
	/// A licence with the embedded licence layout.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 512)]
	public unsafe struct CfgLicenceADI
	{
		[FieldOffset(0)] public CfgLicence Licence;
	}

	/// <summary>
	/// A software (PLDS) licence, with the same layout as CfgLicence.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 512)]
	public unsafe struct CfgLicencePLDS
	{
		[FieldOffset(0)] public CfgLicence Licence;
	}

	/// <summary>
	/// Branch (SES) settings inside the telephony settings.
	/// </summary>
	public unsafe struct CfgSesConfigs
	{
		public fixed char m_acBranchPrefix[16];
		public fixed char m_acLocalNumberLength[8];
	}

	/// <summary>
	/// Central park mask at byte 4 (17 characters), then the park targets as "name#number~" text.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 1064)]
	public unsafe struct CfgParkPageSettings
	{
		[FieldOffset(40)] public fixed char Targets[512];
	}

	/// <summary>
	/// The system's telephony settings. The two XML parts of ManagedCfgTelephonySettings name the
	/// same native fields differently (ToXml: BViewDSS, AutoHold, ...; FromXml: m_bDssStatus,
	/// m_bAutoHoldProp2, ...), so each field carries both names at one offset. Where ToXml takes
	/// the address of a string (&amp;Locale), its name is the first character of the buffer.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 4136)]
	public unsafe struct CfgTelephonySettings
	{
	[FieldOffset(0)] public char Locale;
	[FieldOffset(0)] public fixed char m_acCountryCode[4];
	[FieldOffset(8)] public byte BViewDSS;
	[FieldOffset(8)] public bool m_bDssStatus;
	[FieldOffset(9)] public byte BeepOnListen;
	[FieldOffset(9)] public bool m_bBeepOnListen;
	[FieldOffset(10)] public byte HideAutoRecording;
	[FieldOffset(10)] public bool m_bHideAutoRecordings;
	[FieldOffset(12)] public int OutsideCallSequence;
	[FieldOffset(12)] public int m_nOutsideCallSequence;
	[FieldOffset(16)] public int InsideCallSequence;
	[FieldOffset(16)] public int m_nInsideCallSequence;
	[FieldOffset(20)] public int RingbackSequence;
	[FieldOffset(20)] public int m_nRingback;
	[FieldOffset(24)] public int m_nDialDelayTime;
	[FieldOffset(28)] public uint DialDelayCount;
	[FieldOffset(28)] public uint m_nDialDelayCount;
	[FieldOffset(32)] public uint m_nNoAnswerTime;
	[FieldOffset(36)] public uint HoldTimeout;
	[FieldOffset(36)] public uint m_nHoldTimeout;
	[FieldOffset(40)] public uint ParkTimeout;
	[FieldOffset(40)] public uint m_nParkTimeout;
	[FieldOffset(44)] public int RingDelay;
	[FieldOffset(44)] public int m_nRingDelay;
	[FieldOffset(48)] public byte LocalDialtone;
	[FieldOffset(48)] public bool m_bLocalDialTone;
	[FieldOffset(49)] public byte LocalBusytone;
	[FieldOffset(49)] public bool m_bLocalBusyTone;
	[FieldOffset(50)] public byte ConferenceTone;
	[FieldOffset(50)] public bool m_bConferenceTone;
	[FieldOffset(51)] public byte InhibitOffSwitchCalls;
	[FieldOffset(51)] public bool m_bInhibitOffSwitchForward;
	[FieldOffset(52)] public bool m_bDialByName;
	[FieldOffset(56)] public AOCCurrency m_eDefaultCurrency;
	[FieldOffset(60)] public int CompandingLaw;
	[FieldOffset(60)] public int m_nCompandingLaw_SystemSetting;
	[FieldOffset(64)] public int LinesCompandingLaw;
	[FieldOffset(64)] public int m_nCompandingLaw_LineSetting;
	[FieldOffset(68)] public int BusyToneType;
	[FieldOffset(68)] public int m_nMethodForBusyToneDetect;
	[FieldOffset(72)] public byte m_nSingleBusyToneFrequency;
	[FieldOffset(73)] public byte m_nDualBusyToneFrequency1;
	[FieldOffset(74)] public byte m_nDualBusyToneFrequency2;
	[FieldOffset(75)] public byte m_nBusyToneOnWidth;
	[FieldOffset(76)] public byte m_nBusyToneOffWidth;
	[FieldOffset(77)] public byte SilenceSuppression;
	[FieldOffset(77)] public bool m_bSilenceSuppression;
	[FieldOffset(78)] public byte isTrunkVADEnabled;
	[FieldOffset(78)] public bool m_bAnalogTrunkVadEnabled;
	[FieldOffset(79)] public byte ShowAccountCode;
	[FieldOffset(79)] public bool m_bAccountCode;
	[FieldOffset(80)] public byte AutoHold;
	[FieldOffset(80)] public bool m_bAutoHoldProp2;
	[FieldOffset(81)] public byte TransferOutgoing;
	[FieldOffset(81)] public bool m_bEnableTransfer;
	[FieldOffset(84)] public DisconnectTone m_eDiscTone;
	[FieldOffset(88)] public int m_eExternalMOH;
	[FieldOffset(92)] public byte SendOriginalCLIDtoMobile;
	[FieldOffset(92)] public bool m_bL1bclir;
	[FieldOffset(94)] public char CLIDtoMobileTwin;
	[FieldOffset(94)] public fixed char m_acL1bclirID[34];
	[FieldOffset(162)] public char BranchPrefix;
	[FieldOffset(162)] public CfgSesConfigs m_SesConfigs;
	[FieldOffset(212)] public int PriorityPromotionTime;
	[FieldOffset(212)] public int m_nPriorityPromotionTime;
	[FieldOffset(216)] public byte RestrictInterconnect;
	[FieldOffset(216)] public bool m_bRestrictInterconnect;
	[FieldOffset(217)] public sbyte m_bDisplayIsDateAndTime;
	[FieldOffset(220)] public int m_NonLinearProc;
	[FieldOffset(224)] public int m_ComfortNoiseEnabled;
	[FieldOffset(228)] public int m_ComfortNoiseAttenuation;
	[FieldOffset(232)] public int m_ComfortNoiseCeiling;
	[FieldOffset(236)] public byte ModemTxLevel;
	[FieldOffset(236)] public byte m_nModemTxLevel;
	[FieldOffset(238)] public ushort ModemNoActivityTimeout;
	[FieldOffset(238)] public ushort m_nModemNoActivityTimeout;
	[FieldOffset(240)] public int m_ModemCDLevel;
	[FieldOffset(244)] public byte ViewExternalBridgedCalls;
	[FieldOffset(244)] public bool m_bViewExternalBridgedAppearance;
	[FieldOffset(245)] public byte DropExternalImpromptuConf;
	[FieldOffset(245)] public bool m_bDropExternalAdHocConference;
	[FieldOffset(246)] public byte CallLogDefaultCentralOn;
	[FieldOffset(246)] public bool m_bCallLogDefaultCentralOn;
	[FieldOffset(247)] public byte CallLogMissedAnsAtCover;
	[FieldOffset(247)] public bool m_bCallLogMissedAnsweredAtCover;
	[FieldOffset(248)] public byte CallLogLostGroupCalls;
	[FieldOffset(248)] public bool m_bCallLogLostGroupCalls;
	[FieldOffset(252)] public VoiceCompression m_eAutoCodecPref;
	[FieldOffset(256)] public uint ProactiveOptionsInterval;
	[FieldOffset(256)] public uint m_nH323ProactiveOptionsInterval;
	[FieldOffset(260)] public uint ReactiveOptionsInterval;
	[FieldOffset(260)] public uint m_nH323ReactiveOptionsInterval;
	[FieldOffset(264)] public byte RingVoltageOnAnaloguePorts;
	[FieldOffset(264)] public bool m_bRing100Vrms;
	[FieldOffset(268)] public uint PBXLocation;
	[FieldOffset(268)] public uint m_nPBXLocation;
	[FieldOffset(272)] public uint FallbackEmergencyARS;
	[FieldOffset(272)] public uint m_nEmergencyARS;
	[FieldOffset(276)] public byte m_eConnPreservation;
	[FieldOffset(277)] public byte m_RFC2833_Default_Payload;
	[FieldOffset(278)] public byte IncludeLocationSpecInfo;
	[FieldOffset(278)] public bool m_bAppendLocNumbers;
	[FieldOffset(279)] public byte DirectoryOverridesBarring;
	[FieldOffset(279)] public bool m_bDirectoryOverridesBarring;
	[FieldOffset(280)] public byte LoginCodeSecuriyEnforced;
	[FieldOffset(280)] public bool m_bLoginCodeSecurityEnabled;
	[FieldOffset(281)] public byte LoginCodeMinLength;
	[FieldOffset(281)] public byte m_LoginCodeMinLength;
	[FieldOffset(282)] public byte LoginCodeComplexityEnabled;
	[FieldOffset(282)] public bool m_LoginCodeComplexityEnabled;
	[FieldOffset(284)] public short m_ContactCenterType;
	[FieldOffset(286)] public short m_nPhoneFailbackMethod;
	[FieldOffset(288)] public byte m_bAdvertiseCalleeStateToCallers;
	[FieldOffset(289)] public byte IgnoreDTMFMismatch;
	[FieldOffset(289)] public bool m_bIgnoreDTMFMismatch;
	[FieldOffset(290)] public byte AllowDirectMediaNAT;
	[FieldOffset(290)] public byte m_nNatTraversalFlags;
	[FieldOffset(291)] public byte IsBusyToneDetection;
	[FieldOffset(291)] public bool m_bBusyToneDetect;
	[FieldOffset(292)] public byte RTCPCollectorConfiguration;
	[FieldOffset(292)] public byte m_nRTCPEncryptionFlags;
	[FieldOffset(296)] public uint m_nRTCPCollectorAddress;
	[FieldOffset(300)] public uint UDPPortNumber;
	[FieldOffset(300)] public uint m_nRTCPCollectorPort;
	[FieldOffset(304)] public uint RTCPReportingInterval;
	[FieldOffset(304)] public uint m_nRTCPInterval;
	[FieldOffset(308)] public byte m_bInternalTransfer;
	[FieldOffset(310)] public char DefaultExtPassword;
	[FieldOffset(310)] public fixed char m_acLoginCode[32];
	[FieldOffset(376)] public int m_nSystemCompressionPrefCount;
	[FieldOffset(380)] public fixed int m_aeSystemCompressionPrefs[16];
	[FieldOffset(444)] public int m_nAutoCompressionPrefCount;
	[FieldOffset(448)] public fixed int m_aeAutoCompressionPrefs[16];
	[FieldOffset(512)] public fixed char m_acAltMOHSources[512];
	[FieldOffset(1536)] public fixed char m_acSIPUABlackList[256];
	[FieldOffset(2048)] public fixed char m_acSIPUAWhiteList[256];
	[FieldOffset(2560)] public fixed char m_acIPWhiteList[256];
	[FieldOffset(3072)] public CfgParkPageSettings m_ParkPageSettings;
	}
}
