/*
 * Names the key sizes; an underscore starts each one, since C# identifiers cannot begin with a
 * digit.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum Encryption
{
	Disabled,
	_64_Bit,
	_128_Bit
}
