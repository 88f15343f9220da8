/// <summary>
/// Converts integers for AnalogueMainsHumFilter: Translate casts and boxes the number, and
/// Translate2 gives it to SetValue on a newly created ManagedMainsHumFilterId.
/// </summary>
public class ManagedMainsHumFilterId : GenericEnumClass<AnalogueMainsHumFilter>
{
    public  override object Translate(int value)
    {
        return (AnalogueMainsHumFilter)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedMainsHumFilterId();
        x.SetValue(value);
        return x;
    }
}
