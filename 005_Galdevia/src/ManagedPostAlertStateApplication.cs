/*
 * Converts integer codes to PostAlertStateApplication, returning the boxed enum from Translate or
 * a new wrapper from either Translate2 overload, which passes the value on to SetValue.
 */
using System;

public class ManagedPostAlertStateApplication : GenericEnumClass<PostAlertStateApplication>
{
    public override object Translate(Int32 value)
    {
        return (PostAlertStateApplication) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedPostAlertStateApplication result = new ManagedPostAlertStateApplication();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// Binds when the caller already has a PostAlertStateApplication value instead of a raw
    /// integer.
    /// </summary>
    public virtual object Translate2(PostAlertStateApplication value)
    {
        ManagedPostAlertStateApplication result = new ManagedPostAlertStateApplication();
        result.SetValue(value);
        return result;
    }
}
