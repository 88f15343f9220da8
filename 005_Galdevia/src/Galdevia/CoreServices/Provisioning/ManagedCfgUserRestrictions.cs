/*
 * Presents one native CfgUserRestrictions record as a ManagedRecord, reading and writing its
 * fields at fixed byte offsets from _cfgUserRestrictions, while CallBar goes through native helper
 * functions. Name is the record's only key field, its display text and its ToString value, and it
 * sits with Priority and CallBar in the default display set. ToXml writes a UserRestrictions
 * element with the GUID as an attribute and those three fields as children. When Merge sees a name
 * difference, it hands the old and new names to PropagateNameChange before the base merge runs.
 * ParameterNames supplies a delimited header row of column names.
 */
namespace Galdevia.CoreServices.Provisioning;

using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Xml;

public class ManagedCfgUserRestrictions : ManagedRecord
{
	/// <summary>
	/// Same address the base constructor receives as a ConfigObj*, kept here with its specific type
	/// for the offset arithmetic.
	/// </summary>
	private unsafe CfgUserRestrictions* _cfgUserRestrictions;

	public unsafe ManagedCfgUserRestrictions(ManagedCfgSystem configLayer, CfgUserRestrictions* cfgUserRestrictions)
		: base(configLayer, ManagedRecordType.mRecordUserRestrictions, (ConfigObj*)cfgUserRestrictions)
	{
		// If the assignment does not complete, Dispose(true) runs on the partly built object
		// before the exception propagates.
		bool flag = false;
		try
		{
			_cfgUserRestrictions = cfgUserRestrictions;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Dispose(disposing: true);
			}
		}
	}

	public override unsafe void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("UserRestrictions");
		string text = ManagedAssistant.GuidAsString((byte*)((nint)_cfgUserRestrictions + 68));
		writer.WriteAttribute("GUID", text.ToString());
		text = new string((char*)((nint)_cfgUserRestrictions + 112));
		writer.WriteElement("Name", text.ToString());
		// Priority is read as an unsigned byte, so it is written out as 0 to 255.
		int num = *(byte*)((nint)_cfgUserRestrictions + 144);
		writer.WriteElement("Priority", num.ToString());
		// CallBar is written in lowercase as true or false, not as bool.ToString's True or False.
		num = (Module1.GetCallBar(_cfgUserRestrictions) == true ? 1 : 0);
		writer.WriteElement("CallBar", ((sbyte)num != 0).ToString().ToLower());
		writer.WriteEndElement();
	}

	public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
	}

	/// <summary>
	/// The GUID bytes at offset 68 are converted to and from text by ManagedAssistant in both
	/// directions.
	/// </summary>
	public unsafe string ManagedGUID
	{
		get
		{
			return ManagedAssistant.GuidAsString((byte*)((nint)_cfgUserRestrictions + 68));
		}
		set
		{
			ManagedAssistant.CopyGuidFromString((byte*)((nint)_cfgUserRestrictions + 68), value);
		}
	}

	/// <summary>
	/// Name starts at offset 112. With a 16-char limit it spans bytes 112 to 143, ending right
	/// before the Priority byte at 144.
	/// </summary>
	public unsafe string Name
	{
		get
		{
			return new string((char*)((nint)_cfgUserRestrictions + 112));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((nint)_cfgUserRestrictions + 112), value, 16);
		}
	}

	public unsafe int Priority
	{
		get
		{
			return *(byte*)((nint)_cfgUserRestrictions + 144);
		}
		// Only the low 8 bits are kept in an unchecked context: setting 300 stores 44, and setting
		// -1 reads back as 255.
		set
		{
			*(sbyte*)((nint)_cfgUserRestrictions + 144) = (sbyte)value;
		}
	}

	/// <summary>
	/// Convert.ToByte throws for text outside 0 to 255 or text that is not a number, and a null
	/// string gives 0.
	/// </summary>
	public unsafe string PriorityAsString
	{
		get
		{
			return Convert.ToString(*(byte*)((nint)_cfgUserRestrictions + 144));
		}
		set
		{
			*(byte*)((nint)_cfgUserRestrictions + 144) = Convert.ToByte(value);
		}
	}

	/// <summary>
	/// Stored through native helpers rather than at a direct offset; true calls SetCallBar and
	/// false calls ClearCallBar.
	/// </summary>
	public unsafe bool CallBar
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return (byte)((Module1.GetCallBar(_cfgUserRestrictions) == true) ? 1 : 0) != 0;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (value)
			{
				Module1.SetCallBar(_cfgUserRestrictions);
			}
			else
			{
				Module1.ClearCallBar(_cfgUserRestrictions);
			}
		}
	}

	/// <summary>
	/// Each voicemail reception string takes a 34-char limit, or 68 bytes, so the three buffers sit
	/// back to back at 268, 336 and 404.
	/// </summary>
	public unsafe string VoicemailReception1
	{
		get
		{
			return new string((char*)((nint)_cfgUserRestrictions + 268));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((nint)_cfgUserRestrictions + 268), value, 34);
		}
	}

	public unsafe string VoicemailReception2
	{
		get
		{
			return new string((char*)((nint)_cfgUserRestrictions + 336));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((nint)_cfgUserRestrictions + 336), value, 34);
		}
	}

	public unsafe string VoicemailReception3
	{
		get
		{
			return new string((char*)((nint)_cfgUserRestrictions + 404));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((nint)_cfgUserRestrictions + 404), value, 34);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override unsafe bool Merge(CfgGUIDListObj* destination, uint* differences)
	{
		// Bit value 2 of differences selects the rename path. The text at offset 112 of
		// destination is taken as the old name, and this record's Name as the new one.
		if ((*(int*)differences & 2) != 0)
		{
			string text = new string((char*)((nint)destination + 112));
			// An empty old name skips propagation, so nothing is renamed from an empty value.
			if (!string.IsNullOrEmpty(text))
			{
				PropagateNameChange(text, new string((char*)((nint)_cfgUserRestrictions + 112)));
			}
		}
		// The base merge runs whether or not a rename was propagated, and it receives differences
		// unchanged.
		return base.Merge(destination, differences);
	}

	/// <summary>
	/// Virtual, so subclasses can widen what a rename touches; here it passes both names and this
	/// record's Type to UpdateAuthCodes.
	/// </summary>
	public virtual void PropagateNameChange(string oldValue, string newValue)
	{
		UpdateAuthCodes(oldValue, newValue, Type);
	}

	public override unsafe string ToString()
	{
		return new string((char*)((nint)_cfgUserRestrictions + 112));
	}

	/// <summary>
	/// Matches GetKeyFields and IsKeyField, which both treat Name as the only key field.
	/// </summary>
	public override unsafe string GetKeyFieldValue()
	{
		return new string((char*)((nint)_cfgUserRestrictions + 112));
	}

	/// <summary>
	/// Must equal the length of the array GetDefaultDisplayFields returns.
	/// </summary>
	public override int GetDefaultDisplayFieldCount()
	{
		return 3;
	}

	public override ManagedFieldInfo[] GetDefaultDisplayFields()
	{
		return new ManagedFieldInfo[3]
		{
			new ManagedFieldInfo("Name", GetDisplayName("Name")),
			new ManagedFieldInfo("Priority", GetDisplayName("Priority")),
			new ManagedFieldInfo("CallBar", GetDisplayName("CallBar"))
		};
	}

	public override ManagedFieldInfo[] GetKeyFields()
	{
		return new ManagedFieldInfo[1]
		{
			new ManagedFieldInfo("Name", GetDisplayName("Name"))
		};
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsKeyField(string fieldName)
	{
		int result;
		// String equality here is ordinal and case-sensitive, so "name" or "NAME" is not treated
		// as a key field.
		if (!(fieldName == "Name"))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsForDisplay(string fieldName)
	{
		// Accepts exactly the three names that GetDefaultDisplayFields lists.
		if (!(fieldName == "Name") && !(fieldName == "Priority"))
		{
			return fieldName == "CallBar";
		}
		return true;
	}

	/// <summary>
	/// Builds 66 column names joined by delimiter, with none after the last.
	/// </summary>
	public static string ParameterNames(string delimiter)
	{
		string text = string.Empty;
		text = text + "USR_Name" + delimiter;
		text = text + "USR_Priority" + delimiter;
		text = text + "USR_OutGointCallBar" + delimiter;
		text = text + "USR_ShortCodes" + delimiter;
		text = text + "USR_NoAnswerTime" + delimiter;
		text = text + "USR_BusyOnHeld" + delimiter;
		text = text + "USR_CallWaitingOn" + delimiter;
		text = text + "USR_VoicemailOn" + delimiter;
		text = text + "USR_VoicemailRingback" + delimiter;
		text = text + "USR_WrapUpTime" + delimiter;
		text = text + "USR_CanIntrude" + delimiter;
		text = text + "USR_CannotBeIntruded" + delimiter;
		text = text + "USR_Forcelogin" + delimiter;
		text = text + "USR_ForceaAccountCode" + delimiter;
		text = text + "USR_ForceAuthCode" + delimiter;
		text = text + "USR_InhibitOffSwitchCalls" + delimiter;
		text = text + "USR_Locale" + delimiter;
		text = text + "USR_PhoneManagerType" + delimiter;
		text = text + "USR_TransferReturnTime" + delimiter;
		text = text + "USR_CoverageTime" + delimiter;
		text = text + "USR_DoNotDisturb" + delimiter;
		text = text + "USR_ForwardOnBusy" + delimiter;
		text = text + "USR_ForwardOnNoAnswer" + delimiter;
		text = text + "USR_ForwardUnconditional" + delimiter;
		text = text + "USR_ForwardHuntGroup" + delimiter;
		text = text + "USR_ForwardOnInternal" + delimiter;
		text = text + "USR_LoginIdlePeriod" + delimiter;
		text = text + "USR_AutoVRL" + delimiter;
		text = text + "USR_ManualVRL" + delimiter;
		text = text + "USR_OperatorRecording" + delimiter;
		text = text + "USR_CanAcceptCollectCalls" + delimiter;
		text = text + "USR_CanDoPmConferencing" + delimiter;
		text = text + "USR_Xdirectory" + delimiter;
		text = text + "USR_RecordCallsInbound" + delimiter;
		text = text + "USR_RecordCallsOutbound" + delimiter;
		text = text + "USR_DefaultUserRight" + delimiter;
		text = text + "USR_AdvancedUserRights" + delimiter;
		text = text + "USR_UserRightsVersion" + delimiter;
		text = text + "USR_MergeProgramming" + delimiter;
		text = text + "USR_TemplateAdvancedChanges" + delimiter;
		text = text + "USR_TemplatePhoneManagerChanges" + delimiter;
		text = text + "USR_AllowedPhoneManagerTypes" + delimiter;
		text = text + "USR_AgentMode" + delimiter;
		text = text + "USR_PhoneManagerCanChange" + delimiter;
		text = text + "USR_PhoneManagerVoipMode" + delimiter;
		text = text + "USR_PopupOptions" + delimiter;
		text = text + "USR_PhoneManagerCallStatusOptions" + delimiter;
		text = text + "USR_PhoneManagerOptions" + delimiter;
		text = text + "USR_PhoneManagerConfigureOptions" + delimiter;
		text = text + "USR_HideOptions" + delimiter;
		text = text + "USR_CompactOptions" + delimiter;
		text = text + "USR_MobileDialDelay" + delimiter;
		text = text + "USR_MobileEligibleForGroupCalls" + delimiter;
		text = text + "USR_MobileEligibleForForwardedCalls" + delimiter;
		text = text + "USR_ActiveKeys" + delimiter;
		text = text + "USR_Guid" + delimiter;
		text = text + "USR_CustomerServiceRep" + delimiter;
		text = text + "USR_ACWTime" + delimiter;
		text = text + "USR_AutoACW" + delimiter;
		text = text + "USR_DTMFCallCtrl" + delimiter;
		text = text + "USR_CoverageGroup" + delimiter;
		text = text + "USR_TemplateAdvancedChanges2" + delimiter;
		text = text + "USR_VoicemailReception1" + delimiter;
		text = text + "USR_VoicemailReception2" + delimiter;
		text = text + "USR_VoicemailReception3" + delimiter;
		return text + "USR_CallLoggingCentralised";
	}
}
