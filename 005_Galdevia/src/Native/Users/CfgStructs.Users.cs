// Native records of users, user rights, hunt groups, short codes, account and authorization
// codes, conferences, park-and-page, remote users, partner emulation, ARS and LCR. Each holds the
// fields its record class reads. Records that are configuration objects keep the common header
// layout the code reads by raw offset: the GUID at byte 68 and, in named list objects, the name at
// byte 112.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native bool: one byte, set from a bool or a byte and compared with integers (== 1).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
public struct CfgBool
{
	public byte Value;

	public static implicit operator CfgBool(bool value) { CfgBool b; b.Value = (byte)(value ? 1 : 0); return b; }
	public static implicit operator CfgBool(byte value) { CfgBool b; b.Value = value; return b; }
	public static implicit operator int(CfgBool value) { return value.Value; }
}

#region User rights (CfgUserRestrictions)

/// <summary>Phone manager option bits; carried by number.</summary>
[Flags]
public enum CfgPhoneManagerOptions { }

/// <summary>Advanced template option bits (word 245 of the user rights record); carried by number.</summary>
[Flags]
public enum CfgUserAdvancedOptions2 : uint { }

/// <summary>Phone manager popup bits; carried by number.</summary>
[Flags]
public enum CfgPMPopupOptions { }

/// <summary>Phone manager call status bits; carried by number.</summary>
[Flags]
public enum CfgPhoneManagerCallStatus { }

/// <summary>Phone manager hide bits; carried by number.</summary>
[Flags]
public enum CfgPhoneManagerHide { }

/// <summary>Automatic recording setting; carried by number, numbered as mAutoRec.</summary>
public enum AutoRecOutput { }

/// <summary>The 16 bytes of a GUID, as the user rights loader names them.</summary>
public unsafe struct CfgRawGuid
{
	public fixed byte byteRawData[16];
}

/// <summary>The system attributes of a record, starting with its GUID.</summary>
public unsafe struct CfgSysAttributes
{
	public fixed byte guid[16];
}

/// <summary>
/// The restriction block of a user rights record: the locale (byte 208 of the record) and the
/// call bar word (byte 216).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe struct CfgRestriction
{
	// Offset 0
	[FieldOffset(0)]
	public fixed char to_locale[4];

	// Offset 8
	[FieldOffset(8)]
	public int callBarMangement;
}

/// <summary>Feature flags of a user rights record.</summary>
public struct CfgFeatureFlags
{
	public bool AutoIntDeny;
}

/// <summary>The first two template words (bytes 972 and 976 of the user rights record).</summary>
public struct CfgTemplateFlags
{
	public int rawWord1;
	public int rawWord2;
}

/// <summary>
/// Inbound and outbound automatic recording rules, indexed by AutoRecording.AR_INBOUND and
/// AutoRecording.AR_OUTBOUND.
/// </summary>
public struct CfgAutoRecRules
{
	public int Inbound;
	public int Outbound;

	public int this[AutoRecording rule]
	{
		get { return rule == AutoRecording.AR_OUTBOUND ? Outbound : Inbound; }
		set { if (rule == AutoRecording.AR_OUTBOUND) Outbound = value; else Inbound = value; }
	}
}

/// <summary>
/// The short code list of a user rights record with the native operation that fills it from
/// another list.
/// </summary>
public unsafe struct CfgShortCodeList
{
	public OSIndirectList shortCodeList;

	/// <summary>
	/// Appends a copy of every short code of the source list.
	/// </summary>
	public void CopyList(OSIndirectList* source)
	{
		if (source == null)
			return;
		fixed (OSIndirectList* list = &shortCodeList)
		{
			for (int i = 0; i < source->count; i++)
			{
				CfgShortCode* copy = (CfgShortCode*)NativeMethods.@new((uint)sizeof(CfgShortCode));
				*copy = *(CfgShortCode*)NativeMethods.osindal_get_item((OSLink*)source, i);
				list->Add(copy);
			}
		}
	}
}

/// <summary>
/// Bits of the three template words from byte 972: the first word holds the general template
/// flags, the second the phone manager template flags and the third the advanced ones. The
/// NoUpdate (lock) bits sit in the high bits of the third word.
/// </summary>
public struct CfgUserRightsTemplateBmp
{
	public uint Word1;
	public uint Word2;
	public uint Word3;

