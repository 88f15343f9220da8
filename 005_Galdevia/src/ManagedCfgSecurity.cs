/*
 * Wraps a native security-settings block and hands out managed wrappers over its global, domain,
 * service, user and rights-group records. Both constructors call InitSystem first. The first call
 * builds a static kernel config with fixed values and starts the native OS layer, and later
 * instances reuse those statics. The parameterless constructor allocates its own settings block,
 * while the child constructor points into a parent's. Create methods allocate native records with
 * this block's lists and then set names and default times. The CanSet checks walk users, their
 * group GUIDs, the matching groups and their entries, looking for blocking access bits on one
 * service.
 */
#define TRACE

using System;
using System.Collections;
using System.Diagnostics;

public unsafe partial class ManagedCfgSecurity : CManagedSecurityRecord, IManagedCfg
{
    /// <summary>
    /// Opaque object passed from parent to child wrappers; this class only stores and returns it.
    /// </summary>
    private object m_WISystem;

    /// <summary>
    /// Native settings block that every property accessor and Create method dereferences; it stays
    /// null when the native allocation in the parameterless constructor returns null.
    /// </summary>
    private CfgSecuritySettings* _SecuritySettings;

    /// <summary>
    /// Parent wrapper; null for a root built by the parameterless constructor. CreateCfgSecSARGroup
    /// and the two-argument CreateCfgSecServiceUser give their new wrappers this parent rather than
    /// this instance.
    /// </summary>
    private ManagedCfgSecurity _Security;

    /// <summary>
    /// Static, so a value set here applies to every instance; IsBranchConfig reads and writes this
    /// same field.
    /// </summary>
    public static bool _isBranchConfig = false;

    /// <summary>
    /// Kernel config shared by all instances, built by the first InitSystem call that finds it
    /// null.
    /// </summary>
    private static KernelCfg* new_cfg = null;

    /// <summary>
    /// Buffer handed to os_startup; while it is non-null, later InitSystem calls do not start the
    /// native layer again.
    /// </summary>
    private static void* mem = null;

    public ManagedCfgSecurity(
        ManagedCfgSecurity security,
        CfgSecuritySettings* _SecuritySettings)
        : base(security, ManagedRecordType.mRecordSecurity, (ConfigObj*)_SecuritySettings)
    {
        // InitSystem clears m_WISystem, so it must run before the parent's value is copied below,
        // or the copy would be wiped.
        this.InitSystem();
        this._Security = security;
        this._SecuritySettings = _SecuritySettings;
        // Reading security.m_WISystem means the parent passed in must not be null.
        this.m_WISystem = security.m_WISystem;
    }

    public ManagedCfgSecurity()
        : base(null, ManagedRecordType.mRecordSecurity, null)
    {
        this.InitSystem();
        this._Security = null;
        // Allocation and initialisation are split. If the native new returns null, the settings
        // pointer stays null. If initialisation throws, the raw block is freed and the exception
        // rethrown. Every allocation below follows the same pattern.
        CfgSecuritySettings* settings = (CfgSecuritySettings*)Module1.@new(0x15E4U);
        try
        {
            this._SecuritySettings = settings != null ? CfgSecuritySettings.CreateCfgSecuritySettings(settings) : null;
        }
        catch
        {
            Module1.delete(settings);
            throw;
        }
    }

    public void InitSystem()
    {
        this.m_WISystem = null;
        // Because of this static guard, the kernel values set below are fixed by the first
        // instance; later instances do not change them.
        if (new_cfg == null)
        {
            KernelCfg* cfg = (KernelCfg*)Module1.@new(0x54U);
            try
            {
                new_cfg = cfg != null ? KernelCfg.CreateKernelCfg(cfg) : null;
            }
            catch
            {
                Module1.delete(cfg);
                throw;
            }
            // These fixed values are written over whatever CreateKernelCfg set, before the config
            // is handed to os_startup below.
            new_cfg[0].messageLordTTL = 200;
            new_cfg[0].messageLordWantTTL = 200;
            new_cfg[0].messageLordMaxPackets = 100;
            new_cfg[0].processMonitorPeriodForPingMsec = 10000;
            new_cfg[0].processMonitorLockoutTimeOutMsecs = 15000;
        }
        if (mem == null)
        {
            // Runs once while mem stays non-null: the 1024-byte buffer and the shared kernel
            // config are passed to os_startup and kept in statics.
            mem = Module1.malloc(1024U);
            Module1.os_startup(mem, 1024U, new_cfg);
        }
    }

