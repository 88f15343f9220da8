/*
 * Serializes the telephony settings behind the native pointer _telephonySettings into XML through
 * a ManagedXMLWriter, one element per setting, in a fixed order. Most values are read straight
 * from the native struct. Flag bytes become lowercase "true"/"false", and numbers are written with
 * ToString. A few values come from managed properties of the partial class or from
 * TelephonySettingsNative helpers that take the same pointer. Groups such as CompandingLaw,
 * BusyToneDetection, Twinning, SES, MOHSources and ParkPageSettings are wrapped in start/end
 * element pairs, and every WriteStartElement here has a matching WriteEndElement. The writer's
 * current object is switched to this record at the start and put back at the end.
 */
using System;
using System.Net;

namespace CoreServices
{
    public partial class ManagedCfgTelephonySettings : ContainedValidatedRecord
    {
        /// <summary>
        /// Writes every setting as a child of whatever element the writer currently has open, so
        /// the caller owns the enclosing element. Every field read dereferences _telephonySettings,
        /// so that pointer must address a live native settings struct for the whole call. The
        /// element order below is the output order, and moving or renaming a line changes the XML
        /// produced.
        /// </summary>
        public unsafe void ToXml(ManagedXMLWriter writer)
        {
            // The previous object is kept in a local so that the last statement can restore it,
            // and the caller's writer state is left as it was found.
            object prevObj = writer.GetObject(); // allow back refs
            writer.SetObject(this);

            // new string(char*) copies characters from the address of Locale up to the first null
            // character. The result is lowercased with invariant culture rules, so the output does
            // not depend on the current thread culture.
            String locale = new string(&_telephonySettings->Locale).ToLowerInvariant(); // The default location to use for tones and announcements
            writer.WriteElement("Locale", locale);

            // the BView Display
            bool bViewDss = (_telephonySettings->BViewDSS == 1);
            // Uses the three-argument WriteElement overload, as do ExternalMOH, DiscTone,
            // ViewExternalBridgedCalls and DropExternalImpromptuConf.
            writer.WriteElement("BViewDSS", "DSSstatus", bViewDss.ToString().ToLower());

            // BeepOnListen
            bool beepOnListen = (_telephonySettings->BeepOnListen == 1);
            // Flags read this way count as set only when the byte is exactly 1, so a raw value of
            // 2 is written as "false". bool.ToString gives "True" or "False", and ToLower turns
            // that into "true" or "false".
            writer.WriteElement("BeepOnListen", beepOnListen.ToString().ToLower());

            // hidden
            bool hideAutoRecording = (_telephonySettings->HideAutoRecording == 1);
            writer.WriteElement("HideAutoRecording", hideAutoRecording.ToString().ToLower());

            // outsidecallsequence
            RingSeqInfo outsideCallSequence = new RingSeqInfo((RingSeq)_telephonySettings->OutsideCallSequence);
            // The raw struct value is cast to RingSeq and wrapped in RingSeqInfo, and the element
            // text is the wrapper's Seq rendered with ToString. The inside and ringback sequences
            // below follow the same pattern.
            writer.WriteElement("OutsideCallSequence", outsideCallSequence.Seq.ToString());

            // insidecallsequence
            RingSeqInfo insideCallSequence = new RingSeqInfo((RingSeq)_telephonySettings->InsideCallSequence);
            writer.WriteElement("InsideCallSequence", insideCallSequence.Seq.ToString());

            // ringbacksequence
            RingSeqInfo ringbackSequence = new RingSeqInfo((RingSeq)_telephonySettings->RingbackSequence);
            writer.WriteElement("RingbackSequence", ringbackSequence.Seq.ToString());

            // Dial Delay Time
            int ddtime = DialDelayTime;
            // Dial delay time and no-answer time come from class properties, while the count,
            // hold, park and ring delay values beside them are read directly from the struct.
            writer.WriteElement("DialDelayTime", (ddtime.ToString()));

            // Dial Delay Count
            uint ddcount = _telephonySettings->DialDelayCount;
            writer.WriteElement("DialDelayCount", (ddcount.ToString()));

            // Cover NoAns Timeout
            uint noAnsTime = NoAnswerTime;
            writer.WriteElement("NoAnswerTime", (noAnsTime.ToString()));

            // HoldTimeout
            uint holdTimeout = _telephonySettings->HoldTimeout;
            writer.WriteElement("HoldTimeout", (holdTimeout.ToString()));

            // ParkTimeout
            uint parkTimeout = _telephonySettings->ParkTimeout;
            writer.WriteElement("ParkTimeout", (parkTimeout.ToString()));

            // Ringdelay
            int ringDelay = _telephonySettings->RingDelay;
            // RingDelay is held in a signed int, so a negative value is written with its minus
            // sign.
            writer.WriteElement("RingDelay", (ringDelay.ToString()));

            // Local Dialtone
            bool locDl = (_telephonySettings->LocalDialtone == 1);
            writer.WriteElement("LocalDialtone", locDl.ToString().ToLower());

            // Local Busytone
            bool locBt = (_telephonySettings->LocalBusytone == 1);
            writer.WriteElement("LocalBusytone", locBt.ToString().ToLower());

            // Conference Tone
            bool confTone = (_telephonySettings->ConferenceTone == 1);
            writer.WriteElement("ConferenceTone", confTone.ToString().ToLower());

            // InhibitOffSwitchCalls
            bool inhOffSwitch = (_telephonySettings->InhibitOffSwitchCalls == 1);
            writer.WriteElement("InhibitOffSwitchCalls", inhOffSwitch.ToString().ToLower());

            // Dial By Name
            bool dialByName = DialByName;
            writer.WriteElement("DialByName", dialByName.ToString().ToLower());

            //
            // Default Currency
            //
            writer.WriteElement("DefaultCurrency", DefaultCurrency.Native.ToString());

            // Companding Law
            writer.WriteStartElement("CompandingLaw");
            // Trunk and line companding are each written as a pair of U-law and A-law flags: 0
            // means U-law and 1 means A-law. A value of 0 gives IsCompandingULaw "true" and
            // IsCompandingALaw "false". Any other value, such as 2, gives "false" for both flags
            // of that side.
            bool isTrunkULaw = (_telephonySettings->CompandingLaw == 0);
            writer.WriteElement("IsCompandingULaw", isTrunkULaw.ToString().ToLower());
            bool isLinesULaw = (_telephonySettings->LinesCompandingLaw == 0);
            writer.WriteElement("IsLinesCompandingULaw", isLinesULaw.ToString().ToLower());
            bool isTrunkALaw = (_telephonySettings->CompandingLaw == 1);
            writer.WriteElement("IsCompandingALaw", isTrunkALaw.ToString().ToLower());
            bool isLinesALaw = (_telephonySettings->LinesCompandingLaw == 1);
            writer.WriteElement("IsLinesCompandingALaw", isLinesALaw.ToString().ToLower());
            writer.WriteEndElement();

            // Busy Tone Detection
            writer.WriteStartElement("BusyToneDetection");
            // The raw busy tone type is cast to BusyToneDetectionType, and the wrapper's
            // BusyToneType is written. The frequency and on/off width values after it are byte
            // properties written as decimal numbers.
            BusyToneDetectionTypeInfo btdType = new BusyToneDetectionTypeInfo((BusyToneDetectionType)_telephonySettings->BusyToneType);
            writer.WriteElement("BusyToneDetectionType", btdType.BusyToneType.ToString());
            byte frequencyForBusyTone = SingleBusyToneFrequency;
            writer.WriteElement("SingleBusyToneFrequency", (frequencyForBusyTone.ToString()));
            byte dualFrequency1 = DualBusyToneFrequency1;
            writer.WriteElement("DualBusyToneFrequency1", (dualFrequency1.ToString()));
            byte dualFrequency2 = DualBusyToneFrequency2;
            writer.WriteElement("DualBusyToneFrequency2", (dualFrequency2.ToString()));
            byte busyToneOnWidth = BusyToneOnWidth;
            writer.WriteElement("BusyToneOnWidth", (busyToneOnWidth.ToString()));
            byte busyToneOffWidth = BusyToneOffWidth;
            writer.WriteElement("BusyToneOffWidth", (busyToneOffWidth.ToString()));
            writer.WriteEndElement();

            // Silence Suppression
            bool silSup = (_telephonySettings->SilenceSuppression == 1);
            writer.WriteElement("SilenceSuppression", silSup.ToString().ToLower());

            // Analog Trunk VAD
            bool isTrunkVAD = (_telephonySettings->isTrunkVADEnabled == 1);
            writer.WriteElement("AnalogueTrunkVAD", isTrunkVAD.ToString().ToLower());

            // System DSS:ShowAccountCode
            bool showACCode = (_telephonySettings->ShowAccountCode == 1);
            writer.WriteElement("ShowAccountCode", showACCode.ToString().ToLower());

            // System DSS:AutoHold
            bool autoHold = (_telephonySettings->AutoHold == 1);
            writer.WriteElement("AutoHold", autoHold.ToString().ToLower());

            // System DSS:TransferOutgoing
            bool transferOutgoing = (_telephonySettings->TransferOutgoing == 1);
            writer.WriteElement("TransferOutgoing", transferOutgoing.ToString().ToLower());

            // External Music On Hold
            writer.WriteElement("ExternalMOH", "ExternalMusicOnHold", ExternalMOH.Native.ToString());

            // Disconnect Tone
            writer.WriteElement("DiscTone", "DisconnectTone", DiscTone.Native.ToString());

            // Twinning
            writer.WriteStartElement("Twinning");
            // The CLID flag is compared with an explicit byte 1, which behaves the same as the
            // other flag tests.
            bool sendCLID = (_telephonySettings->SendOriginalCLIDtoMobile == (byte)1);
            writer.WriteElement("SendOriginalCLIDtoMobile", sendCLID.ToString().ToLower());
            // CLIDtoMobileTwin is read as a null-terminated string starting at the field's
            // address, and it is written without any case change.
            string clidTwin = new string(&_telephonySettings->CLIDtoMobileTwin);
            writer.WriteElement("CLIDtoMobileTwin", clidTwin);
            writer.WriteEndElement();

            // intercept settings for SES
            writer.WriteStartElement("SES");
            // BranchPrefix is read the same way as the other fixed character fields and goes
            // inside the SES wrapper together with LocalNumberLength.
            string branchPrefix = new string(&_telephonySettings->BranchPrefix);
            writer.WriteElement("BranchPrefix", branchPrefix);

            writer.WriteElement("LocalNumberLength", this.LocalNumberLength);
            writer.WriteEndElement();

            writer.WriteStartElement("MOHSources");
            // Each AltMOHSource gets its own element with its name and file. An empty MOHSources
            // collection still produces an empty MOHSources wrapper.
            foreach (AltMOHSource src in this.MOHSources)
            {
                writer.WriteStartElement("AltMOHSource");
                writer.WriteElement("SourceName", src.SourceName);
                writer.WriteElement("SourceFile", src.SourceFile);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            uint pp = (uint)_telephonySettings->PriorityPromotionTime;
            // A value is written only if it is at least 10 and still greater than 9 after a cast
            // to int; otherwise the element is empty. For example, 30 writes "30" and 5 writes "".
            // 0xFFFFFFFF casts to int -1, which fails the second test, so it also writes "".
            writer.WriteElement("PriorityPromotionTime", (pp >= 10 && (int)pp > 9) ? ((int)pp).ToString() : string.Empty);

            bool re = _telephonySettings->RestrictInterconnect == 1;
            writer.WriteElement("RestrictInterconnect", re.ToString().ToLower());

            writer.WriteElement("DefaultDisplayType", DefaultDisplayType.Native.ToString());
            writer.WriteElement("EchoReturnLoss", EchoReturnLoss.Native.ToString());
            writer.WriteElement("NonLinearProcessor", NonLinearProcessor.Native.ToString());
            writer.WriteElement("ComfortNoiseAttenuation", ComfortNoiseAttenuation.Native.ToString());
            writer.WriteElement("ComfortNoiseCeiling", ComfortNoiseCeiling.Native.ToString());

            // The cast to sbyte keeps the low 8 bits as a signed value, so a raw 250 is written as
            // "-6".
            sbyte otherPartyTXLevel = (sbyte)_telephonySettings->ModemTxLevel;
            writer.WriteElement("ModemTxLevel", otherPartyTXLevel.ToString());

            uint noActivityTimeout = _telephonySettings->ModemNoActivityTimeout;
            writer.WriteElement("ModemNoActivityTimeout", noActivityTimeout.ToString());

            writer.WriteElement("ModemCDThreshold", ModemCDThreshold.Native.ToString());

            // These bridged-call flags use the three-argument overload with the same name passed
            // twice.
            bool showExternalBridgedCalls = (_telephonySettings->ViewExternalBridgedCalls == 1);
            writer.WriteElement("ViewExternalBridgedCalls", "ViewExternalBridgedCalls", showExternalBridgedCalls.ToString().ToLower());

            bool dropExternalImpromptuConf = (_telephonySettings->DropExternalImpromptuConf == 1);
            writer.WriteElement("DropExternalImpromptuConf", "DropExternalImpromptuConf", dropExternalImpromptuConf.ToString().ToLower());

            bool bCallLogDefaultCentralOn = (_telephonySettings->CallLogDefaultCentralOn == 1);
            writer.WriteElement("CallLogDefaultCentralOn", bCallLogDefaultCentralOn.ToString().ToLower());

            bool bCallLogMissedAnsAtCover = (_telephonySettings->CallLogMissedAnsAtCover == 1);
            writer.WriteElement("CallLogMissedAnsAtCover", bCallLogMissedAnsAtCover.ToString().ToLower());

            bool bCallLogLostGroupCalls = (_telephonySettings->CallLogLostGroupCalls == 1);
            writer.WriteElement("CallLogLostGroupCalls", bCallLogLostGroupCalls.ToString().ToLower());

            // The two options intervals are unsigned values written in decimal, and the ring
            // voltage flag after them follows the usual equal-to-1 rule.
            writer.WriteElement("AutoCodecPref", AutoCodecPref.Native.ToString());
            uint proOptTime = _telephonySettings->ProactiveOptionsInterval;
            writer.WriteElement("ProactiveOptionsInterval", proOptTime.ToString());
            uint reactOptTime = _telephonySettings->ReactiveOptionsInterval;
            writer.WriteElement("ReactiveOptionsInterval", reactOptTime.ToString());
            bool bRingVoltageOnAnaloguePorts = (_telephonySettings->RingVoltageOnAnaloguePorts == 1);
            writer.WriteElement("RingVoltageOnAnaloguePorts", bRingVoltageOnAnaloguePorts.ToString().ToLower());

            string strSystemvoice = string.Empty;
            // Builds a comma-separated list of the preference values in collection order, with no
            // leading comma. Preferences 1, 2 and 3 become "1,2,3", and an empty collection writes
            // an empty element. The automatic preferences below are built the same way.
            foreach (ManagedVoiceCompId vc in this.SystemVoiceCompressionPrefs)
            {
                if (string.IsNullOrEmpty(strSystemvoice))
                {
                    strSystemvoice = Convert.ToString(vc.Native);
                }
                else
                {
                    strSystemvoice = strSystemvoice + "," + Convert.ToString(vc.Native);
                }
            }
            writer.WriteElement("SystemVoiceCompressionPrefs", strSystemvoice);

            string strAutomaticvoice = string.Empty;
            foreach (ManagedVoiceCompId vc in this.AutomaticVoiceCompressionPrefs)
            {
                if (string.IsNullOrEmpty(strAutomaticvoice))
                {
                    strAutomaticvoice = Convert.ToString(vc.Native);
                }
                else
                {
                    strAutomaticvoice = strAutomaticvoice + "," + Convert.ToString(vc.Native);
                }
            }
            writer.WriteElement("AutomaticVoiceCompressionPrefs", strAutomaticvoice);

            // Both media security elements are always written as "0", whatever the struct holds.
            byte btSecuritySIP = Convert.ToByte(0);
            writer.WriteElement("MediaSecurityForSIP", btSecuritySIP.ToString());
            byte btSecurityH323 = Convert.ToByte(0);
            writer.WriteElement("MediaSecurityForH323", btSecurityH323.ToString());

            // PBXLocation and FallbackEmergencyARS are written as unsigned decimal values straight
            // from the struct.
            uint pbxLocation = _telephonySettings->PBXLocation;
            writer.WriteElement("PBXLocation", pbxLocation.ToString());
            uint fallbackEmergencyARS = _telephonySettings->FallbackEmergencyARS;
            writer.WriteElement("FallbackEmergencyARS", fallbackEmergencyARS.ToString());

            // More OUI settings
            writer.WriteElement("ConnectionPreservation", ConnectPreservation.Native.ToString());

            // RFC2833 Payload
            int rfc2833Payload = Convert.ToInt32(TelephonySettingsNative.GetRFC2833DefaultPayload(_telephonySettings));
            // The default payload is fetched through TelephonySettingsNative with the raw pointer
            // and is converted to int before it is written.
            writer.WriteElement("RFC2833_Default_Payload", rfc2833Payload.ToString());

            //Park Page Settings
            writer.WriteStartElement("ParkPageSettings");
            // ParknPageSettingsToXml writes its own children inside the ParkPageSettings wrapper
            // opened just above it.
            ParkPageSettings.ParknPageSettingsToXml(writer);
            writer.WriteEndElement();

            // Other extra settings
            bool includeLocationSpecInfo = (_telephonySettings->IncludeLocationSpecInfo == 1);
            writer.WriteElement("IncludeLocationSpecInfo", includeLocationSpecInfo.ToString().ToLower());

            // Directorory Number Overrides barring settings
            bool directoryOverridesBarring = (_telephonySettings->DirectoryOverridesBarring == 1);
            writer.WriteElement("DirectoryOverridesBarring", directoryOverridesBarring.ToString().ToLower());

            // Login Code Security Policy Params
            bool loginCodeSecurityEnabled = (_telephonySettings->LoginCodeSecuriyEnforced == 1);
            // The element name keeps the spelling of the struct field. The minimum length is a
            // byte and is written in decimal.
            writer.WriteElement("LoginCodeSecuriyEnforced", loginCodeSecurityEnabled.ToString().ToLower());
            byte minCodeLength = _telephonySettings->LoginCodeMinLength;
            writer.WriteElement("LoginCodeMinLength", minCodeLength.ToString().ToLower());
            bool loginCodeComplexityEnabled = (_telephonySettings->LoginCodeComplexityEnabled == 1);
            writer.WriteElement("LoginCodeComplexityEnabled", loginCodeComplexityEnabled.ToString().ToLower());

            //
            // Contact Center Desktop type 
            //
            writer.WriteElement("ContactCenter", ContactCenter.Native.ToString());

            writer.WriteElement("PhoneFailback", PhoneFailback.Native.ToString());

            // This helper result counts as true for any nonzero value, unlike the struct flags
            // that must equal 1.
            bool advertiseCalleeState = (TelephonySettingsNative.GetAdvertiseCalleeStateToCallers(_telephonySettings) == 0 ? false : true);
            writer.WriteElement("AdvertiseCalleeStateToCallers", advertiseCalleeState.ToString().ToLower());

            bool ignoreDTMFMismatch = (_telephonySettings->IgnoreDTMFMismatch == 1);
            writer.WriteElement("IgnoreDTMFMismatch", ignoreDTMFMismatch.ToString().ToLower());

            // AllowDirectMediaNAT is also true for any nonzero byte.
            bool bAllowDirectMediaNAT = _telephonySettings->AllowDirectMediaNAT == 0 ? false : true;
            writer.WriteElement("AllowDirectMediaNAT", bAllowDirectMediaNAT.ToString().ToLower());

            // -------------------------------------
            // new settings
            //
            bool busyToneDetection  = (_telephonySettings->IsBusyToneDetection != 0);
            // IsBusyToneDetection uses a nonzero test, so a raw value of 2 writes "true".
            writer.WriteElement("IsBusyToneDetection", busyToneDetection.ToString().ToLower());

            //
            // RTCP
            //
            bool clctrConfig = (_telephonySettings->RTCPCollectorConfiguration == 1);
            writer.WriteElement("RTCPCollectorConfiguration", clctrConfig.ToString().ToLower());
            IPAddress rtcpServerAddress = RTCPServerAddress;
            // RTCPServerAddress must be non-null here, because ToString is called on it directly.
            // Lowercasing affects only the hex letters of an IPv6 address.
            writer.WriteElement("RTCPServerAddress", rtcpServerAddress.ToString().ToLower());
            uint udpPtNum = _telephonySettings->UDPPortNumber;
            writer.WriteElement("UDPPortNumber", udpPtNum.ToString().ToLower());
            uint rptInterval = _telephonySettings->RTCPReportingInterval;
            writer.WriteElement("RTCPReportingInterval", rptInterval.ToString().ToLower());

            //----------------------------
            //   New site settiing field PS4 for Internal Ring Tone support
            
            bool internalRingOnTransfer = TelephonySettingsNative.GetInternalRingOnTransfer(_telephonySettings) == 0 ? false : true;
            // The internal ring flag comes from a native helper and treats any nonzero value as
            // true.
            writer.WriteElement("InternalRingonTransfer",internalRingOnTransfer.ToString().ToLower());

            string defaultExtPassword = new string(&_telephonySettings->DefaultExtPassword);
            // The password is read as a null-terminated string and written as is, with no case
            // change.
            writer.WriteElement("DefaultExtPassword", defaultExtPassword);


            // Each of the three lists is flattened to one string by WriteSingleBarStringList, with
            // "~" passed as the second argument.
            writer.WriteElement("SIPUABlackList", WriteSingleBarStringList(SIPUABlackList, "~"));
            writer.WriteElement("SIPUAWhiteList", WriteSingleBarStringList(SIPUAWhiteList, "~"));
            writer.WriteElement("IPWhiteList", WriteSingleBarStringList(IPWhiteList, "~"));
            // Restores the object that was current before the call, so later writes made by the
            // caller resolve against their own object again.
            writer.SetObject(prevObj);
        }
    }
}
