// The native setters and checks that ManagedCfgSecGlobal calls by their bare names: the part of
// the partial class that its own file does not hold.
public partial class ManagedCfgSecGlobal
{
	/// <summary>
	/// The flag takes one byte of bFlags, at index 3 (the next setter uses index 4); the (byte)
	/// cast keeps only the int's low 8 bits, so 1 stores 1 and 257 also stores 1.
	/// </summary>
	private static unsafe void SetUniqueAdministratorFlag(CfgSecGlobal* global, int on) { global->bFlags[3] = (byte)on; }
	private static unsafe void SetBlockDefaultIPPhonePwdFlag(CfgSecGlobal* global, int on) { global->bFlags[4] = (byte)on; }
	private static unsafe void SetServiceUserNameSize(CfgSecGlobal* global, byte size) { global->bServiceUserNameSize = size; }
	private static unsafe void SetServiceUserPwdSize(CfgSecGlobal* global, byte size) { global->bServiceUserPwdSize = size; }
	private static unsafe void SetUserPwdRejectLimit(CfgSecGlobal* global, byte limit) { global->bUserPwdRejectLimit = limit; }
	private static unsafe void SetUserPwdRejectAction(CfgSecGlobal* global, CfgSecGlobal.PwdRejectAction action) { global->eUserPwdRejectAction = action; }
	private static unsafe void SetMinAdminPwdComplexity(CfgSecGlobal* global, CfgSecGlobal.PwdComplexity complexity) { global->eMinAdminPwdComplexity = complexity; }
	private static unsafe void SetMinUserPwdComplexity(CfgSecGlobal* global, CfgSecGlobal.PwdComplexity complexity) { global->eMinUserPwdComplexity = complexity; }
	private static unsafe void SetPreviousServicePasswordLimit(CfgSecGlobal* global, byte limit) { global->bPreviousServicePasswordLimit = limit; }
	private static unsafe void SetPreviousAdminPasswordLimit(CfgSecGlobal* global, byte limit) { global->bPreviousAdminPasswordLimit = limit; }
	/// <summary>
	/// The uint is narrowed to int without a check, so values up to int.MaxValue keep their value
	/// and larger ones wrap negative: 4294967295 stores -1. The next two setters narrow their
	/// seconds the same way.
	/// </summary>
	private static unsafe void SetPasswordTimeLimit(CfgSecGlobal* global, uint seconds) { global->PasswordTimeLimit = (int)seconds; }
	private static unsafe void SetUserAccountIdleTime(CfgSecGlobal* global, uint seconds) { global->UserAccountIdleTime = (int)seconds; }
	private static unsafe void SetExpiryReminderTime(CfgSecGlobal* global, uint seconds) { global->ExpiryReminderTime = (int)seconds; }
	private static unsafe void SetIpOfficeUserUseLegacyPwd(CfgSecGlobal* global, int on) { global->bIpOfficeUserUseLegacyPwd = (byte)on; }
	private static unsafe void SetIpOfficeUserMinPwdLen(CfgSecGlobal* global, uint length) { global->bIpOfficeUserMinPwdLen = length; }
	private static unsafe void SetIpOfficeUserMinPwdComplexity(CfgSecGlobal* global, uint complexity) { global->eIpOfficeUserMinPwdComplexity = complexity; }
	private static unsafe void SetIpOfficeUserPwdRejectAction(CfgSecGlobal* global, CfgUserPwdRejectAction action) { global->eIpOfficeUserPwdRejectAction = action; }
	private static unsafe void SetAuthServerPort(CfgSecGlobal* global, ushort port) { global->AuthServerPort = port; }
	private static unsafe void SetAuthServerType(CfgSecGlobal* global, CfgSecGlobal.AuthServerType type) { global->eAuthServerType = type; }
	private static unsafe void SetAuthHBInterval(CfgSecGlobal* global, uint milliseconds) { global->AuthHBInterval = milliseconds; }
	private static unsafe void SetAuthHBMissedMessages(CfgSecGlobal* global, uint count) { global->AuthHBMissedMessages = count; }
	/// <summary>
	/// Unlike the other on/off setters here, this one keeps the whole int without a byte cast, so
	/// 257 stays 257.
	/// </summary>
	private static unsafe void SetAuthDataStatus(CfgSecGlobal* global, int on) { global->AuthDataStatus = on; }
	private static unsafe void SetAuthModeServiceUser(CfgSecGlobal* global, CfgSecGlobal.AuthMode mode) { global->eAuthModeServiceUser = mode; }
	private static unsafe void SetAuthCacheTimeOutServiceUser(CfgSecGlobal* global, uint milliseconds) { global->AuthCacheTimeOutServiceUser = milliseconds; }
	private static unsafe void SetAuthModeTelephonyUser(CfgSecGlobal* global, CfgSecGlobal.AuthMode mode) { global->eAuthModeTelephonyUser = mode; }
	private static unsafe void SetAuthCacheTimeOutTelephonyUser(CfgSecGlobal* global, uint milliseconds) { global->AuthCacheTimeOutTelephonyUser = milliseconds; }

	/// <summary>
	/// Keeps the newest size previous administrator passwords and blanks the rest. The middle
	/// argument is 0 from the only caller.
	/// </summary>
	private static unsafe void TruncatePreviousAdminPasswordStore(CfgSecGlobal* global, int flag, int size)
	{
		// Each previous password takes a 32-char slot in PreviousAdminPasswords, so slot k covers
		// chars k*32 to k*32+31. The loop zeroes every slot from size up to the current count:
		// with count 5 and size 3 it clears chars 96 to 159. When size is not below the count, the
		// loop does not run.
		for (int i = size * 32; i < global->PreviousAdminPasswordCount * 32; i++)
			global->PreviousAdminPasswords[i] = '\0';
		// The count is only ever lowered, never raised. With size 8 and count 5, the count stays 5
		// and the loop above clears nothing. With size 0, the count becomes 0 after every slot has
		// been blanked.
		if (global->PreviousAdminPasswordCount > size)
			global->PreviousAdminPasswordCount = size;
	}

	/// <summary>
	/// Nothing in the tree reads the result; reports no fault (0).
	/// </summary>
	private static unsafe int ValidateAuthProfileType(byte type, CfgSecuritySettings* settings)
	{
		// Neither type nor settings is read, so every call returns 0 whatever it is passed.
		return 0;
	}
}
