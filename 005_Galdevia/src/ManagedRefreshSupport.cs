/*
 * Converts integer codes to RefreshSupportId: Translate returns the boxed enum, while both
 * Translate2 overloads create a new wrapper and store the value through SetValue.
 */
using System;

public class ManagedRefreshSupport : GenericEnumClass<RefreshSupportId>
{
    public override object Translate(Int32 value)
    {
        return (RefreshSupportId) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedRefreshSupport result = new ManagedRefreshSupport();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// Selected when the argument is already a RefreshSupportId.
    /// </summary>
    public virtual object Translate2(RefreshSupportId value)
    {
        ManagedRefreshSupport result = new ManagedRefreshSupport();
        result.SetValue(value);
        return result;
    }
}
