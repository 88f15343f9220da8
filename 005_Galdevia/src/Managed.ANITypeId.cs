/// <summary>
/// Converts an integer to a boxed ANIType, or puts it into a new ManagedANITypeId through SetValue.
/// </summary>
public class ManagedANITypeId : GenericEnumClass<ANIType>
{
    public  override object Translate(int value)
    {
        return (ANIType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedANITypeId();
        x.SetValue(value);
        return x;
    }
}
