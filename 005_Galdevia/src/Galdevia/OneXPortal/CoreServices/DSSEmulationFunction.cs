/*
 * Numbers the key functions in declaration order from mDefinityNone at 0 to mDefinityOneNumber at
 * 48, then fixes mDefinityEnumMax at 124.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum DSSEmulationFunction
{
	mDefinityNone,
	mDefinityDir,
	mDefinityDrop,
	mDefinityHfAns,
	mDefinityTimer,
	mDefinityPCall,
	mDefinityAutCB,
	mDefinityProg,
	mDefinityCFwrd,
	mDefinityCPark,
	mDefinitySAC,
	mDefinityTmDay,
	mDefinityAdmin,
	mDefinityHeadset,
	mDefinityAcct,
	mDefinityAD,
	mDefinityPause,
	mDefinityLWC,
	mDefinityCPkup,
	mDefinityCNLWC,
	mDefinityCnslt,
	/// <summary>
	/// An ordinary member with value 21; it does not count anything.
	/// </summary>
	mDefinityCount,
	mDefinityDPkup,
	mDefinityExcl,
	mDefinityGrpPg,
	mDefinityIAuto,
	mDefinityIDial,
	mDefinityInspt,
	mDefinityMark,
	mDefinityPark,
	mDefinityRngOf,
	mDefinitySfunc,
	mDefinitySpres,
	mDefinityStats,
	mDefinityStop,
	mDefinityWait,
	mDefinityBtnVu,
	mDefinityDispl,
	mDefinityPswd,
	mDefinityCallAppearance,
	mDefinityLineAppearance,
	mDefinityBridgeAppearance,
	mDefinityCoverageAppearance,
	mDefinityQOSView,
	mDefinityHGNS,
	mDefinityUserBlf,
	mDefinityACDQueue,
	mDefinityFlashHook,
	mDefinityOneNumber,
	/// <summary>
	/// Fixed at 124, so values 49 to 123 stay unnamed; a member added after mDefinityOneNumber
	/// takes 49 without moving this one, and a member added after this one would take 125.
	/// </summary>
	mDefinityEnumMax = 124
}
