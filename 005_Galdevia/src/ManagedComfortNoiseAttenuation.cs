using System;

/// <summary>
/// Wraps an NLPCNAttenuation setting and converts only from integers, since it declares no
/// enum-typed Translate2 overload.
/// </summary>
public class ManagedComfortNoiseAttenuation : GenericEnumClass<NLPCNAttenuation>
{
    public override object Translate(Int32 value)
    {
        // The cast passes any integer through unchanged, even one with no NLPCNAttenuation member.
        return (NLPCNAttenuation) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedComfortNoiseAttenuation result = new ManagedComfortNoiseAttenuation();
        result.SetValue(value);
        return result;
    }
}
