/*
 * Names two dial types: DialTypeDTMF is 0, DialTypePulse is 1.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum DialType
{
	DialTypeDTMF,
	DialTypePulse
}
