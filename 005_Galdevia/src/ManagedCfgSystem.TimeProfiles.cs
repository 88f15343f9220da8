using System.Collections;
using RecordServices;

/// <summary>
/// The time profiles and the services, whose time profiles they rename.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterTimeProfileRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordTimeProfile, sizeof(CfgTimeProfile),
			(system, obj) => new ManagedCfgTimeProfile(system, (CfgTimeProfile*)obj), null);
		RegisterXmlGroup("TimeProfiles", system => system.CreateTemporary(ManagedRecordType.mRecordTimeProfile));
		RegisterRecordType(ManagedRecordType.mRecordService, sizeof(CfgService),
			(system, obj) => new ManagedCfgService(system, (CfgService*)obj), null);
	}

	public ArrayList Services()
	{
		return RecordList(ManagedRecordType.mRecordService);
	}
}
