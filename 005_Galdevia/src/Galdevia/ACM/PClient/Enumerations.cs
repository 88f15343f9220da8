using System.ComponentModel;
using Galdevia.ACM.PClient;

namespace Galdevia.ACM.PClient
{
    /// <summary>
    /// LineSubType enumeration
    /// </summary>
    public enum LineSubType
    {
        /// <summary>
        /// ETSI
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeETSIStr, typeof(Constants))]
        ETSI,
        /// <summary>
        /// T1ISDN
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeT1ISDNStr, typeof(Constants))]
        T1ISDN = 2,
        /// <summary>
        /// J1
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeJ1Str, typeof(Constants))]
        J1 = 3,
        /// <summary>
        /// T1
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeT1Str, typeof(Constants))]
        T1 = 4,
        /// <summary>
        /// Q-SigA
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeQSigAStr, typeof(Constants))]
        QSigA = 5,
        /// <summary>
        /// Q-SigB
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeQSigBStr, typeof(Constants))]
        QSigB = 6,
        /// <summary>
        /// ETSIPlus
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeETSIPlusStr, typeof(Constants))]
        ETSIPlus = 7,
        /// <summary>
        /// E1-R2
        /// </summary>        
        [LocalizableDescriptionAttribute(Constants.LineSubTypeE1_R2Str, typeof(Constants))]
        E1_R2 = 8,
        /// <summary>
        /// New-J1
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeNEW_J1Str, typeof(Constants))]
        NEW_J1 = 9,
        /// <summary>
        /// CHI
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeCHIStr, typeof(Constants))]
        ETSICHI = 10,
        /// <summary>
        /// S-Bus
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeS_BUSStr, typeof(Constants))]
        S_BUS = 11,
        /// <summary>
        /// Proprietary
        /// </summary>        
        [LocalizableDescriptionAttribute(Constants.LineSubTypePROPRIETARYStr, typeof(Constants))]
        PROPRIETARY = 12,
        /// <summary>
        /// WebSocket Client 
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeWEBSOCKET_CLIENTStr, typeof(Constants))]
        WEBSOCKET_CLIENT = 13,
        /// <summary>
        /// WebSocket Server  
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeWEBSOCKET_SERVERStr, typeof(Constants))]
        WEBSOCKET_SERVER = 14,
        /// <summary>
        /// NTT
        /// </summary>
        [LocalizableDescriptionAttribute(Constants.LineSubTypeE_NTTStr, typeof(Constants))]
        NTT = 999,
    }

    /// <summary>
    /// LineTypeInfo enumeration
    /// </summary>
    public enum LineTypeInfo
    {
        /// <summary>
        /// LineBRI
        /// </summary>
        LineBRI,
        /// <summary>
        /// LineS0	
        /// </summary>
        LineS0,
        /// <summary>
        /// LineVPN	
        /// </summary>
        LineVPN,
        /// <summary>
        /// LinePRI30	
        /// </summary>
        LinePRI30,
        /// <summary>
        /// LinePRI23	
        /// </summary>
        LinePRI23,
        /// <summary>
        /// LineINDEX	
        /// </summary>
        LineINDEX,
        /// <summary>
        /// LineALOG	
        /// </summary>
        LineALOG,
        /// <summary>
        /// LineR2	
        /// </summary>
        LineR2,
        /// <summary>
        /// LineR2Coax
        /// </summary>
        LineR2Coax,
        /// <summary>
        /// LineJ1PRI23
        /// </summary>
        LineJ1PRI23,
        /// <summary>
        /// LineADMM
        /// </summary>
        LineADMM,
        /// <summary>
        /// The values continue implicitly after LineADMM at 10, so LineSIP is 11 and LineIPO is 15.
        /// </summary>
        LineSIP,
        LineSES,
        LineSM,
        LineD100,
        LineIPO
    }

    /// <summary>
    /// ADMM Extn Type
    /// </summary>
    public enum MADMMExtnType
    {
        /// <summary>
        /// ADMM Extn Unknown
        /// </summary>
        [Description("Unkown")]
        ADMMExtnUnknown,
        /// <summary>
        /// ADMM Extn 3720
        /// </summary>
        [Description("3720")]
        ADMMExtn3720,
        /// <summary>
        /// ADMM Extn 3725
        /// </summary>
        [Description("3725")]
        ADMMExtn3725,
        /// <summary>
        /// ADMM Extn 3740
        /// </summary>
        [Description("3740")]
        ADMMExtn3740,
        /// <summary>
        /// ADMM Extn 3749
        /// </summary>
        [Description("3749")]
        ADMMExtn3749,
        /// <summary>
        /// ADMM Extn 3745
        /// </summary>
        [Description("3745")]
        ADMMExtn3745,
        /// <summary>
        /// ADMM Extn 3730
        /// </summary>
        [Description("3730")]
        ADMMExtn3730,
        /// <summary>
        /// ADMM Extn 3735
        /// </summary>
        [Description("3735")]
        ADMMExtn3735,
    }

    /// <summary>
    /// ADMM Subscription
    /// </summary>
    public enum MADMMSubscription
    {
        /// <summary>
        /// ADMM Subscription Disabled
        /// </summary>
        [Description("Disabled")]
        ADMMSubscriptionDisabled,
        /// <summary>
        /// ADMM Subscription System Admin
        /// </summary>
        [Description("System Administrator")]
        ADMMSubscriptionSystemAC,
        /// <summary>
        /// ADMM Subscription User Admin
        /// </summary>
        [Description("User-side Administrator")]
        ADMMSubscriptionUserAC,
    }

    /// <summary>
    /// Backup Programming
    /// </summary>
    public enum MBackupProgramming
    {
        /// <summary>
        /// None
        /// </summary>
        [Description("None")]
        BackupProgrammingNone,

        /// <summary>
        /// Internal Memory
        /// </summary>
        [Description("Internal Memory")]
        BackupProgrammingInternalMemory,

        /// <summary>
        /// PC Card
        /// </summary>
        [Description("PC Card")]
        BackupProgrammingPCCard
    }

    /// <summary>
    /// Media Security Enum.
    /// </summary>
    public enum MEDIASecurityVal
    {
        /// <summary>
        /// DISABLE
        /// </summary>
        /// <remarks>custom description changed from 'disabled' to ' ' per CSO10120A05</remarks>
        [Description("")]
        DISABLE,

        /// <summary>
        /// ENFORCE
        /// </summary>
        /// <remarks>custom description changed from 'enforced' to ' ' per CSO10120A05</remarks>
        [Description("")]
        ENFORCE,

        /// <summary>
        /// SYSDEFAULT
        /// </summary>
        /// <remarks>custom description changed from 'sys default' to ' ' per CSO10120A05</remarks>
        [Description("")]
        SYSDEFAULT,

        /// <summary>
        /// BEST_EFFORT
        /// </summary>
        /// <remarks>custom description changed from 'best-effort' to ' ' per CSO10120A05</remarks>
        [Description("")]
        BEST_EFFORT,

        /// <summary>
        /// PREFER_DIRECT_MEDIA
        /// </summary>
        /// <remarks>custom description changed from 'prefer-direct-media' to ' ' per CSO10120A05</remarks>
        [Description("")]
        PREFER_DIRECT_MEDIA
    }

    /// <summary>
    /// FAX transport
    /// </summary>
    public enum MFaxTransport
    {
        /// <summary>
        /// Uses UDPTL
        /// </summary>
        UDPTL,
        /// <summary>
        /// uses RTP
        /// </summary>
        RTP
    }

    /// <summary>
    /// Maximum Fax Rate
    /// </summary>
    public enum MMaxFaxRate
    {
        /// <summary>
        /// 2400
        /// </summary>
        FaxRate_2400,

        /// <summary>
        /// 4800
        /// </summary>
        FaxRate_4800,

        /// <summary>
        /// 7200
        /// </summary>
        FaxRate_7200,

        /// <summary>
        /// 9600
        /// </summary>
        FaxRate_9600,

        /// <summary>
        /// 12000
        /// </summary>
        FaxRate_12000,

        /// <summary>
        /// 14400
        /// </summary>
        FaxRate_14400,
    }

    /// <summary>
    /// Menu Prompt Type
    /// </summary>
    public enum MMenuPromptType
    {
        /// <summary>
        /// Morning Menu Prompt
        /// </summary>
        MorningMenuPrompt,
        /// <summary>
        /// Afternoon Menu Prompt
        /// </summary>
        AfternoonMenuPrompt,
        /// <summary>
        /// Evening Menu Prompt
        /// </summary>
        EveningMenuPrompt,
        /// <summary>
        /// Out Of Hours Menu Prompt
        /// </summary>
        OutOfHoursMenuPrompt,
        /// <summary>
        /// No Menu Prompt
        /// </summary>
        NoMenuPrompt
    }

    /// <summary>
    /// Relay Mode
    /// </summary>
    public enum MRelayMode
    {
        /// <summary>
        /// One sec On
        /// </summary>
        [Description("1 Second On")]
        RelayMode_1SecondOn,

        /// <summary>
        /// Three Seconds On
        /// </summary>
        [Description("3 Seconds On")]
        RelayMode_3SecondsOn,

        /// <summary>
        /// Five Seconds On
        /// </summary>
        [Description("5 Seconds On")]
        RelayMode_5SecondsOn,

        /// <summary>
        /// Toggle
        /// </summary>
        [Description("Toggle")]
        RelayMode_Toggle
    }

    /// <summary>
    /// System Mode
    /// </summary>
    public enum MSystemMode
    {
        /// <summary>
        /// Key System Mode
        /// </summary>
        KeySystemMode,

        /// <summary>
        /// PBX System Mode
        /// </summary>
        PBXSystemMode
    }

    /// <summary>
    /// BR01043970 : Default Tenant Clock Configuration - User Interface
    /// This enum defines the TCF Method.
    /// </summary>
    public enum MTCFMethod
    {
        /// <summary>
        /// The values are explicit, so reordering these members does not change them.
        /// </summary>
        [Description("Trans-TCF")]
        Trans_TCF = 0,

        [Description("Local-TCF")]
        Local_TCF = 1,
    }

    /// <summary>
    /// Time Source
    /// </summary>
    public enum MTimeSource
    {
        /// <summary>
        /// None
        /// </summary>
        TimeSourceNone,
        /// <summary>
        /// RFC868
        /// </summary>
        TimeSourceRFC868,
        /// <summary>
        /// NTP
        /// </summary>
        TimeSourceNTP
    }

    /// <summary>
    /// Toll Call Prefix
    /// </summary>
    public enum MTollCallPrefix
    {
        /// <summary>
        /// Area Code and Number Only
        /// </summary>
        [Description("Area Code and Number Only")]
        AreaCodeAndNumberOnly,
        /// <summary>
        /// Prefix required before Area Code
        /// </summary>
        [Description("Prefix required before Area Code")]
        PrefixRequiredBeforeAreaCode
    }

    /// <summary>
    /// VMS Schedule
    /// </summary>
    public enum MVMSSchedule
    {
        /// <summary>
        /// Never
        /// </summary>
        VMSScheduleNever,
        /// <summary>
        /// Always
        /// </summary>
        VMSScheduleAlways,
        /// <summary>
        /// Day
        /// </summary>
        VMSScheduleDay,
        /// <summary>
        /// Night
        /// </summary>
        VMSScheduleNight
    }

    /// <summary>
    /// ManagedAudit Access Type
    /// </summary>
    public enum ManagedAuditAccessType
    {
        /// <summary>
        /// Only the first value is given. The rest follow implicitly, from WriteWithMerge at 2 to
        /// AutoCreate at 16. Nothing is named 0, so default(ManagedAuditAccessType) is undefined.
        /// Inserting a member renumbers every member after it.
        /// </summary>
        ReadWithPassword = 1,
        WriteWithMerge,
        WriteWithImmediateReboot,
        WriteWithRebootWhenFree,
        WriteWithRebootWhenScheduled,
        Reboot,
        Upgrade,
        EraseConfig,
        WarmStart,
        ColdStart,
        SecurityLogin,
        Unspecified,
        ServiceAccess,
        EraseSecurity,
        SystemShutdown,
        AutoCreate,
    }

    /// <summary>
    /// ManagedAudit FormID
    /// </summary>
    public enum ManagedAuditFormID
    {
        /// <summary>
        /// The values are implicit, from 0 here to AuditUnSupportedFormId at 25. Inserting a member
        /// shifts every id after it.
        /// </summary>
        AuditSystemFormId,
        AuditLineFormId,
        AuditExtensionFormId,
        AuditUserFormId,
        AuditHuntGroupFormId,
        AuditShortCodeFormId,
        AuditServiceFormId,
        AuditRASFormId,
        AuditInCallRouteFormId,
        AuditWanFormId,
        AuditDirectoryFormId,
        AuditTimeProfileFormId,
        AuditFirewallFormId,
        AuditIPRouteFormId,
        AuditLeastCostRouteFormId,
        AuditARSFormId,
        AuditLicenseFormId,
        AuditAccountCodeFormId,
        AuditWirelessFormId,
        AuditUserRightsFormId,
        AuditLanFormId,
        AuditTunnelFormId,
        AuditAutoAttFormId,
        AuditE911FormId,	// Canada only
        AuditLocationFormId,
        AuditUnSupportedFormId,
    }

    /// <summary>
    /// outcome type
    /// </summary>
    public enum ManagedAuditOutcome
    {
        /// <summary>
        /// Other is 0, and the rest follow implicitly up to AccountActive at 10.
        /// </summary>
        Other = 0,
        Success,
        Failure,
        InvalidLogin,
        /// <summary>
        /// SuccessClean is 4, and it runs through SuccessErrors at 7, in the same order as
        /// mCfgStaClean to mCfgStaErrors at 0 to 3.
        /// </summary>
        SuccessClean,
        SuccessInfo,
        SuccessWarning,
        SuccessErrors,
        PasswordTimeout,
        AccountTimeout,
        AccountActive
    }

    /// <summary>
    /// Managed Certificate Check Level
    /// </summary>
    public enum ManagedCertificateCheckLevel
    {
        /// <summary>
        /// level none
        /// </summary>
        CertificateCheckNone = 0x000000000,
        /// <summary>
        /// level 1
        /// </summary>
        CertificateCheckLevel1 = 0x00000B05,
        /// <summary>
        /// level 2
        /// </summary>
        CertificateCheckLevel2 = 0x03000B05,
        /// <summary>
        /// level 3
        /// </summary>
        CertificateCheckLevel3 = 0x03130B09,
        /// <summary>
        /// level 2 legacy
        /// </summary>
        LegacyCertificateCheckLevel2 = 0x01010B05,
        /// <summary>
        /// level rfc 2818
        /// </summary>
        CertificateCheckRFC2818_5922 = 0x01131B05
    }

    /// <summary>
    /// Managed Certificate Strength
    /// </summary>
    public enum ManagedCertificateStrength
    {
        /// <summary>
        /// SHA1_RSA1024 is 0, so it is the default.
        /// </summary>
        SHA1_RSA1024 = 0,
        SHA256_RSA2048 = 1
    }

    /// <summary>
    /// Managed Config AccessSourceAddValue
    /// </summary>
    public enum ManagedConfigAccessSource
    {
        /// <summary>
        /// The sources are single bits. AccessSourceNull is 1, not 0, so no name covers 0, and
        /// default(ManagedConfigAccessSource) is unnamed. The type has no [Flags] attribute, so
        /// ToString of a combination gives a number.
        /// </summary>
        AccessSourceNull = 1,
        AccessSourceSecManager = 2,
        AccessSourceIPOManager = 4,
        AccessSourceSSA = 8,
        AccessSourceUpgradeWizard = 16,
        AccessSourceDeltaServer = 32,
        AccessSourcePhoneManager = 64,
        AccessSourceSoftConsole = 0x80,
        AccessSourceCCR = 0x100,
        AccessSourcePA = 0x200,
        AccessSourceENM= 0x400,
        AccessSourceHTTPClient = 0x800,
        /// <summary>
        /// The bit values double each step. The next free bit after AccessSourceWebControlPanel is
        /// 0x20000.
        /// </summary>
        AccessSourceHTTPPIPDectClient = 0x1000,
        AccessSourceSMGR = 0x2000,
        AccessSourceWebAdmin = 0x4000,
        AccessSourceIPOMMManager = 0x8000,
        AccessSourceWebControlPanel = 0x10000,
        /// <summary>
        /// Minus one has all 32 bits set, so (AccessSourceAll &amp; s) == s holds for every source
        /// above, including bits with no name.
        /// </summary>
        AccessSourceAll = -1,
    }

    /// <summary>
    /// Managed Config Service Access Type
    /// </summary>
    public enum ManagedConfigServiceAccessType
    {
        ConfigReadAll = 1,
        ConfigWriteAll = 2,
        ConfigMerge = 4,
        ConfigResetAll = 8,
        ConfigRebootImmediate = 0x10,
        ConfigRebootFree = 0x20,
        ConfigRebootTOD = 0x40,
        ConfigReadAuditTrail = 0x80,
        /// <summary>
        /// ConfigOpRightNone is 0, so testing (x &amp; ConfigOpRightNone) != 0 is never true.
        /// Compare (x &amp; ConfigOpRightsMask) with 0 instead.
        /// </summary>
        ConfigOpRightNone = 0x0,
        // ICS 8.0
        ConfigOpRightAdministrator = 0x100,
        ConfigOpRightManager = 0x200,
        ConfigOpRightOperator = 0x400,
        ConfigOpRightReadOnly = 0x800,
        ConfigOpRightUserGroupEdit = 0x1000,
        ConfigOpRightUserGroupAdmin = 0x2000,
        ConfigOpRightDirAccountAdmin = 0x4000,
        ConfigOpRightTimeAttendAdmin = 0x8000,
        ConfigOpRightIcrUserRightsAdmin = 0x10000,
        /// <summary>
        /// Bits 0x100 to 0x800000 hold the operator rights, and the low byte holds the config
        /// rights from 1 to 0x80. For example, (ConfigReadAll | ConfigOpRightAdministrator) is
        /// 0x101, and masking it gives 0x100.
        /// </summary>
        ConfigOpRightsMask = 0xffff00,	// mask for all oprights
        /// <summary>
        /// ConfigMaxAccess is 0xFF | ConfigOpRightsMask, so it holds every config bit and every
        /// operator-right bit.
        /// </summary>
        ConfigMaxAccess = 0xFFFFFF,
    }

    /// <summary>
    /// Managed Config Status Type
    /// </summary>
    public enum ManagedConfigStatusType
    {
        /// <summary>
        /// These four values run in the same order as SuccessClean to SuccessErrors in
        /// ManagedAuditOutcome, which are 4 to 7. An outcome there is this status plus 4.
        /// </summary>
        mCfgStaClean = 0,
        mCfgStaInfo = 1,
        mCfgStaWarning = 2,
        mCfgStaErrors = 3,
    }

    /// <summary>
    /// Managed DTMF Suport Enum
    /// </summary>
    public enum ManagedDtmfSuportEnum
    {
        /// <summary>
        /// Inband is 0, so it is the default.
        /// </summary>
        DTMF_SUPPORT_INBAND = 0x0,
        DTMF_SUPPORT_RFC2833 = 0x1,
        DTMF_SUPPORT_INFO = 0x2
    }

    /// <summary>
    /// managed e1 r2 country type
    /// </summary>
    public enum ManagedE1R2CountryType
    {
        Mexico = 0x0,
        Brazil = 0x1,
        Argentina = 0x2,
        Korea = 0x3,
        China = 0x4,
        India = 0x5,
        Philippines = 0x6,
        /// <summary>
        /// None is 255, apart from the countries at 0 to 6, so countries added at 7 to 254 leave it
        /// unchanged. Mexico at 0 is the default.
        /// </summary>
        None = 255,
    }

    /// <summary>
    /// managed e1 r2 dial type
    /// </summary>
    public enum ManagedE1R2DialType
    {
        /// <summary>
        /// MFC dialling is 0, so it is the default.
        /// </summary>
        MFCDialling = 0,
        DTMFDialling = 1,
        PulseDialling = 2
    }

    /// <summary>
    /// managed e1 r2 mfc group 1 meanings type
    /// </summary>
    public enum ManagedE1R2MFCGroup1MeaningsType
    {
        /// <summary>
        /// NotUsed is 0, so an unset meaning reads as not used.
        /// </summary>
        G1RX_NotUsed = 0x0,
        G1RX_ANIConfirm = 0x1,
        G1RX_ANIDenied = 0x2,
        G1RX_EndOfNumber = 0x3,
        G1RX_EndOfANI = 0x4,
        G1RX_EndOfPulsing = 0x5,
    }

    /// <summary>
    /// managed e1 r2 mfc group 1 responses type
    /// </summary>
    public enum ManagedE1R2MFCGroup1ResponsesType
    {
        G1TX_ANIConfirm = 0x0,
        G1TX_ANINotAvailable = 0x1,
        G1TX_EndOfPulsing = 0x2,
        G1TX_EndOfANI = 0x3,
        /// <summary>
        /// G1TX_MAX equals the number of responses before it, 0 to 3. A new response belongs before
        /// it and raises it by one.
        /// </summary>
        G1TX_MAX = 0x4,
    }

    /// <summary>
    /// managed e1 r2 mfc group 2 meanings type
    /// </summary>
    public enum ManagedE1R2MFCGroup2MeaningsType
    {
        /// <summary>
        /// NotUsed is 0, so an unset meaning reads as not used.
        /// </summary>
        G2RX_NotUsed = 0,
        G2RX_OrdinarySubscriber = 1,
        G2RX_PrioritySubscriber = 2,
        G2RX_DataSubscriber = 3,
    }

    /// <summary>
    /// managed e1 r2 mfc group 2 responses type
    /// </summary>
    public enum ManagedE1R2MFCGroup2ResponsesType
    {
        G2TX_OrdinarySubscriber = 0,
        G2TX_DataSubscriber = 1,
        /// <summary>
        /// G2TX_MAX equals the number of responses before it, 0 and 1.
        /// </summary>
        G2TX_MAX = 2,
    }

    /// <summary>
    /// managed e1 r2 mfc group a meanings type
    /// </summary>
    public enum ManagedE1R2MFCGroupAMeaningsType
    {
        /// <summary>
        /// NotUsed is 0, and the meanings run from 0x1 to 0xC.
        /// </summary>
        GARX_NotUsed = 0x0,
        GARX_SendNextDigit = 0x1,
        GARX_SendLastDigit = 0x2,
        GARX_SendLastBut1Digit = 0x3,
        GARX_SendLastBut2Digit = 0x4,
        GARX_SendLastBut3Digit = 0x5,
        GARX_SendFirstDigit = 0x6,
        GARX_SendComplete = 0x7,
        GARX_SendCompleteSpeech = 0x8,
        GARX_GrpII_ANI = 0x9,
        GARX_Congestion = 0xA,
        GARX_SendNextANI = 0xB,
        GARX_GrpII_ANIAndNextANI = 0xC,
    }

    /// <summary>
    /// managed e1 r2 mfc group a responses type
    /// </summary>
    public enum ManagedE1R2MFCGroupAResponsesType
    {
        GATX_SendNextDigit = 0x0,
        GATX_SendComplete = 0x1,
        GATX_SendCompleteSpeech = 0x2,
        GATX_GrpII_ANI = 0x3,
        GATX_Congestion = 0x4,
        GATX_SendNextANI = 0x5,
        /// <summary>
        /// GATX_MAX equals the number of responses before it, 0 to 5.
        /// </summary>
        GATX_MAX = 0x6,
    }

    /// <summary>
    /// managed e1 r2 mfc group b meanings type
    /// </summary>
    public enum ManagedE1R2MFCGroupBMeaningsType
    {
        /// <summary>
        /// NotUsed is 0, and the meanings run up to 6.
        /// </summary>
        GBRX_NotUsed = 0x0,
        GBRX_Ringing = 0x1,
        GBRX_RingingNoCharge = 0x2,
        GBRX_Busy = 0x3,
        GBRX_Intercept = 0x4,
        GBRX_Congestion = 0x5,
        GBRX_RingingNoChargeWithSpeech = 0X6,
    }

    /// <summary>
    /// managed e1 r2 mfc group b responses type
    /// </summary>
    public enum ManagedE1R2MFCGroupBResponsesType
    {
        GBTX_Ringing = 0x0,
        GBTX_Busy = 0x1,
        GBTX_Congestion = 0x2,
        GBTX_Intercept = 0x3,
        /// <summary>
        /// GBTX_MAX equals the number of responses before it, 0 to 3.
        /// </summary>
        GBTX_MAX = 0x4,
    }

    /// <summary>
    /// Managed E1R2 Signaling Type
    /// </summary>
    public enum ManagedE1R2SignallingType
    {
        /// <summary>
        /// The values run from 8 to 17. Nothing is named 0 to 7, so
        /// default(ManagedE1R2SignallingType) has no name.
        /// </summary>
        R2LoopStart = 8,
        R2DID = 9,
        R2DIOD = 10,
        TieImmediateStart = 11,
        TieWinkStart = 12,
        TieDelayDial = 13,
        TieAutomatic = 14,
        WANService = 15,
        R2DOD = 16,
        OutOfService = 17
    }

    /// <summary>
    /// managed e1 r2 timer type
    /// </summary>
    public enum ManagedE1R2TimerType
    {
        /// <summary>
        /// The timer values run from 0 to 6 with no gaps.
        /// </summary>
        ManagedE1R2Timer_Outgoing_seizure = 0,
        ManagedE1R2Timer_Clear_Forward = 1,
        ManagedE1R2Timer_Clear_Back = 2,
        ManagedE1R2Timer_Disconnect_Guard = 3,
        ManagedE1R2Timer_Answer = 4,
        ManagedE1R2Timer_Dial_Delay = 5,
        ManagedE1R2Timer_Block_Collect_Calls = 6
    }

    /// <summary>
    /// Managed ERL Type
    /// </summary>
    public enum ManagedERLType
    {
        /// <summary>
        /// 0 db halflossmode
        /// </summary>
        mHLOSS_0DB,
        /// <summary>
        /// 3 db halflossmode
        /// </summary>
        mHLOSS_3DB,
        /// <summary>
        /// 6 db halflossmode
        /// </summary>
        mHLOSS_6DB,
        /// <summary>
        /// 9 db halflossmode
        /// </summary>
        mHLOSS_9DB
    }

    /// <summary>
    /// Managed H450SupportType
    /// </summary>
    public enum ManagedH450SupportType
    {
        /// <summary>
        /// These match SUP_SERVICES_NONE, SUP_SERVICES_QSIG and SUP_SERVICES_H450 in
        /// ManagedSupServicesType.
        /// </summary>
        H450_SUPPORT_NONE = 0,
        H450_SUPPORT_QSIG = 1,
        H450_SUPPORT_H450 = 2
    }

    /// <summary>
    /// managed nlp type
    /// </summary>
    public enum ManagedNLPType
    {
        /// <summary>
        /// Adaptive is 0, so it is the default.
        /// </summary>
        mNLP_ADAPTIVE,
        mNLP_SILENCE,
        mNLP_DISABLED
    }

    /// <summary>
    /// Managed Mocana CERT_STORE_ITEM_TYPE enum.
    /// We add here the default since we had to redo enum due to the returned value being much larger than max size is allowed for cs.
    /// </summary>
    public enum ManagedPrivateKeyType
    {
        /// <summary>
        /// TypeNone to TypeX509PEM take 0 to 3, matching CertEncodeNone to CertEncodeX509PEM in
        /// ManagedX509CertificateEncoding. The PKCS entries continue implicitly at 4, 5 and 6.
        /// </summary>
        [Description("None")]
        TypeNone = 0,
        [Description("RAW")]
        TypeRawMocana,
        [Description("DER")]
        TypeX509DER,
        [Description("PEM")]
        TypeX509PEM,
        [Description("RSA PKCS#8 DER")]
        TypePCKS8DER,
        [Description("RSA PKCS#8 PEM")]
        TypePCKS8PEM,
        [Description("PFR")]
        TypePCKS12
    }

    /// <summary>
    /// Managed Password Complexity
    /// </summary>
    public enum ManagedPwdComplexity
    {
        /// <summary>
        /// The levels run from 0 to 3 in rising order.
        /// </summary>
        PwdComplexNone = 0,
        PwdComplexLevel1 = 1,
        PwdComplexLevel2 = 2,
        PwdComplexLevel3 = 3
    }

    /// <summary>
    /// Managed Password Reject Action
    /// </summary>
    public enum ManagedPwdRejectAction
    {
        /// <summary>
        /// PwdRejectNone is 0, so it is the default.
        /// </summary>
        PwdRejectNone = 0,
        PwdRejectLog = 1,
        PwdRejectLogLock = 2,
        PwdRejectLogTemp = 3,
    }

    /// <summary>
    /// Managed Password Status
    /// </summary>
    public enum ManagedPwdStatus
    {
        PwdStatusNone = 0,
        PwdStatusEnabled = 1,
        PwdStatusNewPassword = 2,
        PwdStatusDisabledAdmin = 3,
        PwdStatusLockedPassword = 4,
        PwdStatusLockedPasswordTemp = 5,
        /// <summary>
        /// PwdStatusPasswordExpiry, PwdStatusEnabledWithExpiryWarning and PwdStatusMax all share
        /// the value 8, so a value of 8 cannot tell them apart. Enum.ToString may return any of the
        /// three names, and two of them cannot both be case labels in one switch. Values 6 and 7
        /// have no name.
        /// </summary>
        PwdStatusPasswordExpiry = 8,
        PwdStatusEnabledWithExpiryWarning = 8,
        PwdStatusMax = 8,
    }

    /// <summary>
    /// Managed SecSettings Version
    /// </summary>
    public enum ManagedSecSettingsVersion
    {
        /// <summary>
        /// The values are implicit, from 0 here to mSecSettingsVersionR11v4 at 21, in declaration
        /// order. Inserting a member renumbers every member after it.
        /// </summary>
        mSecSettingsVersionNone,
        mSecSettingsVersionR32,
        mSecSettingsVersionR40,
        mSecSettingsVersionBranch,
        mSecSettingsVersionR50,
        mSecSettingsVersionR60,
        mSecSettingsVersionAardvark,
        mSecSettingsVersonBombay,
        mSecSettingsVersonR80,
        mSecSettingsVersonR81,
        mSecSettingsVersionR90,
        mSecSettingsVersionR91,
        mSecSettingsVersionR91v2,
        mSecSettingsVersionR10,
        mSecSettingsVersionR10v2,
        mSecSettingsVersionR10v3,
        mSecSettingsVersionR10p1,
        mSecSettingsVersionR11,
        mSecSettingsVersionCloud,
        mSecSettingsVersionCloudv2,
        mSecSettingsVersionCloudv3,
        mSecSettingsVersionR11v4
    }

    /// <summary>
    /// Managed Security Service Access Type
    /// </summary>
    public enum ManagedSecurityServiceAccessType
    {
        SecurityReadAll = 1,
        SecurityWriteAll = 2,
        SecurityResetAll = 4,
        SecurityWriteOwnPassword = 8,
        /// <summary>
        /// SecurityMaxAccess is 1 | 2 | 4 | 8, the four access bits above combined.
        /// </summary>
        SecurityMaxAccess = 0xF,
    }

    /// <summary>
    /// Supplimentary Services Type
    /// </summary>
    public enum ManagedSupServicesType
    {
        /// <summary>
        /// NONE, QSIG and H450 keep the values 0, 1 and 2 of ManagedH450SupportType. The IPO
        /// entries extend the list to 5.
        /// </summary>
        SUP_SERVICES_NONE = 0,
        SUP_SERVICES_QSIG = 1,
        SUP_SERVICES_H450 = 2,
        SUP_SERVICES_IPO_NON_SCN = 3,
        SUP_SERVICES_IPO_SCN = 4,
        SUP_SERVICES_IPO_SCN_FALLBACK = 5
    }

    /// <summary>
    /// Managed Time Entry Format
    /// </summary>
    public enum ManagedTimeEntryFormat
    {
        /// <summary>
        /// The formats start at 1, so 0 has no name.
        /// </summary>
        TIMEENTRYFORMAT_WEEKLY = 0x1,
        TIMEENTRYFORMAT_CALENDAR = 0x2
    }

    /// <summary>
    /// Managed Voice Networking Type
    /// </summary>
    public enum ManagedVoiceNetworkingType
    {
        /// <summary>
        /// no voice networking
        /// </summary>
        VPNN_NONE,
        /// <summary>
        /// native voice networking
        /// </summary>
        VPNN_NATIVE,
        /// <summary>
        /// resilient networking type
        /// </summary>
        VPNN_RESILIENT,
        /// <summary>
        /// interlink networking type
        /// </summary>
        VPNN_INTERLINK,
        /// <summary>
        /// ICN networking type
        /// </summary>
        VPNN_ICN,
        /// <summary>
        /// networking off by default
        /// </summary>
        VPNN_DEF_OFF,
        /// <summary>
        /// direct networking type
        /// </summary>
        VPNN_DIRECT,
        /// <summary>
        /// networking on
        /// </summary>
        VPNN_ON
    }

    /// <summary>
    /// Managed X509 Certificate Encoding
    /// </summary>
    public enum ManagedX509CertificateEncoding
    {
        /// <summary>
        /// These are the same numbers as TypeNone to TypeX509PEM in ManagedPrivateKeyType.
        /// </summary>
        CertEncodeNone = 0,
        CertEncodeX509RawMocana = 1,
        CertEncodeX509DER = 2,
        CertEncodeX509PEM = 3,
    }

    /// <summary>
    /// Map Record Types
    /// </summary>
    public enum MapRecordTypes
    {
        /// <summary>
        /// Map Record Users
        /// </summary>
        MapRecordUsers = 0x001,
        /// <summary>
        /// Map Record HuntGroups
        /// </summary>
        MapRecordHuntgroups = 0x002,
        /// <summary>
        /// Map Record Ras
        /// </summary>
        MapRecordRas = 0x004
    }

    /// <summary>
    /// Member Enabled Status
    /// </summary>
    public enum MemberEnabledStatus
    {
        /// <summary>
        /// Enabled is 0, so it is the default.
        /// </summary>
        [Description("Enabled")]
        Enabled,
        [Description("Disabled")]
        Disabled,
        [Description("Mixed")]
        Mixed,
    }

    /// <summary>
    /// message lamp type
    /// </summary>
    public enum MessageLampType
    {
        /// <summary>
        /// MessageLampNone is 0, and types A to G are 1 to 7.
        /// </summary>
        MessageLampNone,
        MessageLampTypeA,
        MessageLampTypeB,
        MessageLampTypeC,
        MessageLampTypeD,
        MessageLampTypeE,
        MessageLampTypeF,
        MessageLampTypeG
    }

    /// <summary>
    /// Modem CD level
    /// </summary>
    public enum ModemCDLevels
    {
        /// <summary>
        /// minus 43
        /// </summary>
        minus_43,

        /// <summary>
        /// minus 31
        /// </summary>
        minus_31,

        /// <summary>
        /// minus 26
        /// </summary>
        minus_26
    }

    /// <summary>
    /// NDI Addition Mode
    /// </summary>
    public enum NIPIAdditionMode
    {
        /// <summary>
        /// NIPINEVER is 0, so it is the default.
        /// </summary>
        NIPINEVER,
        NIPIPOTS,
        NIPIALWAYS
    }

    /// <summary>
    /// NLPCN Attenuation
    /// </summary>
    public enum NLPCNAttenuation
    {
        /// <summary>
        /// 0db
        /// </summary>
        NLP_0DB,
        /// <summary>
        /// minus 3 bd
        /// </summary>
        NLP_NEG3DB,
        /// <summary>
        /// minus 6db
        /// </summary>
        NLP_NEG6DB,
        /// <summary>
        /// minus 9 db
        /// </summary>
        NLP_NEG9DB
    }

    /// <summary>
    /// NLPCN Ceiling
    /// </summary>
    public enum NLPCNCeiling
    {
        /// <summary>
        /// minus 30 db
        /// </summary>
        NLP_NEG30DB,
        /// <summary>
        /// minus 55 db
        /// </summary>
        NLP_NEG55DB
    }

    /// <summary>
    /// Operating Mode
    /// </summary>
    public enum OperatingMode
    {
        /// <summary>
        /// ALAW_IPO is 0, and 1 and 2 have no name, so Enum.IsDefined returns false for them.
        /// </summary>
        ALAW_IPO,
        MULAW_IPO = 3,  //Gap in the sequence since WAN has been removed
        MULAW_PARTNER = 4,
        ALAW_NORSTAR = 5,
        BRANCH_MODE = 6,
        ALAW_QUICK = 7,
        MULAW_QUICK = 8
    }

    /// <summary>
    /// Out Dialer Mode Type
    /// </summary>
    public enum OutDialerModeType
    {
        /// <summary>
        /// OutdialerNone is 0, so it is the default.
        /// </summary>
        OutdialerNone,
        OutdialerPrime,
        OutdialerChild
    }

    /// <summary>
    /// Overflow Mode
    /// </summary>
    public enum OverflowMode
    {
        /// <summary>
        /// CALLANDGROUP is 0, so it is the default.
        /// </summary>
        CALLANDGROUP,
        CALLONLY
    }

    /// <summary>
    /// Pi8 Conversion Mode
    /// </summary>
    public enum PI8ConversionMode
    {
        /// <summary>
        /// PI8_NONE is 0, so it is the default.
        /// </summary>
        PI8_NONE,
        PI8_ALERTING,
        PI8_CONNECT
    }

    /// <summary>
    /// PLDS Licence ID
    /// </summary>
    public enum PLDSLicenceID
    {
        /// <summary>
        /// PLDS_LICENCE_INVALID is 0, so an unset value reads as invalid. The implicit values that
        /// follow run from 1 to 8.
        /// </summary>
        PLDS_LICENCE_INVALID,
        PLDS_LICENCE_BRANCH,
        PLDS_LICENCE_RTU_DISTR,
        PLDS_LICENCE_RTU_CENTR,
        PLDS_LICENCE_EMBEDDED_VM_CHANNELS,
        PLDS_LICENCE_VMPRO_PORTS,
        PLDS_LICENCE_SIPTRUNK_CHANNELS,
        PLDS_LICENCE_ADDITIONAL_T1_CHANNELS,
        PLDS_LICENCE_ADDITIONAL_E1_CHANNELS,
        /// <summary>
        /// PLDS_LICENCE_NUM_LICENCES is 9, which equals the count of the implicit values 0 to 8
        /// above it. A licence inserted above must keep that count in step.
        /// </summary>
        PLDS_LICENCE_NUM_LICENCES = 9,      // Not an actual licence.    
        /// <summary>
        /// The ids from here on are explicit, so members added above the count do not move them.
        /// The gaps between them have no names.
        /// </summary>
        PLDS_LICENCE_EDITION_SERVER = 26,   // Server Edition            
        PLDS_LICENCE_EDITION_SERVER_RUSSIA = 35, // Server Edition - Russia   
        PLDS_LICENCE_SYS_SELECT = 41,       // Installer-Only            
        PLDS_LICENCE_VERSION_TYPE = 127,    // Test licences             
    }
        
    /// <summary>
    /// PLDS License File Status Enum
    /// </summary>
    public enum PLDSLicenseFileStatus_Enum
    {
        /// <summary>
        /// NotPresent, Valid and Invalid are 0 to 2. Unknown is 10, and 3 to 9 have no name.
        /// </summary>
        NotPresent,
        Valid,
        Invalid,
        Unknown = 10
    }

    /// <summary>
    /// PM Type
    /// </summary>
    public enum PMType
    {
        /// <summary>
        /// PMLite is 0, so it is the default.
        /// </summary>
        PMLite,
        PMPro,
        PMVoIP,
        PMProTelecommuter
    }

    /// <summary>
    /// PPP Auth Type
    /// </summary>
    public enum PPPAuthType
    {
        /// <summary>
        /// Disable is 0, so it is the default.
        /// </summary>
        mPPPAuthDisable,
        mPPPAuthIncoming,
        mPPPAuthBothway
    }

    /// <summary>
    /// PPP Callback Mode Type
    /// </summary>
    public enum PPPCallbackModeType
    {
        /// <summary>
        /// Disable is 0, so it is the default.
        /// </summary>
        mPPPCBDisable,
        mPPPCBLCP,
        mPPPCBCBCP,
        mPPPCBCBCPExtended
    }

    /// <summary>
    /// PPP CompressionMode Type
    /// </summary>
    public enum PPPCompressionModeType
    {
        /// <summary>
        /// Disable is 0, so it is the default.
        /// </summary>
        mPPPCompDisable,
        mPPPCompStacLZ,
        mPPPCompMPPC
    }

    /// <summary>
    /// Parkn Page Type
    /// </summary>
    public enum ParknPageType
    {
        /// <summary>
        /// UnKnown is 0, so it is the default.
        /// </summary>
        ParknPageTypeUnKnown,
        ParknPageTypeHG,
        ParknPageTypeUser
    }
}
