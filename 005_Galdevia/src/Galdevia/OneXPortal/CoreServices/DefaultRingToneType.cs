namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Starts at 1, so no member is 0, the value of default(DefaultRingToneType).
/// </summary>
public enum DefaultRingToneType
{
	DRTCLASSIC1 = 1,
	DRTCLASSIC2,
	DRTCLASSIC3,
	DRTCLASSIC4,
	DRTCLASSIC5,
	DRTCLASSIC6,
	DRTCLASSIC7,
	DRTCLASSIC8,
	/// <summary>
	/// Set apart at 255, far from the classic tones at 1 to 8.
	/// </summary>
	DRTNONE = 255
}
