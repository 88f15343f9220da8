namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the protocol choices 0 through 2, with IPSEC_PROT_NONE last.
/// </summary>
public enum IPSecProtType
{
	IPSEC_ESP,
	IPSEC_AH,
	IPSEC_PROT_NONE
}
