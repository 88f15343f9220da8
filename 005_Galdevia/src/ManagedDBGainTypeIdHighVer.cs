/// <summary>
/// Maps integers onto the DBGainHighVer enum by casting, or stores them through SetValue in a new
/// ManagedDBGainTypeIdHighVer.
/// </summary>
public class ManagedDBGainTypeIdHighVer : GenericEnumClass<DBGainHighVer>
{
    public  override object Translate(int value)
    {
        return (DBGainHighVer)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedDBGainTypeIdHighVer();
        x.SetValue(value);
        return x;
    }
}
