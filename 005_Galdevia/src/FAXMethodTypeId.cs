/// <summary>
/// Turns a raw integer into a boxed FAXMethod value, or into a new wrapper instance holding that
/// integer.
/// </summary>
public class FAXMethodTypeId : GenericEnumClass<FAXMethod>
{
    public  override object Translate(int value)
    {
        return (FAXMethod)value;
    }

    public override object Translate2(int value)
    {
        var x = new FAXMethodTypeId();
        x.SetValue(value);
        return x;
    }
}
