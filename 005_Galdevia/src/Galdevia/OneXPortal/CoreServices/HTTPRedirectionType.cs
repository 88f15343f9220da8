namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two redirection choices: HTTPRedirectionOff is 0, PhoneBinaries is 1.
/// </summary>
public enum HTTPRedirectionType
{
	HTTPRedirectionOff,
	HTTPRedirectionPhoneBinaries
}