	private static bool Get(uint word, int bit) { return (word & (1u << bit)) != 0; }
	private static uint Set(uint word, int bit, bool value) { return value ? word | (1u << bit) : word & ~(1u << bit); }

	public bool ToExternal_UseTemplate { get { return Get(Word1, 9); } set { Word1 = Set(Word1, 9, value); } }
	public bool ConfigureDoNotDisturb_UseTemplate { get { return Get(Word2, 9); } set { Word2 = Set(Word2, 9, value); } }
	public bool ConfigureCompactMode_UseTemplate { get { return Get(Word2, 10); } set { Word2 = Set(Word2, 10, value); } }
	public bool ConfigureScreenPops_UseTemplate { get { return Get(Word2, 11); } set { Word2 = Set(Word2, 11, value); } }
	public bool ConfigureAgentMode_UseTemplate { get { return Get(Word2, 12); } set { Word2 = Set(Word2, 12, value); } }
	public bool ConfigureVoicemail_UseTemplate { get { return Get(Word2, 13); } set { Word2 = Set(Word2, 13, value); } }
	public bool ConfigureOptions_UseTemplate { get { return Get(Word2, 16); } set { Word2 = Set(Word2, 16, value); } }
	public bool ToExternal_NoUpdate { get { return Get(Word3, 24); } set { Word3 = Set(Word3, 24, value); } }
	public bool ConfigureCompactMode_NoUpdate { get { return Get(Word3, 25); } set { Word3 = Set(Word3, 25, value); } }
	public bool ConfigureScreenPops_NoUpdate { get { return Get(Word3, 26); } set { Word3 = Set(Word3, 26, value); } }
	public bool ConfigureAgentMode_NoUpdate { get { return Get(Word3, 27); } set { Word3 = Set(Word3, 27, value); } }
	public bool ConfigureVoicemail_NoUpdate { get { return Get(Word3, 28); } set { Word3 = Set(Word3, 28, value); } }
	public bool ConfigureOptions_NoUpdate { get { return Get(Word3, 29); } set { Word3 = Set(Word3, 29, value); } }
}

public struct CfgUserRightsTemplateBitField
{
	public CfgUserRightsTemplateBmp Bmp;
}

/// <summary>Popup option bits, the same word as PopupOptions.</summary>
public struct CfgPopupBmp
{
	public int Word;

	public bool PopupForRinging { get { return (Word & 0x01) != 0; } set { Word = value ? Word | 0x01 : Word & ~0x01; } }
	public bool PopupForAnswering { get { return (Word & 0x02) != 0; } set { Word = value ? Word | 0x02 : Word & ~0x02; } }
	public bool PopupForInternal { get { return (Word & 0x04) != 0; } set { Word = value ? Word | 0x04 : Word & ~0x04; } }
	public bool PopupForExternal { get { return (Word & 0x08) != 0; } set { Word = value ? Word | 0x08 : Word & ~0x08; } }
	public bool PopupForOutlook { get { return (Word & 0x10) != 0; } set { Word = value ? Word | 0x10 : Word & ~0x10; } }
}

public struct CfgPopupBitField
{
	public CfgPopupBmp Bmp;
}

/// <summary>Call status option bits, the same word as ScrnPops.</summary>
public struct CfgCallStatusBmp
{
	public int Word;

	public bool ShowCallStatus { get { return (Word & 0x001) != 0; } set { Word = value ? Word | 0x001 : Word & ~0x001; } }
	public bool ShowMissed { get { return (Word & 0x002) != 0; } set { Word = value ? Word | 0x002 : Word & ~0x002; } }
	public bool ShowIncomingCalls { get { return (Word & 0x004) != 0; } set { Word = value ? Word | 0x004 : Word & ~0x004; } }
	public bool ShowOutgoingCalls { get { return (Word & 0x008) != 0; } set { Word = value ? Word | 0x008 : Word & ~0x008; } }
	public bool ShowMessages { get { return (Word & 0x010) != 0; } set { Word = value ? Word | 0x010 : Word & ~0x010; } }
	public bool ShowAllCalls { get { return (Word & 0x020) != 0; } set { Word = value ? Word | 0x020 : Word & ~0x020; } }
	public bool ShowAccountCodes { get { return (Word & 0x040) != 0; } set { Word = value ? Word | 0x040 : Word & ~0x040; } }
	public bool ShowCostOfCalls { get { return (Word & 0x080) != 0; } set { Word = value ? Word | 0x080 : Word & ~0x080; } }
	public bool ShowSpeedDials { get { return (Word & 0x100) != 0; } set { Word = value ? Word | 0x100 : Word & ~0x100; } }
}

