/// <summary>
/// Wraps a phone manager type (PMType).
/// </summary>
public class PMTypeInfo : GenericEnumClass<PMType>
{
	public PMTypeInfo(PMType value) : base()
	{
		SetValue(value);
	}

	public PMTypeInfo() : base()
	{
	}

	public PMType Type
	{
		get { return Native; }
	}

	/// <summary>
	/// A new wrapper of the type named by the text (a member name).
	/// </summary>
	public new PMTypeInfo FromEnumString(string value)
	{
		return new PMTypeInfo(GenericEnumClass<PMType>.FromEnumString(value));
	}

	public override object Translate(int value)
	{
		return (PMType)value;
	}

	public override object Translate2(int value)
	{
		PMTypeInfo retVal = new PMTypeInfo();
		retVal.SetValue(value);
		return retVal;
	}
}
