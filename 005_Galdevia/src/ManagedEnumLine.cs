using System;

/// <summary>
/// Wraps LineIPONtwkingLevel for GenericEnumClass; the two classes below repeat the same three
/// members for their own enum types.
/// </summary>
public class ManagedLineIPONtwkingLevel : GenericEnumClass<LineIPONtwkingLevel>
{
    /// <summary>
    /// The cast does no range check, so an integer with no named member, such as 7, still comes
    /// back as a boxed LineIPONtwkingLevel holding 7.
    /// </summary>
    public override object Translate(Int32 value)
    {
        return (LineIPONtwkingLevel)value;
    }

    /// <summary>
    /// Builds a fresh wrapper on each call and fills it from the raw integer, leaving this instance
    /// unchanged.
    /// </summary>
    public override object Translate2(Int32 value)
    {
        ManagedLineIPONtwkingLevel managed = new ManagedLineIPONtwkingLevel();

        managed.SetValue(value);

        return managed;
    }

    /// <summary>
    /// This is a new virtual overload, not an override, so it is reached only through a reference
    /// typed as this class or a subclass.
    /// </summary>
    public virtual object Translate2(LineIPONtwkingLevel value)
    {
        ManagedLineIPONtwkingLevel managed = new ManagedLineIPONtwkingLevel();

        // The object cast boxes the enum value, so SetValue receives it as an object, not as an
        // integer.
        managed.SetValue((object)value);

        return managed;
    }
}

/// <summary>
/// Same pattern as above, for LineIPOSecurityLevel.
/// </summary>
public class ManagedLineIPOSecurityLevel : GenericEnumClass<LineIPOSecurityLevel>
{
    public override object Translate(Int32 value)
    {
        return (LineIPOSecurityLevel)value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedLineIPOSecurityLevel managed = new ManagedLineIPOSecurityLevel();

        managed.SetValue(value);

        return managed;
    }

    public virtual object Translate2(LineIPOSecurityLevel value)
    {
        ManagedLineIPOSecurityLevel managed = new ManagedLineIPOSecurityLevel();

        managed.SetValue((object)value);

        return managed;
    }
}

/// <summary>
/// Same pattern again, for SendLocationInfo.
/// </summary>
public class ManagedSendLocationInfo : GenericEnumClass<SendLocationInfo>
{
    public override object Translate(Int32 value)
    {
        return (SendLocationInfo)value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedSendLocationInfo managed = new ManagedSendLocationInfo();

        managed.SetValue(value);

        return managed;
    }

    public virtual object Translate2(SendLocationInfo value)
    {
        ManagedSendLocationInfo managed = new ManagedSendLocationInfo();

        managed.SetValue((object)value);

        return managed;
    }
}
