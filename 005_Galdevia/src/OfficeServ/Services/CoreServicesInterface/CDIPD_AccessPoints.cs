/*
 * Enums for SSL VPN settings: server type, session mode, transport protocol and NAPT application,
 * each numbered from 1.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
	public enum SslVpnServerType: int
{
	INVALID = 1,
	AVG = 2
};


public enum SslVpnSessionMode: int
{
	ALWAYS_ON = 1,
	EVENT_BASED = 2,
	PERIODIC = 3
};

public enum SslVpnTransportProtocol: int
{
	UDP = 1,
	TCP = 2
};

public enum SslVpnNAPTApplication: int
{
	VMPro = 1,
	OneXPortal = 2,
	SSH = 3,
	TELNET = 4,
	RDP = 5,
	Custom = 6,
	WebControl = 7
};

}
