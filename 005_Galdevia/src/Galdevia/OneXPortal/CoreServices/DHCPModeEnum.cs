namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the DHCP modes 0 through 4, with mDHCPModeAutomatic at 0.
/// </summary>
public enum DHCPModeEnum
{
	mDHCPModeAutomatic,
	mDHCPModeServer,
	mDHCPModeDisabled,
	mDHCPModeDialIn,
	mDHCPModeClient
}
