/*
 * Names three choices: CONNDISABLED 0, CONNENABLED 1, SYSTEM 2.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum ConnPreservation
{
	CONNDISABLED,
	CONNENABLED,
	SYSTEM
}
