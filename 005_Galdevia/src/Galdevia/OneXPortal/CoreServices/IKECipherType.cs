namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the cipher choices 0 through 2, with IKE_ENC_ANY last.
/// </summary>
public enum IKECipherType
{
	DES_CBC,
	DES3_CBC,
	IKE_ENC_ANY
}
