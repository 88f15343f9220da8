using System.Runtime.InteropServices;

namespace CoreServices
{
	// The validators of the ARS fields. Each registers its field for validation from version 4.0
	// on, so that Validate runs the record's own checks of that field.
	public partial class ManagedCfgARS
	{
		private static readonly unsafe char* Version40 = (char*)Marshal.StringToHGlobalUni("4.0");

		private class NameValidator4v0 : ValidatorBase
		{
			public unsafe NameValidator4v0() : base(Version40, ValidationErrorType.Error) { }
		}

		private class IdValidator4v0 : ValidatorBase
		{
			public unsafe IdValidator4v0() : base(Version40, ValidationErrorType.Error) { }
		}

		private class TimeProfileValidator4v0 : ValidatorBase
		{
			public unsafe TimeProfileValidator4v0() : base(Version40, ValidationErrorType.Error) { }
		}

		private class ooh_ars_idValidator4v0 : ValidatorBase
		{
			public unsafe ooh_ars_idValidator4v0() : base(Version40, ValidationErrorType.Error) { }
		}

		private class ars_dial_delay_timeValidator4v0 : ValidatorBase
		{
			public unsafe ars_dial_delay_timeValidator4v0() : base(Version40, ValidationErrorType.Error) { }
		}
	}
}
