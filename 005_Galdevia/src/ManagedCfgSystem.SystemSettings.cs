using System.Collections;

/// <summary>
/// The system settings family: the settings records inside the system record (SNMP, E911) and
/// the wireless LAN records, with their list.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterSystemSettingsRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordWirelessLAN, sizeof(CfgWirelessLAN),
			(system, obj) => new ManagedCfgWirelessLAN(system, (CfgWirelessLAN*)obj), null);
		RegisterXmlGroup("WirelessLANs", system => system.CreateTemporary(ManagedRecordType.mRecordWirelessLAN));
		RegisterExtensionRecords();
		RegisterLicenceRecords();
		RegisterLocationRecords();
		RegisterE911ZoneRecords();
	}

	public ArrayList WirelessLANs()
	{
		return RecordList(ManagedRecordType.mRecordWirelessLAN);
	}

	/// <summary>
	/// The SNMP settings of the system record.
	/// </summary>
	public CoreServices.ManagedCfgSNMPSettings SNMP
	{
		get { return new CoreServices.ManagedCfgSNMPSettings(this, &GodSystem->SNMP); }
	}

	/// <summary>
	/// The E911 settings of the system record.
	/// </summary>
	public ManagedCfgE911System E911
	{
		get { return new ManagedCfgE911System(this, &GodSystem->E911); }
	}
}
