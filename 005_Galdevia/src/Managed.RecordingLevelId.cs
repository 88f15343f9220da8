/// <summary>
/// Converts integers for AnalogueRecordingLevel: Translate casts and boxes the number, and
/// Translate2 gives it to SetValue on a newly created ManagedRecordingLevelId.
/// </summary>
public class ManagedRecordingLevelId : GenericEnumClass<AnalogueRecordingLevel>
{
    public  override object Translate(int value)
    {
        return (AnalogueRecordingLevel)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedRecordingLevelId();
        x.SetValue(value);
        return x;
    }
}
