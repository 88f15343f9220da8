/*
 * Exposes a native global security settings record to managed code through a raw pointer: each
 * property reads a field or a fixed offset of that record, or passes a new value to a setter
 * helper along with the pointer. Durations are stored natively in seconds or milliseconds and
 * shown as days, minutes or seconds, with the conversion done in each accessor. Changing the
 * service user password time limit or account idle time also moves the matching per-user
 * timestamps in the owning security object's service user list. The pre-check methods test that
 * move ahead of time without writing anything. The pointer may start null and be attached later
 * with SetSecGlobal, and most accessors dereference it.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

public partial class ManagedCfgSecGlobal : CManagedSecurityRecord
{
	/// <summary>
	/// Native record that this wrapper reads and writes in place; null after the first constructor
	/// until SetSecGlobal supplies one.
	/// </summary>
	protected unsafe CfgSecGlobal* _SecGlobal;

	/// <summary>
	/// Owning security object, used to reach the service user list whose per-user timestamps depend
	/// on the global limits here.
	/// </summary>
	protected ManagedCfgSecurity _security;

	public unsafe ManagedCfgSecGlobal(ManagedCfgSecurity security)
		: base(security, CManagedRecordBase.ManagedRecordType.mRecordSecGlobal, null)
	{
		_security = security;
		// Left null here, so SetSecGlobal must attach a record before any property that
		// dereferences the pointer is used.
		_SecGlobal = null;
	}

	public unsafe ManagedCfgSecGlobal(ManagedCfgSecurity security, CfgSecGlobal* secGlobal)
		: base(security, CManagedRecordBase.ManagedRecordType.mRecordSecGlobal, (ConfigObj*)secGlobal)
	{
		_security = security;
		_SecGlobal = secGlobal;
	}

	/// <summary>
	/// Both strings are read as null-terminated UTF-16 text starting at fixed byte offsets in the
	/// record, so each copy ends at the first zero char.
	/// </summary>
	public unsafe string AdminName => new string((char*)((byte*)_SecGlobal + 104));
	public unsafe string AdminPassword => new string((char*)((byte*)_SecGlobal + 168));

	public unsafe bool UniqueAdministratorFlag
	{
		// Only a stored byte of exactly 1 reads as true; any other nonzero value reads as false.
		[return: MarshalAs(UnmanagedType.U1)]
		get => _SecGlobal->bFlags[3] == 1;
		[param: MarshalAs(UnmanagedType.U1)]
		set => SetUniqueAdministratorFlag(_SecGlobal, value ? 1 : 0);
	}

	public unsafe bool BlockDefaultIPPhonePwdFlag
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get => _SecGlobal->bFlags[4] == 1;
		[param: MarshalAs(UnmanagedType.U1)]
		set => SetBlockDefaultIPPhonePwdFlag(_SecGlobal, value ? 1 : 0);
	}

	/// <summary>
	/// These sizes and limits are stored as single bytes, so the byte cast keeps only the low 8
	/// bits before the setter sees them: 300 becomes 44.
	/// </summary>
	public unsafe int ServiceUserNameSize { get => _SecGlobal->bServiceUserNameSize; set => SetServiceUserNameSize(_SecGlobal, (byte)value); }

	public unsafe int ServiceUserPwdSize { get => _SecGlobal->bServiceUserPwdSize; set => SetServiceUserPwdSize(_SecGlobal, (byte)value); }

	public unsafe int UserPwdRejectLimit { get => _SecGlobal->bUserPwdRejectLimit; set => SetUserPwdRejectLimit(_SecGlobal, (byte)value); }

	public unsafe int UserPwdRejectAction { get => (int)_SecGlobal->eUserPwdRejectAction; set => SetUserPwdRejectAction(_SecGlobal, (CfgSecGlobal.PwdRejectAction)value); }

	public unsafe bool LegacySystemPasswordChangeRequired
	{
		// Compares a raw 32-bit integer at a fixed offset with 2; there is no setter, so the value
		// is only read here.
		[return: MarshalAs(UnmanagedType.U1)]
		get => *(int*)((byte*)_SecGlobal + 1644) == 2;
	}

	public unsafe ManagedPwdComplexity MinAdminPasswordComplexity { get => (ManagedPwdComplexity)_SecGlobal->eMinAdminPwdComplexity; set => SetMinAdminPwdComplexity(_SecGlobal, (CfgSecGlobal.PwdComplexity)value); }

	public unsafe ManagedPwdComplexity GetMaxPermissibleAdminPwdComplexity()
	{
		// Rates the same stored text that AdminPassword returns, so the result is the complexity
		// of the current admin password.
		return ManagedAssistant.GetPwdComplexity(new string((char*)((byte*)_SecGlobal + 168)));
	}

	public ManagedPwdComplexity GetMaxPermissibleUserPwdComplexity()
	{
		int count = _security.ManagedCfgSecServiceUsers.Count;
		// Starts at level 3 and drops to the weakest complexity among enabled service users; with
		// no enabled users, level 3 is returned.
		ManagedPwdComplexity managedPwdComplexity = ManagedPwdComplexity.PwdComplexLevel3;
		for (int i = 0; i < count; i++)
		{
			ManagedCfgSecServiceUser managedCfgSecServiceUser = _security.ManagedCfgSecServiceUsers[i] as ManagedCfgSecServiceUser;
			if (managedCfgSecServiceUser.UserAccountStatus == eManagedUserAccountStatus.AccStatusEnabled)
			{
				ManagedPwdComplexity userComplexity = ManagedAssistant.GetPwdComplexity(managedCfgSecServiceUser.Password);
				// Example: enabled users rated level 2 and then level 1 leave level 1, because
				// each equal or lower rating replaces the running value.
				if (managedPwdComplexity >= userComplexity)
				{
					managedPwdComplexity = userComplexity;
				}
			}
		}
		return managedPwdComplexity;
	}

	public unsafe ManagedPwdComplexity MinUserPasswordComplexity { get => (ManagedPwdComplexity)_SecGlobal->eMinUserPwdComplexity; set => SetMinUserPwdComplexity(_SecGlobal, (CfgSecGlobal.PwdComplexity)value); }

	public unsafe uint PreviousServiceUserPasswordLimit { get => _SecGlobal->bPreviousServicePasswordLimit; set => SetPreviousServicePasswordLimit(_SecGlobal, (byte)value); }

	public unsafe uint PreviousAdminPasswordLimit { get => _SecGlobal->bPreviousAdminPasswordLimit; set => SetPreviousAdminPasswordLimit(_SecGlobal, (byte)value); }

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool PreCheckServiceUserPasswordTimeLimit(uint value)
	{
		bool result = true;
		// When either the current limit or the proposed one is zero there is nothing to shift, so
		// the check passes.
		if (_SecGlobal->PasswordTimeLimit != 0 && value != 0)
		{
			// Difference in seconds between the proposed and current limits: 30 days (2592000 s)
			// cut to 10 days (864000 s) gives -1728000, moving each expiry 20 days earlier.
			int num = (int)value * 86400 - _SecGlobal->PasswordTimeLimit;
			for (int i = 0; i < _security.ManagedCfgSecServiceUsers.Count; i++)
			{
				long ticks = ManagedAssistant.Time_T2DateTimeTicks((uint)(_security.ManagedCfgSecServiceUsers[i] as ManagedCfgSecServiceUser).PasswordTimeExpiry);
				DateTime value2 = new DateTime(ticks);
				value2 = value2.AddSeconds(num);
				DateTime now = DateTime.Now;
				// Any user whose shifted expiry would already be past makes the result false; the
				// loop does not stop early, but the result never turns back to true.
				if (value2 < now)
				{
					result = false;
				}
			}
		}
		return result;
	}

	public unsafe uint ServiceUserPasswordTimeLimit
	{
		// Stored in seconds and reported in whole days; integer division drops any remainder.
		get => (uint)_SecGlobal->PasswordTimeLimit / 86400u;
		set
		{
			int count = _security.ManagedCfgSecServiceUsers.Count;
			// A zero limit clears every service user's expiry timestamp.
			if (value == 0)
			{
				for (int j = 0; j < count; j++)
				{
					(_security.ManagedCfgSecServiceUsers[j] as ManagedCfgSecServiceUser).PasswordTimeExpiry = 0L;
				}
			}
			// Turning the limit on from zero gives every user the same fresh expiry, now plus the
			// new number of days, instead of shifting old timestamps.
			if (_SecGlobal->PasswordTimeLimit == 0 && value != 0)
			{
				DateTime now = DateTime.Now;
				now = now.AddSeconds((int)(value * 86400));
				for (int j = 0; j < count; j++)
				{
					(_security.ManagedCfgSecServiceUsers[j] as ManagedCfgSecServiceUser).PasswordTimeExpiry = ManagedAssistant.DateTimeTicks2Time_T(now.Ticks);
				}
			}
			// This is still the old limit, because SetPasswordTimeLimit runs only at the end; when
			// the limit is being turned on from zero it reads zero, so the block is skipped.
			uint passwordTimeLimit = (uint)_SecGlobal->PasswordTimeLimit;
			if (passwordTimeLimit != 0 && value != 0)
			{
				// Moves each existing expiry by the change in limit: going from 30 days to 45 days
				// adds 1296000 seconds, or 15 days, to every user.
				int timeSpan = (int)value * 86400 - (int)passwordTimeLimit;
				for (int j = 0; j < count; j++)
				{
					ManagedCfgSecServiceUser managedCfgSecServiceUser = _security.ManagedCfgSecServiceUsers[j] as ManagedCfgSecServiceUser;
					long ticks = ManagedAssistant.Time_T2DateTimeTicks((uint)managedCfgSecServiceUser.PasswordTimeExpiry);
					DateTime value2 = new DateTime(ticks);
					value2 = value2.AddSeconds(timeSpan);
					managedCfgSecServiceUser.PasswordTimeExpiry = ManagedAssistant.DateTimeTicks2Time_T(value2.Ticks);
				}
			}
			// Must stay last so that the steps above still see the previous limit.
			SetPasswordTimeLimit(_SecGlobal, value * 86400);
		}
	}

	/// <summary>
	/// Same test as PreCheckServiceUserPasswordTimeLimit, applied to each user's account idle limit
	/// timestamp instead of the password expiry.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool PreCheckServiceUserAccountIdleTime(uint value)
	{
		bool result = true;
		if (_SecGlobal->UserAccountIdleTime != 0 && value != 0)
		{
			int num = (int)value * 86400 - _SecGlobal->UserAccountIdleTime;
			for (int i = 0; i < _security.ManagedCfgSecServiceUsers.Count; i++)
			{
				long ticks = ManagedAssistant.Time_T2DateTimeTicks((uint)(_security.ManagedCfgSecServiceUsers[i] as ManagedCfgSecServiceUser).UserAccountIdleLimit);
				DateTime value2 = new DateTime(ticks);
				value2 = value2.AddSeconds(num);
				DateTime now = DateTime.Now;
				if (value2 < now)
				{
					result = false;
				}
			}
		}
		return result;
	}

	public unsafe uint ServiceUserAccountIdleTime
	{
		get => (uint)_SecGlobal->UserAccountIdleTime / 86400u;
		set
		{
			// Follows the same three steps as ServiceUserPasswordTimeLimit, clearing, seeding or
			// shifting each user's idle limit, and stores the new seconds value only after the
			// shift.
			int count = _security.ManagedCfgSecServiceUsers.Count;
			if (value == 0)
			{
				for (int j = 0; j < count; j++)
				{
					(_security.ManagedCfgSecServiceUsers[j] as ManagedCfgSecServiceUser).UserAccountIdleLimit = 0L;
				}
			}
			if (_SecGlobal->UserAccountIdleTime == 0 && value != 0)
			{
				DateTime now = DateTime.Now;
				now = now.AddSeconds((int)(value * 86400));
				for (int j = 0; j < count; j++)
				{
					(_security.ManagedCfgSecServiceUsers[j] as ManagedCfgSecServiceUser).UserAccountIdleLimit = ManagedAssistant.DateTimeTicks2Time_T(now.Ticks);
				}
			}
			uint userAccountIdleTime = (uint)_SecGlobal->UserAccountIdleTime;
			if (userAccountIdleTime != 0 && value != 0)
			{
				int timeSpan = (int)value * 86400 - (int)userAccountIdleTime;
				for (int j = 0; j < count; j++)
				{
					ManagedCfgSecServiceUser managedCfgSecServiceUser = _security.ManagedCfgSecServiceUsers[j] as ManagedCfgSecServiceUser;
					long ticks = ManagedAssistant.Time_T2DateTimeTicks((uint)managedCfgSecServiceUser.UserAccountIdleLimit);
					DateTime value2 = new DateTime(ticks);
					value2 = value2.AddSeconds(timeSpan);
					managedCfgSecServiceUser.UserAccountIdleLimit = ManagedAssistant.DateTimeTicks2Time_T(value2.Ticks);
				}
			}
			SetUserAccountIdleTime(_SecGlobal, value * 86400);
		}
	}

	/// <summary>
	/// Only converts between days and seconds; unlike the two limits above, it touches no per-user
	/// timestamps.
	/// </summary>
	public unsafe uint ExpiryReminderTime { get => (uint)_SecGlobal->ExpiryReminderTime / 86400u; set => SetExpiryReminderTime(_SecGlobal, value * 86400); }

	public unsafe bool IpOfficeUserPasswdEnforcement
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get => _SecGlobal->bIpOfficeUserUseLegacyPwd != 0;
		[param: MarshalAs(UnmanagedType.U1)]
		set => SetIpOfficeUserUseLegacyPwd(_SecGlobal, value ? 1 : 0);
	}

	public unsafe int IpOfficeUserMinPasswdLen { get => (int)_SecGlobal->bIpOfficeUserMinPwdLen; set => SetIpOfficeUserMinPwdLen(_SecGlobal, Convert.ToUInt32(value)); }

	public unsafe ManagedPwdComplexity IpOfficeUserMinPasswordComplexity { get => (ManagedPwdComplexity)_SecGlobal->eIpOfficeUserMinPwdComplexity; set => SetIpOfficeUserMinPwdComplexity(_SecGlobal, (uint)value); }

	/// <summary>
	/// Writes the record field directly instead of through a setter helper; Convert.ToUInt32 throws
	/// OverflowException for a negative value.
	/// </summary>
	public unsafe int IPOfficeUserPwdRejectLimit { get => (int)_SecGlobal->bIpOfficeUserPwdRejectLimit; set => _SecGlobal->bIpOfficeUserPwdRejectLimit = Convert.ToUInt32(value); }

	public unsafe int IPOfficeUserPwdRejectAction { get => (int)_SecGlobal->eIpOfficeUserPwdRejectAction; set => SetIpOfficeUserPwdRejectAction(_SecGlobal, (CfgUserPwdRejectAction)value); }

	/// <summary>
	/// Write-only, like the other authentication settings below; nothing here reads these values
	/// back.
	/// </summary>
	public unsafe ushort AuthServerPort { set => SetAuthServerPort(_SecGlobal, value); }

	public unsafe string AuthServerType
	{
		set
		{
			// Exact, case-sensitive match, and any other text selects RADIUS; value must not be
			// null, since Equals is called on it.
			if (value.Equals("Authentication Module"))
			{
				SetAuthServerType(_SecGlobal, CfgSecGlobal.AuthServerType.CfgAuthServerTypeIPOfficeCmdLine);
			}
			else
			{
				SetAuthServerType(_SecGlobal, CfgSecGlobal.AuthServerType.CfgAuthServerTypeRadius);
			}
		}
	}

	/// <summary>
	/// Seconds are converted to milliseconds, so 30 becomes 30000.
	/// </summary>
	public unsafe uint AuthHBInterval { set => SetAuthHBInterval(_SecGlobal, value * 1000); }

	public unsafe uint AuthHBMissedMessages { set => SetAuthHBMissedMessages(_SecGlobal, value); }

	public unsafe bool AuthDataStatus
	{
		[param: MarshalAs(UnmanagedType.U1)]
		set => SetAuthDataStatus(_SecGlobal, value ? 1 : 0);
	}

	public unsafe string AuthModeServiceUser
	{
		set
		{
			// Local and Referred map to their own modes; any other text falls back to mixed mode.
			if (value.Equals("Local"))
			{
				SetAuthModeServiceUser(_SecGlobal, CfgSecGlobal.AuthMode.CfgAuthModeLocal);
			}
			else if (value.Equals("Referred"))
			{
				SetAuthModeServiceUser(_SecGlobal, CfgSecGlobal.AuthMode.CfgAuthModeAuthenticationServer);
			}
			else
			{
				SetAuthModeServiceUser(_SecGlobal, CfgSecGlobal.AuthMode.CfgAuthModeMixed);
			}
		}
	}

	/// <summary>
	/// Minutes are converted to milliseconds, so 5 becomes 300000.
	/// </summary>
	public unsafe uint AuthCacheTimeOutServiceUser { set => SetAuthCacheTimeOutServiceUser(_SecGlobal, value * 60000); }

	public unsafe string AuthModeTelephonyUser
	{
		set
		{
			// Same mapping as AuthModeServiceUser, applied to telephony users.
			if (value.Equals("Local"))
			{
				SetAuthModeTelephonyUser(_SecGlobal, CfgSecGlobal.AuthMode.CfgAuthModeLocal);
			}
			else if (value.Equals("Referred"))
			{
				SetAuthModeTelephonyUser(_SecGlobal, CfgSecGlobal.AuthMode.CfgAuthModeAuthenticationServer);
			}
			else
			{
				SetAuthModeTelephonyUser(_SecGlobal, CfgSecGlobal.AuthMode.CfgAuthModeMixed);
			}
		}
	}

	public unsafe uint AuthCacheTimeOutTelephonyUser { set => SetAuthCacheTimeOutTelephonyUser(_SecGlobal, value * 60000); }

	public unsafe bool IsHostedOperation
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get => _SecGlobal->bIsHosted == 1;
	}

	public override unsafe string ToString()
	{
		// Returns the same text as AdminName.
		return new string((char*)((byte*)_SecGlobal + 104));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsForDisplay(string name)
	{
		// Every field name is accepted for display.
		return true;
	}

	public unsafe CfgSecGlobal* GetSecGlobal()
	{
		return _SecGlobal;
	}

	public unsafe void SetSecGlobal(CfgSecGlobal* pCfgSecGlobal)
	{
		// Only this wrapper's pointer changes; nothing is passed to the base record here.
		_SecGlobal = pCfgSecGlobal;
	}

	public unsafe void TruncateAdminPasswordList()
	{
		// Trims the stored previous admin passwords by passing 0 and the current admin limit to
		// the helper.
		TruncatePreviousAdminPasswordStore(_SecGlobal, 0, _SecGlobal->bPreviousAdminPasswordLimit);
	}

	public unsafe void TruncateUserPasswordList()
	{
		foreach (ManagedCfgSecServiceUser serviceUser in _security.ManagedCfgSecServiceUsers)
		{
			// Each service user's own history is trimmed to the single global previous-password
			// limit.
			serviceUser.TruncatePreviousServicePasswordStore(_SecGlobal->bPreviousServicePasswordLimit);
		}
	}

	public unsafe int ValidateAuthProfile()
	{
		// Passes the stored profile type and the owning object's security settings to the helper
		// and returns its code unchanged.
		return ValidateAuthProfileType(_SecGlobal->bAuthProfileType, _security.SecuritySettings);
	}

}
