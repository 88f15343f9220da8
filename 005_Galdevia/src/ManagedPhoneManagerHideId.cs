/// <summary>
/// Phone manager hide bits of a user or user rights record, carried as the number of the native CfgPhoneManagerHide word.
/// </summary>
public class ManagedPhoneManagerHideId
{
	private int _value;

	public ManagedPhoneManagerHideId(int value)
	{
		_value = value;
	}

	public static explicit operator ManagedPhoneManagerHideId(CfgPhoneManagerHide value)
	{
		return new ManagedPhoneManagerHideId((int)value);
	}

	public static explicit operator CfgPhoneManagerHide(ManagedPhoneManagerHideId value)
	{
		return (CfgPhoneManagerHide)value._value;
	}

	public static explicit operator int(ManagedPhoneManagerHideId value)
	{
		return value._value;
	}
}
