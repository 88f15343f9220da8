/*
 * Names the directions 0 through 3: Drop, In, Out, Bothway.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum FirewallDirection
{
	Drop,
	In,
	Out,
	Bothway
}
