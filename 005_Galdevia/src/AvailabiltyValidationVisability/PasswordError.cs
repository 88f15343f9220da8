namespace AvailabiltyValidationVisability
{
	/// <summary>
	/// Password rule failures, one bit each, as in CoreServices.DataTypes.PasswordComplexityErrorFlag.
	/// </summary>
	public enum PasswordError : uint
	{
		PasswordFormatError = 0x1,
		PasswordPartOfExtension = 0x2,
		PasswordSameChar = 0x4,
		PasswordAscend = 0x8,
		PasswordDescend = 0x10,
		PasswordDifferentFromCurrentPasswords = 0x20
	}
}