    public virtual CManagedRecordBase CreateTemporary(ManagedRecordType rType, ConfigObj* obj)
    {
        // Maps a record type to the matching wrapper, casting obj to that record's native struct
        // and passing this instance as parent. mRecordSecSARGroupGuid and any type not listed fall
        // through to return null.
        switch (rType)
        {
            case ManagedRecordType.mRecordSecurity:
                return new ManagedCfgSecurity(this, (CfgSecuritySettings*)obj);
            case ManagedRecordType.mRecordSecGlobal:
                return new ManagedCfgSecGlobal(this, (CfgSecGlobal*)obj);
            case ManagedRecordType.mRecordSecDomain:
                return new ManagedCfgSecDomain(this, (CfgSecDomain*)obj);
            case ManagedRecordType.mRecordSecService:
                return new ManagedCfgSecService(this, (CfgSecService*)obj);
            case ManagedRecordType.mRecordSecServiceUser:
                return new ManagedCfgSecServiceUser(this, (CfgSecServiceUser*)obj);
            case ManagedRecordType.mRecordSecSARGroup:
                return new ManagedCfgSecSARGroup(this, (CfgSecSARGroup*)obj);
            case ManagedRecordType.mRecordSecSARGroupGuid
            :
                break;
            case ManagedRecordType.mRecordSecSARGroupEntry:
                return new ManagedCfgSecSARGroupEntry(this, (CfgSecSARGroupEntry*)obj);
        }
        return null;
    }

    public virtual CManagedRecordBase CreateTemporary(ManagedRecordType rType)
    {
        // Passes a null native pointer, so the returned wrapper is built over no record.
        return this.CreateTemporary(rType, null);
    }

    public ManagedCfgSecSARGroup CreateCfgSecSARGroup()
    {
        // The name is obtained before the native record is allocated and is assigned only after
        // the wrapper exists.
        string groupName = this.GetUniqueGroupNameFrom("RightsGroup");
        CfgSecSARGroup* cfg = (CfgSecSARGroup*)Module1.@new(200U);
        CfgSecSARGroup* target;
        try
        {
            // The address of this block's secSARGroups list is handed to the native initialiser
            // together with the new record.
            target = cfg != null
                ? CfgSecSARGroup.CreateCfgSecSARGroup(
                    cfg,
                    (OSIndirectList*)&(this._SecuritySettings)[0].secSARGroups,
                    1,
                    0)
                : null;
        }
        catch
        {
            Module1.delete(cfg);
            throw;
        }
        // The wrapper is parented to _Security, not this instance; setting GroupName then writes
        // through it into the new record.
        ManagedCfgSecSARGroup result = new ManagedCfgSecSARGroup(this._Security, target);
        result.GroupName = groupName;
        return result;
    }

    /// <summary>
    /// Sets the given name and password on a freshly allocated user record, then DefaultUserTimes
    /// fills the idle limit and password expiry from the global offsets.
    /// </summary>
    public ManagedCfgSecServiceUser CreateCfgSecServiceUser(
        string name,
        string password)
    {
        CfgSecServiceUser* cfg = (CfgSecServiceUser*)Module1.@new(0x148U);
        CfgSecServiceUser* target;
        try
        {
            target = cfg != null
                ? CfgSecServiceUser.CreateCfgSecServiceUser(
                    cfg,
                    (OSIndirectList*)&(this._SecuritySettings)[0].secServiceUsers,
                    1,
                    0,
                    null,
                    null,
                    null)
                : null;
        }
        catch
        {
            Module1.delete(cfg);
            throw;
        }
        ManagedCfgSecServiceUser result = new ManagedCfgSecServiceUser(this._Security, target);
        result.UserName = name;
        result.Password = password;
        this.DefaultUserTimes(result);
        return result;
    }

