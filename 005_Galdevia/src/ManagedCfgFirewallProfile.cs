/// <summary>
/// A firewall profile of the system, named by the LAN settings that use it.
/// </summary>
public unsafe class ManagedCfgFirewallProfile : ManagedRecord
{
	public ManagedCfgFirewallProfile(ManagedCfgSystem system, ConfigObj* obj)
		: base(system, ManagedRecordType.mRecordFirewallProfile, obj)
	{
	}
}
