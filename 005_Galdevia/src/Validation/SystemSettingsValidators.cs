using System.Runtime.InteropServices;

// The validators of the system settings, nested in the records that declare fields of them, as
// the lines family does. A validator named <Field>Validator<M>v<N> has no check of its own: it
// marks the field for the record's Validate from release M.N on. <Field>ErrIntValidator<M>v<N>
// checks that the field's value lies in a range and reports it as an error.

internal static unsafe class SystemSettingsValidatorVersions
{
	public static readonly char* V20 = (char*)Marshal.StringToHGlobalUni("2.0");
	public static readonly char* V21 = (char*)Marshal.StringToHGlobalUni("2.1");
	public static readonly char* V40 = (char*)Marshal.StringToHGlobalUni("4.0");
	public static readonly char* V60 = (char*)Marshal.StringToHGlobalUni("6.0");
	public static readonly char* V90 = (char*)Marshal.StringToHGlobalUni("9.0");
}

public partial class ManagedCfgSubtendingSettings
{
	private unsafe class CentralOfficeIPAddressValidator2v0 : ValidatorBase
	{
		public CentralOfficeIPAddressValidator2v0() : base(SystemSettingsValidatorVersions.V20, ValidationErrorType.Error) { }
	}
}

public partial class ManagedCfgE911System
{
	private unsafe class AdjuntTrunksValidator2v1 : ValidatorBase
	{
		public AdjuntTrunksValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
	}
}

namespace CoreServices
{
	public partial class ManagedCfgSNMPSettings
	{
		private unsafe class SNMPServerPortValidator2v1 : ValidatorBase
		{
			public SNMPServerPortValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class SNMPServerROCommunityValidator2v1 : ValidatorBase
		{
			public SNMPServerROCommunityValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class SNMPTrapDest1IPAddressValidator2v1 : ValidatorBase
		{
			public SNMPTrapDest1IPAddressValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class SNMPTrapDest2IPAddressValidator2v1 : ValidatorBase
		{
			public SNMPTrapDest2IPAddressValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class SNMPTrapDest1PortValidator2v1 : ValidatorBase
		{
			public SNMPTrapDest1PortValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class SNMPTrapDest2PortValidator2v1 : ValidatorBase
		{
			public SNMPTrapDest2PortValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class SNMPTrapDest1CommunityValidator2v1 : ValidatorBase
		{
			public SNMPTrapDest1CommunityValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}

		private unsafe class SNMPTrapDest2CommunityValidator2v1 : ValidatorBase
		{
			public SNMPTrapDest2CommunityValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}
	}

	public partial class ManagedCfgLocationRestriction
	{
		/// <summary>
		/// The no answer time lies between min and max seconds; given as (max, min).
		/// </summary>
		private unsafe class NoAnswerTimeErrIntValidator2v1 : IntValidatorBase
		{
			public NoAnswerTimeErrIntValidator2v1(int max, int min) : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error, min, max) { }
		}

		private unsafe class SingleBusyToneFrequencyValidator2v1 : ValidatorBase
		{
			public SingleBusyToneFrequencyValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
		}
	}
}
