/// <summary>
/// Casts integers to BChannelSelection, or creates a separate ManagedBChannelSelectionId and passes
/// the integer to its SetValue.
/// </summary>
public class ManagedBChannelSelectionId : GenericEnumClass<BChannelSelection>
{
    public  override object Translate(int value)
    {
        return (BChannelSelection)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedBChannelSelectionId();
        x.SetValue(value);
        return x;
    }

}
