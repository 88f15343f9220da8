/*
 * Pairs an on/off choice as integers: CSU_Off is 0, CSU_On is 1.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CSUOperation
{
	CSU_Off,
	CSU_On
}
