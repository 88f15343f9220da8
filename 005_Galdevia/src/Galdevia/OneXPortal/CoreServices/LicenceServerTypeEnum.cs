namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two licence server types: LicSer_Primary is 0, LicSer_WebLM is 1.
/// </summary>
public enum LicenceServerTypeEnum
{
	LicSer_Primary,
	LicSer_WebLM
}
