namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two exchange types: XCH_MAIN is 0, XCH_AGGRESSIVE is 1.
/// </summary>
public enum IKEexchangeType
{
	XCH_MAIN,
	XCH_AGGRESSIVE
}
