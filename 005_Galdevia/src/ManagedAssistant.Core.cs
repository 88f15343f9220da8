using System;
using System.Text;

// GUID text and the password scrambling used by the configuration files.
public partial class ManagedAssistant
{
	/// <summary>
	/// The 16 GUID bytes as 32 upper-case hex digits, in memory order.
	/// </summary>
	public static unsafe String GuidAsString(byte* guid)
	{
		StringBuilder sb = new StringBuilder(32);
		for (Int32 ii = 0; ii < 16; ii++)
		{
			sb.Append(guid[ii].ToString("X2"));
		}
		return sb.ToString();
	}

	/// <summary>
	/// Reads the 32 hex digits written by GuidAsString (dashes and braces are skipped) into the 16
	/// bytes at guid. Any other text, such as an empty string, clears the GUID.
	/// </summary>
	public static unsafe void CopyGuidFromString(byte* guid, String source)
	{
		String digits = (source == null) ? "" : source.Replace("-", "").Replace("{", "").Replace("}", "");
		byte[] bytes = new byte[16];
		if (digits.Length == 32)
		{
			for (Int32 ii = 0; ii < 16; ii++)
			{
				if (!Byte.TryParse(digits.Substring(ii * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out bytes[ii]))
				{
					bytes = new byte[16];
					break;
				}
			}
		}
		for (Int32 ii = 0; ii < 16; ii++)
		{
			guid[ii] = bytes[ii];
		}
	}

	// The scrambling shifts each printable ASCII character (space to '~') round that range by an
	// amount that depends on its position; other characters are kept. UnScramblePassword shifts back.
	private const Int32 ScrambleFirst = 0x20;
	private const Int32 ScrambleRange = 95;

	public static string ScramblePassword(string value)
	{
		return ShiftPassword(value, 1);
	}

	public static string UnScramblePassword(string value)
	{
		return ShiftPassword(value, -1);
	}

	private static string ShiftPassword(string value, Int32 direction)
	{
		if (String.IsNullOrEmpty(value))
			return String.Empty;
		StringBuilder sb = new StringBuilder(value.Length);
		for (Int32 ii = 0; ii < value.Length; ii++)
		{
			Int32 ch = value[ii];
			if (ch >= ScrambleFirst && ch < ScrambleFirst + ScrambleRange)
				ch = ScrambleFirst + (ch - ScrambleFirst + ScrambleRange + direction * ((ii * 7 + 13) % ScrambleRange)) % ScrambleRange;
			sb.Append((char)ch);
		}
		return sb.ToString();
	}

	/// <summary>
	/// Reverses CSVScramblePassword: "HEX:" text is turned back into characters first.
	/// </summary>
	public static string CSVUnScramblePassword(string value)
	{
		if (value != null && value.StartsWith("HEX:"))
		{
			StringBuilder sb = new StringBuilder();
			for (Int32 ii = 4; ii + 1 < value.Length; ii += 2)
			{
				sb.Append((char)Convert.ToByte(value.Substring(ii, 2), 16));
			}
			value = sb.ToString();
		}
		return UnScramblePassword(value);
	}
}
