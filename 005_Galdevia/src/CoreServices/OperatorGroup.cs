namespace CoreServices
{
	/// <summary>
	/// The built-in operator groups, one bit each; an operator's group may combine several.
	/// </summary>
	[System.Flags]
	public enum OperatorGroup
	{
		ConfigOpRightUnknown = 0,
		ConfigOpRightReadOnly = 0x1,
		ConfigOpRightAdministrator = 0x2,
		ConfigOpRightManager = 0x4,
		ConfigOpRightOperator = 0x8,
		ConfigOpRightUserGroupEdit = 0x10,
		ConfigOpRightUserGroupAdmin = 0x20,
		ConfigOpRightDirAccountAdmin = 0x40,
		ConfigOpRightTimeAttendAdmin = 0x80,
		ConfigOpRightIcrUserRightsAdmin = 0x100
	}
}
