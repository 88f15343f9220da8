/*
 * Exposes the system's telephony settings by reading and writing the fields of one native settings
 * record through the pointer passed to the constructor, so every change lands in that record at
 * once. Values the record stores as numbers or flags are returned as fresh wrapper objects built
 * by SetValue on each get. Text lists are kept in fixed character buffers as delimited strings:
 * ReadSingleBarStringList splits them on get, and WriteSingleBarStringList joins them before
 * CopyManagedString writes them back with the buffer's length. The two codec preference lists
 * share ReadCompressionPrefs and WriteCompressionPrefs, which pair a fixed array of up to 16
 * entries with a separate count field.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;

namespace CoreServices
{
	/// <summary>
	/// The system's telephony settings over their place in the system record: the constructor,
	/// the native pointer and the properties the XML parts and the other records use.
	/// </summary>
	public unsafe partial class ManagedCfgTelephonySettings : ContainedValidatedRecord
	{
		/// <summary>
		/// The pointer is stored as given and never copied, so the native record must stay valid
		/// for as long as this wrapper is used.
		/// </summary>
		private CfgTelephonySettings* _telephonySettings;
		private Dictionary<string, ManagedCfgBusyToneFreq> dicBusyToneFrequencies;

		public ManagedCfgTelephonySettings(ManagedRecord parent, CfgTelephonySettings* telephonySettings) : base(parent)
		{
			_telephonySettings = telephonySettings;
		}

		/// <summary>
		/// In seconds; the record holds milliseconds.
		/// </summary>
		public int DialDelayTime
		{
			// Integer division drops the remainder: a stored value of 2500 ms reads as 2 seconds.
			get { return _telephonySettings->m_nDialDelayTime / 1000; }
		}

		public uint NoAnswerTime
		{
			get { return _telephonySettings->m_nNoAnswerTime; }
		}

		public int RingDelay
		{
			set { _telephonySettings->m_nRingDelay = value; }
		}

		public bool DialByName
		{
			get { return _telephonySettings->m_bDialByName; }
		}

		public ManagedAOCCurrencyId DefaultCurrency
		{
			get
			{
				// The returned object holds only a copy of the stored value and has no setter
				// behind it, so changing it does not reach the record.
				ManagedAOCCurrencyId currency = new ManagedAOCCurrencyId();
				currency.SetValue((int)_telephonySettings->m_eDefaultCurrency);
				return currency;
			}
		}

		public byte SingleBusyToneFrequency
		{
			get { return _telephonySettings->m_nSingleBusyToneFrequency; }
		}

		public byte DualBusyToneFrequency1
		{
			get { return _telephonySettings->m_nDualBusyToneFrequency1; }
		}

		public byte DualBusyToneFrequency2
		{
			get { return _telephonySettings->m_nDualBusyToneFrequency2; }
		}

		public byte BusyToneOnWidth
		{
			get { return _telephonySettings->m_nBusyToneOnWidth; }
		}

		public byte BusyToneOffWidth
		{
			get { return _telephonySettings->m_nBusyToneOffWidth; }
		}

		public ManagedSysMOHSource ExternalMOH
		{
			get
			{
				ManagedSysMOHSource source = new ManagedSysMOHSource();
				source.SetValue(_telephonySettings->m_eExternalMOH);
				return source;
			}
			// The setter writes the wrapper's Value straight into the native field, the reverse of
			// SetValue in the getter.
			set { _telephonySettings->m_eExternalMOH = value.Value; }
		}

		public ManagedDisconnectTone DiscTone
		{
			get
			{
				ManagedDisconnectTone tone = new ManagedDisconnectTone();
				tone.SetValue((int)_telephonySettings->m_eDiscTone);
				return tone;
			}
		}

		public string LocalNumberLength
		{
			// new string(char*) reads up to the first null character, so the buffer must hold a
			// terminated string.
			get { return new string(_telephonySettings->m_SesConfigs.m_acLocalNumberLength); }
			set { ManagedAssistant.CopyManagedString(_telephonySettings->m_SesConfigs.m_acLocalNumberLength, value, 8); }
		}

		/// <summary>
		/// The alternative music-on-hold sources, held as "name|file;" pieces.
		/// </summary>
		public ArrayList MOHSources
		{
			get
			{
				ArrayList sources = new ArrayList();
				// Each piece splits on '|': "Jazz|jazz.wav" gives name "Jazz" and file "jazz.wav",
				// while "Radio" with no bar gives name "Radio" and an empty file.
				foreach (string item in ReadSingleBarStringList(new string(_telephonySettings->m_acAltMOHSources), ";"))
				{
					string[] parts = item.Split('|');
					AltMOHSource source = new AltMOHSource();
					source.SourceName = parts[0];
					source.SourceFile = parts.Length > 1 ? parts[1] : string.Empty;
					sources.Add(source);
				}
				return sources;
			}
			set
			{
				ArrayList items = new ArrayList();
				foreach (AltMOHSource source in value)
				{
					// The bar is written even when the file is empty, so "Radio|" reads back as
					// name "Radio" with an empty file.
					items.Add(source.SourceName + "|" + source.SourceFile);
				}
				ManagedAssistant.CopyManagedString(_telephonySettings->m_acAltMOHSources, WriteSingleBarStringList(items, ";"), 512);
			}
		}

		public ManagedPhoneDisplayType DefaultDisplayType
		{
			get
			{
				ManagedPhoneDisplayType type = new ManagedPhoneDisplayType();
				// Only a stored 1 means date and time; 0 or any other value gives name and
				// extension.
				type.SetValue(_telephonySettings->m_bDisplayIsDateAndTime == 1 ? PhoneDisplayType.DATEANDTIME : PhoneDisplayType.NAMEANDEXTENSION);
				return type;
			}
		}

		public ManagedERLTypeInfo EchoReturnLoss
		{
			get
			{
				ManagedERLTypeInfo type = new ManagedERLTypeInfo();
				type.SetValue(_telephonySettings->m_NonLinearProc);
				return type;
			}
		}

		public ManagedNLPTypeInfo NonLinearProcessor
		{
			get
			{
				ManagedNLPTypeInfo type = new ManagedNLPTypeInfo();
				type.SetValue(_telephonySettings->m_ComfortNoiseEnabled);
				return type;
			}
		}

		public ManagedComfortNoiseAttenuation ComfortNoiseAttenuation
		{
			get
			{
				ManagedComfortNoiseAttenuation attenuation = new ManagedComfortNoiseAttenuation();
				attenuation.SetValue(_telephonySettings->m_ComfortNoiseAttenuation);
				return attenuation;
			}
		}

		public ManagedComfortNoiseCeiling ComfortNoiseCeiling
		{
			get
			{
				ManagedComfortNoiseCeiling ceiling = new ManagedComfortNoiseCeiling();
				ceiling.SetValue(_telephonySettings->m_ComfortNoiseCeiling);
				return ceiling;
			}
		}

		public ManagedModemCDLevels ModemCDThreshold
		{
			get
			{
				ManagedModemCDLevels level = new ManagedModemCDLevels();
				level.SetValue(_telephonySettings->m_ModemCDLevel);
				return level;
			}
		}

		public VoiceCompInfo AutoCodecPref
		{
			get
			{
				VoiceCompInfo codec = new VoiceCompInfo();
				codec.SetValue((int)_telephonySettings->m_eAutoCodecPref);
				return codec;
			}
		}

		/// <summary>
		/// The system codec preferences (ManagedVoiceCompId), in order.
		/// </summary>
		public ArrayList SystemVoiceCompressionPrefs
		{
			// The setter fills the array and then stores the count that WriteCompressionPrefs
			// returns, so the array and its count field stay paired.
			get { return ReadCompressionPrefs(_telephonySettings->m_aeSystemCompressionPrefs, _telephonySettings->m_nSystemCompressionPrefCount); }
			set { _telephonySettings->m_nSystemCompressionPrefCount = WriteCompressionPrefs(_telephonySettings->m_aeSystemCompressionPrefs, value); }
		}

		public ArrayList AutomaticVoiceCompressionPrefs
		{
			get { return ReadCompressionPrefs(_telephonySettings->m_aeAutoCompressionPrefs, _telephonySettings->m_nAutoCompressionPrefCount); }
			set { _telephonySettings->m_nAutoCompressionPrefCount = WriteCompressionPrefs(_telephonySettings->m_aeAutoCompressionPrefs, value); }
		}

		private static ArrayList ReadCompressionPrefs(int* prefs, int count)
		{
			ArrayList list = new ArrayList();
			// The loop stops at 16 even when the stored count is larger, so it never reads past 16
			// entries.
			for (int i = 0; i < count && i < 16; i++)
			{
				ManagedVoiceCompId pref = new ManagedVoiceCompId();
				pref.SetValue(prefs[i]);
				list.Add(pref);
			}
			return list;
		}

		private static int WriteCompressionPrefs(int* prefs, ArrayList list)
		{
			int count = 0;
			foreach (ManagedVoiceCompId pref in list)
			{
				// Items beyond the sixteenth are dropped. A list of 20 writes 16 entries and
				// returns 16, and array slots past the returned count keep their old values.
				if (count == 16)
					break;
				prefs[count++] = pref.Value;
			}
			return count;
		}

		public ManagedConnPreservation ConnectPreservation
		{
			get
			{
				ManagedConnPreservation preservation = new ManagedConnPreservation();
				preservation.SetValue((int)_telephonySettings->m_eConnPreservation);
				return preservation;
			}
		}

		public ManagedCfgParkPageSettings ParkPageSettings
		{
			// The new wrapper points at the park and page block inside this record, so changes
			// made through it land in this record.
			get { return new ManagedCfgParkPageSettings(_parent.ObjectsManagedSystem(), &_telephonySettings->m_ParkPageSettings); }
		}

		public ManagedContactCenterType ContactCenter
		{
			get
			{
				ManagedContactCenterType type = new ManagedContactCenterType();
				type.SetValue((int)_telephonySettings->m_ContactCenterType);
				return type;
			}
		}

		public ManagedPhoneFailbackMode PhoneFailback
		{
			get
			{
				ManagedPhoneFailbackMode mode = new ManagedPhoneFailbackMode();
				mode.SetValue((int)_telephonySettings->m_nPhoneFailbackMethod);
				return mode;
			}
		}

		/// <summary>
		/// The record holds the address in network order.
		/// </summary>
		public IPAddress RTCPServerAddress
		{
			// The stored value passes through NetworkToHostOrder before IPAddress is built from
			// it; the casts to int and back to uint keep its bits unchanged.
			get { return new IPAddress((uint)IPAddress.NetworkToHostOrder((int)_telephonySettings->m_nRTCPCollectorAddress)); }
		}

		/// <summary>
		/// All three access lists work the same way: the getter splits the stored text into an
		/// ArrayList, and the setter joins the items and copies them into a 256-character buffer.
		/// </summary>
		public ArrayList SIPUABlackList
		{
			get { return ReadSingleBarStringList(new string(_telephonySettings->m_acSIPUABlackList)); }
			set { ManagedAssistant.CopyManagedString(_telephonySettings->m_acSIPUABlackList, WriteSingleBarStringList(value), 256); }
		}

		public ArrayList SIPUAWhiteList
		{
			get { return ReadSingleBarStringList(new string(_telephonySettings->m_acSIPUAWhiteList)); }
			set { ManagedAssistant.CopyManagedString(_telephonySettings->m_acSIPUAWhiteList, WriteSingleBarStringList(value), 256); }
		}

		public ArrayList IPWhiteList
		{
			get { return ReadSingleBarStringList(new string(_telephonySettings->m_acIPWhiteList)); }
			set { ManagedAssistant.CopyManagedString(_telephonySettings->m_acIPWhiteList, WriteSingleBarStringList(value), 256); }
		}
	}
}
