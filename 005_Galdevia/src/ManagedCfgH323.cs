/// <summary>
/// The H.323 gatekeeper settings of one LAN port of the system record.
/// </summary>
public unsafe class ManagedCfgH323 : ContainedValidatedRecord
{
	private CfgH323* _h323;

	public ManagedCfgH323(ManagedRecord parent, CfgH323* h323) : base(parent)
	{
		_h323 = h323;
	}

	public bool SIPRemoteExtnEnabled
	{
		get { return _h323->SIPRemoteExtnEnabled; }
		set { _h323->SIPRemoteExtnEnabled = value; }
	}
}
