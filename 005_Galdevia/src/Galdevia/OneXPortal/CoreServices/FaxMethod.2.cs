namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Lists six methods as 0 through 5, in the same order and with the same values as FAXMethod's
/// first six.
/// </summary>
public enum FaxMethod
{
	IPO_FOIP,
	DEF_FOIP,
	T38_FOIP,
	NONE_FOIP,
	G711_FOIP,
	T38FB_FOIP
}
