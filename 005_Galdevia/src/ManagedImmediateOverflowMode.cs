/*
 * Maps integer codes to ImmediateOverflowMode, returning either the bare boxed enum from Translate
 * or a freshly built wrapper from Translate2.
 */
using System;

public class ManagedImmediateOverflowMode : GenericEnumClass<ImmediateOverflowMode>
{
    public override object Translate(Int32 value)
    {
        return (ImmediateOverflowMode) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedImmediateOverflowMode result = new ManagedImmediateOverflowMode();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// A caller holding an ImmediateOverflowMode binds here; an int argument binds to the Int32
    /// overload above.
    /// </summary>
    public virtual object Translate2(ImmediateOverflowMode value)
    {
        ManagedImmediateOverflowMode result = new ManagedImmediateOverflowMode();
        result.SetValue(value);
        return result;
    }
}
