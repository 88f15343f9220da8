using System.Collections;

/// <summary>
/// The voicemail settings of a system (ManagedCfgSystem.Voice): the kind of voicemail the system
/// uses, from its system record, and the languages downloaded for it.
/// </summary>
public unsafe partial class ManagedVoicemailSettings
{
	private ManagedCfgSystem _system;
	private ArrayList _lvmDownloadedLangs = new ArrayList();

	public ManagedVoicemailSettings(ManagedCfgSystem system)
	{
		_system = system;
	}

	public mVoicemailType VoicemailType
	{
		get { return (mVoicemailType)_system.GodSystem->VoicemailType; }
		set { _system.GodSystem->VoicemailType = (int)value; }
	}

	public bool VoicemailModeIntegral { get { return VoicemailType == mVoicemailType.VoicemailIntegral; } }
	public bool VoicemailModeEssential { get { return VoicemailType == mVoicemailType.VoicemailEssential; } }
	public bool VoicemailModeMMOverSIP { get { return VoicemailType == mVoicemailType.VoicemailMMOverSIP; } }
	public bool VoicemailModeAAMOverSIP { get { return VoicemailType == mVoicemailType.VoicemailAAMOverSIP; } }
	public bool VoicemailModeExternalOverSM { get { return VoicemailType == mVoicemailType.VoicemailExternalOverSM; } }

	/// <summary>
	/// Upper-case locale codes of the languages downloaded for the voicemail.
	/// </summary>
	public ArrayList LVMDownloadedLangs
	{
		get { return _lvmDownloadedLangs; }
	}
}
