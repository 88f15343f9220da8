/*
 * Names the disconnect tone choices 0 through 2, with DisconnectToneDefault at 0.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum DisconnectTone
{
	DisconnectToneDefault,
	DisconnectToneOff,
	DisconnectToneOn
}
