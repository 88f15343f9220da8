using System;
using System.Collections;
using System.IO;

/// <summary>
/// User rights, short codes, ARS and LCR records: their registration, lists and lookups, and the
/// system settings their checks read.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterUserRightsRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordUserRestrictions, sizeof(CfgUserRestrictions),
			(system, obj) => new ManagedCfgUserRights(system, (CfgUserRestrictions*)obj),
			system => new ManagedCfgUserRights(system));
		RegisterContainedItems(ManagedRecordType.mRecordUserRestrictions, WriteUserRightsLists, ReadUserRightsLists);
		RegisterXmlGroup("UserRights", system => system.CreateTemporary(ManagedRecordType.mRecordUserRestrictions));
		RegisterContainedItems(ManagedRecordType.mRecordUser, WriteUserShortCodes, ReadUserShortCodes);
		RegisterRecordType(ManagedRecordType.mRecordShortCode, sizeof(CfgShortCode),
			(system, obj) => new ManagedCfgShortCode(system, system, (CfgShortCode*)obj), null);
		RegisterXmlGroup("ShortCodes", system => system.CreateTemporary(ManagedRecordType.mRecordShortCode));
		RegisterRecordType(ManagedRecordType.mRecordARS, sizeof(CfgARS),
			(system, obj) => new ManagedCfgARS(system, (CfgARS*)obj), null);
		RegisterContainedItems(ManagedRecordType.mRecordARS, WriteARSShortCodes, ReadARSShortCodes);
		RegisterXmlGroup("AlternateRoutes", system => system.CreateTemporary(ManagedRecordType.mRecordARS));
		RegisterRecordType(ManagedRecordType.mRecordLCR, sizeof(CfgLCR),
			(system, obj) => new ManagedCfgLCR(system, (CfgLCR*)obj), null);
		RegisterXmlGroup("LCRs", system => system.CreateTemporary(ManagedRecordType.mRecordLCR));
	}

	// A native list is followed by the number of its items and each item's bytes.
	private static void WriteIndirectList(Stream stream, OSIndirectList* list, int itemSize)
	{
		stream.Write(BitConverter.GetBytes(list->count), 0, 4);
		for (int i = 0; i < list->count; i++)
			WriteBytes(stream, (byte*)NativeMethods.osindal_get_item((OSLink*)list, i), itemSize);
	}

	// The list read with its owner still links the saved items: it is emptied and the items read
	// after it are added.
	private static void ReadIndirectList(Stream stream, OSIndirectList* list, int itemSize)
	{
		*list = default(OSIndirectList);
		byte* countBytes = stackalloc byte[4];
		ReadRecord(stream, countBytes, 4);
		int count = *(int*)countBytes;
		for (int i = 0; i < count; i++)
		{
			byte* item = (byte*)Module1.@new((uint)itemSize);
			ReadRecord(stream, item, itemSize);
			list->Add(item);
		}
	}

	private static void WriteUserRightsLists(Stream stream, ConfigObj* data)
	{
		WriteIndirectList(stream, &((CfgUserRestrictions*)data)->ShortCodes, sizeof(CfgShortCode));
		WriteIndirectList(stream, &((CfgUserRestrictions*)data)->LogMissedCallsForHG, 16);
	}

	private static void ReadUserRightsLists(Stream stream, ConfigObj* data)
	{
		ReadIndirectList(stream, &((CfgUserRestrictions*)data)->ShortCodes, sizeof(CfgShortCode));
		ReadIndirectList(stream, &((CfgUserRestrictions*)data)->LogMissedCallsForHG, 16);
	}

	private static void WriteUserShortCodes(Stream stream, ConfigObj* data)
	{
		WriteIndirectList(stream, &((CfgUser*)data)->poorOne_cfgUserRights.ShortCodes, sizeof(CfgShortCode));
	}

	private static void ReadUserShortCodes(Stream stream, ConfigObj* data)
	{
		ReadIndirectList(stream, &((CfgUser*)data)->poorOne_cfgUserRights.ShortCodes, sizeof(CfgShortCode));
	}

	private static void WriteARSShortCodes(Stream stream, ConfigObj* data)
	{
		WriteIndirectList(stream, &((CfgARS*)data)->ShortCodes, sizeof(CfgShortCode));
	}

	private static void ReadARSShortCodes(Stream stream, ConfigObj* data)
	{
		ReadIndirectList(stream, &((CfgARS*)data)->ShortCodes, sizeof(CfgShortCode));
	}

	/// <summary>
	/// How the configuration tool was started: on a template, and on which kind.
	/// </summary>
	public static bool IsTemplateTypeABGUser;
	public static bool IsLaunchTypeTemplate;
	public static bool IsLaunchTypeABGOnline;

	public ArrayList UserRights()
	{
		return RecordList(ManagedRecordType.mRecordUserRestrictions);
	}

	/// <summary>
	/// The system's own short codes.
	/// </summary>
	public ArrayList ShortCodes()
	{
		return RecordList(ManagedRecordType.mRecordShortCode);
	}

	public ArrayList AlternateRoutes()
	{
		return RecordList(ManagedRecordType.mRecordARS);
	}

	public ArrayList LCRs()
	{
		return RecordList(ManagedRecordType.mRecordLCR);
	}

	/// <summary>
	/// True when at most one ARS record has the id.
	/// </summary>
	public bool IsARSIdUnique(int id)
	{
		int count = 0;
		foreach (ManagedCfgARS ars in AlternateRoutes())
		{
			if (ars.Id == id)
				count++;
		}
		return count <= 1;
	}

	public bool IsBranchEdition()
	{
		return GodSystem->BranchEdition == 1;
	}

	/// <summary>
	/// The system locale, e.g. "enu".
	/// </summary>
	public string SystemLocale
	{
		get { return new string(GodSystem->Locale); }
		set { ManagedAssistant.CopyManagedString(GodSystem->Locale, value, 4); }
	}

	public bool IsSystemLocaleUS
	{
		get { return SystemLocale == "enu"; }
	}

	/// <summary>
	/// Customer service representatives are configured per user from 10.1 on, as their
	/// validator's version says.
	/// </summary>
	public bool SupportsCSRUserConfiguration
	{
		get { return Version10p1AndHigher; }
	}

	/// <summary>
	/// The locale code of a locale as shown (ValidationHelpers.GetLocalisedString of the code); a
	/// text that shows no known code is taken as the code itself.
	/// </summary>
	public string DisplayLocaleToIPOLocale(string display)
	{
		return display.Trim();
	}

	/// <summary>
	/// The short code features, each as a ManagedFeatureId.
	/// </summary>
	public ArrayList ManagedFeatures()
	{
		ArrayList features = new ArrayList();
		foreach (ShortCodeFeature feature in Enum.GetValues(typeof(ShortCodeFeature)))
		{
			if (feature != ShortCodeFeature.NullParam)
				features.Add(new ManagedFeatureId(feature));
		}
		return features;
	}

	public ArrayList NonHardwareFeatures()
	{
		return ManagedFeatures();
	}

	public ArrayList MidMarketFeatures()
	{
		return ManagedFeatures();
	}
}
