using System;
using AvailabiltyValidationVisability;

public partial class ManagedAssistant
{
	/// <summary>
	/// The failures PasswordComplexityCheck reports, one bit each, numbered as PasswordError.
	/// No check reports VALIDATION_IN_COMMON_KEY_PADS yet.
	/// </summary>
	[Flags]
	public enum PasswordValidationFailed : uint
	{
		VALIDATION_MINLENGTH = PasswordError.PasswordFormatError,
		VALIDATION_SAME_AS_NAME = PasswordError.PasswordPartOfExtension,
		VALIDATION_REPEATED = PasswordError.PasswordSameChar,
		VALIDATION_CONTINUEDSEQ = PasswordError.PasswordAscend,
		VALIDATION_REVERSECONTINUEDSEQ = PasswordError.PasswordDescend,
		VALIDATION_IN_COMMON_KEY_PADS = 0x40
	}

	/// <summary>
	/// The check of PasswordComplexityCheck as from 10.1: a PIN that starts with the extension
	/// fails as one equal to it does.
	/// </summary>
	public static UInt32 PasswordComplexityCheckVersion10p1AndHigher(String new_passwd,
		ValidationLevel validation_level, Byte min_len,
		Int32 complex_password_enabled, String extension,
		String old_passwd, PinType pin_type)
	{
		UInt32 errorsFound = PasswordComplexityCheck(new_passwd, validation_level, min_len,
			complex_password_enabled, extension, old_passwd, pin_type);

		if (extension.Length > 0 && new_passwd.StartsWith(extension))
		{
			errorsFound |= (UInt32)PasswordValidationFailed.VALIDATION_SAME_AS_NAME;
		}
		return errorsFound;
	}

	/// <summary>
	/// Copies a string into a buffer of single-byte characters, as the char version does.
	/// </summary>
	public static unsafe Boolean CopyManagedString(sbyte* destination, String source, Int32 maxlength)
	{
		Int32 ii, srclen;

		if (!String.IsNullOrEmpty(source))
		{
			srclen = source.Length;
			if (srclen >= maxlength)
			{
				srclen = maxlength - 1;
			}
			for (ii = 0; ii < srclen; ii++)
			{
				*(destination + ii) = (sbyte)source[ii];
			}
			*(destination + srclen) = 0;
		}
		else
		{
			*destination = 0;
		}
		return true;
	}
}
