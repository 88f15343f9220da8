using System.Runtime.InteropServices;

// The validators of the lines family, nested in the records that declare fields of them. A
// validator named <Field>Validator<M>v<N> has no check of its own: it marks the field for the
// record's Validate from release M.N on. <Field><Class><Kind>Validator<M>v<N> checks the field's
// value (Int: a range, Str: a pattern) and reports it as its class (Err, Info).

internal static unsafe class LineValidatorVersions
{
	public static readonly char* V21 = (char*)Marshal.StringToHGlobalUni("2.1");
	public static readonly char* V30 = (char*)Marshal.StringToHGlobalUni("3.0");
	public static readonly char* V40 = (char*)Marshal.StringToHGlobalUni("4.0");
	public static readonly char* V50 = (char*)Marshal.StringToHGlobalUni("5.0");
	public static readonly char* V81 = (char*)Marshal.StringToHGlobalUni("8.1");
	public static readonly char* V91 = (char*)Marshal.StringToHGlobalUni("9.1");
	public static readonly char* LineAppearanceIdEmpty = (char*)Marshal.StringToHGlobalUni("LineAppearanceIdEmpty");
	public static readonly char* LineAppearanceIdNotDigits = (char*)Marshal.StringToHGlobalUni("LineAppearanceIdNotDigits");
}

public partial class ManagedCfgVoIPLine
{
	protected unsafe class IPAddrValidator4v0 : ValidatorBase
	{
		public IPAddrValidator4v0() : base(LineValidatorVersions.V40, ValidationErrorType.Error) { }
	}

	protected unsafe class VoipFieldsValidator5v0 : ValidatorBase
	{
		public VoipFieldsValidator5v0() : base(LineValidatorVersions.V50, ValidationErrorType.Error) { }
	}

	protected unsafe class line_group_idValidator8v1 : ValidatorBase
	{
		public line_group_idValidator8v1() : base(LineValidatorVersions.V81, ValidationErrorType.Error) { }
	}
}

public partial class ManagedCfgVoIP
{
	protected unsafe class IPAddrValidator4v0 : ValidatorBase
	{
		public IPAddrValidator4v0() : base(LineValidatorVersions.V40, ValidationErrorType.Error) { }
	}
}

namespace IPOfficeAPI2
{
	public partial class ManagedCfgIPOLine
	{
		protected unsafe class IPAddrValidator9v1 : ValidatorBase
		{
			public IPAddrValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}

		protected unsafe class VoipFieldsValidator9v1 : ValidatorBase
		{
			public VoipFieldsValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}

		protected unsafe class line_group_idValidator9v1 : ValidatorBase
		{
			public line_group_idValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}

		protected unsafe class PasswordValidator9v1 : ValidatorBase
		{
			public PasswordValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}

		protected unsafe class GatewayAddressValidator9v1 : ValidatorBase
		{
			public GatewayAddressValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}

		protected unsafe class SupportsFallbackValidator9v1 : ValidatorBase
		{
			public SupportsFallbackValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}

		protected unsafe class RemoteSystemNameValidator9v1 : ValidatorBase
		{
			public RemoteSystemNameValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}

		protected unsafe class BackupIPDECTPhonesValidator9v1 : ValidatorBase
		{
			public BackupIPDECTPhonesValidator9v1() : base(LineValidatorVersions.V91, ValidationErrorType.Error) { }
		}
	}
}

namespace com.welralin.radplan
{
	public unsafe partial class ManagedCfgAnalogueLine
	{
		/// <summary>
		/// A line without a line appearance ID is reported.
		/// </summary>
		protected class LineAppearanceIdInfoStrValidator3v0 : StringValidatorBase
		{
			public LineAppearanceIdInfoStrValidator3v0()
				: base("^.+$", LineValidatorVersions.LineAppearanceIdEmpty, LineValidatorVersions.V30, ValidationErrorType.Information) { }
		}

		/// <summary>
		/// A line appearance ID is digits only.
		/// </summary>
		protected class LineAppearanceIdErrStrValidator3v0 : StringValidatorBase
		{
			public LineAppearanceIdErrStrValidator3v0()
				: base("^[0-9]*$", LineValidatorVersions.LineAppearanceIdNotDigits, LineValidatorVersions.V30, ValidationErrorType.Error) { }
		}
	}
}

public partial class ManagedCfgPPP
{
	/// <summary>
	/// The timeout is held in milliseconds in an int, so at most 2147483 seconds.
	/// </summary>
	protected unsafe class ChapChallengeTimeoutErrIntValidator2v1 : IntValidatorBase
	{
		public ChapChallengeTimeoutErrIntValidator2v1() : base(LineValidatorVersions.V21, ValidationErrorType.Error, 0, 2147483) { }
	}

	protected unsafe class DataPacketSizeErrIntValidator2v1 : IntValidatorBase
	{
		public DataPacketSizeErrIntValidator2v1() : base(LineValidatorVersions.V21, ValidationErrorType.Error, 0, 65535) { }
	}
}
