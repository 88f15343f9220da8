namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names three directory types as 0 through 2, with HTTPDirType_None at 0.
/// </summary>
public enum HTTPDirTypeEnum
{
	HTTPDirType_None,
	HTTPDirType_IPOffice,
	HTTPDirType_IPOfficeSCN
}
