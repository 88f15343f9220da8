/// <summary>
/// The users that the data of a button names. Coverage (and multiple call) appearances hold
/// "name[:ring delay]", bridged (and single call) appearances "name;button[:ring delay]", call and
/// line appearances "[id][:ring delay]".
/// </summary>
public unsafe partial class ManagedCfgUser
{
	/// <summary>
	/// The user named before the ring delay, or null.
	/// </summary>
	public static ManagedCfgUser GetCoverageUser(ManagedCfgSystem system, string data)
	{
		if (data == null)
			return null;
		return system.GetUserRecordByName(data.Split(':')[0]);
	}

	/// <summary>
	/// The user named before the button number, or null.
	/// </summary>
	public static ManagedCfgUser GetBridgedAppearanceUserInfo(ManagedCfgSystem system, string data)
	{
		if (data == null)
			return null;
		return system.GetUserRecordByName(data.Split(':')[0].Split(';')[0]);
	}

	/// <summary>
	/// The button number after the user's name; 0 when there is none.
	/// </summary>
	public static int GetBridgedAppearanceUserButton(string data)
	{
		if (data == null)
			return 0;
		string[] parts = data.Split(':')[0].Split(';');
		int button;
		return parts.Length > 1 && int.TryParse(parts[1], out button) ? button : 0;
	}

	public static int GetCallAppearanceRingDelay(string data)
	{
		return GetRingDelay(data);
	}

	public static int GetCoverageUserRingDelay(string data)
	{
		return GetRingDelay(data);
	}

	public static int GetLineAppearanceRingDelay(string data)
	{
		return GetRingDelay(data);
	}

	public static int GetBridgedAppearanceUserRingDelay(string data)
	{
		return GetRingDelay(data);
	}

	// The ring delay after the last ":"; 0 when there is none.
	private static int GetRingDelay(string data)
	{
		if (data == null || data.IndexOf(':') < 0)
			return 0;
		int delay;
		return int.TryParse(data.Substring(data.LastIndexOf(':') + 1), out delay) ? delay : 0;
	}
}
