/*
 * Names three levels as integers: Forbidden 0, Optional 1, Mandatory 2.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum DSSKeyData
{
	Forbidden,
	Optional,
	Mandatory
}
