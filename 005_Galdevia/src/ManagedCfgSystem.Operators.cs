using System.Collections.Generic;

/// <summary>
/// The operator and BOOTP lists. They are kept apart from the configuration records, shared by
/// every system, and served by DummyManagedCfgSystem; their records hold no native data.
/// </summary>
public partial class ManagedCfgSystem
{
	protected static List<ManagedCfgOperator> _CfgOperatorList = new List<ManagedCfgOperator>();
	protected static List<ManagedCfgBootP> _CfgBootPList = new List<ManagedCfgBootP>();

	static partial void RegisterManagerUtilityRecords()
	{
		unsafe
		{
			RegisterRecordType(ManagedRecordType.mRecordOperator, 0,
				delegate(ManagedCfgSystem system, ConfigObj* obj) { return new ManagedCfgOperator(system); },
				delegate(ManagedCfgSystem system) { return new ManagedCfgOperator(system); });
			RegisterRecordType(ManagedRecordType.mRecordBootp, 0,
				delegate(ManagedCfgSystem system, ConfigObj* obj) { return new ManagedCfgBootP(system); },
				delegate(ManagedCfgSystem system) { return new ManagedCfgBootP(system); });
			RegisterRecordType(ManagedRecordType.mRecordUnit, sizeof(CfgUnit),
				delegate(ManagedCfgSystem system, ConfigObj* obj) { return new ManagedCfgUnit(system, (CfgUnit*)obj); }, null);
			RegisterRecordType(ManagedRecordType.mRecordDirectory, sizeof(ConfigObj),
				delegate(ManagedCfgSystem system, ConfigObj* obj) { return new ManagedCfgDirectory(system, obj); }, null);
			RegisterRecordType(ManagedRecordType.mRecordFirewallProfile, sizeof(ConfigObj),
				delegate(ManagedCfgSystem system, ConfigObj* obj) { return new ManagedCfgFirewallProfile(system, obj); }, null);
			// Groups XmlConfigWriter writes beside the families' own: units, extensions, the ADMM lines,
			// and the E911 settings, which it writes only for an E911 system; they are read into the
			// system's own settings and make it one.
			RegisterXmlGroup("Units", delegate(ManagedCfgSystem system) { return system.CreateTemporary(ManagedRecordType.mRecordUnit); });
			RegisterXmlGroup("Extensions", delegate(ManagedCfgSystem system) { return system.CreateTemporary(ManagedRecordType.mRecordExtn); });
			RegisterXmlGroup("Lines/ADMMLines", delegate(ManagedCfgSystem system) { return system.NewLine(LineTypeInfo.LineADMM); });
			RegisterXmlGroup("E911Systems", delegate(ManagedCfgSystem system)
			{
				system.GodSystem->E911System = 1;
				return system.E911;
			});
		}
	}

	public static void AddOperator(ManagedCfgOperator opr)
	{
		_CfgOperatorList.Add(opr);
	}

	/// <summary>
	/// Removes every operator with the name.
	/// </summary>
	public static void RemoveOperator(string name)
	{
		_CfgOperatorList.RemoveAll(delegate(ManagedCfgOperator opr) { return opr.Name == name; });
	}

	/// <summary>
	/// Removes every BOOTP entry with the MAC address.
	/// </summary>
	public static void RemoveBootP(string mac)
	{
		_CfgBootPList.RemoveAll(delegate(ManagedCfgBootP bootp) { return bootp.Mac == mac; });
	}

	/// <summary>
	/// The first BOOTP entry with the MAC address; null when there is none.
	/// </summary>
	public static ManagedCfgBootP GetBootPByMac(string mac)
	{
		return _CfgBootPList.Find(delegate(ManagedCfgBootP bootp) { return bootp.Mac == mac; });
	}
}
