/// <summary>
/// The system settings family: the telephony settings inside the system record.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	/// <summary>
	/// The telephony settings of the system record.
	/// </summary>
	public CoreServices.ManagedCfgTelephonySettings Telephony
	{
		get { return new CoreServices.ManagedCfgTelephonySettings(this, &GodSystem->Telephony); }
	}
}
