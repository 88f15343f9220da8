/// <summary>
/// Casts an integer to a boxed SIPURIType, or sets it on a new ManagedURITypeId through SetValue.
/// </summary>
public class ManagedURITypeId : GenericEnumClass<SIPURIType>
{
    public  override object Translate(int value)
    {
        return (SIPURIType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedURITypeId();
        x.SetValue(value);
        return x;
    }
}
