namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Numbers the groups from zero: GRP1 is 0, GRP5 is 4, and GRP_ANY is 5.
/// </summary>
public enum DHGroupType
{
	GRP1,
	GRP2,
	GRP3,
	GRP4,
	GRP5,
	GRP_ANY
}
