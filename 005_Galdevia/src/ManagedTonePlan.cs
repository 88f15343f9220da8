/*
 * Maps integer codes to CustTonePlan, giving either the boxed enum from Translate or a fresh
 * ManagedTonePlan from Translate2.
 */
using System;

public class ManagedTonePlan : GenericEnumClass<CustTonePlan>
{
    public override object Translate(Int32 value)
    {
        // The cast accepts any Int32, including undefined plan codes.
        return (CustTonePlan) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedTonePlan result = new ManagedTonePlan();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(CustTonePlan value)
    {
        ManagedTonePlan result = new ManagedTonePlan();
        result.SetValue(value);
        return result;
    }
}
