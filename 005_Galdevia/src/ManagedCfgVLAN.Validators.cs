using System.Runtime.InteropServices;

// The validators of the VLAN fields. The name holds neither list separator; the address fields
// are registered for validation from version 2.1 on, so that Validate runs the record's own checks
// of them.
public partial class ManagedCfgVLAN
{
	private static readonly unsafe char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");
	private static readonly unsafe char* InvalidNameCharacter = (char*)Marshal.StringToHGlobalUni("InvalidNameCharacter");

	private class NameErrStrValidator2v1 : StringValidatorBase
	{
		public unsafe NameErrStrValidator2v1() : base(@"^[^|;]*$", InvalidNameCharacter, Version21, ValidationErrorType.Error) { }
	}

	private class IpAddrValidator2v1 : ValidatorBase
	{
		public unsafe IpAddrValidator2v1() : base(Version21, ValidationErrorType.Error) { }
	}

	private class IpMaskValidator2v1 : ValidatorBase
	{
		public unsafe IpMaskValidator2v1() : base(Version21, ValidationErrorType.Error) { }
	}

	private class GatewayIpAddrValidator2v1 : ValidatorBase
	{
		public unsafe GatewayIpAddrValidator2v1() : base(Version21, ValidationErrorType.Error) { }
	}
}
