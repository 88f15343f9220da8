namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Tells whether input is an XML file (0) or an XML string (1).
/// </summary>
public enum InputType
{
	XML_FILE,
	XML_STRING
}
