namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two fragmentation choices: Rfc1490 is 0, FRF12 is 1.
/// </summary>
public enum FrameRelayFragmentationType
{
	Rfc1490,
	FRF12
}
