/*
 * Gives managed access to a line's VoIP block through a pointer into that record, without a copy.
 * Scalar and text properties read and write native fields directly. Enum-like settings come back
 * as fresh wrapper objects built from the stored number. On/off settings are single bits of
 * VoipFlags, read by GetFlag and changed by SetFlag. Addresses stored as 32-bit numbers convert to
 * and from IPAddress. The T38 block has its own wrapper, whose ToXml and FromXml write and read a
 * T38Fax child element, and three small GenericEnumClass subclasses build instances of their own
 * type in Translate2.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// The VoIP settings of a line (CfgVoIP.CfgVoIP inside its CfgLine), checked and reported as part
/// of the line that holds them. Every property reads and writes the native settings directly.
/// </summary>
public partial class ManagedCfgVoIP : ContainedValidatedRecord
{
	/// <summary>
	/// The bits of CfgVoIP.VoipFlags, one per on/off setting.
	/// </summary>
	[Flags]
	protected enum VoipFlag : uint
	{
		/// <summary>
		/// One bit per setting, bits 0 to 28; bits 29 to 31 are not named here, and SetFlag leaves
		/// every bit it is not asked about unchanged.
		/// </summary>
		SilenceSuppression = 1u << 0,
		OutOfBandDTMF = 1u << 1,
		AllowDirectMediaPath = 1u << 2,
		ProgressEndsOverlapSend = 1u << 3,
		LocalTones = 1u << 4,
		LocalHoldMusic = 1u << 5,
		VoiceNetworkingBool = 1u << 6,
		EnableFastStart = 1u << 7,
		FaxTransportSupport = 1u << 8,
		RenegotiationSupported = 1u << 9,
		EarlyH245Supported = 1u << 10,
		RFC2833 = 1u << 11,
		MediaWait = 1u << 12,
		ParallelH245 = 1u << 13,
		AnnexFSupported = 1u << 14,
		H245Supported = 1u << 15,
		PauseRequired = 1u << 16,
		PauseOnEndRequired = 1u << 17,
		OverlapMedia = 1u << 18,
		Renegotiate = 1u << 19,
		UseVocoder = 1u << 20,
		LRQSupport = 1u << 21,
		GetNameFromDisplay = 1u << 22,
		ForceDirectMedia = 1u << 23,
		BackupPhones = 1u << 24,
		BackupVoicemail = 1u << 25,
		BackupHuntgroups = 1u << 26,
		BackupIPDECTPhones = 1u << 27,
		BackupOneXPortal = 1u << 28
	}

	/// <summary>
	/// Points into the parent record's native memory; it is never freed here, and it is only valid
	/// while that record is.
	/// </summary>
	protected unsafe CfgVoIP.CfgVoIP* _cfgVoIP;

	public unsafe ManagedCfgVoIP(ManagedRecord parent, CfgVoIP.CfgVoIP* cfgVoIP) : base(parent)
	{
		// Stores the pointer as given, with no copy, so every property edits the parent's settings
		// directly.
		_cfgVoIP = cfgVoIP;
	}

	public unsafe CfgVoIP.CfgVoIP* VoipSettings
	{
		get { return _cfgVoIP; }
	}

	public ManagedCfgSystem ObjectsManagedSystem()
	{
		// The system is reached through the parent record, because this object holds only the
		// settings pointer and the parent.
		return _parent.ObjectsManagedSystem();
	}

	private unsafe bool GetFlag(VoipFlag flag)
	{
		// A setting is on when its bit is set: with VoipFlags at 0x5, SilenceSuppression (bit 0)
		// and AllowDirectMediaPath (bit 2) read true, and OutOfBandDTMF (bit 1) reads false.
		return (_cfgVoIP->VoipFlags & (uint)flag) != 0;
	}

	private unsafe void SetFlag(VoipFlag flag, bool value)
	{
		// Only the one bit changes: from 0x5, turning LocalTones on gives 0x15, and then turning
		// SilenceSuppression off gives 0x14.
		if (value)
			_cfgVoIP->VoipFlags |= (uint)flag;
		else
			_cfgVoIP->VoipFlags &= ~(uint)flag;
	}

	private static IPAddress ToAddress(uint address)
	{
		return new IPAddress(BitConverter.GetBytes(address));
	}

	private static uint FromAddress(IPAddress address)
	{
		// Reverses ToAddress for an IPv4 address by reading the four octets back as a uint in
		// machine order; for a longer address only the first four bytes are read, and a null
		// address throws.
		return BitConverter.ToUInt32(address.GetAddressBytes(), 0);
	}

	public unsafe IPAddress IPAddr
	{
		get { return ToAddress(_cfgVoIP->IPAddr); }
		// The setter stores the result of FromAddress, so an address set here reads back the same
		// through ToAddress on the same machine.
		set { _cfgVoIP->IPAddr = FromAddress(value); }
	}

	public unsafe IPAddress LRQSubnetMask
	{
		get { return ToAddress(_cfgVoIP->LRQSubnetMask); }
		set { _cfgVoIP->LRQSubnetMask = FromAddress(value); }
	}

	public unsafe string GatewayAddress
	{
		get { return new string(_cfgVoIP->GatewayAddress); }
		// Unlike IPAddr, the gateway is held as text, with a limit of 64 passed to
		// CopyManagedString.
		set { ManagedAssistant.CopyManagedString(_cfgVoIP->GatewayAddress, value, 64); }
	}

	public unsafe int VoicePacketSize
	{
		get { return _cfgVoIP->VoicePacketSize; }
		set { _cfgVoIP->VoicePacketSize = value; }
	}

	public unsafe int CallTimeout
	{
		get { return _cfgVoIP->CallTimeout; }
		set { _cfgVoIP->CallTimeout = value; }
	}

	public unsafe uint Location
	{
		get { return _cfgVoIP->Location; }
		set { _cfgVoIP->Location = value; }
	}

	public unsafe uint VoipFlags
	{
		// A read-only view of all the flag bits at once; single bits are changed through the bool
		// properties, which go through SetFlag.
		get { return _cfgVoIP->VoipFlags; }
	}

	public unsafe VoiceCompInfo Compression
	{
		get
		{
			// Each read builds a new wrapper from the stored number, so changing the returned
			// object alters nothing until it is assigned back, and the setter then stores
			// value.Value.
			VoiceCompInfo info = new VoiceCompInfo();
			info.SetValue(_cfgVoIP->Compression);
			return info;
		}
		set { _cfgVoIP->Compression = value.Value; }
	}

	public unsafe FAXMethodTypeId FaxTransportMethod
	{
		get
		{
			FAXMethodTypeId info = new FAXMethodTypeId();
			info.SetValue(_cfgVoIP->FaxTransportMethod);
			return info;
		}
		set { _cfgVoIP->FaxTransportMethod = value.Value; }
	}

	public unsafe ManagedH450SupportTypeInfo H450Support
	{
		get
		{
			ManagedH450SupportTypeInfo info = new ManagedH450SupportTypeInfo();
			// Same pattern as Compression: a fresh wrapper is built on each read and only
			// assignment writes it back.
			info.SetValue(_cfgVoIP->H450Support);
			return info;
		}
		set { _cfgVoIP->H450Support = value.Value; }
	}

	public unsafe ManagedSupServicesTypeInfo SupServices
	{
		get
		{
			ManagedSupServicesTypeInfo info = new ManagedSupServicesTypeInfo();
			info.SetValue(_cfgVoIP->SupServices);
			return info;
		}
		set { _cfgVoIP->SupServices = value.Value; }
	}

	public unsafe ManagedVoiceNetworkingTypeInfo VoiceNetworking
	{
		get
		{
			ManagedVoiceNetworkingTypeInfo info = new ManagedVoiceNetworkingTypeInfo();
			// Same pattern again; this enum setting is separate from the VoiceNetworkingBool flag
			// bit.
			info.SetValue(_cfgVoIP->VoiceNetworking);
			return info;
		}
		set { _cfgVoIP->VoiceNetworking = value.Value; }
	}

	/// <summary>
	/// A new wrapper over the T38 settings; setting one copies its settings in.
	/// </summary>
	public unsafe ManagedCfgT38Fax T38FaxFields
	{
		// The getter wraps a pointer to the T38 block inside this record, so edits through the
		// returned object land here directly; the wrapper's parent is this object's parent line,
		// not this object.
		get { return new ManagedCfgT38Fax(_parent, &_cfgVoIP->T38Fax); }
		// The setter copies the whole T38 block by value from the block that value points at, so
		// later changes to that block do not follow.
		set { _cfgVoIP->T38Fax = *value.T38Fax; }
	}

	public bool SilenceSuppression
	{
		// Each bool is marshaled as a single byte across interop, while the value itself is one
		// bit of VoipFlags.
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.SilenceSuppression); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.SilenceSuppression, value); }
	}

	public bool OutOfBandDTMF
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.OutOfBandDTMF); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.OutOfBandDTMF, value); }
	}

	public bool AllowDirectMediaPath
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.AllowDirectMediaPath); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.AllowDirectMediaPath, value); }
	}

	public bool ProgressEndsOverlapSend
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.ProgressEndsOverlapSend); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.ProgressEndsOverlapSend, value); }
	}

	public bool LocalTones
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.LocalTones); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.LocalTones, value); }
	}

	public bool LocalHoldMusic
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.LocalHoldMusic); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.LocalHoldMusic, value); }
	}

	public bool VoiceNetworkingBool
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.VoiceNetworkingBool); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.VoiceNetworkingBool, value); }
	}

	public bool EnableFastStart
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.EnableFastStart); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.EnableFastStart, value); }
	}

	public bool FaxTransportSupport
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.FaxTransportSupport); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.FaxTransportSupport, value); }
	}

	public bool RenegotiationSupported
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.RenegotiationSupported); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.RenegotiationSupported, value); }
	}

	public bool EarlyH245Supported
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.EarlyH245Supported); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.EarlyH245Supported, value); }
	}

	public bool RFC2833
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.RFC2833); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.RFC2833, value); }
	}

	public bool MediaWait
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.MediaWait); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.MediaWait, value); }
	}

	public bool ParallelH245
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.ParallelH245); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.ParallelH245, value); }
	}

	public bool AnnexFSupported
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.AnnexFSupported); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.AnnexFSupported, value); }
	}

	public bool H245Supported
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.H245Supported); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.H245Supported, value); }
	}

	public bool PauseRequired
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.PauseRequired); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.PauseRequired, value); }
	}

	public bool PauseOnEndRequired
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.PauseOnEndRequired); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.PauseOnEndRequired, value); }
	}

	public bool OverlapMedia
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.OverlapMedia); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.OverlapMedia, value); }
	}

	public bool Renegotiate
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.Renegotiate); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.Renegotiate, value); }
	}

	public bool UseVocoder
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.UseVocoder); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.UseVocoder, value); }
	}

	public bool LRQSupport
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.LRQSupport); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.LRQSupport, value); }
	}

	public bool GetNameFromDisplay
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.GetNameFromDisplay); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.GetNameFromDisplay, value); }
	}

	public bool ForceDirectMedia
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.ForceDirectMedia); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.ForceDirectMedia, value); }
	}

	public bool BackupPhones
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.BackupPhones); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.BackupPhones, value); }
	}

	public bool BackupVoicemail
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.BackupVoicemail); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.BackupVoicemail, value); }
	}

	public bool BackupHuntgroups
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.BackupHuntgroups); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.BackupHuntgroups, value); }
	}

	public bool BackupIPDECTPhones
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.BackupIPDECTPhones); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.BackupIPDECTPhones, value); }
	}

	public bool BackupOneXPortal
	{
		// BackupOneXPortal uses bit 28, the highest bit the enum names.
		[return: MarshalAs(UnmanagedType.U1)]
		get { return GetFlag(VoipFlag.BackupOneXPortal); }
		[param: MarshalAs(UnmanagedType.U1)]
		set { SetFlag(VoipFlag.BackupOneXPortal, value); }
	}
}

/// <summary>
/// The T38 fax settings of a VoIP line, written as a T38Fax element inside the line's element.
/// </summary>
public class ManagedCfgT38Fax : ContainedValidatedRecord
{
	/// <summary>
	/// Points into the T38 block of a VoIP block; this object only reads and writes through it and
	/// does not free it.
	/// </summary>
	private unsafe CfgT38Fax* _t38Fax;

	public unsafe ManagedCfgT38Fax(ManagedRecord parent, CfgT38Fax* t38Fax) : base(parent)
	{
		_t38Fax = t38Fax;
	}

	public unsafe CfgT38Fax* T38Fax
	{
		get { return _t38Fax; }
	}

	public unsafe ManagedMaxFaxRate MaxFaxRate
	{
		get
		{
			// Each read builds a new rate wrapper from the stored value, so only assignment
			// through the setter changes the record.
			ManagedMaxFaxRate rate = new ManagedMaxFaxRate();
			rate.SetValue(_t38Fax->MaxFaxRate);
			return rate;
		}
		set { _t38Fax->MaxFaxRate = value.Value; }
	}

	public void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("T38Fax");
		// The rate is written as its type text, the form that FromXml turns back into the enum
		// value with FromEnumString.
		writer.WriteElement("MaxFaxRate", MaxFaxRate.GetTypeText());
		writer.WriteEndElement();
	}

	/// <summary>
	/// Reads the T38Fax element inside the line's element node; a missing value stays.
	/// </summary>
	public void FromXml(XmlNode node, bool bMerge)
	{
		// The reader starts at the T38Fax child of the node passed in, so node must be the element
		// that contains T38Fax, not the T38Fax element itself.
		XmlNodeConfigReader reader = new XmlNodeConfigReader(node.SelectSingleNode("T38Fax"));
		ManagedMaxFaxRate rate = new ManagedMaxFaxRate();
		// The current rate's text is the default, so without a MaxFaxRate element the rate is
		// rebuilt from its own text and stays the same.
		rate.SetValue(GenericEnumClass<MMaxFaxRate>.FromEnumString(reader.SelectXmlElementValue(MaxFaxRate.GetTypeText(), "MaxFaxRate")));
		// Assigning through the property stores rate.Value into the native field; changing the
		// local wrapper alone would not.
		MaxFaxRate = rate;
	}
}

public class ManagedVoiceNetworkingTypeInfo : GenericEnumClass<ManagedVoiceNetworkingType>
{
	public override object Translate2(int value)
	{
		// Builds and returns a new ManagedVoiceNetworkingTypeInfo set to value; the instance it is
		// called on is not changed.
		ManagedVoiceNetworkingTypeInfo info = new ManagedVoiceNetworkingTypeInfo();
		info.SetValue(value);
		return info;
	}
}

public class ManagedH450SupportTypeInfo : GenericEnumClass<ManagedH450SupportType>
{
	public override object Translate2(int value)
	{
		// Builds and returns a new ManagedH450SupportTypeInfo set to value, leaving this instance
		// as it was.
		ManagedH450SupportTypeInfo info = new ManagedH450SupportTypeInfo();
		info.SetValue(value);
		return info;
	}
}

public class ManagedSupServicesTypeInfo : GenericEnumClass<ManagedSupServicesType>
{
	public override object Translate2(int value)
	{
		// Builds and returns a new ManagedSupServicesTypeInfo set to value, leaving this instance
		// as it was.
		ManagedSupServicesTypeInfo info = new ManagedSupServicesTypeInfo();
		info.SetValue(value);
		return info;
	}
}
