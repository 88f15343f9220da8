/*
 * Numbers the plans from zero, so TonePlan1 is 0 and TonePlan5 is 4.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CustTonePlan
{
	TonePlan1,
	TonePlan2,
	TonePlan3,
	TonePlan4,
	TonePlan5
}
