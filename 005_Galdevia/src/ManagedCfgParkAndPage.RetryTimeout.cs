using System;

public unsafe partial class ManagedCfgParkAndPage
{
	/// <summary>
	/// Stores a retry timeout given as m:ss ("2:05") or as seconds ("125") in seconds at byte
	/// offset 44, the form the RetryTimeout getter reads.
	/// </summary>
	private void SetRetryTimeout(string value)
	{
		string[] tokens = value.Split(':');
		int seconds = Convert.ToInt32(tokens[tokens.Length - 1]);
		if (tokens.Length > 1)
		{
			seconds += Convert.ToInt32(tokens[0]) * 60;
		}
		*(ushort*)((byte*)_mPageAndParkInfo + 44) = (ushort)seconds;
	}
}
