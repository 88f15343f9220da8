namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the licence sources 0 through 4, with LSLocal at 0.
/// </summary>
public enum LicenceSource
{
	LSLocal,
	LSWebLM,
	LSMapLocal,
	LSMapRemote,
	LSMapVirtual
}
