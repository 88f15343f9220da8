/// <summary>
/// An auto attendant of the system: its name, by which incoming call routes name it in their
/// destinations (":name"), and the time profiles of its morning, afternoon and evening menus.
/// </summary>
public unsafe partial class ManagedCfgAutoAttendant : ManagedRecord
{
	private CfgAutoAttendant* _cfgAutoAttendant;

	public ManagedCfgAutoAttendant(ManagedCfgSystem system, CfgAutoAttendant* autoAttendant)
		: base(system, ManagedRecordType.mRecordAutoAttendant, (ConfigObj*)autoAttendant)
	{
		_cfgAutoAttendant = autoAttendant;
	}

	public string Name
	{
		get { return new string(_cfgAutoAttendant->Name); }
		set { ManagedAssistant.CopyManagedString(_cfgAutoAttendant->Name, value, 16); }
	}

	public string AMTimeProfile
	{
		get { return new string(_cfgAutoAttendant->AMTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_cfgAutoAttendant->AMTimeProfile, value, 16); }
	}

	public string PMTimeProfile
	{
		get { return new string(_cfgAutoAttendant->PMTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_cfgAutoAttendant->PMTimeProfile, value, 16); }
	}

	public string EVTimeProfile
	{
		get { return new string(_cfgAutoAttendant->EVTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_cfgAutoAttendant->EVTimeProfile, value, 16); }
	}

	public override string ToString()
	{
		return Name;
	}

	public override string GetKeyFieldValue()
	{
		return Name;
	}
}
