/// <summary>
/// Which fields of a page a release and platform offer. The tree holds no table of fields held
/// back by release or platform, so every field is offered.
/// </summary>
public static class Validation
{
	public static bool RequiredField(string page, string property, string field, int majorVersion, int minorVersion, int platformType)
	{
		return true;
	}
}
