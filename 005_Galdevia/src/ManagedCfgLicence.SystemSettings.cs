// The validators of the licence record (see Validation/SystemSettingsValidators.cs).
public partial class ManagedCfgLicence
{
	private unsafe class StatusValidator6v0 : ValidatorBase
	{
		public StatusValidator6v0() : base(SystemSettingsValidatorVersions.V60, ValidationErrorType.Error) { }
	}
}
