// Enums declared inside the native configuration structs, as the enum wrappers name them
// (CfgX.Y). Each struct's fields are in the partial part of its own family.

public partial struct CfgUser
{
	/// <summary>
	/// Numbered as UserPackage.
	/// </summary>
	public enum UserPackage
	{
		BasicUserPackage = 1,
		TeleworkerUserPackage = 2,
		MobileUserPackage = 3,
		PowerUserPackage = 4,
		OfficeWorkerUserPackage = 5,
		BranchUserPackage = 6,
		CentralizedUserPackage = 7,
		NonLicensedUserPackage = 8
	}

	/// <summary>
	/// Numbered as TwinningType.
	/// </summary>
	public enum TwinningType
	{
		None = 0,
		Internal = 1,
		Mobile = 2
	}
}

public partial struct CfgShortCode
{
	/// <summary>
	/// Carried by number; the numbers are those of ShortCodeFeature.
	/// </summary>
	public enum Feature : byte
	{
	}
}

public partial struct CfgUserRestrictions
{
	/// <summary>
	/// Numbered as UserRightType.
	/// </summary>
	public enum UserRightType
	{
		RTNone,
		RTAgent
	}
}

public partial struct CfgLine
{
	/// <summary>
	/// Numbered as ZeroSuppression.
	/// </summary>
	public enum ZeroSuppression
	{
		B8ZS,
		AMI_ZCS,
		HDB3,
		AMI
	}
}

public partial struct CfgSNMPManagementAlarmInfo
{
	public enum LoginMethod
	{
		NoLoginMethod,
		CramMD5,
		AuthLogin,
		PlainMethod
	}
}

public partial struct CfgAutoAttAction
{
	/// <summary>
	/// Numbered as AutoAttActionType.
	/// </summary>
	public enum ActionType
	{
		Not_defined = 0,
		TransferToOperator = 1,
		NormalTransfer = 2,
		ReplayGreeting = 3,
		ActionShortCode = 4,
		TransferToEmergencyGreeting = 8
	}
}
