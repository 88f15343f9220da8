/*
 * Static helpers for code that crosses into unmanaged memory. Some copy .NET strings into
 * caller-supplied char or byte buffers as zero-terminated text. Others convert IPv4 addresses
 * between dotted strings, IPAddress objects and packed 32-bit values, and compare them. The rest
 * score and check passwords, hex-encoding scrambled passwords that CSV output cannot hold. All
 * members are static and stateless except the shared Assert flag.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using AvailabiltyValidationVisability;

// Helper function for Managed Applications
public partial class ManagedAssistant
{
    /// <summary>
    /// Process-wide flag read and written through the Assert property; it starts as true.
    /// </summary>
    private static Boolean assert = true;
    ///////////////////////////////////////////////////////////////////////////

    private ManagedAssistant()
    {
    }

    ///////////////////////////////////////////////////////////////////////////
    //                       ***** Public  *****
    ///////////////////////////////////////////////////////////////////////////

    //-------------------------------------------------------------------------
    // Code to copy MANAGED .Net strings into unmanaged buffers
    //-------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe Boolean CopyManagedString(char* destination,
        String source, Int32 maxlength)
    {
        // Copies at most maxlength - 1 characters and then a terminator, so destination must hold
        // maxlength chars. For example, "hello" with maxlength 4 becomes "hel\0". A null or empty
        // source writes only the terminator, and the result is always true.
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
                *(destination + ii) = source[ii];
            }
            *(destination + srclen) = '\0';
        }
        else
        {
            *destination = '\0';
        }
        return true;
    }

    // Method to convert string to ip address.
    // It returns 0 for default case.
    //------------------------------------------------------------------------
    public static UInt32 StringToIPOfficeIPAddress(String source)
    {
        UInt32 result = 0;
        IPAddress addr = null;

        if (!String.IsNullOrEmpty(source))
        {
            if (IPAddress.TryParse(source, out addr) &&
                addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                result = (UInt32)IPAddress.HostToNetworkOrder(
                    (Int32)addr.Address);
            }
        }
        return result;
    }
    // Method to convert IPOfficeIPAddressType to string.
    //------------------------------------------------------------------------
    public static String IPOfficeIPAddressToString(UInt32 ipaddr)
    {
        return (new IPAddress((UInt32)IPAddress.NetworkToHostOrder(
            (Int32)ipaddr))).ToString();
    }

    // Method to convert string to  IPAddress.
    // It returns IPAddress.Any for default case.
    //------------------------------------------------------------------------
    public static System.Net.IPAddress StringToIPAddress(String source)
    {
        // Unlike StringToIPOfficeIPAddress, any parsable family is returned as-is; null, empty or
        // unparsable text gives IPAddress.Any.
        IPAddress addr = null;

        if (!String.IsNullOrEmpty(source))
        {
            if (IPAddress.TryParse(source, out addr))
            {
                return addr;
            }
        }
        return IPAddress.Any;
    }

    // Method to compare ipaddresses
    // Returns 0 if IP address are same.
    // Returns -1 if ip1 smaller than ip2.
    // Returns 1 if ip1 larger than ip2.
    //------------------------------------------------------------------------
    public static Int32 CompareIPAddresses(System.Net.IPAddress ip1,
        System.Net.IPAddress ip2)
    {
        UInt32 val1, val2;

        val1 = (UInt32)IPAddress.HostToNetworkOrder((Int32)ip1.Address);
        val2 = (UInt32)IPAddress.HostToNetworkOrder((Int32)ip2.Address);

        if (val1 > val2)
        {
            return 1;
        }

        return val1 < val2 ? -1 : 0;
    }

    // Method to check if ip address is in acceptable form.
    // Returns True if ip is in correct syntax else False.
    //------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean IsValidIPAddress(string value)
    {
        String pattern = "^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.)" +
            "{3}" +
            "(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";

        if (!String.IsNullOrEmpty(value))
        {
            if (Regex.IsMatch(value, pattern))
            {
                try
                {
                    return true;
                }
                catch (FormatException)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

	public static unsafe void CopyStringToByteArray(byte* dest, String source,
							Int32 maxLength)
	{
		// jj counts bytes written. Characters past maxLength are skipped, and the terminator goes
		// at dest[jj], so dest needs maxLength + 1 bytes. Convert.ToByte throws OverflowException
		// for a character above 255.
		Int32 jj = 0;
		if(!string.IsNullOrEmpty(source))
		{
			for(Int32 ii = 0; ii < source.Length; ii++)
			{
				if( jj < maxLength )
				{
					*(dest + jj) = Convert.ToByte(source[ii]);
					jj++;
				}
			}
		}
		*(dest + jj) = 0;
	}

	public static string CSVScramblePassword(string value)
	{
		// Hex encoding happens only when the scrambled text needs it.
		return CSVScramblePassword(value,false);
	}

	public static string CSVScramblePassword(string value,[MarshalAs(UnmanagedType.U1)] Boolean forceHex)
	{
		// The result is hex-encoded when it contains a comma or a pipe, or when forceHex is set.
		// Each character's low byte becomes two uppercase hex digits after a "HEX:" prefix, so a
		// scrambled "a,b" becomes "HEX:612C62".
		string result = ScramblePassword(value);
		if (result.Contains(",") || result.Contains("|") || forceHex == true)
		{
			string hexString = "HEX:";
			for (Int32 ii = 0; ii < result.Length; ii++)
			{
				byte byteValue =(byte)result[ii];
				hexString += String.Format("{0:X2}",byteValue); 
			}
			result = hexString;
		}
		return result;
	}

    /// <summary>
    /// Exposes the shared static flag, with U1 marshalling so unmanaged callers see a one-byte
    /// boolean.
    /// </summary>
    public static Boolean Assert
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return ManagedAssistant.assert; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { ManagedAssistant.assert = value; }
    }

    /// <summary>
    /// Always ValidationLevel.ExtensionDefault; no state is consulted.
    /// </summary>
    public static ValidationLevel ExtValidationLevel
    {
        get { return ValidationLevel.ExtensionDefault; }
    }

    /// <summary>
    /// Always PinType.ExtensionDefault; no state is consulted.
    /// </summary>
    public static PinType ExtPinType
    {
        get { return PinType.ExtensionDefault; }
    }


    public static ManagedPwdComplexity GetPwdComplexity(String strPassword)
    {
        // level counts how many character classes appear: lower case, upper case, digit, and
        // printable non-alphanumeric, each judged by the Module1 checks returning nonzero.
        Int32 level = 0;
        Boolean bHaveLowerCase = false;
        Boolean bHaveUpperCase = false;
        Boolean bHaveDigit = false;
        Boolean bHavePrint = false;
        Boolean bHaveRepeatCharacters = false;
        for (Int32 i = 0; i < strPassword.Length; i++)
        {
            // The cast keeps only the character's low eight bits as a signed byte before it goes
            // to the Module1 checks.
            sbyte ch = (sbyte)strPassword[i];

            if (Module1.isalpha(ch) != 0)
            {
                bHaveUpperCase = Module1.isupper(ch) != 0 ? true : bHaveUpperCase;
                bHaveLowerCase = Module1.islower(ch) != 0 ? true : bHaveLowerCase;
            }
            bHaveDigit = Module1.isdigit(ch) != 0 ? true : bHaveDigit;
            if (Module1.isprint(ch) != 0)
            {
                bHavePrint = Module1.isalnum(ch) == 0 ? true : bHavePrint;
            }

            // The first two terms hold when the character equals the one before it. The i + 1
            // check keeps the lookahead inside the string, so the flag is set only for three equal
            // characters in a row, as in "xaaay".
            if (i > 0 && (strPassword[i] == strPassword[i + 1 - 2])
                && (i + 1 < strPassword.Length))
            {
                bHaveRepeatCharacters = (strPassword[i] == strPassword[i + 1])
                    ? true : bHaveRepeatCharacters;
            }
        }
        level = 0;
        level = bHaveLowerCase ? level + 1 : level;
        level = bHaveUpperCase ? level + 1 : level;
        level = bHaveDigit ? level + 1 : level;
        level = bHavePrint ? level + 1 : level;


        ManagedPwdComplexity result;
        // Any triple repeat forces Level1. Otherwise "Abc1" (three classes) gives Level3, "abc1"
        // gives Level2, and "abcd" gives Level1.
        if (level >= 3 && !bHaveRepeatCharacters)
        {
            result = ManagedPwdComplexity.PwdComplexLevel3;
        }
        else if (level >= 2 && !bHaveRepeatCharacters)
        {
            result = ManagedPwdComplexity.PwdComplexLevel2;
        }
        else
        {
            result = ManagedPwdComplexity.PwdComplexLevel1;
        }
        return result;
    }

    public static UInt32 PasswordComplexityCheck(String new_passwd,
        ValidationLevel validation_level, Byte min_len,
        Int32 complex_password_enabled, String extension,
        String old_passwd, PinType pin_type)
    {
        Int32 length;
        // Each failed rule ORs its PasswordError bit into this mask, so one call can report
        // several errors; 0 means no rule failed.
        UInt32 errorsFound = 0;

        length = new_passwd.Length;
        // Both length-limited PIN types require min_len to 31 characters. When
        // complex_password_enabled is 0, they return here with at most the format bit. Other PIN
        // types skip the length check and go straight to the content checks.
        if (pin_type == PinType.PinFixedLength)
        {
            if (length < min_len ||
                length > 31)
            {
                errorsFound |= (UInt32)PasswordError.PasswordFormatError;
            }
            if (complex_password_enabled == 0)
            {
                return errorsFound;
            }
        }
        else if (pin_type == PinType.PinMinMaxLength)
        {
            if (length < min_len ||
                length > 31)
            {
                errorsFound |= (UInt32)PasswordError.PasswordFormatError;
            }
            if (complex_password_enabled == 0)
            {
                return errorsFound;
            }
        }

        // Only an exact match with a non-empty extension is flagged; a password merely containing
        // it is not.
        if (extension.Length > 0)
        {
            if (new_passwd.Equals(extension))
            {
                errorsFound |= (UInt32)PasswordError.PasswordPartOfExtension;
            }
        }

        if (length > 1)
        {
            // Advances i while each character equals the one before it, so i reaches length only
            // when every character is the same, as in "1111".
            Int32 i = 1;
            while (i < length)
            {
                if (new_passwd[i] == new_passwd[i - 1])
                {
                    if (++i >= length)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            if (i == length)
            {
                errorsFound |= (UInt32)PasswordError.PasswordSameChar;
            }

            UInt32 count;
            Int32 index;
            String numBuffer = "0123456789";
            count = (UInt32)numBuffer.Length;
            // Looks for the password as a run inside "0123456789" that starts at its first
            // character. "3456" starts at index 3 with 7 characters left and matches. "7890" has
            // only 3 characters left and does not. A non-digit first character leaves index at 10,
            // so nothing matches.
            if (length <= count)
            {
                index = 0;
                while ((index < count) && (numBuffer[index] != new_passwd[0]))
                {
                    if (++index >= count)
                    {
                        break;
                    }
                }
                if (((count - index) >= length) &&
                    (String.Compare(numBuffer, index, new_passwd, 0, length) == 0))
                {
                    errorsFound |= (UInt32)PasswordError.PasswordAscend;
                }
            }

            String numReverseBuffer = "9876543210";
            count = (UInt32)numReverseBuffer.Length;
            // Same search against the descending digits, so "6543" is flagged while "2109" is not.
            if (length <= count)
            {
                index = 0;
                while ((index < count) && (numReverseBuffer[index] != new_passwd[0]))
                {
                    if (++index >= count)
                    {
                        break;
                    }
                }
                if (((count - index) >= length) &&
                    (String.Compare(numReverseBuffer, index, new_passwd, 0, length) == 0))
                {
                    errorsFound |= (UInt32)PasswordError.PasswordDescend;
                }
            }
        }


        // The reuse check applies only at KeyValid or higher and compares with the single old
        // password given.
        if ((validation_level >= ValidationLevel.KeyValid) && (new_passwd == old_passwd))
        {
            errorsFound |= (UInt32)PasswordError.PasswordDifferentFromCurrentPasswords;
        }

        return (errorsFound);
    }
}
