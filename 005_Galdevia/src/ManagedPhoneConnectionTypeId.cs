/// <summary>
/// Wraps a PhoneTypeConnection in GenericEnumClass: values are stored as ints, so an
/// ExtnPeripheralType maps by its number; Translate casts an int to the enum and each Translate2
/// overload returns a new wrapper holding the value.
/// </summary>
public class ManagedPhoneConnectionTypeId : GenericEnumClass<PhoneTypeConnection>
{
	public ManagedPhoneConnectionTypeId(ExtnPeripheralType value) : base()
	{
		SetValue((int)value);
	}

	public ManagedPhoneConnectionTypeId(int value) : base()
	{
		SetValue(value);
	}

	public ManagedPhoneConnectionTypeId() : base()
	{
	}

	public override object Translate(int value)
	{
		return (PhoneTypeConnection)value;
	}

	public override object Translate2(int value)
	{
		ManagedPhoneConnectionTypeId retVal = new ManagedPhoneConnectionTypeId();
		retVal.SetValue(value);
		return retVal;
	}

	public virtual object Translate2(ExtnPeripheralType value)
	{
		return new ManagedPhoneConnectionTypeId(value);
	}
}
