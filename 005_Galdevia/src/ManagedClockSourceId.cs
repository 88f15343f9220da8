/// <summary>
/// Casts an integer to a boxed ClockSource, or sets it on a new ManagedClockSourceId through
/// SetValue.
/// </summary>
public class ManagedClockSourceId : GenericEnumClass<ClockSource>
{
    public  override object Translate(int value)
    {
        return (ClockSource)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedClockSourceId();
        x.SetValue(value);
        return x;
    }
}
