/// <summary>
/// Turns integers into AnalogLineMWIDetect values; the cast is unchecked, so unnamed numbers pass
/// through, and Translate2 wraps the integer in a new instance.
/// </summary>
public class ManagedAnalogLineMWIDetect : GenericEnumClass<AnalogLineMWIDetect>
{
    public  override object Translate(int value)
    {
        return (AnalogLineMWIDetect)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedAnalogLineMWIDetect();
        x.SetValue(value);
        return x;
    }
}
