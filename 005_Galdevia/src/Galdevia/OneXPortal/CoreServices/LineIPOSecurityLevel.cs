/*
 * Names the security levels 0 through 2, from UNSECURE to HIGH.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum LineIPOSecurityLevel
{
	LINEIPO_SEC_LEVEL_UNSECURE,
	LINEIPO_SEC_LEVEL_MEDIUM,
	LINEIPO_SEC_LEVEL_HIGH
}
