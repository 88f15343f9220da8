/*
 * Wraps one native service user record, reading its fields directly and changing them mostly
 * through Module1 setters or ManagedAssistant copy helpers. When the wrapper is built with a
 * ManagedCfgSecurity, the status setter uses that object's global limits to restart the password
 * and idle expiry times as an account returns to enabled; without one, only the status changes.
 * Rights group membership is added by building a native group entry in place and handing it to the
 * user's list, and the group list property wraps each native entry on every read.
 */
using System;
using System.Collections;

public class ManagedCfgSecServiceUser : CManagedSecurityRecord
{
    /// <summary>
    /// Visible to the rest of the assembly; every member here dereferences it without a null check.
    /// </summary>
    internal unsafe CfgSecServiceUser* m_CfgSecServiceUser;

    /// <summary>
    /// Null when the single-argument constructor is used; UserAccountStatus checks it before
    /// reading global limits.
    /// </summary>
    private ManagedCfgSecurity m_Security;

    /// <summary>
    /// This overload leaves m_Security null, so setting UserAccountStatus to enabled from a locked
    /// or disabled state keeps the expiry times, as there are no global limits to recompute them.
    /// </summary>
    public unsafe ManagedCfgSecServiceUser(CfgSecServiceUser* cfgSecServiceUser)
        : base((ManagedCfgSecurity)null, CManagedRecordBase.ManagedRecordType.mRecordSecServiceUser, (ConfigObj*)cfgSecServiceUser)
    {
        m_Security = null;
        m_CfgSecServiceUser = cfgSecServiceUser;
    }

    public unsafe ManagedCfgSecServiceUser(ManagedCfgSecurity m_Security, CfgSecServiceUser* cfgSecServiceUser)
        : base(m_Security, CManagedRecordBase.ManagedRecordType.mRecordSecServiceUser, (ConfigObj*)cfgSecServiceUser)
    {
        // The parameter shadows the field of the same name, so the this. prefix is needed; without
        // it the field would stay null.
        this.m_Security = m_Security;
        m_CfgSecServiceUser = cfgSecServiceUser;
    }

    public unsafe void AddSARGroup(string strGUID)
    {
        // Allocates 80 raw bytes and constructs the group entry in that storage; if the
        // constructor throws, the memory is freed and the exception rethrown.
        CfgSecSARGroupGuid* ptr = (CfgSecSARGroupGuid*)Module1.@new(80u);
        CfgSecSARGroupGuid* group;
        try
        {
            group = ptr != null ? Module1.ConstructCfgSecSARGroupGuid(ptr) : null;
        }
        catch
        {
            Module1.delete(ptr);
            throw;
        }
        // The GUID text is parsed into the entry's SARGroupGUID bytes before the entry joins the
        // user's list; this method does not free the entry afterwards.
        ManagedAssistant.CopyGuidFromString((byte*)&group->SARGroupGUID, strGUID);
        Module1.AddSecServiceUserSARGroup(m_CfgSecServiceUser, group);
    }

    public unsafe void ResetPasswordHistory()
    {
        // Same call as TruncatePreviousServicePasswordStore(0).
        Module1.TrimSecServiceUserPreviousPasswords(m_CfgSecServiceUser, 0, 0);
    }

    public unsafe ManagedCfgSecurity Security
    {
        get { return m_Security; }
    }

    public unsafe string GUID
    {
        get
        {
            // Rendered from the raw GUID bytes under Default; the setter parses text back into
            // those same bytes in place.
            return ManagedAssistant.GuidAsString((byte*)&m_CfgSecServiceUser->Default.ServiceUserGUID);
        }
        set
        {
            ManagedAssistant.CopyGuidFromString((byte*)&m_CfgSecServiceUser->Default.ServiceUserGUID, value);
        }
    }

    public unsafe string UserName
    {
        get
        {
            return new string(m_CfgSecServiceUser->UserNameLocal);
        }
        set
        {
            // Copies into the native buffer with 32 passed as the limit to the helper; the getter
            // reads the buffer back up to its terminator.
            ManagedAssistant.CopyManagedString(m_CfgSecServiceUser->UserNameLocal, value, 32);
        }
    }

    public unsafe string Password
    {
        get
        {
            return new string(m_CfgSecServiceUser->UserPassword);
        }
        set
        {
            ManagedAssistant.CopyManagedString(m_CfgSecServiceUser->UserPassword, value, 32);
        }
    }

    public unsafe long UserAccountTimeLimit
    {
        get
        {
            // The native 32-bit value is widened to long, so reads span 0 to 4294967295; the
            // setters of this and the next two properties keep only the low 32 bits.
            return (uint)m_CfgSecServiceUser->UserAccountTimeExpiry;
        }
        set
        {
            Module1.SetSecServiceUserAccountTimeExpiry(m_CfgSecServiceUser, (uint)value);
        }
    }

