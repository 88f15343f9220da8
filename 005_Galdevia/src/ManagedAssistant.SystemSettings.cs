using System;
using System.Runtime.InteropServices;
using System.Text;

// Byte strings and native copies of strings, used by the system settings records.
public partial class ManagedAssistant
{
	/// <summary>
	/// The bytes up to the first zero, one character each.
	/// </summary>
	public static unsafe String ByteArrayToString(byte* source)
	{
		StringBuilder sb = new StringBuilder();
		for (Int32 ii = 0; source[ii] != 0; ii++)
		{
			sb.Append((char)source[ii]);
		}
		return sb.ToString();
	}

	/// <summary>
	/// A zero-terminated native copy of the string (an empty one for null). The copy is not freed:
	/// the native records that take it keep their own copy of the text.
	/// </summary>
	public static unsafe char* CopyManagedString(String source)
	{
		return (char*)Marshal.StringToHGlobalUni(source ?? String.Empty);
	}
}
