namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Uses explicit values, so FullConeNAT (4) is declared before SymmetricNAT (3); the values run
/// from 0 through 10 with no gaps.
/// </summary>
public enum FirewallType
{
	BlockingFirewall,
	SymmetricFirewall,
	OpenInternet,
	FullConeNAT = 4,
	SymmetricNAT = 3,
	/// <summary>
	/// Continues from 5, so PortRestrictedConeNAT is 6 and SharedRTP is 10.
	/// </summary>
	RestrictedConeNAT = 5,
	PortRestrictedConeNAT,
	UnknownNATType,
	StaticPortBlock,
	OneToOneNAT,
	SharedRTP
}
