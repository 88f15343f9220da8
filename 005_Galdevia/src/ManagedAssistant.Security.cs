using System;

// The time_t conversions of the security records: a time_t counts seconds since 1970-01-01 UTC,
// the ticks are those of a local DateTime (DateTime.Now.Ticks).
public partial class ManagedAssistant
{
	private static readonly DateTime Time_TOrigin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static long DateTimeTicks2Time_T(long ticks)
	{
		return (long)(new DateTime(ticks, DateTimeKind.Local).ToUniversalTime() - Time_TOrigin).TotalSeconds;
	}

	public static long Time_T2DateTimeTicks(uint time)
	{
		return Time_TOrigin.AddSeconds(time).ToLocalTime().Ticks;
	}
}
