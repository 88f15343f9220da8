/// <summary>
/// Phone manager option bits of a user or user rights record, carried as the number of the native CfgPhoneManagerOptions word.
/// </summary>
public class ManagedPhoneManagerOptionsId
{
	private int _value;

	public ManagedPhoneManagerOptionsId(int value)
	{
		_value = value;
	}

	public static explicit operator ManagedPhoneManagerOptionsId(CfgPhoneManagerOptions value)
	{
		return new ManagedPhoneManagerOptionsId((int)value);
	}

	public static explicit operator CfgPhoneManagerOptions(ManagedPhoneManagerOptionsId value)
	{
		return (CfgPhoneManagerOptions)value._value;
	}

	public static explicit operator int(ManagedPhoneManagerOptionsId value)
	{
		return value._value;
	}
}
