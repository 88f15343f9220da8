/*
 * Converts integer codes to DisconnectTone: Translate returns the plain boxed enum, while each
 * Translate2 overload wraps the value in a new instance through SetValue.
 */
using System;

public class ManagedDisconnectTone : GenericEnumClass<DisconnectTone>
{
    public override object Translate(Int32 value)
    {
        // The cast does no range check, so an undefined code comes back as an unnamed enum value.
        return (DisconnectTone) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedDisconnectTone result = new ManagedDisconnectTone();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(DisconnectTone value)
    {
        ManagedDisconnectTone result = new ManagedDisconnectTone();
        result.SetValue(value);
        return result;
    }
}
