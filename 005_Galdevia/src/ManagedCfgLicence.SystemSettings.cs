// The validators of the licence record (see Validation/SystemSettingsValidators.cs), and the key
// and upgrade version of the licence records. The key is kept as text: nothing here decodes it or
// makes one (see Module1.aagb).
public partial class ManagedCfgLicence
{
	private unsafe class StatusValidator6v0 : ValidatorBase
	{
		public StatusValidator6v0() : base(SystemSettingsValidatorVersions.V60, ValidationErrorType.Error) { }
	}

	public unsafe string LicenceKey
	{
		get { return new string(_cfgLicence->Licence.Key); }
		set { ManagedAssistant.CopyManagedString(_cfgLicence->Licence.Key, value, 192); }
	}

	public unsafe int SoftwareUpgradeLic_LicenseVer
	{
		get { return _cfgLicence->Licence.SoftwareUpgradeLicenseVer; }
	}
}

public partial class ManagedCfgLicencePLDS
{
	public unsafe string LicenceKey
	{
		get { return new string(_cfgLicencePlds->Licence.Key); }
		set { ManagedAssistant.CopyManagedString(_cfgLicencePlds->Licence.Key, value, 192); }
	}
}
