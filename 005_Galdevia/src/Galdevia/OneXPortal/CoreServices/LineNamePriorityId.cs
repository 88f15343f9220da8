/*
 * Names three priorities; SystemDefault is 0, so it is also the default value.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum LineNamePriorityId
{
	SystemDefault,
	FavourTrunk,
	FavourDirectory
}
