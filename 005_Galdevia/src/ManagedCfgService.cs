/// <summary>
/// A data service of the system: its name, the time profile in which it may be used and the one
/// in which it connects by itself.
/// </summary>
public unsafe partial class ManagedCfgService : ManagedRecord
{
	private CfgService* _cfgService;

	public ManagedCfgService(ManagedCfgSystem system, CfgService* service)
		: base(system, ManagedRecordType.mRecordService, (ConfigObj*)service)
	{
		_cfgService = service;
	}

	public string Name
	{
		get { return new string(_cfgService->Name); }
		set { ManagedAssistant.CopyManagedString(_cfgService->Name, value, 32); }
	}

	public string TimeProfile
	{
		get { return new string(_cfgService->TimeProfile); }
		set { ManagedAssistant.CopyManagedString(_cfgService->TimeProfile, value, 16); }
	}

	public string AutoConnectTimeProfile
	{
		get { return new string(_cfgService->AutoConnectTimeProfile); }
		set { ManagedAssistant.CopyManagedString(_cfgService->AutoConnectTimeProfile, value, 16); }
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
