/*
 * Defines password-complexity failures as distinct bits from 0x1 to 0x40, so several can be OR-ed
 * into one value; zero means no error.
 */
namespace CoreServices.DataTypes
{
	public enum PasswordComplexityErrorFlag
	{
		PASSWORD_COMPLEXITY_NO_ERROR = 0,
		MIN_LENGTH_ERROR = 0x1,
		SAME_AS_EXTN = 0x2,
		REPEATED_DIGITS = 0x4,
		SEQUENCED_DIGITS = 0x8,
		REVERESE_SEQUENCED_DIGITS = 0x10,
		NEW_SAME_AS_OLD = 0x20,
		COMMON_KEYPAD_PATTERN = 0x40
	}
}
