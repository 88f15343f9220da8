namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two dial modes: DialModeHard is 0, DialModeSoft is 1.
/// </summary>
public enum DialModeType
{
	DialModeHard,
	DialModeSoft
}
