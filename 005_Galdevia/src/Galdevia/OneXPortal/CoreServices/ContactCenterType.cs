/*
 * Names the contact centre choices 0 through 4, with NONE at 0.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum ContactCenterType
{
	NONE,
	ACCS,
	IPOCC,
	CCLITE,
	CCLITECENTRAL
}
