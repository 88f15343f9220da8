/// <summary>
/// Converts an int either to a GodLimits value by cast, or to a new GodLimitsInfo holding it
/// through SetValue.
/// </summary>
public class GodLimitsInfo:GenericEnumClass<GodLimits>
{
	public override object Translate(int value)
	{
		return (GodLimits)value;
	}
	public override object Translate2(int value)
	{
		GodLimitsInfo info = new GodLimitsInfo();
		info.SetValue(value);
		return(info);
	}
}