public struct CfgCallStatusBitField
{
	public CfgCallStatusBmp Bmp;
}

/// <summary>Hide option bits, the same word as ApplicationOptions.</summary>
public struct CfgHideBmp
{
	public int Word;

	public bool HideOnClose { get { return (Word & 0x1) != 0; } set { Word = value ? Word | 0x1 : Word & ~0x1; } }
	public bool HideOnNoCalls { get { return (Word & 0x2) != 0; } set { Word = value ? Word | 0x2 : Word & ~0x2; } }
}

public struct CfgHideBitField
{
	public CfgHideBmp Bmp;
}

/// <summary>
/// A user rights record (1,036 bytes). The record's parts name its fields in several ways, so
/// every name of one field is declared at that field's offset. The raw offsets the code reads
/// are: GUID 68, name 112, priority 144, locale 208, coverage group 230, centralised call logging
/// 264, voicemail reception 268/336/404, park and page 474/590/706, template words 972/976/980
/// and call log timeout 1028.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1036)]
public unsafe partial struct CfgUserRestrictions
{
	// Offset 68
	[FieldOffset(68)] public CfgRawGuid GUID;
	[FieldOffset(68)] public CfgSysAttributes rwSysAttributes;

	// Offset 84
	[FieldOffset(84)] public int dwNoAnswerTime;
	// Offset 88
	[FieldOffset(88)] public int dwTransferReturnTime;
	// Offset 92
	[FieldOffset(92)] public uint dwWrapUpTime;
	[FieldOffset(92)] public int WrapUpTime;
	[FieldOffset(92)] public int wrap_up_time;
	// Offset 96
	[FieldOffset(96)] public int dwCoverageTime;
	[FieldOffset(96)] public int CoverageTime;
	[FieldOffset(96)] public int coveragetime;
	// Offset 100
	[FieldOffset(100)] public int nAfterCallWorkTimeSec;
	[FieldOffset(100)] public int dwAcwTime;
	// Offset 104
	[FieldOffset(104)] public int dwIdlePeriod;
	// Offset 108
	[FieldOffset(108)] public int dwUserRightsVersion;

	// Offset 112
	[FieldOffset(112)] public fixed char szName[16];

	// Offset 144
	[FieldOffset(144)] public byte Priority;
	[FieldOffset(144)] public sbyte priority;
	[FieldOffset(144)] public byte dwPriority;

