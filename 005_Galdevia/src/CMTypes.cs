/// <summary>
/// Declares int-backed enumerations of configuration choices, every member with an explicit value,
/// so a stored number maps to a member by value, not by position. Because nothing is implicit,
/// moving a member within its enum changes nothing, while renumbering one changes what an existing
/// stored number means. The enums share no state, and several reuse the same member prefixes
/// without clashing because enum members are scoped to their own type.
/// </summary>
public enum ANIType : int
{
    ANIOnly = 0,
    DNISOnly = 1,
    ANIandDNIS = 2,
    NoANIorDNIS = 3
}

public enum AOCCurrency : int
{
    /// <summary>
    /// Numbering starts at 3, so 0, 1 and 2 name nothing; default(AOCCurrency) is 0, matches no
    /// member, and Enum.IsDefined returns false for it.
    /// </summary>
    CurrencyEUR = 3,
    CurrencyGBP = 4,
    CurrencyCHF = 5,
    CurrencyUSD = 6,
    CurrencyYTL = 7,
    CurrencyARS = 8,
    CurrencyAUD = 9,
    CurrencyBRL = 10,
    CurrencyCAD = 11,
    CurrencyCLP = 12,
    CurrencyCNY = 13,
    CurrencyCOP = 14,
    CurrencyDKK = 15,
    CurrencyHKD = 16,
    CurrencyHUF = 17,
    CurrencyISK = 18,
    CurrencyINR = 19,
    CurrencyJPY = 20,
    CurrencyKRW = 21,
    CurrencyMXN = 22,
    CurrencyNZD = 23,
    CurrencyNOK = 24,
    CurrencyPEN = 25,
    CurrencyPLN = 26,
    CurrencyRUR = 27,
    CurrencySAR = 28,
    CurrencyZAR = 29,
    CurrencySEK = 30,
    CurrencyTWD = 31,
    CurrencyVEB = 32,
    CurrencySGD = 33,
    CurrencyMYR = 34
}

public enum AccessModeType : int
{
    mDigital64 = 0,
    mDigital56 = 1,
    mVoice56 = 2,
    mV120 = 3,
    mV110 = 4,
    mModem = 5
}

public enum AcquireType : int
{
    ATLocating = 0,
    ATCaching = 1,
    ATValidation = 2,
    ATUnknown = 3,
    ATNoCache = 4
}

public enum AddressHandshake : int
{
    Automatic = 0,
    ImmediateStart = 1,
    DelayDial = 2,
    WinkStart = 3
}

public enum AdministrationSrc : int
{
    DefaultState = 0,
    UnderENMControl = 1,
    StandardModeManager = 2,
    BusinessEditionManager = 3,
    WebAdministration = 4
}

public enum AdvertiseMyStateToCallerSetting : int
{
    Advertise_System = 0,
    /// <summary>
    /// Members are listed out of numeric order: No is 2 and Yes is 1, so
    /// (AdvertiseMyStateToCallerSetting)1 is Advertise_Yes, whatever the listing suggests.
    /// </summary>
    Advertise_No = 2,
    Advertise_Yes = 1
}

public enum AgentConfProtocol : int
{
    /// <summary>
    /// Values start at 1, so a zero-initialised field of this type holds 0, which names no
    /// protocol.
    /// </summary>
    AGENTCONFPROTOCOLSNMPV1 = 1,
    AGENTCONFPROTOCOLSNMPV3 = 2
}

public enum AgentConfSNMPv3SecurityLevel : int
{
    SNMPv3SecurityLevel_NOSECURITY = 0,
    SNMPv3SecurityLevel_AUTH = 1,
    SNMPv3SecurityLevel_PRIVAUTH = 2
}

public enum AgentMode : int
{
    AGENT_ONLY = 0,
    SUPERVISOR_ONLY = 1,
    AGENT_AND_SUPERVISOR = 2
}

public enum AnalogLineMWIDetect : int
{
    MWID_NONE = 0,
    MWID_FSK = 1
}

public enum AnalogueCBCBearer : int
{
    AnalogueCBCVoiceOnly = 0,
    AnalogueCBCDataOnly = 1,
    AnalogueCBCVoiceAndData = 2
}

public enum AnalogueChanDirection : int
{
    AnalogueChanBothway = 0,
    AnalogueChanIncomingOnly = 1,
    AnalogueChanOutgoingOnly = 2
}

public enum AnalogueEchoDelay : int
{
    ECHO_DELAY_0 = 0,
    /// <summary>
    /// The value is an index, not the number in the name: ECHO_DELAY_8 is 1, ECHO_DELAY_128 is 5,
    /// and ECHO_DELAY_ON takes 6 after the numbered steps.
    /// </summary>
    ECHO_DELAY_8 = 1,
    ECHO_DELAY_16 = 2,
    ECHO_DELAY_32 = 3,
    ECHO_DELAY_64 = 4,
    ECHO_DELAY_128 = 5,
    ECHO_DELAY_ON = 6
}

