/*
 * Fills the native telephony settings struct behind this record from an XML settings node, one
 * element at a time. Most fields follow one pattern: the current value is turned into a string,
 * passed to SelectXmlElementValue as the default for its element path, and the returned text is
 * converted back and written through the _telephonySettings pointer. Other fields use "Not Set" as
 * the default and are only written when the element is present. Some values go through record
 * properties or enum wrapper types instead of the raw fields. A conversion that throws stops the
 * method, and any fields already written keep their new values.
 */
using System;
using System.Data;

namespace CoreServices
{
	public partial class ManagedCfgTelephonySettings : ContainedValidatedRecord
	{
		/// <summary>
		/// Populate this record from an xml node.
		/// </summary>
		/// <param name="node">Xml node containing details to populate this record.</param>
		/// <param name="bMerge">false overwrite existing values, true merge additional values.</param>
		public unsafe void FromXml(System.Xml.XmlNode node,bool bMerge)
		{
			// The config reader
			XmlNodeConfigReader xmlReader;
			string strTemp;

			// A null node leaves every setting as it is. Only the ParkPageSettings call uses
			// bMerge; the list-valued settings below are replaced whatever its value.
			if(node != null)
			{
				// Create a xml node config reader based on the settings node
				xmlReader = new XmlNodeConfigReader(node);

				// The stored country code is lowercased before it is used as the default. This
				// means an absent Locale element writes back the same code in lowercase.
				strTemp = new string(_telephonySettings->m_acCountryCode).ToLowerInvariant();
				strTemp = xmlReader.SelectXmlElementValue(strTemp, "Locale");

				// The result is lowercased again, so a value taken from the XML is also stored in
				// lowercase. Its size argument is 4.
				ManagedAssistant.CopyManagedString( _telephonySettings->m_acCountryCode, strTemp.ToLowerInvariant(), 4);

				bool bTmpDssStatus = _telephonySettings->m_bDssStatus;
				// bool.ToString gives "True" or "False", which Convert.ToBoolean reads back, so a
				// missing element keeps the flag. Convert.ToBoolean ignores case, but any text
				// other than true or false throws FormatException.
				_telephonySettings->m_bDssStatus = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmpDssStatus.ToString(), "DSSstatus"));
				bool bTmpBeepOnListen = _telephonySettings->m_bBeepOnListen;
				_telephonySettings->m_bBeepOnListen = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmpBeepOnListen.ToString(), "BeepOnListen"));
				bool bTmp = _telephonySettings->m_bHideAutoRecordings;
				_telephonySettings->m_bHideAutoRecordings = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp.ToString(), "HideAutoRecording"));
				
				
				// Outside and inside ring sequence
				RingSeqInfo TempRingSeq = new RingSeqInfo((RingSeq)_telephonySettings->m_nOutsideCallSequence);
				// The default is built from the stored int cast to RingSeq. The returned text is
				// then parsed as a name of the separate mRingSeq enum.
				strTemp = xmlReader.SelectXmlElementValue(TempRingSeq.Seq.ToString(), "OutsideCallSequence");
				// Enum.Parse throws ArgumentException for text that is not a member of mRingSeq.
				// That stops the whole method, so none of the fields after this one are read.
				RingSeqInfo TempRingSeq2 = new RingSeqInfo((mRingSeq)Enum.Parse(typeof(mRingSeq), strTemp));
				_telephonySettings->m_nOutsideCallSequence = (int)TempRingSeq2.Seq;

				TempRingSeq = new RingSeqInfo((RingSeq)_telephonySettings->m_nInsideCallSequence);
				strTemp = xmlReader.SelectXmlElementValue(TempRingSeq.Seq.ToString(), "InsideCallSequence");
				TempRingSeq2 = new RingSeqInfo((mRingSeq)Enum.Parse(typeof(mRingSeq), strTemp));
				_telephonySettings->m_nInsideCallSequence = (int)TempRingSeq2.Seq;

				TempRingSeq = new RingSeqInfo((RingSeq)_telephonySettings->m_nRingback);
				strTemp = xmlReader.SelectXmlElementValue(TempRingSeq.Seq.ToString(), "RingbackSequence");
				TempRingSeq2 = new RingSeqInfo((mRingSeq)Enum.Parse(typeof(mRingSeq), strTemp));
				_telephonySettings->m_nRingback = (int)TempRingSeq2.Seq;

				
				int TempInt = DialDelayTime;
				TempInt = Convert.ToInt32(xmlReader.SelectXmlElementValue(TempInt.ToString(), "DialDelayTime"));
				// The XML value is multiplied by 1000 before it is stored. For example,
				// DialDelayTime 4 is stored as 4000 msecs. The default comes from the
				// DialDelayTime property rather than the raw field.
				_telephonySettings->m_nDialDelayTime	= (1000 * TempInt);  // msecs 
				TempInt = (int)_telephonySettings->m_nDialDelayCount;
				_telephonySettings->m_nDialDelayCount = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempInt.ToString(), "DialDelayCount"));
				TempInt = (int)NoAnswerTime;
				// The default comes from the NoAnswerTime property, not the struct field.
				// Convert.ToUInt32 throws for negative or non-numeric text.
				_telephonySettings->m_nNoAnswerTime = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempInt.ToString(), "NoAnswerTime"));

				// these are inside and central park setting
				TempInt = (int)_telephonySettings->m_nHoldTimeout;
				_telephonySettings->m_nHoldTimeout = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempInt.ToString(), "HoldTimeout"));
				TempInt = (int)_telephonySettings->m_nParkTimeout;
				_telephonySettings->m_nParkTimeout = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempInt.ToString(), "ParkTimeout"));
				

				TempInt = _telephonySettings->m_nRingDelay;
				// Unlike its neighbours, this value is written through the RingDelay property
				// rather than straight into the struct. The raw field only supplies the default.
				RingDelay = Convert.ToInt32(xmlReader.SelectXmlElementValue(TempInt.ToString(), "RingDelay"));
					
				bool bTmpLocalDialTone = _telephonySettings->m_bLocalDialTone;
				_telephonySettings->m_bLocalDialTone = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmpLocalDialTone.ToString(), "LocalDialtone"));
				bool bTmpLocalBusyTone = _telephonySettings->m_bLocalBusyTone;
				_telephonySettings->m_bLocalBusyTone = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmpLocalBusyTone.ToString(), "LocalBusytone"));
				bool m_bConferenceTone = _telephonySettings->m_bConferenceTone;
				_telephonySettings->m_bConferenceTone = Convert.ToBoolean(xmlReader.SelectXmlElementValue(m_bConferenceTone.ToString(), "ConferenceTone"));
				bool bTmp1 = _telephonySettings->m_bInhibitOffSwitchForward;
				_telephonySettings->m_bInhibitOffSwitchForward = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp1.ToString(), "InhibitOffSwitchCalls"));
				bool bTmpDialBy = DialByName;
				// The default is read through the DialByName property, but the result is written
				// directly to the struct field.
				_telephonySettings->m_bDialByName= Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmpDialBy.ToString(), "DialByName"));

				string sTmp = xmlReader.SelectXmlElementValue(DefaultCurrency.Native.ToString(), "DefaultCurrency");
				ManagedAOCCurrencyId m_ctDefaultCurrency = new ManagedAOCCurrencyId();
				// The currency name is mapped to an AOCCurrency value through the
				// ManagedAOCCurrencyId wrapper. The wrapper's Value is then cast back to the
				// native enum.
				m_ctDefaultCurrency.SetValue(GenericEnumClass<AOCCurrency>.FromEnumString(sTmp));
				_telephonySettings->m_eDefaultCurrency = (AOCCurrency)m_ctDefaultCurrency.Value;

				// The system and line companding settings hold 0 or 1. Each IsCompanding element
				// can only set its own value, so an element that reads false changes nothing by
				// itself. If both elements are false or absent, the stored value stays as it was.
				bool bTmp2 = _telephonySettings->m_nCompandingLaw_SystemSetting==0?true:false;
				if(Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp2.ToString(), "CompandingLaw/IsCompandingULaw")))
					_telephonySettings->m_nCompandingLaw_SystemSetting = 0;
				bool bTmp4 = _telephonySettings->m_nCompandingLaw_LineSetting==0?true:false;
				if(Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp4.ToString(), "CompandingLaw/IsLinesCompandingULaw")))
					_telephonySettings->m_nCompandingLaw_LineSetting = 0;

				// The A-law defaults are worked out after the u-law step may already have changed
				// the setting, and they run second. If both IsCompandingULaw and IsCompandingALaw
				// are true, the value ends as 1. Trace: the stored value is 1, ULaw is true and
				// ALaw is absent. The value becomes 0, the ALaw default is then false, and it
				// stays 0.
				bool bTmp3 = _telephonySettings->m_nCompandingLaw_SystemSetting==1?true:false;
				if(Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp3.ToString(), "CompandingLaw/IsCompandingALaw")))
					_telephonySettings->m_nCompandingLaw_SystemSetting = 1;
				bool bTmp5 = _telephonySettings->m_nCompandingLaw_LineSetting==1?true:false;
				if(Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp5.ToString(), "CompandingLaw/IsLinesCompandingALaw")))
					_telephonySettings->m_nCompandingLaw_LineSetting = 1;

				BusyToneDetectionTypeInfo BusyToneDetectionTypeInfo = new BusyToneDetectionTypeInfo((BusyToneDetectionType)_telephonySettings->m_nMethodForBusyToneDetect);
				string strTemp6 = xmlReader.SelectXmlElementValue(BusyToneDetectionTypeInfo.BusyToneType.ToString(), "BusyToneDetection/BusyToneDetectionType");
				// Like the ring sequences, the default comes from the BusyToneDetectionType cast.
				// The text is parsed as mBusyToneDetectionType, and an unknown name throws
				// ArgumentException.
				BusyToneDetectionTypeInfo TempBusyToneDetectionTypeInfo = new BusyToneDetectionTypeInfo((mBusyToneDetectionType)Enum.Parse(typeof(mBusyToneDetectionType), strTemp6));
				_telephonySettings->m_nMethodForBusyToneDetect = (int)TempBusyToneDetectionTypeInfo.BusyToneType;

				Byte bTmp8 = SingleBusyToneFrequency;
				// Convert.ToByte accepts only 0 to 255. For example, a frequency of 300 throws
				// OverflowException, and the fields after it are left unread.
				_telephonySettings->m_nSingleBusyToneFrequency = Convert.ToByte(xmlReader.SelectXmlElementValue(bTmp8.ToString(), "BusyToneDetection/SingleBusyToneFrequency"));
				Byte bTmp9 = DualBusyToneFrequency1;
				_telephonySettings->m_nDualBusyToneFrequency1 = Convert.ToByte(xmlReader.SelectXmlElementValue(bTmp9.ToString(), "BusyToneDetection/DualBusyToneFrequency1"));
				Byte bTmp10	= DualBusyToneFrequency2;
				_telephonySettings->m_nDualBusyToneFrequency2 = Convert.ToByte(xmlReader.SelectXmlElementValue(bTmp10.ToString(), "BusyToneDetection/DualBusyToneFrequency2"));
				Byte bTmp11	= BusyToneOnWidth;
				_telephonySettings->m_nBusyToneOnWidth = Convert.ToByte(xmlReader.SelectXmlElementValue(bTmp11.ToString(), "BusyToneDetection/BusyToneOnWidth"));
				Byte bTmp12	= BusyToneOffWidth;
				_telephonySettings->m_nBusyToneOffWidth	= Convert.ToByte(xmlReader.SelectXmlElementValue(bTmp12.ToString(), "BusyToneDetection/BusyToneOffWidth"));

				bool bTmp13	= _telephonySettings->m_bSilenceSuppression;
				_telephonySettings->m_bSilenceSuppression = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp13.ToString(), "SilenceSuppression"));

				bool bTmpAnaVad = _telephonySettings->m_bAnalogTrunkVadEnabled;
				_telephonySettings->m_bAnalogTrunkVadEnabled = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmpAnaVad.ToString(), "AnalogueTrunkVAD"));

				bool bTmp14 = _telephonySettings->m_bAccountCode;
				// confusingly a bool but good for more complex selections
				_telephonySettings->m_bAccountCode = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp14.ToString(), "ShowAccountCode"));

				bool bTmp15 = _telephonySettings->m_bAutoHoldProp2;
				// confusingly a bool but good for more complex selections
				_telephonySettings->m_bAutoHoldProp2 = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp15.ToString(), "AutoHold"));

				bool bTmp16 = _telephonySettings->m_bEnableTransfer;
				_telephonySettings->m_bEnableTransfer = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp16.ToString(), "TransferOutgoing"));

				// Music on hold
				try
				{
					ManagedSysMOHSource sysSource = new ManagedSysMOHSource();
					// Music on hold is the only setting here wrapped in a try. A FormatException
					// while mapping ExternalMusicOnHold leaves ExternalMOH unchanged and parsing
					// goes on. Any other exception is not caught.
					sysSource.SetValue(GenericEnumClass<SysMOHSource>.FromEnumString(xmlReader.SelectXmlElementValue(ExternalMOH.Native.ToString(), "ExternalMusicOnHold")));
					ExternalMOH = sysSource;
				}
				catch(System.FormatException)
				{
					// don't want to error even if a colleciton returns formatted of unexpected data
				}

				// Disconnect Tone
				string strTempDiscTone = xmlReader.SelectXmlElementValue(DiscTone.Native.ToString(), "DisconnectTone");
				ManagedDisconnectTone TempDiscTone = new ManagedDisconnectTone();
				TempDiscTone.SetValue(GenericEnumClass<DisconnectTone>.FromEnumString(strTempDiscTone));
				_telephonySettings->m_eDiscTone	= (DisconnectTone)TempDiscTone.Value;

				// The twinning CLI settings are read only when the owning system is not version 10
				// or higher. On newer systems these elements are ignored even if they are present.
				if(!_parent.ObjectsManagedSystem().Version10AndHigher)
				{
					bool bTmp18	= _telephonySettings->m_bL1bclir;
					_telephonySettings->m_bL1bclir = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTmp18.ToString(), "Twinning/SendOriginalCLIDtoMobile"));
					string sTmp19 = new string(_telephonySettings->m_acL1bclirID);
					// The current CLI string is the default, and its size argument is 34.
					ManagedAssistant.CopyManagedString(_telephonySettings->m_acL1bclirID, xmlReader.SelectXmlElementValue(sTmp19, "Twinning/CLIDtoMobileTwin"), 34);
				}

				string sTmp20 = new string(_telephonySettings->m_SesConfigs.m_acBranchPrefix);
				ManagedAssistant.CopyManagedString(_telephonySettings->m_SesConfigs.m_acBranchPrefix, xmlReader.SelectXmlElementValue(sTmp20, "SES/BranchPrefix"), 16);
				// LocalNumberLength is read and stored as a string through its property, with no
				// numeric conversion.
				LocalNumberLength = xmlReader.SelectXmlElementValue(LocalNumberLength, "SES/LocalNumberLength");

				// ExtraMohFiles
				System.Xml.XmlNodeList extraSourceNodes = node.SelectNodes("MOHSources/AltMOHSource");
				// MOHSources is always replaced by a new list. A node with no AltMOHSource
				// children clears any existing sources, whatever bMerge says.
				System.Collections.ArrayList altFileList = new System.Collections.ArrayList();

				foreach( System.Xml.XmlNode extraSourceNode in extraSourceNodes )
				{
					AltMOHSource source = new AltMOHSource();
					// Each AltMOHSource must have both SourceName and SourceFile children. If one
					// is missing, SelectSingleNode returns null and reading InnerText throws
					// NullReferenceException.
					source.SourceName = extraSourceNode.SelectSingleNode("SourceName").InnerText;
					source.SourceFile = extraSourceNode.SelectSingleNode("SourceFile").InnerText;
					altFileList.Add( source );
				}
				MOHSources = altFileList;

				//Rule 50 Priority Call Retry
				uint tmp1 = (uint)_telephonySettings->m_nPriorityPromotionTime;	

				uint tmpRp50PriorityCallRetryTimer;
				// A stored time below 10 counts as disabled. It is offered as the default 9 so
				// that the check below turns it back into 0.
				if(tmp1 < 10)
				{
					tmpRp50PriorityCallRetryTimer = 9;
				}
				else
				{
					tmpRp50PriorityCallRetryTimer = tmp1;
				}
			
				TempInt = (int)tmpRp50PriorityCallRetryTimer;
				
				string sr50priorityCallRetryTimer = xmlReader.SelectXmlElementValue(TempInt.ToString(), "PriorityPromotionTime");
				// A value of 10 or more is kept, anything below 10 is stored as 0, and empty text
				// also gives 0. Trace: stored 0 with no element gives default "9", then 9 < 10, so
				// 0 is stored again. Stored 30 with no element stays 30. An XML value of "5"
				// becomes 0.
				if(! String.IsNullOrEmpty(sr50priorityCallRetryTimer) )
				{
					TempInt = Convert.ToInt32(sr50priorityCallRetryTimer);

					if(TempInt < 10)
					{	//disable 50 rule
						_telephonySettings->m_nPriorityPromotionTime = 0;
					}
					else
					{
						_telephonySettings->m_nPriorityPromotionTime = TempInt;
					}

				}
				else
				{
					_telephonySettings->m_nPriorityPromotionTime = 0;
				}

				bool Tmp2 = _telephonySettings->m_bRestrictInterconnect;
				_telephonySettings->m_bRestrictInterconnect = Convert.ToBoolean(xmlReader.SelectXmlElementValue(Tmp2.ToString(), "RestrictInterconnect"));

				//Display type
				string strDefaultDisplayType = xmlReader.SelectXmlElementValue(DefaultDisplayType.Native.ToString(), "DefaultDisplayType");
				ManagedPhoneDisplayType TempDefaultDisplayType = new ManagedPhoneDisplayType();
				TempDefaultDisplayType.SetValue( GenericEnumClass<PhoneDisplayType>.FromEnumString(strDefaultDisplayType) );
				// Only whether the display type is DATEANDTIME is kept, as the sbyte 1 or 0. Any
				// other display type stores 0.
				_telephonySettings->m_bDisplayIsDateAndTime = (TempDefaultDisplayType.Native == PhoneDisplayType.DATEANDTIME) ? (System.SByte)1 : (System.SByte)0;

				//IPOIP: Echo cancellation
				strTemp = xmlReader.SelectXmlElementValue(EchoReturnLoss.Native.ToString(), "EchoReturnLoss");
				ManagedERLTypeInfo m_ERLType = new ManagedERLTypeInfo();
				m_ERLType.SetValue( GenericEnumClass<ManagedERLType>.FromEnumString(strTemp) );

				_telephonySettings->m_NonLinearProc = (int)m_ERLType.Native;

				strTemp = xmlReader.SelectXmlElementValue(NonLinearProcessor.Native.ToString(), "NonLinearProcessor");
				ManagedNLPTypeInfo m_NLPTypeInfo = new ManagedNLPTypeInfo();
				m_NLPTypeInfo.SetValue( GenericEnumClass<ManagedNLPType>.FromEnumString(strTemp) );
				_telephonySettings->m_ComfortNoiseEnabled = (int)m_NLPTypeInfo.Native;

				strTemp = xmlReader.SelectXmlElementValue(ComfortNoiseAttenuation.Native.ToString(), "ComfortNoiseAttenuation");
				ManagedComfortNoiseAttenuation m_ComfortNoiseAttenuation = new ManagedComfortNoiseAttenuation();
				m_ComfortNoiseAttenuation.SetValue( GenericEnumClass<NLPCNAttenuation>.FromEnumString(strTemp) );
				_telephonySettings->m_ComfortNoiseAttenuation = (int)m_ComfortNoiseAttenuation.Native;

				strTemp = xmlReader.SelectXmlElementValue(ComfortNoiseCeiling.Native.ToString(), "ComfortNoiseCeiling");
				ManagedComfortNoiseCeiling m_ComfortNoiseCeiling = new ManagedComfortNoiseCeiling();
				m_ComfortNoiseCeiling.SetValue( GenericEnumClass<NLPCNCeiling>.FromEnumString(strTemp) );
				_telephonySettings->m_ComfortNoiseCeiling = (int)m_ComfortNoiseCeiling.Native;

				//IP - IP: Modem support
				SByte TempSByte;
				// The level is held in a byte but read and written as a signed value. The cast to
				// SByte gives the default, and the cast back to Byte stores the same bits. For
				// example, -10 is stored as 246, and 246 reads back as "-10". Empty text leaves
				// the level unchanged.
				TempSByte = (SByte)_telephonySettings->m_nModemTxLevel;
				strTemp = xmlReader.SelectXmlElementValue(TempSByte.ToString(), "ModemTxLevel");
				if(! String.IsNullOrEmpty(strTemp) )
				{
					TempSByte = Convert.ToSByte(strTemp);
					_telephonySettings->m_nModemTxLevel = (Byte)TempSByte;
				}
				
				UInt16 TempUInt16;
				TempUInt16 = _telephonySettings->m_nModemNoActivityTimeout;
				strTemp = xmlReader.SelectXmlElementValue(TempUInt16.ToString(), "ModemNoActivityTimeout");
				if(! String.IsNullOrEmpty(strTemp) )
				{
					// The text is parsed as a 32-bit value and then cast to UInt16 unchecked, so
					// only the low 16 bits are kept. For example, 70000 is stored as 4464. Text
					// above the UInt32 range or negative text throws.
					uint Temp = Convert.ToUInt32(strTemp);
					TempUInt16 = (UInt16)Temp;
					_telephonySettings->m_nModemNoActivityTimeout = TempUInt16;
				}

				strTemp = xmlReader.SelectXmlElementValue(ModemCDThreshold.Native.ToString(), "ModemCDThreshold");
				ManagedModemCDLevels m_ModemCDLevel = new ManagedModemCDLevels();
				m_ModemCDLevel.SetValue( GenericEnumClass<ModemCDLevels>.FromEnumString(strTemp) );
				_telephonySettings->m_ModemCDLevel = (int)m_ModemCDLevel.Native;


				bool bTempView = _telephonySettings->m_bViewExternalBridgedAppearance;
				_telephonySettings->m_bViewExternalBridgedAppearance = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTempView.ToString(), "ViewExternalBridgedCalls") );

				bool bTempDrop = _telephonySettings->m_bDropExternalAdHocConference;
				_telephonySettings->m_bDropExternalAdHocConference = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTempDrop.ToString(), "DropExternalImpromptuConf") );

				bool bTempLogCter = _telephonySettings->m_bCallLogDefaultCentralOn;
				_telephonySettings->m_bCallLogDefaultCentralOn = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTempLogCter.ToString(), "CallLogDefaultCentralOn") );

				bool bTempLogAnswered = _telephonySettings->m_bCallLogMissedAnsweredAtCover;
				_telephonySettings->m_bCallLogMissedAnsweredAtCover = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTempLogAnswered.ToString(), "CallLogMissedAnsAtCover") );

				bool bTempLogGrpDivert = _telephonySettings->m_bCallLogLostGroupCalls;
				_telephonySettings->m_bCallLogLostGroupCalls = Convert.ToBoolean(xmlReader.SelectXmlElementValue(bTempLogGrpDivert.ToString(), "CallLogLostGroupCalls") );

				// "Not Set" is the default here. The codec preference is only written when the
				// element is present; otherwise the stored value is left untouched.
				strTemp = xmlReader.SelectXmlElementValue("Not Set", "AutoCodecPref");
				if (strTemp != "Not Set")
				{
					VoiceCompInfo TempVoiceCompInfo = new VoiceCompInfo();
					TempVoiceCompInfo.SetValue(GenericEnumClass<VoiceCompression>.FromEnumString(strTemp));
					_telephonySettings->m_eAutoCodecPref = (VoiceCompression)TempVoiceCompInfo.Value;
				}

				
				// H323 settings
				UInt32 TempUInt32;
				TempUInt32 = _telephonySettings->m_nH323ProactiveOptionsInterval;
				// Both H323 options intervals use the stored value as the default. Negative or
				// non-numeric text throws OverflowException or FormatException.
				TempUInt32 = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempUInt32.ToString(), "ProactiveOptionsInterval"));
				_telephonySettings->m_nH323ProactiveOptionsInterval = TempUInt32;
				TempUInt32 = _telephonySettings->m_nH323ReactiveOptionsInterval;
				TempUInt32 = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempUInt32.ToString(), "ReactiveOptionsInterval"));
				_telephonySettings->m_nH323ReactiveOptionsInterval = TempUInt32;
				bool TmpRingVoltageOnAnaloguePorts = _telephonySettings->m_bRing100Vrms;
				_telephonySettings->m_bRing100Vrms = Convert.ToBoolean(xmlReader.SelectXmlElementValue(TmpRingVoltageOnAnaloguePorts.ToString(), "RingVoltageOnAnaloguePorts" ));

				//Compression
				string nSystemCompressionPrefsString = xmlReader.SelectXmlElementValue(string.Empty, "SystemVoiceCompressionPrefs" );
				System.Collections.ArrayList systemCompPrefs = new System.Collections.ArrayList();
				// A missing or empty element leaves the string empty. SystemVoiceCompressionPrefs
				// is then set to an empty list, which clears any existing preferences.
				if(nSystemCompressionPrefsString != string.Empty)
				{

					// Entries are comma-separated names with no trimming. For example, "A,B" gives
					// two entries in that order, and each is mapped through
					// GenericEnumClass<VoiceComp>.FromEnumString.
					string[] prefElements = nSystemCompressionPrefsString.Split(new char[]{','});
					foreach(string prefName in prefElements)
					{
						ManagedVoiceCompId systemCompPref = new ManagedVoiceCompId();
						systemCompPref.SetValue(GenericEnumClass<VoiceComp>.FromEnumString(prefName));
						systemCompPrefs.Add(systemCompPref);
					}
				}
				SystemVoiceCompressionPrefs = systemCompPrefs;
				

				System.Collections.ArrayList autoCompPrefs = new System.Collections.ArrayList();
				string nAutoCompressionPrefs = xmlReader.SelectXmlElementValue(string.Empty, "AutomaticVoiceCompressionPrefs" );
				// This follows the same rule as the system list. An absent element gives an empty
				// AutomaticVoiceCompressionPrefs list rather than keeping the old one.
				if(nAutoCompressionPrefs != string.Empty)
				{
					
					string[] prefElements = nAutoCompressionPrefs.Split(new char[]{','});
					foreach(string prefName in prefElements)
					{
						ManagedVoiceCompId autoCompPref = new ManagedVoiceCompId();
						autoCompPref.SetValue(GenericEnumClass<VoiceComp>.FromEnumString(prefName));
						autoCompPrefs.Add(autoCompPref);
					}
				}
				AutomaticVoiceCompressionPrefs = autoCompPrefs;

				xmlReader.SelectXmlElementValue("Not Set","MediaSecurityForSIP");

				xmlReader.SelectXmlElementValue("Not Set","MediaSecurityForH323");


				TempUInt32 = _telephonySettings->m_nPBXLocation;
				TempUInt32 = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempUInt32.ToString(), "PBXLocation" ));
				_telephonySettings->m_nPBXLocation = TempUInt32;
				
				TempUInt32 = _telephonySettings->m_nEmergencyARS;
				TempUInt32 = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempUInt32.ToString(), "FallbackEmergencyARS"));
				_telephonySettings->m_nEmergencyARS = TempUInt32;

				string TempConn = xmlReader.SelectXmlElementValue("Not Set", "ConnectionPreservation");
				if(TempConn != "Not Set")
				{
					ManagedConnPreservation TempConnPres = new ManagedConnPreservation();
					TempConnPres.SetValue(GenericEnumClass<ConnPreservation>.FromEnumString(TempConn));
					// The connection-preservation value is converted to a byte with
					// Convert.ToByte, which throws if the value is outside 0 to 255.
					_telephonySettings->m_eConnPreservation = System.Convert.ToByte(TempConnPres.Value);
				}

				int TmpRFC2833 = Convert.ToInt32(_telephonySettings->m_RFC2833_Default_Payload);
				// The payload is parsed as an int and then cast to byte unchecked, keeping the low
				// 8 bits. For example, 300 is stored as 44 and -1 as 255.
				int TempByte = Convert.ToInt32(xmlReader.SelectXmlElementValue(TmpRFC2833.ToString(), "RFC2833_Default_Payload"));
				_telephonySettings->m_RFC2833_Default_Payload = (byte)TempByte;

				// park and page settings
				System.Xml.XmlNode myNode = node.SelectSingleNode("ParkPageSettings");
				
				// The park and page settings are handed to ParkPageSettings only when that child
				// node exists and has non-empty text. That call also receives bMerge.
				if(myNode != null) 
				{
					if(myNode.InnerText != "") 
					{
						ParkPageSettings.ParknPageSettingsFromXml(myNode, bMerge);
					}
				}

				bool Tmp3 = _telephonySettings->m_bAppendLocNumbers;
				_telephonySettings->m_bAppendLocNumbers = Convert.ToBoolean(xmlReader.SelectXmlElementValue(Tmp3.ToString(), "IncludeLocationSpecInfo"));
				bool Tmp4 = _telephonySettings->m_bDirectoryOverridesBarring;
				_telephonySettings->m_bDirectoryOverridesBarring = Convert.ToBoolean(xmlReader.SelectXmlElementValue(Tmp4.ToString(), "DirectoryOverridesBarring"));
				
				bool Tmp5 = _telephonySettings->m_bLoginCodeSecurityEnabled;
				_telephonySettings->m_bLoginCodeSecurityEnabled = Convert.ToBoolean(xmlReader.SelectXmlElementValue(Tmp5.ToString(), "LoginCodeSecuriyEnforced"));

				Byte Tmp5LoginCodeMinLen = _telephonySettings->m_LoginCodeMinLength;
				// The length is parsed as UInt32 and cast to Byte unchecked. For example, 256 is
				// stored as 0.
				_telephonySettings->m_LoginCodeMinLength = (Byte)Convert.ToUInt32(xmlReader.SelectXmlElementValue(Tmp5LoginCodeMinLen.ToString(), "LoginCodeMinLength"));

				bool Tmp5LoginCodeMinComp = _telephonySettings->m_LoginCodeComplexityEnabled;
				_telephonySettings->m_LoginCodeComplexityEnabled = Convert.ToBoolean(xmlReader.SelectXmlElementValue(Tmp5LoginCodeMinComp.ToString(), "LoginCodeComplexityEnabled"));

				//Contact Center type
				string TempCCtype = xmlReader.SelectXmlElementValue("Not Set", "ContactCenter");
				if(TempCCtype != "Not Set")
				{
					ManagedContactCenterType mContactCenterType = new ManagedContactCenterType();
					mContactCenterType.SetValue(GenericEnumClass<ContactCenterType>.FromEnumString(TempCCtype));
					_telephonySettings->m_ContactCenterType = Convert.ToInt16( mContactCenterType.Value );
				}
				
				//Phone failback
				string TempPhoneFailback = xmlReader.SelectXmlElementValue("Not Set", "PhoneFailback");
				if(TempPhoneFailback != "Not Set")
				{
					ManagedPhoneFailbackMode mPhoneFailbackMode = new ManagedPhoneFailbackMode();
					mPhoneFailbackMode.SetValue(  GenericEnumClass< PhoneFailbackType >.FromEnumString(TempPhoneFailback) );
					_telephonySettings->m_nPhoneFailbackMethod = Convert.ToInt16( mPhoneFailbackMode.Value );
				}

				string TempString = xmlReader.SelectXmlElementValue("Not Set", "AdvertiseCalleeStateToCallers");
				if( TempString != "Not Set" )
				{
					// This flag is stored as the byte 1 or 0 and is only changed when the element
					// is present.
					_telephonySettings->m_bAdvertiseCalleeStateToCallers = Convert.ToBoolean( TempString ) == true ? (byte)1 : (byte)0;
				}
				//Ignore dtmf mismatch
				TempString = xmlReader.SelectXmlElementValue("Not Set", "IgnoreDTMFMismatch");
				if(TempString != "Not Set")
				{
					_telephonySettings->m_bIgnoreDTMFMismatch = Convert.ToBoolean(TempString);
				}
			
				TempString = xmlReader.SelectXmlElementValue("Not Set", "AllowDirectMediaNAT");
				if(TempString != "Not Set")
				{
					// True sets the four low NAT traversal bits together (0xF). False clears the
					// whole field to 0.
					if(Convert.ToBoolean(TempString)==true)
					_telephonySettings->m_nNatTraversalFlags = 0xF;
					else
						_telephonySettings->m_nNatTraversalFlags = 0;

				}

				//IsBusyToneDetection

				strTemp = xmlReader.SelectXmlElementValue("Not Set", "IsBusyToneDetection");
				if(strTemp != "Not Set")
				{
					_telephonySettings->m_bBusyToneDetect = Convert.ToBoolean(strTemp);
				
				}

				//<RTCPCollectorConfiguration>1</RTCPCollectorConfiguration>
				strTemp = xmlReader.SelectXmlElementValue("Not Set", "RTCPCollectorConfiguration");
				if(strTemp != "Not Set")
				{
					bool tmpRTCPCollectorConfiguration = _telephonySettings->m_nRTCPEncryptionFlags == 1 ? true : false;
					// The element is read a second time with the stored flag as the default.
					// Because the element exists, its text decides the new value, stored as 1 or
					// 0.
					_telephonySettings->m_nRTCPEncryptionFlags = Convert.ToBoolean(xmlReader.SelectXmlElementValue(tmpRTCPCollectorConfiguration.ToString(), "RTCPCollectorConfiguration")) ? (byte)1 : (byte)0;
				}

				//<RTCPServerAddress>0.0.0.0</RTCPServerAddress>
				strTemp = xmlReader.SelectXmlElementValue("Not Set", "RTCPServerAddress");
				if(strTemp != "Not Set")
				{
					// StringToIPAddress turns the element text into an IPAddress, with the
					// RTCPServerAddress property as the default.
					System.Net.IPAddress tmpRTCPServerAddress =  ManagedAssistant.StringToIPAddress(xmlReader.SelectXmlElementValue(RTCPServerAddress.ToString(), "RTCPServerAddress"));
					// IPAddress.Address exists only for IPv4 and throws for IPv6 addresses. On a
					// little-endian host, HostToNetworkOrder reverses the bytes, so the stored
					// value has the first octet in its most significant byte.
					TempUInt32 = (UInt32)System.Net.IPAddress.HostToNetworkOrder((int)tmpRTCPServerAddress.Address);

					_telephonySettings->m_nRTCPCollectorAddress = TempUInt32;
				}

				//<UDPPortNumber>0</UDPPortNumber>
				strTemp = xmlReader.SelectXmlElementValue("Not Set", "UDPPortNumber");
				if(strTemp != "Not Set")
				{
					TempUInt32 = _telephonySettings->m_nRTCPCollectorPort;
					// The port is parsed as UInt32, so the range is not limited to 16 bits here.
					_telephonySettings->m_nRTCPCollectorPort = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempUInt32.ToString(), "UDPPortNumber"));
				}

				//<RTCPReportingInterval>0</RTCPReportingInterval>			
				strTemp = xmlReader.SelectXmlElementValue("Not Set", "RTCPReportingInterval");
				if(strTemp != "Not Set")
				{
					TempUInt32 = _telephonySettings->m_nRTCPInterval;
					_telephonySettings->m_nRTCPInterval = Convert.ToUInt32(xmlReader.SelectXmlElementValue(TempUInt32.ToString(), "RTCPReportingInterval"));
				}

				//<InternalRingonTransfer>true</InternalRingonTransfer>
				
				strTemp = xmlReader.SelectXmlElementValue("Not Set", "InternalRingonTransfer");
				if(strTemp != "Not Set")
				{
					_telephonySettings->m_bInternalTransfer = Convert.ToBoolean(strTemp) == true ? (byte)1 : (byte)0;
				}

				//<DefaultExtPassword></DefaultExtPassword>
				strTemp = xmlReader.SelectXmlElementValue("Not Set", "DefaultExtPassword");
				if(strTemp != "Not Set")
				{
					string tmpDefaultExtPassword = Convert.ToString(strTemp);
					// DefaultExtPassword is copied into the login code field, with 32 as the size
					// argument.
					ManagedAssistant.CopyManagedString( _telephonySettings->m_acLoginCode, tmpDefaultExtPassword, 32);
				}
				strTemp = xmlReader.SelectXmlElementValue("Not Set","SIPUABlackList");
				if(strTemp != "Not Set")
				{
				  // The text is passed to ReadSingleBarStringList with "~" as its separator
				  // argument. Its result replaces SIPUABlackList only when the element is present.
				  SIPUABlackList = ReadSingleBarStringList(strTemp,"~");
				}

				strTemp = xmlReader.SelectXmlElementValue("Not Set","SIPUAWhiteList");
				if(strTemp != "Not Set")
				{
					SIPUAWhiteList = ReadSingleBarStringList(strTemp,"~");

				}

				strTemp = xmlReader.SelectXmlElementValue("Not Set","IPWhiteList");

				if(strTemp != "Not Set")
				{
					// The IP allow list follows the same rule as the two SIP user-agent lists
					// above. It is only replaced when its element exists.
					IPWhiteList =  ReadSingleBarStringList(strTemp,"~");

				}

			}
		}
	}
}
