/*
 * Maps integers onto AnalogueImpedanceType by cast or by a new wrapper instance, and parses text
 * that exactly matches an enum member name before deferring to the base parser.
 */
using System;

public class ManagedImpedanceTypeId : GenericEnumClass<AnalogueImpedanceType>
{
    public  override object Translate(int value)
    {
        return (AnalogueImpedanceType)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedImpedanceTypeId();
        x.SetValue(value);
        return x;
    }

    public override AnalogueImpedanceType FromString(string value)
    {
        // IsDefined with a string matches member names exactly, so "2" or wrong-case names skip
        // the case-insensitive Parse and reach base.FromString.
        if (Enum.IsDefined(typeof(AnalogueImpedanceType), value))
            return (AnalogueImpedanceType) Enum.Parse(typeof(AnalogueImpedanceType), value, true);
        return base.FromString(value);
    }
}
