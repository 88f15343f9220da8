/// <summary>
/// The voicemail kinds and PIN rules that the checks of a hunt group's voicemail code read.
/// </summary>
public unsafe partial class ManagedVoicemailSettings
{
	/// <summary>
	/// Voicemail Pro (the PC voicemail).
	/// </summary>
	public bool VoicemailModeProLite { get { return VoicemailType == mVoicemailType.VoicemailPC; } }
	public bool VoicemailModeIntegralPro { get { return VoicemailType == mVoicemailType.VoicemailIntegralPro; } }
	public bool VoicemailModeLine { get { return VoicemailType == mVoicemailType.VoicemailLine; } }

	public int MinPasswordLength
	{
		get { return _system.GodSystem->MinPasswordLength; }
		set { _system.GodSystem->MinPasswordLength = value; }
	}

	/// <summary>
	/// Voicemail PINs must follow the PIN rules.
	/// </summary>
	public bool VMPINSecuriyEnforced
	{
		get { return _system.GodSystem->VMPINSecurityEnforced != 0; }
		set { _system.GodSystem->VMPINSecurityEnforced = (byte)(value ? 1 : 0); }
	}

	public bool VMPINComplexityEnabled
	{
		get { return _system.GodSystem->VMPINComplexityEnabled != 0; }
		set { _system.GodSystem->VMPINComplexityEnabled = (byte)(value ? 1 : 0); }
	}
}