	// Offset 148: one byte per flag
	[FieldOffset(148)] public byte bAdvancedUserRights;
	[FieldOffset(149)] public byte bApplicationServersGroup;
	[FieldOffset(149)] public byte ApplicationServersGroup;
	[FieldOffset(149)] public byte fApplicationServersGroup;
	[FieldOffset(150)] public byte bVoicemail_on;
	[FieldOffset(150)] public byte VoicemailOn;
	[FieldOffset(150)] public byte voicemail_on;
	[FieldOffset(150)] public bool voicemail;
	[FieldOffset(151)] public byte bVoicemail_ringback;
	[FieldOffset(151)] public byte VoicemailRingback;
	[FieldOffset(151)] public bool voicemail_ringback;
	[FieldOffset(152)] public byte bDoNotDisturb;
	[FieldOffset(152)] public byte DoNotDisturb;
	[FieldOffset(152)] public bool do_not_disturb;
	[FieldOffset(153)] public byte bBusyOnHeld;
	[FieldOffset(153)] public byte BusyOnHeld;
	[FieldOffset(153)] public bool busy_on_held;
	[FieldOffset(154)] public byte bCallWaitingOn;
	[FieldOffset(154)] public byte CallWaitingOn;
	[FieldOffset(154)] public byte call_waiting_on;
	[FieldOffset(154)] public bool call_waiting;
	[FieldOffset(155)] public byte bCanIntrude;
	[FieldOffset(155)] public byte CanIntrude;
	[FieldOffset(155)] public bool can_intrude;
	[FieldOffset(156)] public byte bCannotBeIntruded;
	[FieldOffset(156)] public byte CannotBeIntruded;
	[FieldOffset(156)] public bool cannot_be_intruded;
	[FieldOffset(157)] public byte bForceLogin;
	[FieldOffset(157)] public byte ForceLogin;
	[FieldOffset(157)] public byte forcelogin;
	[FieldOffset(157)] public bool login;
	[FieldOffset(158)] public byte bForceAccountCode;
	[FieldOffset(158)] public byte ForceAccountCode;
	[FieldOffset(158)] public byte forceaccjountcoder;
	[FieldOffset(158)] public bool force_account_code;
	[FieldOffset(159)] public byte bForceAuthorizationCode;
	[FieldOffset(159)] public byte ForceAuthcode;
	[FieldOffset(159)] public byte forceauthcoder;
	[FieldOffset(159)] public bool force_auth_code;
	[FieldOffset(160)] public byte bCallsToExternal;
	[FieldOffset(160)] public byte ToExternal;
	[FieldOffset(160)] public byte to_external;
	[FieldOffset(160)] public bool inhibit_off_switch_forward;
	[FieldOffset(161)] public byte bCSR;
	[FieldOffset(161)] public byte CustomerServiceRep;
	[FieldOffset(161)] public byte fCsr;
	[FieldOffset(161)] public bool csr;
	[FieldOffset(162)] public byte bAutomationAfterCallWork;
	[FieldOffset(162)] public byte AutoACW;
	[FieldOffset(162)] public byte dwAutoAcw;
	[FieldOffset(162)] public bool acw_auto;
	[FieldOffset(163)] public byte bUserControlledAfterCallWork;
	[FieldOffset(163)] public bool acw_control;
	[FieldOffset(164)] public byte bDTMFCallControl;
	[FieldOffset(164)] public byte DTMFCallCtrl;
	[FieldOffset(164)] public byte DtmfCallCtrl;
	[FieldOffset(165)] public byte bAutoIntDeny;
	[FieldOffset(165)] public byte AutoIntDeny;
	[FieldOffset(165)] public CfgFeatureFlags cfgFeatureFlags;
	[FieldOffset(166)] public byte bBlockForwarding;
	[FieldOffset(166)] public CfgBool BlockForwarding;
	[FieldOffset(167)] public byte bEnableAutoVRL;
	[FieldOffset(167)] public byte Auto_VRL;
	[FieldOffset(167)] public byte fAuto_VRL;
	[FieldOffset(168)] public byte bManualVRLEnabled;
	[FieldOffset(168)] public byte Manual_VRL;
	[FieldOffset(168)] public byte fManual_VRL;
	[FieldOffset(169)] public byte bTWEligibleForGroup;
	[FieldOffset(169)] public byte TwinnedEligibleForGroup;
	[FieldOffset(169)] public bool fTwinnedEligibleForHg;
	[FieldOffset(170)] public byte bTWEligibleForForwarded;
	[FieldOffset(170)] public byte TwinnedEligibleForForwarded;
	[FieldOffset(170)] public byte TwinnedEligibleForForward;
	[FieldOffset(170)] public bool fTwinnedEligibleForFwd;
	[FieldOffset(171)] public byte bEnableXDirectory;
	[FieldOffset(172)] public byte bOperatorRecording;
	[FieldOffset(173)] public byte bCanAcceptColectCalls;
	[FieldOffset(174)] public byte bCanDoPMConferencing;
	[FieldOffset(175)] public byte AgentMode;
	[FieldOffset(175)] public byte PhoneManagerAgentMode;
	[FieldOffset(175)] public byte phone_manager_mode;
	[FieldOffset(175)] public bool phone_manager_agent_mode;
	[FieldOffset(176)] public byte phone_manager_voip_mode;
	[FieldOffset(177)] public bool phone_manager_can_change;

