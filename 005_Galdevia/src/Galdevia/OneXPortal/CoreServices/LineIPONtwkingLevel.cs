namespace Galdevia.OneXPortal.CoreServices;

public enum LineIPONtwkingLevel
{
	/// <summary>
	/// Values are 0, 1, 2 and 4, leaving 3 unnamed.
	/// </summary>
	LINEIPO_NTWK_LEVEL_NONE = 0,
	LINEIPO_NTWK_LEVEL_SCN = 1,
	LINEIPO_NTWK_LEVEL_ICN = 4,
	LINEIPO_NTWK_LEVEL_RFC2833 = 2
}
