/*
 * Maps integer codes to OverflowMode, giving the boxed enum from Translate or a new wrapper
 * populated through SetValue from Translate2.
 */
using System;

public class ManagedOverflowMode : GenericEnumClass<OverflowMode>
{
    public override object Translate(Int32 value)
    {
        // C# enum casts accept any Int32, defined member or not.
        return (OverflowMode) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedOverflowMode result = new ManagedOverflowMode();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(OverflowMode value)
    {
        ManagedOverflowMode result = new ManagedOverflowMode();
        result.SetValue(value);
        return result;
    }
}
