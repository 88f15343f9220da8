/// <summary>
/// Wraps the centralised call logging setting of a user rights record (CentralisedCallLogEnum).
/// </summary>
public class ManagedCentralisedCallLogging : GenericEnumClass<CentralisedCallLogEnum>
{
	public ManagedCentralisedCallLogging() : base()
	{
	}

	/// <summary>
	/// Takes the member name the user rights XML holds.
	/// </summary>
	public void SetValue(string value)
	{
		SetValue(FromEnumString(value));
	}

	public static explicit operator CentralisedCallLogEnum(ManagedCentralisedCallLogging value)
	{
		return value.Native;
	}

	public override object Translate(int value)
	{
		return (CentralisedCallLogEnum)value;
	}

	public override object Translate2(int value)
	{
		ManagedCentralisedCallLogging retVal = new ManagedCentralisedCallLogging();
		retVal.SetValue(value);
		return retVal;
	}
}
