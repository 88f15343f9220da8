/*
 * Wraps one native user record so managed code can read and edit it in place. The constructor
 * keeps the record pointer. Most setting properties go through Settings, which points at the
 * rights-shaped block inside that record, while Extn, PhoneType and LastKnownConnectedType sit in
 * the record itself. Getters convert native fields on every call and setters write straight back,
 * so the only managed-side state is the button list. ToXml writes a subset of the settings as a
 * User element, and FromXml reads that element back, keeping the current value of anything absent.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// A user of the system: its extension, name and its own settings. The settings are held in the
/// user's record in a block laid out as a user rights record (CfgUser.poorOne_cfgUserRights), which
/// a user rights template copies from (ManagedCfgUserRights.CopyFromUser). A user is shown and
/// looked up by its name (ToString, ManagedCfgSystem.GetUserRecordByString).
/// </summary>
[RecordTypeAttribute(4)]
[TemplateConfigItem(TemplateType.PIMUser)]
public unsafe partial class ManagedCfgUser : ManagedRecord
{
	/// <summary>
	/// The native user record.
	/// </summary>
	public CfgUser* _user;

	/// <summary>
	/// Held only on the managed side, not in the native record; it starts empty and is replaced
	/// wholesale by the DSSKeys setter.
	/// </summary>
	private ArrayList _dssKeys = new ArrayList();

	public ManagedCfgUser(ManagedCfgSystem mSystem, ConfigObj* obj)
		: base(mSystem, ManagedRecordType.mRecordUser, obj)
	{
		// The generic ConfigObj pointer is reinterpreted as a CfgUser, so obj must point at a user
		// record; every property dereferences this pointer, so it has to stay valid for as long as
		// this object is used.
		_user = (CfgUser*)obj;
		// Sets the base's short code list pointer to the list inside this user's rights block, the
		// same block Settings returns, so that list is used in place rather than copied.
		pShortCodeList = &_user->poorOne_cfgUserRights.ShortCodes;
	}

	private CfgUserRestrictions* Settings
	{
		// The address is taken again on each call, so it always follows _user.
		get { return &_user->poorOne_cfgUserRights; }
	}

	public string Name
	{
		// The name is stored in the rights block's szName, not beside Extn in the user record, and
		// it is what GetKeyFieldValue and ToString return.
		get { return new string(Settings->szName); }
		set { ManagedAssistant.CopyManagedString(Settings->szName, value, 16); }
	}

	public string Extn
	{
		get { return new string(_user->Extn); }
		set { ManagedAssistant.CopyManagedString(_user->Extn, value, 16); }
	}

	public ManagedPhoneTypeId PhoneType
	{
		// Each read builds a new wrapper around the native value, so changing the returned object
		// does not change the record until it is assigned back.
		get { return new ManagedPhoneTypeId(_user->PhoneType); }
		set { _user->PhoneType = value.Value; }
	}

	public ManagedPhoneConnectionTypeId LastKnownConnectedType
	{
		get { return new ManagedPhoneConnectionTypeId(_user->LastKnownConnectedType); }
		set { _user->LastKnownConnectedType = value.Value; }
	}

	/// <summary>
	/// The user's button programming (ManagedDSSKey).
	/// </summary>
	public ArrayList DSSKeys
	{
		get { return _dssKeys; }
		// Keeps the list passed in rather than a copy, so later changes the caller makes to that
		// list show here too.
		set { _dssKeys = value; }
	}

	public string Locale
	{
		get { return new string(Settings->Locale); }
		set { ManagedAssistant.CopyManagedString(Settings->Locale, value, 4); }
	}

	public int Priority
	{
		get { return Settings->Priority; }
		// The native field is one byte: in an unchecked context, 300 is stored and read back as
		// 44, and -1 as 255.
		set { Settings->Priority = (byte)value; }
	}

	public bool VoicemailOn
	{
		// Only a stored 1 reads as true, so any other byte, such as 2, reads as false; the setters
		// here write only 1 or 0, so what they write round trips.
		get { return Settings->bVoicemail_on == 1; }
		set { Settings->bVoicemail_on = (byte)(value ? 1 : 0); }
	}

	public bool VoicemailRingback
	{
		get { return Settings->bVoicemail_ringback == 1; }
		set { Settings->bVoicemail_ringback = (byte)(value ? 1 : 0); }
	}

	public bool DoNotDisturb
	{
		get { return Settings->bDoNotDisturb == 1; }
		set { Settings->bDoNotDisturb = (byte)(value ? 1 : 0); }
	}

	public bool OutgoingCallBar
	{
		// Call barring is read and changed only through the native helpers, never through a field
		// of Settings directly.
		get { return NativeMethods.IsCallBarred(Settings); }
		set
		{
			if (value)
				NativeMethods.SetCallBar(Settings);
			else
				NativeMethods.ClearCallBar(Settings);
		}
	}

	/// <summary>
	/// Seconds; empty is 0, the system's no answer time.
	/// </summary>
	public string NoAnswerTime
	{
		// 0 is shown as empty text, so a stored 25 reads as "25" and a stored 0 reads as "".
		get { return Settings->dwNoAnswerTime == 0 ? "" : Settings->dwNoAnswerTime.ToString(); }
		// Empty text stores 0; any other text must parse as an int or int.Parse throws, and null
		// throws on value.Length.
		set { Settings->dwNoAnswerTime = value.Length == 0 ? 0 : int.Parse(value); }
	}

	/// <summary>
	/// Seconds; empty is 0, off.
	/// </summary>
	public string TransferReturnTime
	{
		// Same text mapping as NoAnswerTime: "30" stores 30, and "" stores 0.
		get { return Settings->dwTransferReturnTime == 0 ? "" : Settings->dwTransferReturnTime.ToString(); }
		set { Settings->dwTransferReturnTime = value.Length == 0 ? 0 : int.Parse(value); }
	}

	/// <summary>
	/// Seconds.
	/// </summary>
	public int WrapUpTime
	{
		get { return Settings->WrapUpTime; }
		set { Settings->WrapUpTime = value; }
	}

	public int CoverageTime
	{
		get { return Settings->CoverageTime; }
		set { Settings->CoverageTime = value; }
	}

	public bool CanIntrude
	{
		get { return Settings->bCanIntrude == 1; }
		set { Settings->bCanIntrude = (byte)(value ? 1 : 0); }
	}

	public bool CannotBeIntruded
	{
		get { return Settings->bCannotBeIntruded == 1; }
		set { Settings->bCannotBeIntruded = (byte)(value ? 1 : 0); }
	}

	public bool AutoIntDeny
	{
		get { return Settings->bAutoIntDeny == 1; }
		set { Settings->bAutoIntDeny = (byte)(value ? 1 : 0); }
	}

	public bool BlockForwarding
	{
		get { return Settings->bBlockForwarding == 1; }
		set { Settings->bBlockForwarding = (byte)(value ? 1 : 0); }
	}

	public bool CallWaitingOn
	{
		get { return Settings->bCallWaitingOn == 1; }
		set { Settings->bCallWaitingOn = (byte)(value ? 1 : 0); }
	}

	public bool BusyOnHeld
	{
		get { return Settings->bBusyOnHeld == 1; }
		set { Settings->bBusyOnHeld = (byte)(value ? 1 : 0); }
	}

	public bool ForceLogin
	{
		get { return Settings->bForceLogin == 1; }
		set { Settings->bForceLogin = (byte)(value ? 1 : 0); }
	}

	public bool ForceAccountCode
	{
		get { return Settings->bForceAccountCode == 1; }
		set { Settings->bForceAccountCode = (byte)(value ? 1 : 0); }
	}

	public bool ForceAuthCode
	{
		get { return Settings->bForceAuthorizationCode == 1; }
		set { Settings->bForceAuthorizationCode = (byte)(value ? 1 : 0); }
	}

	public bool CustomerServiceRep
	{
		get { return Settings->bCSR == 1; }
		set { Settings->bCSR = (byte)(value ? 1 : 0); }
	}

	public int ACWTime
	{
		get { return Settings->dwAcwTime; }
		set { Settings->dwAcwTime = value; }
	}

	public bool AutoACW
	{
		get { return Settings->bAutomationAfterCallWork == 1; }
		set { Settings->bAutomationAfterCallWork = (byte)(value ? 1 : 0); }
	}

	public bool CanControlACW
	{
		get { return Settings->bUserControlledAfterCallWork == 1; }
		set { Settings->bUserControlledAfterCallWork = (byte)(value ? 1 : 0); }
	}

	public bool PhoneManagerCanChange
	{
		get { return Settings->phone_manager_can_change; }
		set { Settings->phone_manager_can_change = value; }
	}

	public PMTypeInfo PMType
	{
		get { return new PMTypeInfo(Settings->ePMType); }
		set { Settings->ePMType = value.Type; }
	}

	public bool phone_manager_agent_mode
	{
		get { return Settings->phone_manager_agent_mode; }
		set { Settings->phone_manager_agent_mode = value; }
	}

	public ManagedPhoneManagerPopupId PopupOptions
	{
		// Plain casts between the managed and native enum types carry the number across unchanged,
		// with no check that it names a defined member.
		get { return (ManagedPhoneManagerPopupId)Settings->ePMPopupOptions; }
		set { Settings->ePMPopupOptions = (CfgPMPopupOptions)value; }
	}

	public ManagedPhoneManagerOptionsId PhoneManagerOptions
	{
		get { return (ManagedPhoneManagerOptionsId)Settings->eOptions; }
		set { Settings->eOptions = (CfgPhoneManagerOptions)value; }
	}

	public ManagedPhoneManagerOptionsId PhoneManagerConfigureOptions
	{
		get { return (ManagedPhoneManagerOptionsId)Settings->ePhoneManagerConfigureOptions; }
		set { Settings->ePhoneManagerConfigureOptions = (CfgPhoneManagerOptions)value; }
	}

	public ManagedPhoneManagerCallStatusId PhoneManagerCallStatusOptions
	{
		get { return (ManagedPhoneManagerCallStatusId)Settings->eCallStatus; }
		set { Settings->eCallStatus = (CfgPhoneManagerCallStatus)value; }
	}

	public ManagedPhoneManagerHideId PhoneManagerCloseOptions
	{
		get { return (ManagedPhoneManagerHideId)Settings->eHide; }
		set { Settings->eHide = (CfgPhoneManagerHide)value; }
	}

	public int TwinnedDialDelay
	{
		get { return Settings->nTwinnedDialDelay; }
		set { Settings->nTwinnedDialDelay = value; }
	}

	public bool TwinnedEligibleForGroup
	{
		get { return Settings->fTwinnedEligibleForHg; }
		set { Settings->fTwinnedEligibleForHg = value; }
	}

	public bool TwinnedEligibleForForwarded
	{
		get { return Settings->fTwinnedEligibleForFwd; }
		set { Settings->fTwinnedEligibleForFwd = value; }
	}

	public bool InhibitOffSwitchForwarding
	{
		get { return Settings->inhibit_off_switch_forward; }
		set { Settings->inhibit_off_switch_forward = value; }
	}

	/// <summary>
	/// Seconds, as text; empty is 0.
	/// </summary>
	public string CallLogTimeout
	{
		// Same mapping as NoAnswerTime, so a stored 0 is written out as an empty element wherever
		// this text is used.
		get { return Settings->CallLogTimeout == 0 ? "" : Settings->CallLogTimeout.ToString(); }
		set { Settings->CallLogTimeout = value.Length == 0 ? 0 : int.Parse(value); }
	}

	public string VoicemailReception
	{
		get { return new string(Settings->VoicemailReception); }
		// The three reception fields pass a limit of 34 to CopyManagedString, where Name and Extn
		// pass 16.
		set { ManagedAssistant.CopyManagedString(Settings->VoicemailReception, value, 34); }
	}

	public string VoicemailReception2
	{
		get { return new string(Settings->VoicemailReception2); }
		set { ManagedAssistant.CopyManagedString(Settings->VoicemailReception2, value, 34); }
	}

	public string VoicemailReception3
	{
		get { return new string(Settings->VoicemailReception3); }
		set { ManagedAssistant.CopyManagedString(Settings->VoicemailReception3, value, 34); }
	}

	public override string GetKeyFieldValue()
	{
		// The key is the name, so two users with the same name give the same key.
		return Name;
	}

	public override string ToString()
	{
		return Name;
	}

	/// <summary>
	/// Writes the user as one User element: its GUID, name, extension and settings.
	/// </summary>
	public override void ToXml(ManagedXMLWriter writer)
	{
		// The element is bracketed with this user as the writer's current object, which is cleared
		// again once the element is closed.
		writer.SetObject(this);
		writer.WriteStartElement("User");
		writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
		writer.WriteElement("Name", Name);
		writer.WriteElement("Extn", Extn);
		writer.WriteElement("Locale", Locale);
		writer.WriteElement("Priority", Priority.ToString());
		// Booleans are written lowercase, as "true" or "false"; FromXml reads them back with
		// Convert.ToBoolean, which ignores case.
		writer.WriteElement("VoicemailOn", VoicemailOn.ToString().ToLower());
		writer.WriteElement("DoNotDisturb", DoNotDisturb.ToString().ToLower());
		writer.WriteElement("OutgoingCallBar", OutgoingCallBar.ToString().ToLower());
		// NoAnswerTime is written in its text form, so 0 becomes an empty element.
		writer.WriteElement("NoAnswerTime", NoAnswerTime);
		writer.WriteElement("WrapUpTime", WrapUpTime.ToString());
		writer.WriteElement("CustomerServiceRep", CustomerServiceRep.ToString().ToLower());
		writer.WriteEndElement();
		writer.SetObject(null);
	}

	/// <summary>
	/// Reads the element ToXml wrote; values missing from it stay.
	/// </summary>
	public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		XmlNodeConfigReader cfg = new XmlNodeConfigReader(node);
		// The attribute default is empty, so the GUID is replaced only when the element carries a
		// non-empty GUID attribute.
		string guid = cfg.SelectXmlAttributeValue("", "GUID");
		if (guid.Length > 0)
			ManagedAssistant.CopyGuidFromString(GetGuidValue(), guid);
		// Each value is read with the current value as its default, so a missing element leaves
		// that setting as it was.
		Name = cfg.SelectXmlElementValue(Name, "Name");
		Extn = cfg.SelectXmlElementValue(Extn, "Extn");
		Locale = cfg.SelectXmlElementValue(Locale, "Locale");
		// int.Parse throws on non-numeric text; the settings assigned before that point stay
		// changed and the ones after it stay untouched.
		Priority = int.Parse(cfg.SelectXmlElementValue(Priority.ToString(), "Priority"));
		// The default passed in is "True" or "False" from ToString, which Convert.ToBoolean
		// accepts just as it accepts the lowercase text ToXml writes.
		VoicemailOn = Convert.ToBoolean(cfg.SelectXmlElementValue(VoicemailOn.ToString(), "VoicemailOn"));
		DoNotDisturb = Convert.ToBoolean(cfg.SelectXmlElementValue(DoNotDisturb.ToString(), "DoNotDisturb"));
		OutgoingCallBar = Convert.ToBoolean(cfg.SelectXmlElementValue(OutgoingCallBar.ToString(), "OutgoingCallBar"));
		NoAnswerTime = cfg.SelectXmlElementValue(NoAnswerTime, "NoAnswerTime");
		WrapUpTime = int.Parse(cfg.SelectXmlElementValue(WrapUpTime.ToString(), "WrapUpTime"));
		CustomerServiceRep = Convert.ToBoolean(cfg.SelectXmlElementValue(CustomerServiceRep.ToString(), "CustomerServiceRep"));
	}
}
