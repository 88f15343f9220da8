/// <summary>
/// Casts an integer to a boxed SpecialPlan, or sets it on a new ManagedSpecialPlanId through
/// SetValue.
/// </summary>
public class ManagedSpecialPlanId : GenericEnumClass<SpecialPlan>
{
    public override object Translate(int value)
    {
        return (SpecialPlan)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedSpecialPlanId();
        x.SetValue(value);
        return x;
    }
}
