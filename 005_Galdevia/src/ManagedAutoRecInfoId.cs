/// <summary>
/// Wraps an automatic recording setting (mAutoRec); records carry it as AutoRecording by number.
/// </summary>
public class ManagedAutoRecInfoId : GenericEnumClass<mAutoRec>
{
	public ManagedAutoRecInfoId(AutoRecording value) : base()
	{
		SetValue((int)value);
	}

	public ManagedAutoRecInfoId() : base()
	{
	}

	public override object Translate(int value)
	{
		return (mAutoRec)value;
	}

	public override object Translate2(int value)
	{
		ManagedAutoRecInfoId retVal = new ManagedAutoRecInfoId();
		retVal.SetValue(value);
		return retVal;
	}
}
