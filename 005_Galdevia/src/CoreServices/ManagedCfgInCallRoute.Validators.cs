using System.Runtime.InteropServices;

namespace CoreServices
{
	// The validators of the incoming call route fields: the line group is 0 to 99999 from version
	// 2.1 on; the others register their fields for validation from the version they name, so that
	// Validate runs the record's own checks of them.
	public partial class ManagedCfgInCallRoute
	{
		private static readonly unsafe char* Version20 = (char*)Marshal.StringToHGlobalUni("2.0");
		private static readonly unsafe char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");
		private static readonly unsafe char* Version80 = (char*)Marshal.StringToHGlobalUni("8.0");

		private class LineGroupIdErrIntValidator2v1 : IntValidatorBase
		{
			public unsafe LineGroupIdErrIntValidator2v1() : base(Version21, ValidationErrorType.Error, 0, 99999) { }
		}

		private class DestinationValidator2v0 : ValidatorBase
		{
			public unsafe DestinationValidator2v0() : base(Version20, ValidationErrorType.Error) { }
		}

		private class NightServiceDestinationValidator2v0 : ValidatorBase
		{
			public unsafe NightServiceDestinationValidator2v0() : base(Version20, ValidationErrorType.Error) { }
		}

		private class FallbackExtnValidator2v0 : ValidatorBase
		{
			public unsafe FallbackExtnValidator2v0() : base(Version20, ValidationErrorType.Error) { }
		}

		private class DisplayLocaleValidator8v0 : ValidatorBase
		{
			public unsafe DisplayLocaleValidator8v0() : base(Version80, ValidationErrorType.Error) { }
		}

		private class CLIValidator2v0 : ValidatorBase
		{
			public unsafe CLIValidator2v0() : base(Version20, ValidationErrorType.Error) { }
		}
	}
}
