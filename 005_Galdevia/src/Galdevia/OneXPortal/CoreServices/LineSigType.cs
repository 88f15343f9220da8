/*
 * Names the two line ends: CPE_End is 0, CO_End is 1.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum LineSigType
{
	CPE_End,
	CO_End
}
