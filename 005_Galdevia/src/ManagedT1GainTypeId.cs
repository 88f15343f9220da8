/// <summary>
/// Casts an integer to a boxed T1Gain, or sets it on a new ManagedT1GainTypeId through SetValue.
/// </summary>
public class ManagedT1GainTypeId : GenericEnumClass<T1Gain>
{
    public  override object Translate(int value)
    {
        return (T1Gain)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedT1GainTypeId();
        x.SetValue(value);
        return x;
    }
}
