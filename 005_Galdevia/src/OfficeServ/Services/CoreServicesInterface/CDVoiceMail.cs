/*
 * Enums for frame link type, learn mode and management type, key operation modes, LDAP
 * authentication method, ring sequences and voicemail type, each stored as an int.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
 
public enum mFrameLinkType: int
{
	mFrameFLTNone = 0,
	mFrameFLTPPP = 1,
	mFrameFLTRFC1490 = 2,
	mFrameFLTFRF12 = 3
};
public enum mFrameLearnMode: int
{
	mFramePLMNone = 0,
	mFramePLMMgmt = 1,
	mFramePLMNetwork = 2,
	mFramePLMNetworkMgmt = 3
};
public enum mFrameMgmtType: int
{
	mFrameMgmtNone = 0,
	mFrameMgmtAutoLearn = 1,
	mFrameMgmtQ933AnnexA0393 = 2,
	mFrameMgmtAnsiAnnexD = 3,
	mFrameMgmtFRFLMI = 4
};
public enum mKeyOp: int
{
	mKeyOpNone = 0,
	mKeyOpShortCode = 1,
	mKeyOpEmulation = 2,
	mKeyOpGHalfGateway =3,
	mKeyOpTextEmulation = 4
};


public enum mLDAPAuthMethod: int
{
	/// <summary>
	/// Implicit values make mLDAPSimple 0 and the two Kerberos methods 1 and 2.
	/// </summary>
	mLDAPSimple,
	mLDAPKerberos4LDAP,
	mLDAPKerberos4DSA
};

public enum mRingSeq: int
{
	/// <summary>
	/// Each numbered ring type sits one above its digit, so mRingType1 is 2, while mRingType0 comes
	/// last at 11.
	/// </summary>
	mDefaultRing = 0,
	mRingNormal = 1,
	mRingType1 = 2,
	mRingType2 = 3,
	mRingType3 = 4,
	mRingType4 = 5,
	mRingType5 = 6,
	mRingType6 = 7,
	mRingType7 = 8,
	mRingType8 = 9,
	mRingType9 = 10,
	mRingType0 = 11
};

  public enum mVoicemailType: int
{
	 VoicemailNone = 0,									  // No Messaging
	 VoicemailPC = 1,
	 VoicemailLine = 2,
	 VoicemailIntegral = 3,
	 VoicemailGroup = 4,
	 VoicemailRemoteAudix = 5,
	 VoicemailPCDistributed = 6,
	 VoicemailMMOverSIP = 7,
	 VoicemailAAMOverSIP = 8,
	 VoicemailEssential = 9,
   VoicemailCallPilot = 10,
   VoicemailAnalogTrunkMWI = 11,
   VoicemailIntegralPro = 12,
    VoicemailExternalOverSM = 13,
	 /// <summary>
	 /// VoicemailUCM jumps to 99, leaving 14 to 98 unnamed.
	 /// </summary>
	 VoicemailUCM = 99,
};
}
