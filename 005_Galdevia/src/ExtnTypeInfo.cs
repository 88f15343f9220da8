/// <summary>
/// The kind of an extension, shown by its name.
/// </summary>
public class ExtnTypeInfo
{
	ExtnType _type;

	public ExtnTypeInfo(ExtnType aType)
	{
		_type = aType;
	}

	public ExtnType Type
	{
		get { return _type; }
	}

	public override string ToString()
	{
		return _type.ToString();
	}
}