    public ManagedCfgSecServiceUser CreateCfgSecServiceUser()
    {
        // Unlike the overload above, the name is generated, the password is set to that same name,
        // and the wrapper is parented to this instance.
        string userName = this.GetUniqueUserNameFrom("ServiceUser");
        CfgSecServiceUser* cfg = (CfgSecServiceUser*)Module1.@new(0x148U);
        CfgSecServiceUser* target;
        try
        {
            target = cfg != null
                ? CfgSecServiceUser.CreateCfgSecServiceUser(
                    cfg,
                    (OSIndirectList*)&(this._SecuritySettings)[0].secServiceUsers,
                    1,
                    0,
                    null,
                    null,
                    null)
                : null;
        }
        catch
        {
            Module1.delete(cfg);
            throw;
        }
        ManagedCfgSecServiceUser result = new ManagedCfgSecServiceUser(this, target);
        result.UserName = userName;
        result.Password = userName;
        this.DefaultUserTimes(result);
        return result;
    }

    public ManagedCfgSecServiceUser GetCfgSecServiceUser(string name)
    {
        ManagedCfgSecServiceUser result = null;
        // Linear scan that returns the first user whose UserName matches exactly, using ordinal,
        // case-sensitive string equality. It returns null when no user matches or the list is
        // empty. The count is read once before the loop.
        int count = this.ManagedCfgSecServiceUsers.Count;
        int index = 0;
        if (0 < count)
        {
            do
            {
                ManagedCfgSecServiceUser user =
                    this.ManagedCfgSecServiceUsers[index] as ManagedCfgSecServiceUser;
                if (user.UserName == name)
                {
                    result = user;
                    break;
                }
                index++;
            }
            while (index < count);
        }
        return result;
    }

    public bool CanSetUniqueAdministrator()
    {
        // Stays null if no SecurityAdministration service exists; the entry test below then
        // matches only entries whose ServiceGuid is also null.
        string serviceGuid = null;
        int i = 0;
        // The first matching service wins; later services of the same type are ignored.
        if (0 < this.ManagedCfgSecServices.Count)
        {
            do
            {
                ManagedCfgSecService service = (ManagedCfgSecService)this.ManagedCfgSecServices[i];
                if (service.ServiceType == ManagedCfgSecService.ServiceId.SecurityAdministration)
                {
                    serviceGuid = service.GUID;
                    break;
                }
                i++;
            }
            while (i < this.ManagedCfgSecServices.Count);
        }
        int j = 0;
        // Walks each user, each group GUID the user holds, each group with that GUID, and each
        // entry of that group; the collection counts are re-read on every pass.
        if (0 < this.ManagedCfgSecServiceUsers.Count)
        {
            do
            {
                ManagedCfgSecServiceUser user = (ManagedCfgSecServiceUser)this.ManagedCfgSecServiceUsers[j];
                int k = 0;
                if (0 < user.ManagedCfgSecSARGroupGuids.Count)
                {
                    do
                    {
                        ManagedCfgSecSARGroupGuid groupGuid = (ManagedCfgSecSARGroupGuid)user.ManagedCfgSecSARGroupGuids[k];
                        int index = 0;
                        if (0 < this.ManagedCfgSecSARGroups.Count)
                        {
                            do
                            {
                                ManagedCfgSecSARGroup group = (ManagedCfgSecSARGroup)this.ManagedCfgSecSARGroups[index];
                                if (groupGuid.SarGroupGuid == group.GUID)
                                {
                                    int entryIndex = 0;
                                    if (0 < group.ManagedCfgSecSARGroupEntries.Count)
                                    {
                                        do
                                        {
                                            ManagedCfgSecSARGroupEntry entry = (ManagedCfgSecSARGroupEntry)group.ManagedCfgSecSARGroupEntries[entryIndex];
                                            // Any of the low three access bits on the
                                            // administration service blocks the setting. Flags 4
                                            // gives 4 & 7 = 4 and returns false, while flags 8
                                            // gives 0 and the scan goes on.
                                            if (entry.ServiceGuid == serviceGuid && (entry.ServiceAccessFlags & 7) != 0)
                                            {
                                                return false;
                                            }
                                            entryIndex++;
                                        }
                                        while (entryIndex < group.ManagedCfgSecSARGroupEntries.Count);
                                    }
                                }
                                index++;
                            }
                            while (index < this.ManagedCfgSecSARGroups.Count);
                        }
                        k++;
                    }
                    while (k < user.ManagedCfgSecSARGroupGuids.Count);
                }
                j++;
            }
            while (j < this.ManagedCfgSecServiceUsers.Count);
        }
        // Reached when no user's groups hold such an entry, including when there are no users,
        // groups or entries at all.
        return true;
    }