	// Offset 180
	[FieldOffset(180)] public CfgAutoRecRules AutoRecRules;
	[FieldOffset(180)] public AutoRecOutput eAIAutoRecInbound;
	[FieldOffset(180)] public int fAutoRecording;
	[FieldOffset(184)] public AutoRecOutput eAIAutoRecOutbound;
	// Offset 188: phone manager type
	[FieldOffset(188)] public PMType ePMType;
	[FieldOffset(188)] public int Type;
	[FieldOffset(188)] public int IBPhoneManagerType;
	[FieldOffset(188)] public int phone_manager_type;
	// Offset 192: phone manager options (bit 6 is "can change")
	[FieldOffset(192)] public CfgPhoneManagerOptions eOptions;
	[FieldOffset(192)] public int PMFlags;
	[FieldOffset(192)] public int PhoneManagerOptions;
	[FieldOffset(192)] public int phone_manager_options;
	[FieldOffset(192)] public int template_mask;
	// Offset 196: phone manager configuration options (bits 8 to 16)
	[FieldOffset(196)] public CfgPhoneManagerOptions ePhoneManagerConfigureOptions;
	[FieldOffset(196)] public int Flags;
	[FieldOffset(196)] public int PhoneManagerConfigurationOptions;
	[FieldOffset(196)] public int phone_manager_configuration_options;
	[FieldOffset(196)] public int phone_manager_flags;
	// Offset 200: popup options
	[FieldOffset(200)] public CfgPMPopupOptions ePMPopupOptions;
	[FieldOffset(200)] public int PopupOptions;
	[FieldOffset(200)] public int PhoneManagerPopupOptions;
	[FieldOffset(200)] public int phone_manager_popup_options;
	[FieldOffset(200)] public CfgPopupBitField m_BitField2;
	// Offset 204: call status options
	[FieldOffset(204)] public CfgPhoneManagerCallStatus eCallStatus;
	[FieldOffset(204)] public int ScrnPops;
	[FieldOffset(204)] public int PhoneManagerStatusOptions;
	[FieldOffset(204)] public int phone_manager_call_status_options;
	[FieldOffset(204)] public CfgCallStatusBitField m_BitField3;

	// Offset 208
	[FieldOffset(208)] public fixed char Locale[4];
	[FieldOffset(208)] public fixed char locale[4];
	[FieldOffset(208)] public CfgRestriction cfgRestriction;
	// Offset 216: call bar
	[FieldOffset(216)] public int UserStatus;
	[FieldOffset(216)] public bool CallBar;
	// Offset 220: hide options
	[FieldOffset(220)] public CfgPhoneManagerHide eHide;
	[FieldOffset(220)] public int ApplicationOptions;
	[FieldOffset(220)] public int PhoneManagerHideOptions;
	[FieldOffset(220)] public int phone_manager_hide_options;
	[FieldOffset(220)] public CfgHideBitField m_BitField4;
	// Offset 224: mobile twinning dial delay
	[FieldOffset(224)] public int MobileDialDelay;
	[FieldOffset(224)] public int m_MobileDialDelay;
	[FieldOffset(224)] public int TwinnedDialDelay;
	[FieldOffset(224)] public uint dwTwinnedDialDelay;
	[FieldOffset(224)] public int nTwinnedDialDelay;

	// Offset 230
	[FieldOffset(230)] public fixed char Record13_coverage_group[16];
	[FieldOffset(230)] public fixed char szCoverageGrp[16];

	// Offset 264
	[FieldOffset(264)] public int CallLoggingCentralised;

	// Offset 268
	[FieldOffset(268)] public fixed char szVoicemailReception[34];
	[FieldOffset(268)] public fixed char VoicemailReception[34];
	[FieldOffset(268)] public fixed char vector_msg_reception[34];
	[FieldOffset(268)] public fixed char vm_reception[34];
	// Offset 336
	[FieldOffset(336)] public fixed char VoicemailReception2[34];
	[FieldOffset(336)] public fixed char vector_msg2[34];
	[FieldOffset(336)] public fixed char vm_reception2[34];
	// Offset 404
	[FieldOffset(404)] public fixed char VoicemailReception3[34];
	[FieldOffset(404)] public fixed char vector_msg3[34];
	[FieldOffset(404)] public fixed char vm_reception3[34];

	// Offset 474, 590, 706
	[FieldOffset(474)] public CfgParkAndPageInfo ParkAndPage1;
	[FieldOffset(590)] public CfgParkAndPageInfo ParkAndPage2;
	[FieldOffset(706)] public CfgParkAndPageInfo ParkAndPage3;

	// Offset 824
	[FieldOffset(824)] public OSIndirectList ShortCodes;
	[FieldOffset(824)] public CfgShortCodeList short_codes;

	// Offset 972: general template flags
	[FieldOffset(972)] public uint eTemplateOptions;
	[FieldOffset(972)] public int preserved2;
	[FieldOffset(972)] public int template_flags;
	[FieldOffset(972)] public CfgTemplateFlags cfgTemplateFlags;
	[FieldOffset(972)] public CfgUserRightsTemplateBitField m_BitField1;
	// Offset 976: phone manager template flags
	[FieldOffset(976)] public CfgPhoneManagerOptions eTemplatePhoneManagerOptions;
	[FieldOffset(976)] public int phone_manager_template_flags;
	// Offset 980: advanced template flags
	[FieldOffset(980)] public CfgUserAdvancedOptions2 eTemplateAdvancedOptions2;
	[FieldOffset(980)] public int preserved3;