    public unsafe long UserAccountIdleLimit
    {
        get
        {
            return (uint)m_CfgSecServiceUser->UserAccountIdleExpiry;
        }
        set
        {
            Module1.SetSecServiceUserAccountIdleExpiry(m_CfgSecServiceUser, (uint)value);
        }
    }

    public unsafe long PasswordTimeExpiry
    {
        get
        {
            return (uint)m_CfgSecServiceUser->UserPasswordExpiry;
        }
        set
        {
            Module1.SetSecServiceUserPasswordExpiry(m_CfgSecServiceUser, (uint)value);
        }
    }

    public unsafe eManagedUserAccountStatus UserAccountStatus
    {
        get
        {
            return (eManagedUserAccountStatus)m_CfgSecServiceUser->StatusFlag;
        }
        set
        {
            eManagedUserAccountStatus statusFlag = (eManagedUserAccountStatus)m_CfgSecServiceUser->StatusFlag;
            // Expiry times are recomputed only when moving from a disabled, locked or expired
            // state to enabled, and only with the global limits at hand; other transitions just
            // set the status.
            switch (statusFlag)
            {
                case eManagedUserAccountStatus.AccStatusDisabledAdmin:
                case eManagedUserAccountStatus.AccStatusLockedIdle:
                case eManagedUserAccountStatus.AccStatusLockedPassword:
                case eManagedUserAccountStatus.AccStatusLockedTime:
                case eManagedUserAccountStatus.AccStatusPasswordExpiry:
                    {
                        // For example, a password limit of 90 adds 7776000 seconds to the current
                        // local time and stores that moment as converted by DateTimeTicks2Time_T;
                        // a limit of 0 stores 0. The int product wraps for limits above 24855.
                        if (value == eManagedUserAccountStatus.AccStatusEnabled && m_Security != null)
                        {
                            if (m_Security.GlobalSecurity.ServiceUserPasswordTimeLimit == 0)
                            {
                                Module1.SetSecServiceUserPasswordExpiry(m_CfgSecServiceUser, 0u);
                            }
                            else
                            {
                                DateTime now = DateTime.Now;
                                int value2 = (int)m_Security.GlobalSecurity.ServiceUserPasswordTimeLimit * 86400;
                                now = now.AddSeconds(value2);
                                long num = ManagedAssistant.DateTimeTicks2Time_T(now.Ticks);
                                Module1.SetSecServiceUserPasswordExpiry(m_CfgSecServiceUser, (uint)num);
                            }
                            if (m_Security.GlobalSecurity.ServiceUserAccountIdleTime == 0)
                            {
                                Module1.SetSecServiceUserAccountIdleExpiry(m_CfgSecServiceUser, 0u);
                            }
                            else
                            {
                                // Same computation for the idle limit, starting from a fresh
                                // DateTime.Now.
                                DateTime now2 = DateTime.Now;
                                int value3 = (int)m_Security.GlobalSecurity.ServiceUserAccountIdleTime * 86400;
                                now2 = now2.AddSeconds(value3);
                                long num2 = ManagedAssistant.DateTimeTicks2Time_T(now2.Ticks);
                                Module1.SetSecServiceUserAccountIdleExpiry(m_CfgSecServiceUser, (uint)num2);
                            }
                        }

                        break;
                    }
            }

            // Runs for every transition, after any expiry update, so the status is stored even
            // when no expiry was recomputed.
            Module1.SetSecServiceUserStatus(m_CfgSecServiceUser, (CfgSecServiceUser.UserAccountStatus)value);
        }
    }

    /// <summary>
    /// The rights groups the user belongs to, one wrapper over each native membership it holds.
    /// </summary>
    public unsafe ArrayList ManagedCfgSecSARGroupGuids
    {
        get
        {
            // A new list on every read; changes to it do not reach the native membership, which
            // only AddSARGroup alters in this class.
            ArrayList groups = new ArrayList();
            for (int i = 0; i < m_CfgSecServiceUser->SARGroupGuids.Count; i++)
            {
                groups.Add(new ManagedCfgSecSARGroupGuid((CfgSecSARGroupGuid*)m_CfgSecServiceUser->SARGroupGuids.Items[i]));
            }
            return groups;
        }
    }

    public unsafe void TruncatePreviousServicePasswordStore(int iSize)
    {
        // Passes iSize as the third argument, with 0 before it.
        Module1.TrimSecServiceUserPreviousPasswords(m_CfgSecServiceUser, 0, iSize);
    }
}
