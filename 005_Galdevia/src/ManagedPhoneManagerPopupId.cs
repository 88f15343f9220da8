/// <summary>
/// Phone manager popup bits of a user or user rights record, carried as the number of the native CfgPMPopupOptions word.
/// </summary>
public class ManagedPhoneManagerPopupId
{
	private int _value;

	public ManagedPhoneManagerPopupId(int value)
	{
		_value = value;
	}

	public static explicit operator ManagedPhoneManagerPopupId(CfgPMPopupOptions value)
	{
		return new ManagedPhoneManagerPopupId((int)value);
	}

	public static explicit operator CfgPMPopupOptions(ManagedPhoneManagerPopupId value)
	{
		return (CfgPMPopupOptions)value._value;
	}

	public static explicit operator int(ManagedPhoneManagerPopupId value)
	{
		return value._value;
	}
}
