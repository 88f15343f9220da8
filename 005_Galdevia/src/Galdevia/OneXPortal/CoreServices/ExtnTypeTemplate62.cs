/*
 * Reuses the names ExtnDigital and ExtnAnalogue from ExtnType but gives them 4 and 5, not 15 and
 * 16.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum ExtnTypeTemplate62
{
	ExtnDigital = 4,
	ExtnAnalogue
}
