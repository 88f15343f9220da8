namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Numbers its methods 0 through 5 and sets FOIP_FAXRELAY apart at 999.
/// </summary>
public enum FAXMethod
{
	FOIP_IPOffice,
	FOIP_Definity,
	FOIP_T38,
	FOIP_NONE,
	FOIP_G711,
	FOIP_T38FB,
	FOIP_FAXRELAY = 999
}
