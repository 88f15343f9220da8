/// <summary>
/// Casts integers to AnalogueChanDirection, or creates a separate ManagedChanDirectionId and passes
/// the integer to its SetValue.
/// </summary>
public class ManagedChanDirectionId : GenericEnumClass<AnalogueChanDirection>
{
    public  override object Translate(int value)
    {
        return (AnalogueChanDirection)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedChanDirectionId();
        x.SetValue(value);
        return x;
    }
}
