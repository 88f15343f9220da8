namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Numbers the statuses 0 through 6; eINVALID is 0, so an unset value reads as eINVALID.
/// </summary>
public enum LicenceStatus
{
	eINVALID,
	eVALID,
	eLICENCE_EXPIRED,
	eTOKEN_EXPIRED,
	eUNKNOWN,
	eDORMANT,
	eOBSOLETE
}
