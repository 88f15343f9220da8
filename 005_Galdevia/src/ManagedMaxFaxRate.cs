/*
 * Turns integer codes into MMaxFaxRate, either as a boxed enum from Translate or wrapped in a new
 * instance from Translate2.
 */
using System;

public class ManagedMaxFaxRate : GenericEnumClass<MMaxFaxRate>
{
    public override object Translate(Int32 value)
    {
        // An integer with no matching MMaxFaxRate member still casts without error.
        return (MMaxFaxRate) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedMaxFaxRate result = new ManagedMaxFaxRate();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(MMaxFaxRate value)
    {
        ManagedMaxFaxRate result = new ManagedMaxFaxRate();
        result.SetValue(value);
        return result;
    }
}
