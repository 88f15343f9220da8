/*
 * Enums for user licence packages, user rights and their conditions, busy tone detection,
 * automatic recording and voicemail email modes; members without explicit values count up from
 * zero.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
 public enum UserPackage: int
{
	/// <summary>
	/// Numbering starts at 1, so a default-initialised UserPackage holds 0, which matches no
	/// member.
	/// </summary>
	BasicUserPackage = 1,
	TeleworkerUserPackage = 2,
	MobileUserPackage = 3,
	PowerUserPackage = 4,
	OfficeWorkerUserPackage = 5,
	BranchUserPackage = 6,
	CentralizedUserPackage = 7,
	NonLicensedUserPackage = 8,
};

  public enum UserRightType
  {
    RTNone,
    RTAgent
  }

public enum UserRightConditionType
{
	RCNone = 0,
	RCLocked = 1,
	RCTemplate = 2,
	RCTemplateMerge = 3
};

  public enum mBusyToneDetectionType: int
{
  SYSTEM_FREQ,
 SINGLE_FREQ,
DUAL_FREQ
};

  public enum mAutoRec: int
{
	AutoRecNone,
	AutoRecOn,
  AutoRecMandatory,
  AutoRec50,
  AutoRec25,
  AutoRec10,
  AutoRec5,
  AutoRec2,
  AutoRec1
 };

  public enum mVoiceEmailMode: int
{
	EmailModeOff      = 0,
 EmailModeCopy     = 1,
 EmailModeForward = 2,
 EmailModeAlert     = 3
 };
}
