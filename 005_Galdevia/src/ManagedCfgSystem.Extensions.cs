using System.Collections;

/// <summary>
/// The extension records of the system.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static void RegisterExtensionRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordExtn, sizeof(CfgExtn),
			(system, obj) => new ManagedCfgExtn(system, (CfgExtn*)obj), null);
	}

	public ArrayList Extensions()
	{
		return RecordList(ManagedRecordType.mRecordExtn);
	}
}