	// Offset 1028
	[FieldOffset(1028)] public int CallLogTimeout;

	/// <summary>
	/// Sets the flags a new record starts with: every phone manager option and configuration
	/// option allowed.
	/// </summary>
	public void SetDefaultFlags()
	{
		phone_manager_options = -1;
		phone_manager_configuration_options = -1;
	}
}

#endregion

#region Users

/// <summary>
/// A user. Its first block is laid out as a user rights record, so the user's GUID (68), name
/// (112), settings and short code list sit where a user rights record holds them; the
/// extension and the phone types follow.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct CfgUser
{
	/// <summary>
	/// Numbered as the user status word of CfgUserRestrictions.
	/// </summary>
	public enum PhoneUserStatus
	{
		UserCallBar = 1
	}

	public CfgUserRestrictions poorOne_cfgUserRights;
	public int possibleCallBar;
	public fixed char Extn[16];
	public int PhoneType;
	public int LastKnownConnectedType;
	// The time profiles of the user's rights, dial in, automatic recording and twinning (names).
	public fixed char UserRightsTimeProfile[16];
	public fixed char DialInTimeProfile[16];
	public fixed char AutoRecTimeProfile[16];
	public fixed char TwinnedTimeProfile[16];
	// The user's full name, password and login code, as a user export writes them.
	public fixed char FullName[32];
	public fixed char Password[32];
	public fixed char LoginCode[16];
}

#endregion

#region Park and page

/// <summary>
/// Park-and-page settings (116 bytes), as ManagedCfgParkAndPage reads them by offset.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 116)]
public unsafe struct CfgParkAndPageInfo
{
	// Offset 0
	[FieldOffset(0)] public fixed char PagingNumber[22];
	// Offset 44
	[FieldOffset(44)] public ushort RetryTimeout;
	// Offset 46
	[FieldOffset(46)] public ushort RetryCount;
	// Offset 48
	[FieldOffset(48)] public fixed char FallbackNumber[34];
}

#endregion

#region Hunt groups

/// <summary>
/// A native string list entry (136 bytes): the next entry and up to 64 characters of text.
/// </summary>
public unsafe struct CfgString
{
	public CfgString* next;
	public fixed char text[64];

	/// <summary>
	/// Fills this entry with the text and appends it to the list.
	/// </summary>
	public void ctor(CfgStringList* list, char* value)
	{
		fixed (CfgString* self = &this)
		{
			self->next = null;
			int i = 0;
			for (; i < 63 && value != null && value[i] != '\0'; i++)
				self->text[i] = value[i];
			self->text[i] = '\0';
			CfgString** last = &list->first;
			while (*last != null)
				last = &(*last)->next;
			*last = self;
			list->count++;
		}
	}
}

/// <summary>A list of CfgString entries.</summary>
public unsafe struct CfgStringList
{
	public CfgString* first;
	public int count;
}

/// <summary>
/// A socket address: the family byte first and the IPv4 address at byte 20 (the end of an IPv6
/// address), as the hunt group reads it.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 28)]
public unsafe struct OSSockAddr
{
	// Offset 0
	[FieldOffset(0)] public byte family;
	// Offset 2
	[FieldOffset(2)] public ushort port;
	// Offset 8
	[FieldOffset(8)] public fixed byte address[16];
	// Offset 20
	[FieldOffset(20)] public uint ipv4Address;
}

public unsafe partial struct CfgHuntGroup
{
	/// <summary>
	/// Numbered as HuntGroupProfile.
	/// </summary>
	public enum GroupProfile
	{
		HG_GROUP_RING = 1,
		HG_CSR_GROUP = 2,
		HG_BRANCH_CENTRALIZED_GROUP = 4
	}

