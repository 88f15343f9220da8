namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the hash choices 0 through 2, with IKE_AUTH_ANY last.
/// </summary>
public enum IKEHashType
{
	MD5,
	SHA,
	IKE_AUTH_ANY
}
