namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Indexes half-dB steps as (dB + 10) × 2: DBMinus10 0, DB0 20, DBPlus6 32.
/// </summary>
public enum DBGainHighVer
{
	DBMinus10,
	DBMinus9_5,
	DBMinus9,
	DBMinus8_5,
	DBMinus8,
	DBMinus7_5,
	DBMinus7,
	DBMinus6_5,
	DBMinus6,
	DBMinus5_5,
	DBMinus5,
	DBMinus4_5,
	/// <summary>
	/// The same name has a different value here: DBMinus4 is 12 here but 0 in DBGain, so the two
	/// types cannot be converted by casting.
	/// </summary>
	DBMinus4,
	DBMinus3_5,
	DBMinus3,
	DBMinus2_5,
	DBMinus2,
	DBMinus1_5,
	DBMinus1,
	DBMinus0_5,
	DB0,
	DBPlus0_5,
	DBPlus1,
	DBPlus1_5,
	DBPlus2,
	DBPlus2_5,
	DBPlus3,
	DBPlus3_5,
	DBPlus4,
	DBPlus4_5,
	DBPlus5,
	DBPlus5_5,
	DBPlus6
}
