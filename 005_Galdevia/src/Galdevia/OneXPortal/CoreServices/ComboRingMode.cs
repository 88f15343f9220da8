/*
 * Names the ring modes 0 through 4, ComboCollective first and ComboCollectiveCW last.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum ComboRingMode
{
	ComboCollective,
	ComboSequential,
	ComboRotary,
	ComboLongestWait,
	ComboCollectiveCW
}
