using System;

namespace CoreServices
{
	/// <summary>
	/// Incoming call hanlingtype
	/// </summary>
	public enum IncomingCallHanlingType
	{
		/// <summary>
		/// The values are implicit, so they run 0 to 3 in declaration order. Inserting a member
		/// renumbers the ones after it.
		/// </summary>
		CLIV_AllowAll,
		CLIV_AllowValidated,
		CLIV_AllowNotFailed,
		CLIV_System,
	};



	/// <summary>
	/// AutoAttConsentDirectiveType Type
	///		Stores the user's selection for recording consent for the current call;
	///		based on the value of aGodSys::aulMonitorRecordingAutoAttConsentDirective
	/// </summary>
	public enum AutoAttConsentDirectiveType
	{
		ConsentNA,		/// Ask for which recodring type to start
		ConsentGiven,	/// Don't ask; start recording
		ConsentDenied,	/// Don't ask; don't start recording
		/// <summary>
		/// This aliases ConsentDenied, so both names share the value 2, and Enum.ToString on 2 may
		/// return either name.
		/// </summary>
		ConsentMax = ConsentDenied
	};

	/// <summary>
	/// Ciphers level type
	/// </summary>
	public enum CiphersLevelType
	{
		CiphersLevelLow = 0,
		CiphersLevelMedium = 1,
		CiphersLevelHigh = 2,
	};

	/// <summary>
	/// Media manager type
	/// </summary>
	public enum MediaManagerType
	{
		NoMediaManager = 0,
		LocalMediaManager = 1,
		CentralizedMediaManager = 2,
	};

	/// <summary>
	/// Messaging server type
	/// </summary>
	public enum MessagingServerType_Enum
	{
		MessagingServerType_Unknown = 0,
		MessagingServerType_OneX = 1,
		NONE = 2,
	};

	/// <summary>
	/// Conference recording destination
	/// </summary>
	public enum RecordingDestinationEnum
	{
		/// <summary>
		/// These numbers are not the native device codes. Email is 1 here, but the conference
		/// record stores email as eDevType 2.
		/// </summary>
		ConferenceMailbox = 0,
		ConferenceEmail = 1,
		ConferenceVRL = 2,
	};

	/// <summary>
	/// Recording trigger
	/// </summary>
	public enum RecordingTrigger
	{
		/// <summary>
		/// These values are cast directly to the native recording type, so the numbers must stay as
		/// they are.
		/// </summary>
		RecordingManualOnly = 0,
		RecordingPrivate = 1,
		RecordingAutomatic = 2,
		RecordingMandatory = 3,
	};

	/// <summary>
	/// SAN details origin type
	/// </summary>
	public enum SanDetailsOriginType
	{
		SAN_DTLS_EXISTING = 0,
		SAN_DTLS_DEFAULT = 1,
		SAN_DTLS_MIGRATE = 2,
	};

	/// <summary>
	/// User CTI mode
	/// </summary>
	public enum UserCTIMode
	{
		CTIModeNone = 0,
		CTIModeSoftphone = 1,
		CTIModeCallControl = 2,
		CTIModeBoth = 3,
	};

}
