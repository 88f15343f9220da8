/// <summary>
/// Casts an integer to a boxed AnalogueTrunkType, or creates a new ManagedAnalogueTrunkTypeId and
/// passes the integer to SetValue.
/// </summary>
public class ManagedAnalogueTrunkTypeId : GenericEnumClass<AnalogueTrunkType>
{
    public  override object Translate(int value)
    {
        return (AnalogueTrunkType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedAnalogueTrunkTypeId();
        x.SetValue(value);
        return x;
    }
}
