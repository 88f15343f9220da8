/// <summary>
/// Maps integers onto the AnalogueEchoReduction enum by casting, or stores them through SetValue in
/// a new ManagedEchoReductionId.
/// </summary>
public class ManagedEchoReductionId : GenericEnumClass<AnalogueEchoReduction>
{
    public  override object Translate(int value)
    {
        return (AnalogueEchoReduction)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedEchoReductionId();
        x.SetValue(value);
        return x;
    }
}