	public fixed byte ConfigObjHeader[68];
	/// <summary>First byte of the 16-byte GUID; callers pass its address.</summary>
	public byte guid;
	public fixed byte guidRest[15];
	public fixed byte reserved[28];
	public fixed char Name[16];
	public fixed char Extn[16];
	public fixed char KName[16];
	public fixed char TimeProfile[16];
	public fixed char FallbackGroup[34];
	public fixed char NightFallbackGroup[34];
	public fixed char AutoRecordGroup[34];
	public fixed char AutoRecordTimeProfile[16];
	public fixed char CallsInQueuePotsExtn[16];
	public fixed char EmailAddress[128];
	public fixed char VoicemailCode[32];
	public fixed char SIPName[80];
	public fixed char SIPDisplayName[80];
	public fixed char SIPContact[80];
	public int RingMode;
	public int QueuingLimit;
	public int NormalCallTimer;
	public int FirstAnnTime;
	public int SecondAnnTime;
	public int BetweenAnnTime;
	public int VoicemailTime;
	public int OverflowTime;
	public int OverflowMode;
	public int ImmediateOverflowMode;
	public int InService;
	public int EmailMode;
	public int AutoRecord;
	public int QType;
	public int IpAddress;
	public PostAnnounceTone PostAnnTone;
	public PostAlertStateApplication ApplyPostAlertState;
	public GroupProfile Profile;
	public OSSockAddr LastSecondarySource;
	public CfgStringList GroupMembers;
	public byte ComboRingMode;
	public byte QueuingOn;
	public byte NormQueuingOn;
	public byte AnnouncementsOn;
	public byte FollowAnnouncementsOn;
	public byte LoopAnnouncementsOn;
	public byte SyncAnnouncementsOn;
	public byte AnnCountAsAnswerOn;
	public byte DelayTimeOut;
	public byte VoicemailOn;
	public byte UMSWebServicesOn;
	public byte Broadcast;
	public byte AutoVRL;
	public byte AutoRecordMode;
	public byte ExDir;
	public byte SIPAnonymous;
	public byte MOHType;
	public byte RingTonePlanOverrideSource;
	public byte GroupFlags;
	public sbyte CCQueueThreshold;
}

#endregion

#region Short codes

public unsafe partial struct CfgShortCode
{
	public fixed byte ConfigObjHeader[68];
	public fixed byte _managedGUID[16];
	public fixed char code[34];
	public fixed char telephoneNumber[68];
	public fixed char data_locale[4];
	public fixed char szShortCodeCategory[16];
	public int lineGroupId;
	public byte feature;
	public CfgBool forceAccountCode;
	public CfgBool forceAuthCode;
	public byte isUserRightProvidedShortCode;
	public byte lineAppearanceChanged;
	public byte bShortCodeEnabled;
}

#endregion

#region Account and authorization codes

public unsafe struct CfgAccountCode
{
	public fixed byte ConfigObjHeader[68];
	/// <summary>First byte of the 16-byte GUID; callers pass its address.</summary>
	public byte uiGUID;
	public fixed byte uiGUIDRest[15];
	public fixed char wzAccountCode[16];
	public fixed char wzCLI[34];
	public fixed char wzTimeProfile[16];
	public fixed char wzAutoRecMailbox[34];
	public fixed char wzManualRecMailbox[34];
	public AutoRecording uiRecordOutbound;
	public AutoRecording uiRecordInbound;
	public byte bManualVRL;
	public byte uiAutoVRL;
	public byte uiPartnerIndex;
}

public unsafe struct CfgAuthorizationCode
{
	public fixed byte ConfigObjHeader[68];
	public fixed byte GUID[16];
	public fixed char AuthorizationCode[13];
	public fixed char user_name[16];
	public fixed char user_restrictions_group[16];
	public fixed char TimeProfile[16];
	public fixed char autoRecVMb[34];
	public fixed char manualRecVMb[34];
	public int AutoRecordOutBound;
	public int AutoRecordInBound;
	public byte AutoVRL;
	public byte ManualVRL;
}

#endregion

#region Conferences

/// <summary>Holds the native recording type of a conference.</summary>
public partial struct EvlevioType
{
	/// <summary>
	/// Carried by number; the numbers are those of RecordingTrigger.
	/// </summary>
	public enum CfgRecType
	{
	}
}

public unsafe struct CfgConference
{
	public fixed byte ConfigObjHeader[68];
	public fixed byte GUID[16];
	public fixed char cfgConferenceID[16];
	public fixed char name[16];
	public fixed char szDelegatePin[32];
	public fixed char szModeratorPin[32];
	public fixed char onHoldFileDefault[180];
	public fixed char szSpeechLanguage[9];
	public fixed char szSpeechVoice[21];
	public fixed char szMailboxID[180];
	public fixed char szReportEMailAddress[128];
	public fixed char szPrompt[251];
	public EvlevioType.CfgRecType eRecordingType;
	public int eDevType;
	public byte bRecordingEnabled;
	public byte bMeetingArrivalAnnouncement;
	public byte bUse_TTS;
}

