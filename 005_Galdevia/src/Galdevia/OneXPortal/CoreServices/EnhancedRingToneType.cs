namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Shares values 1 to 8 and 255 with DefaultRingToneType and adds six tones at 9 to 14.
/// </summary>
public enum EnhancedRingToneType
{
	ERTCLASSIC1 = 1,
	ERTCLASSIC2,
	ERTCLASSIC3,
	ERTCLASSIC4,
	ERTCLASSIC5,
	ERTCLASSIC6,
	ERTCLASSIC7,
	ERTCLASSIC8,
	/// <summary>
	/// ERTCHEERFUL continues the count after ERTCLASSIC8, so it is 9 and ERTSHIMMER is 14.
	/// </summary>
	ERTCHEERFUL,
	ERTCHIMES,
	ERTTELEBELL,
	ERTXYLOPH,
	ERTDRUM,
	ERTSHIMMER,
	ERTNONE = 255
}
