/// <summary>
/// Casts an integer to a boxed DBGain, or gives it to SetValue on a new ManagedDBGainTypeId.
/// </summary>
public class ManagedDBGainTypeId : GenericEnumClass<DBGain>
{
    public  override object Translate(int value)
    {
        return (DBGain)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedDBGainTypeId();
        x.SetValue(value);
        return x;
    }
}
