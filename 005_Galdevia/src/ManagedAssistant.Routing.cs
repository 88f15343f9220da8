using System;

// Comparison of the native text fields of the routing records.
public partial class ManagedAssistant
{
	/// <summary>
	/// Compares the two texts the pointers point at, over at most length characters and up to
	/// their end: 0 when equal, else below or above 0 as the first differing character of first
	/// is below or above that of second.
	/// </summary>
	public static unsafe Int32 CompareCharPtr(char** first, char** second, Int32 length)
	{
		char* a = *first;
		char* b = *second;
		for (Int32 ii = 0; ii < length; ii++)
		{
			if (a[ii] != b[ii])
				return a[ii] - b[ii];
			if (a[ii] == '\0')
				break;
		}
		return 0;
	}
}
