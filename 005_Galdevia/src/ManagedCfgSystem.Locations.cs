using System.Collections;

/// <summary>
/// The system settings family: the location records.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static void RegisterLocationRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordLocation, sizeof(CfgLocation),
			(system, obj) => new CoreServices.ManagedCfgLocation(system, (CfgLocation*)obj), null);
	}

	public ArrayList Locations()
	{
		return RecordList(ManagedRecordType.mRecordLocation);
	}
}
