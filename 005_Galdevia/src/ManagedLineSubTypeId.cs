/// <summary>
/// Casts an integer to a boxed LineSubType, or sets it on a new ManagedLineSubTypeId through
/// SetValue.
/// </summary>
public class ManagedLineSubTypeId : GenericEnumClass<LineSubType>
{
    public  override object Translate(int value)
    {
        return (LineSubType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedLineSubTypeId();
        x.SetValue(value);
        return x;
    }
}
