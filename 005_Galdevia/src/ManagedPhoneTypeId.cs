/// <summary>
/// Wraps a PhoneTypes value in GenericEnumClass: an ExtnDeviceType is stored by its number,
/// Translate casts an int to PhoneTypes, and Translate2 returns a new wrapper holding the given
/// value.
/// </summary>
public class ManagedPhoneTypeId : GenericEnumClass<PhoneTypes>
{
	public ManagedPhoneTypeId(ExtnDeviceType value) : base()
	{
		SetValue((int)value);
	}

	public ManagedPhoneTypeId(int value) : base()
	{
		SetValue(value);
	}

	public ManagedPhoneTypeId() : base()
	{
		
	}

	public override object Translate(int value)
	{
		return (PhoneTypes)value;
	}

	public override object Translate2(int value)
	{
		ManagedPhoneTypeId retVal = new ManagedPhoneTypeId();
		retVal.SetValue(value);
		return retVal;
	}

	public virtual object Translate2(ExtnDeviceType value)
	{
		return new ManagedPhoneTypeId(value);
	}
}
