/*
 * Names the channel unit choices as 0 through 2, ForeignExchange first.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum ChannelUnit
{
	ForeignExchange,
	SpecialAccess,
	Normal
}
