/// <summary>
/// Maps integers onto the AnalogueEchoDelay enum by casting, or stores them through SetValue in a
/// new ManagedEchoDelayId.
/// </summary>
public class ManagedEchoDelayId : GenericEnumClass<AnalogueEchoDelay>
{
    public  override object Translate(int value)
    {
        return (AnalogueEchoDelay)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedEchoDelayId();
        x.SetValue(value);
        return x;
    }
}
