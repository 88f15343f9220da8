namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Indexes half-dB steps from the bottom, value = (dB + 4) × 2: DBMinus4 0, DB0 8, DBPlus4 16.
/// </summary>
public enum DBGain
{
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
	DBPlus4
}
