/*
 * Enum of managed user account states, from enabled through admin-disabled, several lock reasons
 * and password expiry; values count up from 0, and AccStatusMax is 9, one past
 * AccStatusPasswordExpiry.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
  

  

public enum eManagedUserAccountStatus
{
	AccStatusNone = 0,
	AccStatusEnabled,
	AccStatusNewPassword,
	AccStatusDisabledAdmin,
	AccStatusLockedPassword,
	AccStatusLockedPasswordTemp,
	AccStatusLockedIdle,
	AccStatusLockedTime,
	AccStatusPasswordExpiry,
	AccStatusMax
};
}
