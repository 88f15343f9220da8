/*
 * Ten nested validator types tie the IPSec tunnel fields to a version, each passing a shared
 * version pointer and the Error level to ValidatorBase. The six address and mask fields start at
 * 2.1; the four encryption and authentication fields start at 9.1. A failure in any of them is
 * reported as an error.
 */
using System.Runtime.InteropServices;

namespace CoreServices.Interface.Cfg
{
	// The validators of the IPSec tunnel fields. Each registers its field for validation from the
	// version it names on, so that Validate runs the record's own checks of that field.
	public partial class ManagedCfgTunnelIPSecPolicy
	{
		/// <summary>
		/// A null-terminated UTF-16 copy of "2.1" in unmanaged memory, made once when the type is
		/// first used. The six address and mask validators share this same pointer.
		/// </summary>
		private static readonly unsafe char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");
		/// <summary>
		/// Shared the same way by the four encryption and authentication validators.
		/// </summary>
		private static readonly unsafe char* Version91 = (char*)Marshal.StringToHGlobalUni("9.1");

		private class RemoteIPAddressValidator2v1 : ValidatorBase
		{
			public unsafe RemoteIPAddressValidator2v1() : base(Version21, ValidationErrorType.Error) { }
		}

		private class RemoteIPMaskValidator2v1 : ValidatorBase
		{
			public unsafe RemoteIPMaskValidator2v1() : base(Version21, ValidationErrorType.Error) { }
		}

		private class RemoteEndpointIPAddressValidator2v1 : ValidatorBase
		{
			public unsafe RemoteEndpointIPAddressValidator2v1() : base(Version21, ValidationErrorType.Error) { }
		}

		private class LocalIPAddressValidator2v1 : ValidatorBase
		{
			public unsafe LocalIPAddressValidator2v1() : base(Version21, ValidationErrorType.Error) { }
		}

		private class LocalIPMaskValidator2v1 : ValidatorBase
		{
			public unsafe LocalIPMaskValidator2v1() : base(Version21, ValidationErrorType.Error) { }
		}

		private class LocalEndpointIPAddressValidator2v1 : ValidatorBase
		{
			public unsafe LocalEndpointIPAddressValidator2v1() : base(Version21, ValidationErrorType.Error) { }
		}

		/// <summary>
		/// The encryption and authentication fields take part in validation only from 9.1, later
		/// than the address fields.
		/// </summary>
		private class EncryptionValidator9v1 : ValidatorBase
		{
			public unsafe EncryptionValidator9v1() : base(Version91, ValidationErrorType.Error) { }
		}

		private class AuthenticationValidator9v1 : ValidatorBase
		{
			public unsafe AuthenticationValidator9v1() : base(Version91, ValidationErrorType.Error) { }
		}

		private class IPSecEncryptionValidator9v1 : ValidatorBase
		{
			public unsafe IPSecEncryptionValidator9v1() : base(Version91, ValidationErrorType.Error) { }
		}

		private class IPSecAuthenticationValidator9v1 : ValidatorBase
		{
			public unsafe IPSecAuthenticationValidator9v1() : base(Version91, ValidationErrorType.Error) { }
		}
	}
}
