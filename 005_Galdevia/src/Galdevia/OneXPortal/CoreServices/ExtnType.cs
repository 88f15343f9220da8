namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Jumps from ExtnD100 at 4 to ExtnDigital at 15, leaving 5 to 14 unnamed.
/// </summary>
public enum ExtnType
{
	ExtnNormal,
	ExtnH323,
	ExtnADMM,
	ExtnSIP,
	ExtnD100,
	ExtnDigital = 15,
	ExtnAnalogue,
	ExtnETR
}
