/*
 * Names the clock source choices: NetworkClock 0, FallbackClock 1, UnsuitableClock 2.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum ClockSource
{
	NetworkClock,
	FallbackClock,
	UnsuitableClock
}
