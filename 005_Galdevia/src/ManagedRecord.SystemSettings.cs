using System;
using System.Collections;

// Single-bar string lists: a list of strings as one text, each entry followed by the separator
// ("|" unless given), read back without its empty pieces.
public abstract partial class ManagedRecord
{
	public static string WriteSingleBarStringList(ArrayList strings)
	{
		return WriteSingleBarStringList(strings, listItemSeparator);
	}

	public static string WriteSingleBarStringList(ArrayList strings, string separator)
	{
		string s = String.Empty;
		foreach (object item in strings)
		{
			s += item + separator;
		}
		return s;
	}

	public static ArrayList ReadSingleBarStringList(string value)
	{
		return ReadSingleBarStringList(value, listItemSeparator);
	}

	public static ArrayList ReadSingleBarStringList(string value, string separator)
	{
		ArrayList strings = new ArrayList();
		if (!String.IsNullOrEmpty(value))
		{
			foreach (string item in value.Split(new string[] { separator }, StringSplitOptions.None))
			{
				if (item.Length > 0)
					strings.Add(item);
			}
		}
		return strings;
	}
}
