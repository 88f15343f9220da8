/// <summary>
/// Maps integers onto AnalogueCBCBearer; Translate casts unchecked, and Translate2 returns a new
/// wrapper given the value through SetValue.
/// </summary>
public class ManagedCBCBearerId : GenericEnumClass<AnalogueCBCBearer>
{
    public  override object Translate(int value)
    {
        return (AnalogueCBCBearer)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedCBCBearerId();
        x.SetValue(value);
        return x;
    }
}
