namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Uses explicit values from 1 to 6, with 5 and 0 left unnamed.
/// </summary>
public enum HuntGroupProfile
{
	StandardHuntGroup = 1,
	CSR_Group,
	BranchCentralizedGroup = 4,
	/// <summary>
	/// XMPPGroup is 3 although it is declared after BranchCentralizedGroup at 4.
	/// </summary>
	XMPPGroup = 3,
	ApplicationServersGroup = 6
}
