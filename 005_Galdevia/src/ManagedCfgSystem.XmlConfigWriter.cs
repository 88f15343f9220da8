using System.Collections;

/// <summary>
/// What XmlConfigWriter asks of the system beyond the families' lists: its name and its WAN ports.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	public string Name
	{
		get { return new string(GodSystem->Name); }
		set { ManagedAssistant.CopyManagedString(GodSystem->Name, value, 32); }
	}

	public ArrayList WANPorts()
	{
		return RecordList(ManagedRecordType.mRecordWANPort);
	}
}
