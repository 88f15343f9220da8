/*
 * Converts integer codes to TrunkCLIType, as the boxed enum from Translate or wrapped by
 * Translate2 in a new instance through SetValue.
 */
using System;

public class ManagedTrunkCLIType : GenericEnumClass<TrunkCLIType>
{
    public override object Translate(Int32 value)
    {
        return (TrunkCLIType) value;
    }

    public override object Translate2(Int32 value)
    {
        // Returns a separate object on each call rather than modifying this one.
        ManagedTrunkCLIType result = new ManagedTrunkCLIType();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(TrunkCLIType value)
    {
        ManagedTrunkCLIType result = new ManagedTrunkCLIType();
        result.SetValue(value);
        return result;
    }
}
