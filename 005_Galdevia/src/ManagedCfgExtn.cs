/// <summary>
/// An extension of the system: a port or an IP endpoint with its extension number, keyed by that
/// number.
/// </summary>
public unsafe partial class ManagedCfgExtn : ManagedRecord
{
	private CfgExtn* _cfgExtn;

	public ManagedCfgExtn(ManagedCfgSystem sys, CfgExtn* extn) : base(sys, ManagedRecordType.mRecordExtn, (ConfigObj*)extn)
	{
		_cfgExtn = extn;
	}

	public string Extn
	{
		get { return new string(_cfgExtn->Extn); }
		set { ManagedAssistant.CopyManagedString(_cfgExtn->Extn, value, 16); }
	}

	public CfgExtn* ConfigObj
	{
		get { return _cfgExtn; }
	}

	public override string GetKeyFieldValue()
	{
		return Extn;
	}

	public override string ToString()
	{
		return Extn;
	}
}
