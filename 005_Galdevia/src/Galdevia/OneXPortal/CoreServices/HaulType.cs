namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Numbers the seven ShortHaul ranges 0 to 6, then the four LongHaul levels 7 to 10.
/// </summary>
public enum HaulType
{
	ShortHaul_0_115,
	ShortHaul_82_213,
	ShortHaul_180_312,
	ShortHaul_279_410,
	ShortHaul_377_509,
	ShortHaul_476_607,
	ShortHaul_574_688,
	LongHaul_0_dB,
	LongHaul_Minus_7p5_dB,
	LongHaul_Minus_15_dB,
	LongHaul_Minus_22p5_dB
}
