namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the licence choices 0 through 4, with AVAYAIPENDPOINT at 0.
/// </summary>
public enum IPEndPointLicence
{
	AVAYAIPENDPOINT,
	TRDPARTYIPENDPOINT,
	BOTH,
	IPENDPOINTLICENCE_NONE,
	CENTRALIZED_EP
}
