/// <summary>
/// The kind of the extension, as a user export names it.
/// </summary>
public unsafe partial class ManagedCfgExtn
{
	public ExtnTypeInfo TypeInfo
	{
		get { return new ExtnTypeInfo((ExtnType)_cfgExtn->Type); }
		set { _cfgExtn->Type = (int)value.Type; }
	}
}
