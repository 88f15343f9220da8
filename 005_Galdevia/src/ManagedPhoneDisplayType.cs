/*
 * Converts integer codes to PhoneDisplayType: Translate yields the boxed enum, and both Translate2
 * overloads return a newly created wrapper carrying the value.
 */
using System;

public class ManagedPhoneDisplayType : GenericEnumClass<PhoneDisplayType>
{
    public override object Translate(Int32 value)
    {
        // No validation happens here, so any integer becomes a PhoneDisplayType, named or not.
        return (PhoneDisplayType) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedPhoneDisplayType result = new ManagedPhoneDisplayType();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(PhoneDisplayType value)
    {
        ManagedPhoneDisplayType result = new ManagedPhoneDisplayType();
        result.SetValue(value);
        return result;
    }
}
