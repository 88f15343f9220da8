namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two header choices: PAI is 0, PPI is 1.
/// </summary>
public enum HeaderIdent
{
	PAI,
	PPI
}
