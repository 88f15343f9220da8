/// <summary>
/// Casts an integer to a boxed HaulType, or sets it on a new ManagedHaulTypeId through SetValue.
/// </summary>
public class ManagedHaulTypeId : GenericEnumClass<HaulType>
{
    public override object Translate(int value)
    {
        return (HaulType) value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedHaulTypeId();
        x.SetValue(value);
        return x;
    }
}
