/// <summary>
/// Converts integers for AnalogueSignallingType: Translate casts and boxes the number, and
/// Translate2 gives it to SetValue on a newly created ManagedSignallingTypeId.
/// </summary>
public class ManagedSignallingTypeId : GenericEnumClass<AnalogueSignallingType>
{
    public  override object Translate(int value)
    {
        return (AnalogueSignallingType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedSignallingTypeId();
        x.SetValue(value);
        return x;
    }
}
