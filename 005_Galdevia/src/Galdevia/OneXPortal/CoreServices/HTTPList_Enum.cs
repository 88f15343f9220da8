namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names the list choices 0 through 4, with HTTPList_All at 0.
/// </summary>
public enum HTTPList_Enum
{
	HTTPList_All,
	HTTPList_ConfigOnly,
	HTTPList_LDAPOnly,
	HTTPList_HTTPOnly,
	HTTPList_FreeText
}
