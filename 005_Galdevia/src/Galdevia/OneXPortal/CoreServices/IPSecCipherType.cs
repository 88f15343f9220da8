namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the cipher choices 0 through 2, with IPSEC_ENC_ANY last.
/// </summary>
public enum IPSecCipherType
{
	DES1,
	DES3,
	IPSEC_ENC_ANY
}
