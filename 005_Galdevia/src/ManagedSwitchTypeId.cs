/// <summary>
/// Casts an integer to a boxed SwitchType, or sets it on a new ManagedSwitchTypeId through
/// SetValue.
/// </summary>
public class ManagedSwitchTypeId : GenericEnumClass<SwitchType>
{
    public  override object Translate(int value)
    {
        return (SwitchType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedSwitchTypeId();
        x.SetValue(value);
        return x;
    }
}
