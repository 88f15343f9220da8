/*
 * Gathers fixed size limits and SOG minimum/maximum bounds as named integer constants, written
 * mostly in hexadecimal.
 */
namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Many members share a value, and for such a value ToString and Enum.GetName may return any of the
/// matching names, so read the values by member name rather than by name lookup.
/// </summary>
public enum GodLimits
{
	GuidLen = 0x10,
	IFaceNameLen = 0x20,
	StandardPasswordLen = 0x20,
	/// <summary>
	/// 0x22 is 34; 0x44 below is 68, twice this value.
	/// </summary>
	TelephoneNumberLen = 0x22,
	ShortCodeTelephoneNumberLen = 0x44,
	TelephonePrefixLen = 6,
	SubAddressLen = 0x14,
	FilenameLen = 0x22,
	StandardNameLen = 0x10,
	AccountCodeLen = 0x10,
	TimeProfileLen = 0x10,
	FireProfileLen = 0x10,
	VoicemailCodeLen = 0x20,
	EmailLen = 0x80,
	UnitTypeLen = 0x20,
	ExtensionNumberLen = 0x10,
	UserNameLen = 0x10,
	UserFullnameLen = 0x20,
	UserPasswordLen = 0x20,
	HuntgroupNameLen = 0x10,
	/// <summary>
	/// Same value as HuntgroupNameLen above; RasNameLen/RASNameLen and
	/// WanPortNameLen/WANPortNameLen are alike pairs.
	/// </summary>
	HuntGroupNameLen = 0x10,
	AutoAttendantNameLen = 0x10,
	ShortcodeLen = 0x22,
	ShortCodeCodeLen = 0x22,
	ServiceNameLen = 0x10,
	ServiceAccountNameLen = 0x22,
	ServicePasswordLen = 0x20,
	RasNameLen = 0x10,
	RASNameLen = 0x10,
	WanPortNameLen = 0x10,
	WANPortNameLen = 0x10,
	LocaleLen = 4,
	NodeLen = 4,
	CallpointLen = 8,
	StandardDescriptionLen = 0x30,
	StandardAbsentTextLen = 0x15,
	PowerConferenceUrlLen = 80,
	/// <summary>
	/// SOG bounds come in Max/Min pairs; the lower bound is 1 in each pair, the upper bound 60 in
	/// all but SOGTerminalRetryMax, which is 600.
	/// </summary>
	SOGRASMax = 60,
	SOGRASMin = 1,
	SOGHostLossMax = 60,
	SOGHostLossMin = 1,
	SOGHostLookupMax = 60,
	SOGHostLookupMin = 1,
	SOGTerminalRetryMax = 600,
	SOGTerminalRetryMin = 1,
	SOGNameLen = 20,
	SOGDestNumberLen = 0x10,
	SOGDialGuardMax = 60,
	SOGDialGuardMin = 1,
	IPDisplayLen = 0x19,
	MAXVMMappings = 8,
	VMailboxLen = 0x20,
	SNMPCommunityLen = 0x21,
	EncryptionKeyLen = 0x20,
	/// <summary>
	/// 0xf9 is 249; LineIDMax_IPOL below is 0x15d, 349.
	/// </summary>
	LineIDMax = 0xf9,
	LineIDMax_IPOL = 0x15d,
	IPODevIDLen = 11,
	IPOContactLen = 0x41,
	IPOLocationLen = 0x41,
	UserRightsNameLen = 0x10,
	DirectoryNameLen = 0x22,
	TimeProfileNameLen = 0x10,
	FirewallProfileNameLen = 0x10,
	LCRNameLen = 0x10,
	LicenceKeyLen = 0x21,
	MaxLineGroupIDLen = 6,
	MaxAuthCodeLen = 13,
	/// <summary>
	/// Same value, 13, as MaxAuthCodeLen above.
	/// </summary>
	AuthorizationCodeLen = 13,
	MaxCfgDSSKeys = 0x100,
	ARSNameLen = 0x18,
	MaxAAWavFileLen = 0x20,
	MaxDirNumLen = 0x20,
	MaxDirNameLen = 0x20,
	MaxUserAgentHeaderLen = 0x41,
	MaxD100Lines = 4,
	MaxOriginatorNumber = 0x50,
	MaxCallParkActionLength = 15
}
