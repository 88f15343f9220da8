/*
 * Translates integer codes into PI8ConversionMode, as the bare boxed enum from Translate or inside
 * a new wrapper filled by SetValue in either Translate2 overload.
 */
using System;

public class ManagedPI8ConversionMode : GenericEnumClass<PI8ConversionMode>
{
    public override object Translate(Int32 value)
    {
        return (PI8ConversionMode) value;
    }

    public override object Translate2(Int32 value)
    {
        ManagedPI8ConversionMode result = new ManagedPI8ConversionMode();
        result.SetValue(value);
        return result;
    }

    /// <summary>
    /// Chosen by overload resolution when the argument is already typed as PI8ConversionMode.
    /// </summary>
    public virtual object Translate2(PI8ConversionMode value)
    {
        ManagedPI8ConversionMode result = new ManagedPI8ConversionMode();
        result.SetValue(value);
        return result;
    }
}
