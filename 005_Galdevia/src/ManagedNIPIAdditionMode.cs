/*
 * Converts integer codes to NIPIAdditionMode: Translate returns the boxed enum itself, and both
 * Translate2 overloads build a new wrapper and hand the value to SetValue.
 */
using System;

public class ManagedNIPIAdditionMode : GenericEnumClass<NIPIAdditionMode>
{
    public override object Translate(Int32 value)
    {
        return (NIPIAdditionMode) value;
    }

    public override object Translate2(Int32 value)
    {
        // Each call allocates a separate instance, so results share no state.
        ManagedNIPIAdditionMode result = new ManagedNIPIAdditionMode();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(NIPIAdditionMode value)
    {
        ManagedNIPIAdditionMode result = new ManagedNIPIAdditionMode();
        result.SetValue(value);
        return result;
    }
}
