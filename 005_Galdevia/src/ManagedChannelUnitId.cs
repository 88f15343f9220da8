/// <summary>
/// Casts an integer to a boxed ChannelUnit, or sets it on a new ManagedChannelUnitId through
/// SetValue.
/// </summary>
public class ManagedChannelUnitId : GenericEnumClass<ChannelUnit>
{
    public  override object Translate(int value)
    {
        return (ChannelUnit)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedChannelUnitId();
        x.SetValue(value);
        return x;
    }
}
