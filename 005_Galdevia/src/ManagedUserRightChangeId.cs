/// <summary>
/// Wraps a UserRightType in GenericEnumClass; Translate casts an int to the enum, and both
/// Translate2 overloads return a new wrapper whose value is the given number.
/// </summary>
public class ManagedUserRightChangeId : GenericEnumClass<UserRightType>
{
	public override object Translate(int value)
	{
		return (UserRightType)value;
	}

	public override object Translate2(int value)
	{
		ManagedUserRightChangeId temp = new ManagedUserRightChangeId();
		temp.SetValue(value);
		return temp;
	}

	public virtual object Translate2(CfgUserRestrictions.UserRightType value)
	{
		ManagedUserRightChangeId temp = new ManagedUserRightChangeId();
		temp.SetValue((int)value);
		return temp;
	}

	public ManagedUserRightChangeId() : base()
	{
	}
}
