using System.Runtime.InteropServices;

// The validators of the user rights fields. Each registers its field for validation from its
// version on, so that Validate runs the record's own checks of that field.
public unsafe partial class ManagedCfgUserRights
{
	private static readonly char* Version30 = (char*)Marshal.StringToHGlobalUni("3.0");
	private static readonly char* Version90 = (char*)Marshal.StringToHGlobalUni("9.0");
	private static readonly char* Version101 = (char*)Marshal.StringToHGlobalUni("10.1");

	private class coverage_timeValidator3v0 : ValidatorBase
	{
		public coverage_timeValidator3v0() : base(Version30, ValidationErrorType.Error) { }
	}

	private class no_answer_timeValidator3v0 : ValidatorBase
	{
		public no_answer_timeValidator3v0() : base(Version30, ValidationErrorType.Error) { }
	}

	private class NameValidator3v0 : ValidatorBase
	{
		public NameValidator3v0() : base(Version30, ValidationErrorType.Error) { }
	}

	private class ApplicationServersGroupValidator9v0 : ValidatorBase
	{
		public ApplicationServersGroupValidator9v0() : base(Version90, ValidationErrorType.Error) { }
	}

	private class csrValidator10v1 : ValidatorBase
	{
		public csrValidator10v1() : base(Version101, ValidationErrorType.Error) { }
	}
}
