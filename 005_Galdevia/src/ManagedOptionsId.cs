/// <summary>
/// General template option bits of a user rights record, carried as the number of the native word.
/// </summary>
public class ManagedOptionsId
{
	private uint _value;

	public ManagedOptionsId(uint value)
	{
		_value = value;
	}

	public static explicit operator ManagedOptionsId(uint value)
	{
		return new ManagedOptionsId(value);
	}

	public static explicit operator uint(ManagedOptionsId value)
	{
		return value._value;
	}
}