public enum AnalogueEchoReduction : int
{
    ECHO_REDUCTION_OFF = 0,
    ECHO_REDUCTION_ON = 1
}

public enum AnalogueImpedanceType : int
{
    STY_900R = 0,
    STY_600R = 1,
    STY_V0 = 2,
    STY_V1 = 3,
    STY_V2 = 4,
    STY_V3 = 5,
    STY_V4 = 6,
    STY_V5 = 7,
    STY_V6 = 8,
    STY_V7 = 9,
    STY_V8 = 10,
    STY_V9 = 11,
    STY_V10 = 12,
    STY_V11 = 13,
    STY_V12 = 14,
    STY_V13 = 15,
    /// <summary>
    /// A second block starts at 100 after the first ends at 15, so 16 to 99 name no member, and
    /// casting one of those gives an unnamed value.
    /// </summary>
    STY_Imp0 = 100,
    STY_Imp1 = 101,
    STY_Imp2 = 102,
    STY_Imp3 = 103,
    STY_Imp4 = 104,
    STY_Imp5 = 105,
    STY_Imp6 = 106,
    STY_Imp7 = 107,
    STY_Imp8 = 108,
    STY_Imp9 = 109,
    STY_Imp10 = 110,
    STY_Imp11 = 111,
    STY_Imp12 = 112,
    STY_Imp13 = 113,
    STY_Imp14 = 114,
    STY_Imp15 = 115,
    STY_Imp16 = 116
}

public enum AnalogueMainsHumFilter : int
{
    STY_OFF = 0,
    /// <summary>
    /// STY_50 is 1 and STY_60 is 2; the digits in the names are not the stored values.
    /// </summary>
    STY_50 = 1,
    STY_60 = 2
}

public enum AnalogueRecordingLevel : int
{
    STY_LOW = 0,
    STY_MED = 1,
    STY_HIGH = 2
}

public enum AnalogueSignallingType : int
{
    STY_DTMF = 0,
    STY_Pulse = 1
}

public enum AnalogueTrunkType : int
{
    GroundStart = 0,
    LoopStart = 1,
    LoopStart_CLI = 2,
    OutOfService = 3
}

public enum ApplicationOnVantageType : int
{
    AVVantageBasic = 0,
    AVEquinoxOnVantage = 1
}

public enum AssociationMethodId : int
{
    SourceIP = 0,
    FromHeaderDomainMatch = 1,
    RuriDomainMatch = 2,
    ToHeaderDomainMatch = 3,
    FromHeaderDnsMatch = 4,
    ViaHeaderDnsMatch = 5,
    FromHeaderProxyMatch = 6,
    ToHeaderProxyMatch = 7,
    RuriProxyMatch = 8,
    /// <summary>
    /// MaxValue is 9, one above RuriProxyMatch at 8, so it equals the count of the members 0
    /// through 8 listed before it.
    /// </summary>
    MaxValue = 9
}

public enum AttentionRingEnum : int
{
    AttentionRing_NormalRing = 0,
    AttentionRing_AbbreviatedRing = 1
}

public enum AutoAttActionType : int
{
    Not_defined = 0,
    TransferToOperator = 1,
    NormalTransfer = 2,
    ReplayGreeting = 3,
    ActionShortCode = 4,
    BlindTransfer = 5,
    DialByNumber = 6,
    DialByName = 7,
    TransferToEmergencyGreeting = 8,
    /// <summary>
    /// TransferToAutoAttendant is 255 but is listed between 8 and 9, so declared order and numeric
    /// order differ here, and 11 to 254 name nothing.
    /// </summary>
    TransferToAutoAttendant = 255,
    ParkAndPage = 9,
    CentrexTransfer = 10
}

public enum BChannelSelection : int
{
    TopDown = 0,
    BottomUp = 1
}

public enum BWModeType : int
{
    mBWOutgoingOnly = 0,
    mBWIncomingOnly = 1,
    mBWOutgoingIncoming = 2,
    mBWIncomingOutgoing = 3
}

public enum BearerCap : int
{
    AnyVoice = 0,
    Speech = 1,
    Audio3K1 = 2,
    AnyData = 3,
    Data64K = 4,
    Data56K = 5,
    DataV110 = 6,
    DataV120 = 7,
    Video = 8,
    Any = 9
}

public enum BranchLicMode : int
{
    BranchUnknownMode = 0,
    BranchNormalMode = 1,
    BranchLicenceErrorMode = 2,
    BranchRestrictedMode = 3,
    LicenceServerErrMode = 4,
    LicenceConfigErrMode = 5
}

public enum CACCallQuality : int
{
    CallQualityBest = 0,
    CallQualityAdjust = 1,
    CallQualityLowBw = 2,
    CallQualityBlock = 3
}

public enum CACCongestionActionId : int
{
    AllowVoicemail = 0,
    RejectCall = 1
}

public enum CACMediaLimit : int
{
    MediaLimitSoft = 0,
    MediaLimitHard = 1
}

public enum CDRROutputEnum : int
{
    CDROutputNone = 0,
    CDROutputCDR = 1,
    CDROutputSMDR = 2
}
