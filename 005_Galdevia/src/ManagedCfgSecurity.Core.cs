/// <summary>
/// The root of the security configuration as far as the core names it (CManagedSecurityRecord
/// holds one). ManagedCfgSecurity.cs, which joins with the security records, is the class itself:
/// it replaces this part, which is then removed.
/// </summary>
public abstract unsafe partial class ManagedCfgSecurity : CManagedSecurityRecord, IManagedCfg
{
	protected ManagedCfgSecurity()
		: base(null, ManagedRecordType.mRecordSecurity, null)
	{
	}

	public abstract CManagedRecordBase CreateTemporary(ManagedRecordType rType, ConfigObj* obj);

	public abstract CManagedRecordBase CreateTemporary(ManagedRecordType rType);
}
