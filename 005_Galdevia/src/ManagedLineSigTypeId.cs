/// <summary>
/// Casts an integer to a boxed LineSigType, or sets it on a new ManagedLineSigTypeId through
/// SetValue.
/// </summary>
public class ManagedLineSigTypeId : GenericEnumClass<LineSigType>
{
    public  override object Translate(int value)
    {
        return (LineSigType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedLineSigTypeId();
        x.SetValue(value);
        return x;
    }
}
