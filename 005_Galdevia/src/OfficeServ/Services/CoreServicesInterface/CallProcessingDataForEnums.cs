/*
 * Enums for call processing settings: recording limits, syslog and SNMP trap output, voice codecs,
 * special dialling and music-on-hold sources, trunk and T1 line options, unit class, state and
 * mode, WAN mode, phone display choices, twinning and validation message levels. Most are stored
 * as int, and members without explicit values count up by one from the previous member, starting
 * at zero.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
    public enum mLifeType
{
 LIFE_TYPE_KB, // Number of kbytes to record
  LIFE_TYPE_SEC // Number of seconds to record
};	




  public enum SysLogFormat: int
{
	SYSLOGFORMATIPOFFICE = 1,
	SYSLOGFORMATENTERPRISE = 2
};

  public enum SysLogTransport: int
{
	SYSLOGTRANSPORTUDP = 1,
	SYSLOGTRANSPORTTCP = 2,
	SYSLOGTRANSPORTTLS = 3
};


  public enum SysTrapSeverity: int
{
	/// <summary>
	/// Values rise with severity, from informational at 1 to critical at 4.
	/// </summary>
	SevInformational = 1,  
	SevMinor = 2,
	SevMajor = 3,
	SevCritical = 4
};


  public enum TrapFormat: int
{
	TRAPFORMATIPOFFICE  = 0,
	TRAPFORMATSMGR  = 1,
};

public enum TrapProtocol: int
{
	TRAPPROTOCOLSNMPV1 = 1,	
	TRAPPROTOCOLSNMPV3 = 2,
	TRAPPROTOCOLSNMPV3INFORM = 3
};

public enum VoiceCompression: int
  {
    /// <summary>
    /// Codec values run 0 to 14, then MAXCODECS is 16 with 15 unnamed; INVALID_COMP is 0xFFFF,
    /// 65535, outside that range.
    /// </summary>
    AUTOSELECT = 0,
    TRANS64K = 1,
    TRANSADPCM32K = 2,
    TRANSADPCM16K = 3,
    ALAW64K = 4,
    ULAW64K = 5,
    G729A8K = 6,
    G729SIMP = 7,
    G72316K3 = 8,
    NETCODER8K = 9,
    ADPCM32K = 10,
    ADPCM16K = 11,
    T38FAXDATA = 12,
    ANYCODEC = 13,
    G72264K = 14,
    MAXCODECS = 16,
    INVALID_COMP = 0xFFFF
  };

public enum VoiceComp: int
  {
    /// <summary>
    /// Same names and values as VoiceCompression, so a value can be cast between the two without
    /// changing its number.
    /// </summary>
    AUTOSELECT = 0,
    TRANS64K = 1,
    TRANSADPCM32K = 2,
    TRANSADPCM16K = 3,
    ALAW64K = 4,
    ULAW64K = 5,
    G729A8K = 6,
    G729SIMP = 7,
    G72316K3 = 8,
    NETCODER8K = 9,
    ADPCM32K = 10,
    ADPCM16K = 11,
    T38FAXDATA = 12,
    ANYCODEC = 13,
    G72264K = 14,
    MAXCODECS = 16,
    INVALID_COMP = 0xFFFF
  };



public enum Special: int
{
	SSSNoOperator = 0,
	SSSLocalOperator = 1,
	SSSPresubscribedCarrier = 2
};
public enum SpecialPlan: int
{
	SSSInternational = 0,
	SSSNational = 1
};

public enum SysMOHSource: int
{
	SysMOHWAV = 0,
	SysMOHExternal = 1,
	SysMOHTone = 2,
	/// <summary>
	/// SysMOHWAVRST is 7, so 3 to 6 are unnamed.
	/// </summary>
	SysMOHWAVRST = 7
};


  public enum SwitchType: int
  {
    Switch4ESS,
    Switch5ESS,
    DMS100,
    SwitchNI2
  };

public enum T1Gain: int
  {
    /// <summary>
    /// Implicit numbering makes each value the gain in dB plus 10: DBMinus10 is 0, DB0 is 10 and
    /// DBPlus5 is 15.
    /// </summary>
    DBMinus10, DBMinus9, DBMinus8, DBMinus7,
    DBMinus6, DBMinus5, DBMinus4, DBMinus3,
    DBMinus2, DBMinus1, DB0, DBPlus1, DBPlus2,
    DBPlus3, DBPlus4, DBPlus5
  }
  public enum SipPEarlyMediaSupp: int
{
	SipPEarlyMediaSuppNone = 0,	
	SipPEarlyMediaSuppReceive = 1,
	SipPEarlyMediaSuppAll = 2
};
public enum ToneSource: int
{
	SystemTone = 0,
	NetworkTone	= 1
};
public enum TimeProfileStates: int
{
	IsTimedOperation = 0,
	IsLatchActive = 1,
	IsLatchInActive = 2,
	IsActiveTillNextInactive = 3,
	IsInActiveTillNextActive = 4
};
public enum TrunkType
{
	/// <summary>
	/// Implicit values run 0 to 7, GroundStart first and OutOfService last.
	/// </summary>
	GroundStart,  LoopStart,
	E_and_M_Tie,  E_and_M_DID,    E_and_M_Switched56K,
	DirectInwardDial,   ClearChannel64K,   OutOfService
};
	public enum UnitClassType : int
	{
		    /// <summary>
		    /// The first six members take 0 to 5; ServiceInterconnect is set to 8, leaving 6 and 7
		    /// unnamed.
		    /// </summary>
		    UnknownInterconnect,
        CPUUnit,
        LANInterconnect,
        TDMInterconnect,
        TDMLANInterconnect,
        InternalInterconnect,
        ServiceInterconnect = 8
	};

	public enum UnitStateType : int
  {
    /// <summary>
    /// After NotPresent at 0 the states count up, so Online is 4.
    /// </summary>
    NotPresent = 0,
    Testing,
    Faulty,
    Offline,
    Online
  };

 public enum UnitOpModeType : int
  {
    DefaultOpMode = 0,
    Ds30bUpnMode = 1,
    Ds30bTcmMode = 2
  };



  public enum WANMode : int
  {
    mSyncPPP = 0,
    mSyncFrameRelay
  }


	public enum ZeroSuppression : int
  {
    B8ZS,   AMI_ZCS,
    HDB3,  AMI
  };

public enum TUIColumnViewType: int
{
	TUICVDUAL  = 0,
	TUICVSINGLE  = 1,
};


public enum TUIDisplayTimeType: int
{
	TUILOCALEBASEDCLOCK = 0,
	TUI12HRCLOCK = 1,
	TUI24HRCLOCK = 2,
};


public enum TUIFeaturesMenixdeFensType: int
{
	TUISYSTEMUSERSETTINGS = 0,
	TUICUSTOMUSERSETTINGS = 1,
};


public enum TUIQTPanelLinesType: int
{
	TUIQTZERO = 0,
	TUIQTONE = 1,
	TUIQTTWO = 2,
	TUIQTOPTIMIZE = 3,
};


  public enum TrunkCLIType: int
  {
    FSK, DTMF, BELLCORE
  };
public enum TwinningType: int
{
 None = 0,		// No Twinning
	Internal = 1,	// Twinning to internal users
	Mobile = 2	// Twinning to mobile users
};

public enum ValidationErrorType: int
{
	/// <summary>
	/// Numbers do not follow severity: Critical is 3, above Information at 2, while Error is 0.
	/// </summary>
	Error = 0,
	Warning = 1,
	Information = 2,
	Critical = 3,
	InvalidOctetRangeError = 4
};
}
