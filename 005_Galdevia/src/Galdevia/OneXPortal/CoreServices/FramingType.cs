/*
 * Names two framing choices: ESF is 0, SF_D4 is 1.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum FramingType
{
	ESF,
	SF_D4
}
