/*
 * Lists caller display modes numbered 0 through 23 in declaration order, with CallerDisplayOff at
 * 0.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CallerDisplayType
{
	CallerDisplayOff,
	CallerDisplayOn,
	CallerDisplayUK,
	CallerDisplayUK20,
	/// <summary>
	/// The DTMF and FSK letter series interleave: FSKA to FSKD take 7 to 10, DTMFD to DTMFJ take 11
	/// to 17, and FSKE to FSKJ take 18 to 23, so the values are not grouped by series.
	/// </summary>
	CallerDisplayDTMFA,
	CallerDisplayDTMFB,
	CallerDisplayDTMFC,
	CallerDisplayFSKA,
	CallerDisplayFSKB,
	CallerDisplayFSKC,
	CallerDisplayFSKD,
	CallerDisplayDTMFD,
	CallerDisplayDTMFE,
	CallerDisplayDTMFF,
	CallerDisplayDTMFG,
	CallerDisplayDTMFH,
	CallerDisplayDTMFI,
	CallerDisplayDTMFJ,
	CallerDisplayFSKE,
	CallerDisplayFSKF,
	CallerDisplayFSKG,
	CallerDisplayFSKH,
	CallerDisplayFSKI,
	CallerDisplayFSKJ
}
