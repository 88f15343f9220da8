/// <summary>
/// Maps integers onto ZeroSuppression by cast or by a new wrapper, and also builds wrappers
/// straight from CfgLine.ZeroSuppression values.
/// </summary>
public class ManagedZeroSuppressionId : GenericEnumClass<ZeroSuppression>
{
    public  override object Translate(int value)
    {
        return (ZeroSuppression)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedZeroSuppressionId();
        x.SetValue(value);
        return x;
    }

    /// <summary>
    /// The value is carried over by its underlying number, not its name, into a new wrapper.
    /// </summary>
    public virtual object Translate2(CfgLine.ZeroSuppression value)
    {
        var x = new ManagedZeroSuppressionId();
        x.SetValue((int)value);
        return x;
    }
}
