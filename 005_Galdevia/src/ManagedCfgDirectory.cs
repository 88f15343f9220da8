/// <summary>
/// A directory entry of the system.
/// </summary>
public unsafe class ManagedCfgDirectory : ManagedRecord
{
	public ManagedCfgDirectory(ManagedCfgSystem system, ConfigObj* obj)
		: base(system, ManagedRecordType.mRecordDirectory, obj)
	{
	}
}
