/*
 * Names the ring choices 0 through 2: normal, abbreviated, none.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CoverageRingEnum
{
	CoverageRing_NormalRing,
	CoverageRing_AbbreviatedRing,
	CoverageRing_NoRing
}
