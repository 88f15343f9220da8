/// <summary>
/// Casts an integer to a boxed FramingType, or sets it on a new ManagedFramingTypeId through
/// SetValue.
/// </summary>
public class ManagedFramingTypeId : GenericEnumClass<FramingType>
{
    public  override object Translate(int value)
    {
        return (FramingType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedFramingTypeId();
        x.SetValue(value);
        return x;
    }

}