    public bool CanSetSecurityRights(ManagedCfgSecSARGroup group)
    {
        // A temporary wrapper over the embedded global struct reads the current
        // unique-administrator flag.
        bool uniqueAdministrator = new ManagedCfgSecGlobal(this, &(this._SecuritySettings)[0].global).UniqueAdministratorFlag;
        bool result;
        // Rights can be set unless the flag is on and at least one user belongs to the group.
        // GetAssociatedUsers may list a user more than once, but only a zero count matters here.
        if (this.GetAssociatedUsers(group).Count != 0 && uniqueAdministrator)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Compares the native settings field by field; equal means Compare returns 0. The diff block
    /// is allocated on every call and freed before returning. Equals is overridden without GetHashCode.
    /// </summary>
    public override bool Equals(object obj)
    {
        // Null or any other type returns false before any native memory is allocated.
        ManagedCfgSecurity security = obj as ManagedCfgSecurity;
        if (security == null)
        {
            return false;
        }
        CfgSecurityDiffs* cfg = (CfgSecurityDiffs*)Module1.@new(0x1D0U);
        CfgSecurityDiffs* diff;
        try
        {
            diff = cfg != null ? CfgSecurityDiffs.CreateCfgSecurityDiffs(cfg) : null;
        }
        catch
        {
            Module1.delete(cfg);
            throw;
        }
        try
        {
            // Only Compare's return code is used. The diffs it records are discarded when the
            // block is freed in finally, which also runs if Compare throws.
            return (0 == CfgSecuritySettings.Compare(this._SecuritySettings, security._SecuritySettings, diff));
        }
        finally
        {
            Module1.delete(diff);
        }
    }

    /// <summary>
    /// Same walk as CanSetUniqueAdministrator, but keyed on the WebServices service and on bits 0
    /// and 1 only.
    /// </summary>
    public bool CanSetUniqueAdministratorVersion8AndHigher()
    {
        string serviceGuid = null;
        int i = 0;
        if (0 < this.ManagedCfgSecServices.Count)
        {
            do
            {
                ManagedCfgSecService service = (ManagedCfgSecService)this.ManagedCfgSecServices[i];
                if (service.ServiceType == ManagedCfgSecService.ServiceId.WebServices)
                {
                    serviceGuid = service.GUID;
                    break;
                }
                i++;
            }
            while (i < this.ManagedCfgSecServices.Count);
        }
        int j = 0;
        if (0 < this.ManagedCfgSecServiceUsers.Count)
        {
            do
            {
                ManagedCfgSecServiceUser user = (ManagedCfgSecServiceUser)this.ManagedCfgSecServiceUsers[j];
                int k = 0;
                if (0 < user.ManagedCfgSecSARGroupGuids.Count)
                {
                    do
                    {
                        ManagedCfgSecSARGroupGuid groupGuid = (ManagedCfgSecSARGroupGuid)user.ManagedCfgSecSARGroupGuids[k];
                        int index = 0;
                        if (0 < this.ManagedCfgSecSARGroups.Count)
                        {
                            do
                            {
                                ManagedCfgSecSARGroup group = (ManagedCfgSecSARGroup)this.ManagedCfgSecSARGroups[index];
                                if (groupGuid.SarGroupGuid == group.GUID)
                                {
                                    int entryIndex = 0;
                                    if (0 < group.ManagedCfgSecSARGroupEntries.Count)
                                    {
                                        do
                                        {
                                            ManagedCfgSecSARGroupEntry entry = (ManagedCfgSecSARGroupEntry)group.ManagedCfgSecSARGroupEntries[entryIndex];
                                            if (entry.ServiceGuid == serviceGuid)
                                            {
                                                uint serviceAccessFlags = entry.ServiceAccessFlags;
                                                // Flags 1, 2 or 3 return false. Flags 4 does not,
                                                // unlike CanSetUniqueAdministrator, where bit 2 also
                                                // blocks.
                                                if (((serviceAccessFlags & 1) != 0) || ((serviceAccessFlags & 2) != 0))
                                                {
                                                    return false;
                                                }
                                            }
                                            entryIndex++;
                                        }
                                        while (entryIndex < group.ManagedCfgSecSARGroupEntries.Count);
                                    }
                                }
                                index++;
                            }
                            while (index < this.ManagedCfgSecSARGroups.Count);
                        }
                        k++;
                    }
                    while (k < user.ManagedCfgSecSARGroupGuids.Count);
                }
                j++;
            }
            while (j < this.ManagedCfgSecServiceUsers.Count);
        }
        return true;
    }

    /// <summary>
    /// Same walk again, keyed on the External service and on a single bit.
    /// </summary>
    public bool CanSetUniqueAdministratorVersion9p1AndHigher()
    {
        string serviceGuid = null;
        int i = 0;
        if (0 < this.ManagedCfgSecServices.Count)
        {
            do
            {
                ManagedCfgSecService service = (ManagedCfgSecService)this.ManagedCfgSecServices[i];
                if (service.ServiceType == ManagedCfgSecService.ServiceId.External)
                {
                    serviceGuid = service.GUID;
                    break;
                }
                i++;
            }
            while (i < this.ManagedCfgSecServices.Count);
        }
        int j = 0;
        if (0 < this.ManagedCfgSecServiceUsers.Count)
        {
            do
            {
                ManagedCfgSecServiceUser user = (ManagedCfgSecServiceUser)this.ManagedCfgSecServiceUsers[j];
                int k = 0;
                if (0 < user.ManagedCfgSecSARGroupGuids.Count)
                {
                    do
                    {
                        ManagedCfgSecSARGroupGuid groupGuid = (ManagedCfgSecSARGroupGuid)user.ManagedCfgSecSARGroupGuids[k];
                        int index = 0;
                        if (0 < this.ManagedCfgSecSARGroups.Count)
                        {
                            do
                            {
                                ManagedCfgSecSARGroup group = (ManagedCfgSecSARGroup)this.ManagedCfgSecSARGroups[index];
                                if (groupGuid.SarGroupGuid == group.GUID)
                                {
                                    int entryIndex = 0;
                                    if (0 < group.ManagedCfgSecSARGroupEntries.Count)
                                    {
                                        do
                                        {
                                            ManagedCfgSecSARGroupEntry entry = (ManagedCfgSecSARGroupEntry)group.ManagedCfgSecSARGroupEntries[entryIndex];
                                            // Only bit 0x200 blocks: flags 0x200 returns false,
                                            // while flags 0x1FF has none of it and the scan
                                            // continues.
                                            if (entry.ServiceGuid == serviceGuid && (entry.ServiceAccessFlags & 0x200) != 0)
                                            {
                                                return false;
                                            }
                                            entryIndex++;
                                        }
                                        while (entryIndex < group.ManagedCfgSecSARGroupEntries.Count);
                                    }
                                }
                                index++;
                            }
                            while (index < this.ManagedCfgSecSARGroups.Count);
                        }
                        k++;
                    }
                    while (k < user.ManagedCfgSecSARGroupGuids.Count);
                }
                j++;
            }
            while (j < this.ManagedCfgSecServiceUsers.Count);
        }
        return true;
    }

    /// <summary>
    /// Static property over the public static field, so both routes read and write one value shared
    /// by all instances.
    /// </summary>
    public static bool IsBranchConfig
    {
        get
        {
            return _isBranchConfig;
        }
        set
        {
            _isBranchConfig = value;
        }
    }


    public byte[] Hash
    {
        get
        {
            // Copies exactly 20 bytes out of the native hash into a fresh array, so changing the
            // returned array does not alter the settings.
            int index = 0;
            byte[] hash = new byte[20];
            do
            {
                hash[index] = this._SecuritySettings[0].hash[index];
                index++;
            }
            while (index < 20);
            return hash;
        }
    }


    public ushort SecurityConfigVer
    {
        get
        {
            // Reads and writes the native field directly, with no range check.
            return this._SecuritySettings[0].compatibilityVersion;
        }
        set
        {
            this._SecuritySettings[0].compatibilityVersion = value;
        }
    }


    public ManagedCfgSecGlobal GlobalSecurity
    {
        get
        {
            // Each access builds a new wrapper pointing into the global struct embedded in this
            // settings block. Changes made through it land in this block, and it is valid only as
            // long as the block is.
            return new ManagedCfgSecGlobal(this, &(this._SecuritySettings)[0].global);
        }
    }


    public ManagedCfgSecDomain DomainSecurity
    {
        get
        {
            // Same as GlobalSecurity, over the embedded domain struct.
            return new ManagedCfgSecDomain(this, &(this._SecuritySettings)[0].domain);
        }
    }


    public CfgSecuritySettings* SecuritySettings
    {
        get
        {
            // The setter only swaps the pointer; wrappers already returned by GlobalSecurity or
            // DomainSecurity still point into the previous block.
            return this._SecuritySettings;
        }
        set
        {
            this._SecuritySettings = value;
        }
    }


    public object WISystem
    {
        get
        {
            return this.m_WISystem;
        }
        set
        {
            this.m_WISystem = value;
        }
    }

    public bool PreSaveCleanup()
    {
        // Returns true only if both truncations complete. If the first throws, the second is
        // skipped, the message is traced and false is returned.
        bool cleaned = false;
        try
        {
            // Each GlobalSecurity access creates a separate wrapper, but both point at the same
            // embedded global struct.
            this.GlobalSecurity.TruncateAdminPasswordList();
            this.GlobalSecurity.TruncateUserPasswordList();
            cleaned = true;
        }
        catch (Exception exception)
        {
            // This call is compiled in because TRACE is defined at the top of the file; the output
            // goes to whatever trace listeners are configured.
            Trace.WriteLine(exception.Message);
        }
        return cleaned;
    }

    private ArrayList GetAssociatedUsers(ManagedCfgSecSARGroup group)
    {
        // Collects the users that hold this group's GUID. A user holding that GUID twice is added
        // twice, since the inner loop does not stop after a match.
        string groupGuid = group.GUID;
        ArrayList list = new ArrayList();
        int count = this.ManagedCfgSecServiceUsers.Count;
        int userIndex = 0;
        if (0 < count)
        {
            do
            {
                ManagedCfgSecServiceUser user =
                    this.ManagedCfgSecServiceUsers[userIndex] as ManagedCfgSecServiceUser;
                int groupCount = user.ManagedCfgSecSARGroupGuids.Count;
                int groupIndex = 0;
                if (0 < groupCount)
                {
                    do
                    {
                        if ((user.ManagedCfgSecSARGroupGuids[groupIndex]
                            as ManagedCfgSecSARGroupGuid).SarGroupGuid == groupGuid)
                        {
                            list.Add(user);
                        }
                        groupIndex++;
                    }
                    while (groupIndex < groupCount);
                }
                userIndex++;
            }
            while (userIndex < count);
        }
        return list;
    }
    private void DefaultUserTimes(ManagedCfgSecServiceUser user)
    {
        // Each offset is read from the global settings. Zero leaves the user's field untouched;
        // otherwise the field becomes now plus that many seconds, converted by
        // DateTimeTicks2Time_T. For example, an offset of 3600 gives one hour from now.
        long ticks = DateTime.Now.Ticks;
        uint securityIdleTimeoutLimitSecondsInitialOffset =
            (uint)this._SecuritySettings[0].global.securityIdleTimeoutLimitSecondsInitialOffset;
        if (securityIdleTimeoutLimitSecondsInitialOffset != 0)
        {
            ticks = new DateTime(ticks).AddSeconds((double)securityIdleTimeoutLimitSecondsInitialOffset).Ticks;
            user.UserAccountIdleLimit = ManagedAssistant.DateTimeTicks2Time_T(ticks);
        }
        // The clock is read again, so the idle limit and the expiry come from two separate
        // readings of DateTime.Now.
        ticks = DateTime.Now.Ticks;
        uint passwordExpirySecondsInitialOffset =
            (uint)this._SecuritySettings[0].global.passwordExpirySecondsInitialOffset;
        if (passwordExpirySecondsInitialOffset != 0)
        {
            ticks = new DateTime(ticks).AddSeconds((double)passwordExpirySecondsInitialOffset).Ticks;
            user.PasswordTimeExpiry = ManagedAssistant.DateTimeTicks2Time_T(ticks);
        }
    }
}
