/// <summary>
/// Turns an integer into a boxed DialType, or into a new ManagedDialTypeId built through SetValue.
/// </summary>
public class ManagedDialTypeId : GenericEnumClass<DialType>
{
    public  override object Translate(int value)
    {
        return (DialType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedDialTypeId();
        x.SetValue(value);
        return x;
    }
}
