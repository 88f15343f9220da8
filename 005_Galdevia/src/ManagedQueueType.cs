/*
 * Maps integer codes to HGQueueType, as the boxed enum from Translate or inside a new
 * ManagedQueueType built by Translate2.
 */
using System;

public class ManagedQueueType : GenericEnumClass<HGQueueType>
{
    public override object Translate(Int32 value)
    {
        // Out-of-range integers cast without complaint.
        return (HGQueueType) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedQueueType result = new ManagedQueueType();
        result.SetValue(value);
        return result;
    }

    public virtual object Translate2(HGQueueType value)
    {
        ManagedQueueType result = new ManagedQueueType();
        result.SetValue(value);
        return result;
    }
}
