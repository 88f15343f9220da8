using System.Collections;

// The proactive dialer's servers, held in the native settings' server slots.
public partial class ManagedCfgApplicationProactive
{
	/// <summary>
	/// The servers (ManagedCfgProactiveIPOfficeServer), each over its slot in the settings, so a
	/// change to a server is a change to the settings. Setting copies up to 8 servers into the slots.
	/// </summary>
	public unsafe ArrayList ServerList
	{
		get
		{
			ArrayList servers = new ArrayList();
			CfgProactiveIPOfficeServer* slots = (CfgProactiveIPOfficeServer*)&_mApplicationProactive->Servers;
			for (int i = 0; i < _mApplicationProactive->ServerCount; i++)
			{
				servers.Add(new ManagedCfgProactiveIPOfficeServer(slots + i));
			}
			return servers;
		}
		set
		{
			CfgProactiveIPOfficeServer* slots = (CfgProactiveIPOfficeServer*)&_mApplicationProactive->Servers;
			int count = 0;
			foreach (ManagedCfgProactiveIPOfficeServer server in value)
			{
				if (count == CfgProactiveIPOfficeServers.Count)
					break;
				ManagedCfgProactiveIPOfficeServer slot = new ManagedCfgProactiveIPOfficeServer(slots + count);
				slot.FirstTrunk = server.FirstTrunk;
				slot.LastTrunk = server.LastTrunk;
				slot.LineGroupId = server.LineGroupId;
				slot.Marked = server.Marked;
				slot.RemoteIP = server.RemoteIP;
				count++;
			}
			_mApplicationProactive->ServerCount = count;
		}
	}
}

/// <summary>
/// The texts of the proactive dialer's modes, as its XML writes them (the member names, which
/// GenericEnumClass.FromEnumString reads back).
/// </summary>
public static class ManagedOutDialerModeType
{
	public static string GetTypeText(OutDialerModeType value)
	{
		return value.ToString();
	}
}

public static class ManagedDialModeType
{
	public static string GetTypeText(DialModeType value)
	{
		return value.ToString();
	}
}

public static class ManagedRecordModeType
{
	public static string GetTypeText(RecordModeType value)
	{
		return value.ToString();
	}
}

public static class ManagedRecordManualControlsType
{
	public static string GetTypeText(RecordManualControlsType value)
	{
		return value.ToString();
	}
}

public static class ManagedHoldMusicModeType
{
	public static string GetTypeText(HoldMusicModeType value)
	{
		return value.ToString();
	}
}
