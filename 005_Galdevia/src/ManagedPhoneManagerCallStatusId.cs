/// <summary>
/// Phone manager call status bits of a user or user rights record, carried as the number of the native CfgPhoneManagerCallStatus word.
/// </summary>
public class ManagedPhoneManagerCallStatusId
{
	private int _value;

	public ManagedPhoneManagerCallStatusId(int value)
	{
		_value = value;
	}

	public static explicit operator ManagedPhoneManagerCallStatusId(CfgPhoneManagerCallStatus value)
	{
		return new ManagedPhoneManagerCallStatusId((int)value);
	}

	public static explicit operator CfgPhoneManagerCallStatus(ManagedPhoneManagerCallStatusId value)
	{
		return (CfgPhoneManagerCallStatus)value._value;
	}

	public static explicit operator int(ManagedPhoneManagerCallStatusId value)
	{
		return value._value;
	}
}
