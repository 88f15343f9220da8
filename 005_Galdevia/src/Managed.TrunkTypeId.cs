/// <summary>
/// Casts an integer to a boxed TrunkType, or sets it on a new ManagedTrunkTypeId through SetValue.
/// </summary>
public class ManagedTrunkTypeId : GenericEnumClass<TrunkType>
{
    public  override object Translate(int value)
    {
        return (TrunkType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedTrunkTypeId();
        x.SetValue(value);
        return x;
    }
}
