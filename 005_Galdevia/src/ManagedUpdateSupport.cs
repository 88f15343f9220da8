/*
 * Maps integer codes to UpdateSupportId: Translate returns the boxed enum, and both Translate2
 * overloads wrap the value in a newly created ManagedUpdateSupport.
 */
using System;

public class ManagedUpdateSupport : GenericEnumClass<UpdateSupportId>
{
    public override object Translate(Int32 value)
    {
        // No range check, so undefined codes pass through as unnamed values.
        return (UpdateSupportId) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedUpdateSupport result = new ManagedUpdateSupport();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(UpdateSupportId value)
    {
        ManagedUpdateSupport result = new ManagedUpdateSupport();
        result.SetValue(value);
        return result;
    }
}
