/// <summary>
/// Advanced template option bits of a user rights record, carried as the number of the native CfgUserAdvancedOptions2 word.
/// </summary>
public class ManagedAdvancedOptions2Id
{
	private uint _value;

	public ManagedAdvancedOptions2Id(uint value)
	{
		_value = value;
	}

	public static explicit operator ManagedAdvancedOptions2Id(CfgUserAdvancedOptions2 value)
	{
		return new ManagedAdvancedOptions2Id((uint)value);
	}

	public static explicit operator CfgUserAdvancedOptions2(ManagedAdvancedOptions2Id value)
	{
		return (CfgUserAdvancedOptions2)value._value;
	}

	public static explicit operator uint(ManagedAdvancedOptions2Id value)
	{
		return value._value;
	}
}
