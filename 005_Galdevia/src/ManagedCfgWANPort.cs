/// <summary>
/// A WAN port of the system; its frame relay DLCIs (ManagedCfgDLCI) name it as their parent.
/// </summary>
public partial class ManagedCfgWANPort : ManagedRecord
{
	public unsafe ManagedCfgWANPort(ManagedCfgSystem system, ConfigObj* obj)
		: base(system, ManagedRecordType.mRecordWANPort, obj)
	{
	}
}
