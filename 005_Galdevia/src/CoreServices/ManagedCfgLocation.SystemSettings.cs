// The validators of the location record (see Validation/SystemSettingsValidators.cs).
namespace CoreServices
{
	public partial class ManagedCfgLocation
	{
		private unsafe class NameValidator9v0 : ValidatorBase
		{
			public NameValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
		}

		private unsafe class SubnetAddressValidator9v0 : ValidatorBase
		{
			public SubnetAddressValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
		}

		private unsafe class SubnetMaskValidator9v0 : ValidatorBase
		{
			public SubnetMaskValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
		}
	}
}
