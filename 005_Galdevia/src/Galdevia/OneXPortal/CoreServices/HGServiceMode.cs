namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the service modes 0 through 2, with OutOfService at 0.
/// </summary>
public enum HGServiceMode
{
	OutOfService,
	InService,
	NightService
}
