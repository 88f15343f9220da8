/*
 * Maps integer codes to PostAlertState, either as the boxed enum from Translate or wrapped in a
 * fresh instance through SetValue from Translate2.
 */
using System;

public class ManagedPostAlertState : GenericEnumClass<PostAlertState>
{
    public override object Translate(Int32 value)
    {
        return (PostAlertState) value;
    }

    public override object Translate2(Int32 value)
    {
        // A new wrapper per call keeps this instance unchanged.
        ManagedPostAlertState result = new ManagedPostAlertState();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(PostAlertState value)
    {
        ManagedPostAlertState result = new ManagedPostAlertState();
        result.SetValue(value);
        return result;
    }
}
