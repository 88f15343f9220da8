/// <summary>
/// Casts an integer to a boxed Special, or sets it on a new ManagedSpecialId through SetValue.
/// </summary>
public class ManagedSpecialId : GenericEnumClass<Special>
{
    public override object Translate(int value)
    {
        return (Special)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedSpecialId();
        x.SetValue(value);
        return x;
    }
}
