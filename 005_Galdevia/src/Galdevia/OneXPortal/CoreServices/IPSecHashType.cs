namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the hash choices 0 through 2, with IPSEC_AUTH_ANY last.
/// </summary>
public enum IPSecHashType
{
	HMAC_MD5,
	HMAC_SHA,
	IPSEC_AUTH_ANY
}
