using System.Runtime.InteropServices;

/// <summary>
/// From version 2.1 an IP address field holds a dotted IPv4 address; anything else is an error.
/// </summary>
public class IpAddrValidator2v1 : StringValidatorBase
{
	private static readonly unsafe char* Version = (char*)Marshal.StringToHGlobalUni("2.1");
	private static readonly unsafe char* MessageName = (char*)Marshal.StringToHGlobalUni("InvalidIPAddressExceptionMsg");

	public unsafe IpAddrValidator2v1()
		: base(@"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$", MessageName, Version, ValidationErrorType.Error)
	{
	}
}