#endregion

#region Remote users

/// <summary>
/// A remote user, as ManagedRemoteUser reads it by offset: IP address 124, name 128, extension
/// 160 (single-byte characters) and the customer service flag 193.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 196)]
public unsafe struct CfgRemUser
{
	// Offset 68
	[FieldOffset(68)] public fixed byte GUID[16];
	// Offset 124
	[FieldOffset(124)] public int IpAddress;
	// Offset 128
	[FieldOffset(128)] public fixed sbyte Name[16];
	// Offset 160
	[FieldOffset(160)] public fixed sbyte Extension[16];
	// Offset 193
	[FieldOffset(193)] public byte CustomerServiceRep;
}

#endregion

#region Partner emulation

/// <summary>
/// Partner emulation settings. The allowed lists 1 to 8 start at byte 72 and the disallowed lists
/// at 5544, 684 bytes apart (10 slots of 34 characters and 4 bytes); the emergency list follows
/// at 11016 up to 11696.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 11696)]
public unsafe struct CfgPartnerEmulation
{
	// Offset 0
	[FieldOffset(0)] public byte numberOfLines;
	[FieldOffset(1)] public byte isRingOnTransfer;
	[FieldOffset(2)] public byte transferReturnRings;
	[FieldOffset(3)] public byte isOutsideConferencing;
	[FieldOffset(4)] public byte isAutomaticDaylightSaving;
	[FieldOffset(5)] public byte isNetworkTimeSynchronize;
	[FieldOffset(6)] public byte dialPlan;
	[FieldOffset(7)] public byte holdMusicVolume;
	[FieldOffset(8)] public byte starCodeDialDelay;
	[FieldOffset(9)] public byte norstarMode;
	[FieldOffset(10)] public byte wakeUpMaxRetries;
	// Offset 12
	[FieldOffset(12)] public fixed char dialoutPassword[9];
	// Offset 32
	[FieldOffset(32)] public int recallTimerDuration;
	[FieldOffset(36)] public int backupProgramming;
	[FieldOffset(40)] public int tollCallPrefix;
	[FieldOffset(44)] public int relayModeContactClosure1;
	[FieldOffset(48)] public int relayModeContactClosure2;
	[FieldOffset(52)] public int systemMode;
	[FieldOffset(56)] public int wakeUpTimeInterval;
}

#endregion

#region ARS and LCR

namespace CoreServices
{
	/// <summary>
	/// An alternate route selection record. The code takes the address of its text fields, so
	/// each is declared by its first character at its offset.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 288)]
	public unsafe struct CfgARS
	{
		// Offset 68: first byte of the 16-byte GUID; callers pass its address
		[FieldOffset(68)] public byte GUID;
		// Offset 84
		[FieldOffset(84)] public int id;
		[FieldOffset(88)] public int ars_dial_delay_time;
		[FieldOffset(92)] public int secondary_dial_tone;
		[FieldOffset(96)] public int timeout;
		[FieldOffset(100)] public int oos_ars_id;
		[FieldOffset(104)] public int ooh_ars_id;
		[FieldOffset(108)] public int alternate_ars_id;
		// Offset 112: 24 characters
		[FieldOffset(112)] public char name;
		// Offset 160: 32 characters
		[FieldOffset(160)] public char description;
		// Offset 224: 16 characters
		[FieldOffset(224)] public char time_profile;
		// Offset 256
		[FieldOffset(256)] public byte in_service;
		[FieldOffset(257)] public byte secondary_dial_tone_applied;
		[FieldOffset(258)] public byte user_call_barring_applied;
		[FieldOffset(259)] public byte priority;
		// Offset 264: the route's short codes
		[FieldOffset(264)] public OSIndirectList ShortCodes;
	}
}

/// <summary>One route of an LCR entry.</summary>
public struct CfgLCRTab
{
	public uint timeout;
	public byte priority;
	public byte allow_bump;
}

public unsafe struct CfgLCR
{
	public fixed byte ConfigObjHeader[68];
	public fixed byte guid[16];
	public fixed char name[16];
	public fixed char time_profile[16];
	public CfgLCRTab main_route;
	public CfgLCRTab alt_route_one;
	public CfgLCRTab alt_route_two;
}

#endregion
