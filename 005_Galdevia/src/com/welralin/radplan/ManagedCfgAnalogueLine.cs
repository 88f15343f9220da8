/*
 * Wraps a native analogue-line configuration block reached through a pointer. It exposes the
 * block's fields as managed properties and moves them to and from XML and a bar-delimited text
 * row. The constructor locates the block at a fixed offset from the base line record. Properties,
 * ToXml, FromXml and ToSingleBarString all read and write that same memory directly. Several
 * timing fields are stored in coarse units, multiplied by 10 or 100 on the way out and divided on
 * the way in. Gain fields are serialized under high-version or plain names depending on the
 * system's version flags, and both views share the same native bytes.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;


using Microsoft.Win32;

using System.Runtime.InteropServices;

using System.Collections.Generic;

namespace com.welralin.radplan
{
	public unsafe partial class ManagedCfgAnalogueLine : ManagedCfgLine
	{
		#region variables

		/// <summary>
		/// Pointer into unmanaged memory derived only from the line passed to the constructor;
		/// nothing here allocates or frees it. It stays null when that line was null, so every
		/// member that dereferences it needs a non-null line.
		/// </summary>
		CfgAlogLine* _cfgAlog;

		protected readonly LineAppearanceIdInfoStrValidator3v0 infoStr30_LineAppearanceId = new LineAppearanceIdInfoStrValidator3v0();

		protected readonly LineAppearanceIdErrStrValidator3v0 errStr30_LineAppearanceId = new LineAppearanceIdErrStrValidator3v0();

		#endregion

		/// <summary>
		/// The base class is given the same line pointer this class offsets from.
		/// </summary>
		public ManagedCfgAnalogueLine(ManagedCfgSystem mSystem, CfgLine* AlogLine) : base(mSystem, AlogLine)
		{
			// Returning early on null means no pointer is formed from a null address, and _cfgAlog
			// is left null.
			if ( AlogLine == null ) return;
			// The analogue block is located by adding a fixed byte offset to the line record's
			// address.
			_cfgAlog = (CfgAlogLine*)((byte*)AlogLine + 0x4C4C);
		}

		/// <summary>
		/// Writes one AnalogueLine element: base.ToXml's content first, then this block's fields in
		/// a fixed order. Scaled fields are multiplied back, so a stored RingPersistency of 25 is
		/// written as 250 and a stored RingOffMaximum of 3 as 300. Byte flags become "true" only
		/// when the byte is exactly 1, so a stored 2 is written as "false". SetObject is set to
		/// this object before writing and cleared to null at the end.
		/// </summary>
		public override void ToXml(ManagedXMLWriter writer)
		{
			writer.SetObject(this);

			writer.WriteStartElement("AnalogueLine");
			base.ToXml(writer);

			// The Name element and the later DialService element both come from the same
			// DialService buffer, so they always carry the same text.
			writer.WriteElement("Name", new string(_cfgAlog->DialService));
			// FSKMWI is a boolean view of FSKVMWIDetect, "true" only when the stored value is 1.
			// The full value is written again later as the FSKVMWIDetect element.
			writer.WriteElement("FSKMWI", System.Convert.ToInt16(_cfgAlog->FSKVMWIDetect) == 1 ? "true" : "false");
			writer.WriteElement("TrunkType", this.TrunkType.Native.ToString());
			writer.WriteElement("SignallingType", this.SignallingType.Native.ToString());
			int interim = _cfgAlog->RingPersistency * 10;
			writer.WriteElement("RingPersistency", interim.ToString());
			interim = _cfgAlog->RingOffMaximum * 100;
			writer.WriteElement("RingOffMaximum", interim.ToString());
			interim = _cfgAlog->FlashPulseWidth * 10;
			writer.WriteElement("FlashPulseWidth", interim.ToString());
			interim = _cfgAlog->DTMFMark;
			writer.WriteElement("DTMFMark", interim.ToString());
			interim = _cfgAlog->DTMFSpace;
			writer.WriteElement("DTMFSpace", interim.ToString());
			interim = _cfgAlog->PulseOnWidth;
			writer.WriteElement("PulseOnWidth", interim.ToString());
			interim = _cfgAlog->PulseOffWidth;
			writer.WriteElement("PulseOffWidth", interim.ToString());
			interim = _cfgAlog->InterDigitPause * 10;
			writer.WriteElement("InterDigitPause", interim.ToString());
			interim = _cfgAlog->DisconnectClear * 10;
			writer.WriteElement("DisconnectClear", interim.ToString());
			writer.WriteElement("BusyTone", (_cfgAlog->BusyTone == (byte)1) ? "true" : "false");
			interim = _cfgAlog->AwaitDialTone * 100;
			writer.WriteElement("AwaitDialTone", interim.ToString());
			writer.WriteElement("DialTone", (_cfgAlog->DialTone == (byte)1) ? "true" : "false");
			// High-version gain names are written when Version70_31AndHigher holds and either
			// Version8AndHigher is false or Version80_40AndHigher is true. Every other case writes
			// TXGain/RXGain. FromXml and ToSingleBarString apply the same test.
			if ( ObjectsManagedSystem().Version70_31AndHigher )
			{
				if ( !ObjectsManagedSystem().Version8AndHigher || ObjectsManagedSystem().Version80_40AndHigher )
				{
					// Both gain pairs map to the same native TXGain and RXGain bytes; only the
					// enum used to interpret them differs.
					writer.WriteElement("TXGainHighVer", this.TXGainHighVer.Native.ToString());
					writer.WriteElement("RXGainHighVer", this.RXGainHighVer.Native.ToString());
				}
				else
				{
					writer.WriteElement("TXGain", this.TXGain.Native.ToString());
					writer.WriteElement("RXGain", this.RXGain.Native.ToString());
				}
			}
			else
			{
				writer.WriteElement("TXGain", this.TXGain.Native.ToString());
				writer.WriteElement("RXGain", this.RXGain.Native.ToString());
			}
			writer.WriteElement("Direction", this.Direction.Native.ToString());
			writer.WriteElement("Bearer", this.Bearer.Native.ToString());
			writer.WriteElement("DialService", new string(_cfgAlog->DialService));
			writer.WriteElement("AllowForwarding", (_cfgAlog->AllowForwarding == 1) ? "true" : "false");
			writer.WriteElement("DetectDisconnectClear", (_cfgAlog->DetectDisconnectClear == 1) ? "true" : "false");
			writer.WriteElement("EnableBCC", (_cfgAlog->EnableBCC == 1) ? "true" : "false");
			interim = _cfgAlog->BCCflashPulseWidth;
			writer.WriteElement("BCCflashPulseWidth", interim.ToString());
			writer.WriteElement("ImpedanceType", this.ImpedanceType.Native.ToString());
			writer.WriteElement("VMRecordingLevel", this.VMRecordingLevel.Native.ToString());
			writer.WriteElement("SecondaryDialTone", (_cfgAlog->SecondaryDialTone == 1) ? "true" : "false");
			interim = _cfgAlog->AwaitSecondaryDialTone * 100;
			writer.WriteElement("AwaitSecondaryDialTone", interim.ToString());
			writer.WriteElement("AfterDigitN", _cfgAlog->AfterDigitN.ToString());
			writer.WriteElement("MatchingDigit", _cfgAlog->MatchingDigit.ToString());
			writer.WriteElement("longCliLine", (_cfgAlog->longCliLine == 1) ? "true" : "false");
			writer.WriteElement("ModemPermitted", (_cfgAlog->ModemPermitted == 1) ? "true" : "false");
			writer.WriteElement("ModemEnabled", (_cfgAlog->ModemEnabled == 1) ? "true" : "false");
			writer.WriteElement("FSKVMWIDetect", this.FSKVMWIDetect.Native.ToString());
			writer.WriteElement("LineAppearanceId", new string(_cfgAlog->LineAppearanceId));
			writer.WriteElement("NoDestinationDDI", new string(_cfgAlog->NoDestinationDDI));
			writer.WriteElement("NearEndEchoCancelLen", _cfgAlog->NearEndEchoCancelLen.ToString());
			writer.WriteElement("NearEndEchoPowerDetec", _cfgAlog->NearEndEchoPowerDetec.ToString());
			writer.WriteElement("NearEndEchoDeltaPower", _cfgAlog->NearEndEchoDeltaPower.ToString());
			writer.WriteElement("NearEndEchoDeltaQuality", _cfgAlog->NearEndEchoDeltaQuality.ToString());
			writer.WriteElement("NearEndEchoCancelInUse", _cfgAlog->NearEndEchoCancelInUse.ToString());
			writer.WriteElement("EchoDelay", this.EchoDelay.Native.ToString());
			writer.WriteElement("EchoPermitted", (_cfgAlog->EchoPermitted == 1) ? "true" : "false");
			writer.WriteElement("quietLineImpedance", (_cfgAlog->quietLineImpedance == 1) ? "true" : "false");
			writer.WriteElement("MainsHumFilter", this.MainsHumFilter.Native.ToString());
			writer.WriteElement("AutoImpedance", (_cfgAlog->AutoImpedance == 1) ? "true" : "false");
			writer.WriteElement("EchoReduction", this.EchoReduction.Native.ToString());

			writer.WriteEndElement();
			writer.SetObject(null);
		}

		/// <summary>
		/// Reads each field from its child element, passing SelectXmlElementValue the current
		/// native value, formatted as ToXml writes it, as the first argument. Fields are handled in
		/// ToXml's order, and a later element aimed at the same storage wins: DialService overrides
		/// Name, and FSKVMWIDetect overrides FSKMWI. A non-numeric number, a boolean other than
		/// true/false, or a byte over 255 for Convert.ToByte throws. Fields already handled before
		/// that point stay changed. bMerge is only passed on to the base.
		/// </summary>
		public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
		{
			// A null node changes nothing, not even the base fields.
			if ( node == null )
				return;

			// The base part of the line is read from the Line child element, not from node itself.
			base.FromXml(node.SelectSingleNode("Line"), bMerge);

			XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
			string s;
			string value_str;
			int interim;
			int i;

			s = new string(_cfgAlog->DialService);
			s = reader.SelectXmlElementValue(s, "Name");
			ManagedAssistant.CopyManagedString(_cfgAlog->DialService, s, 15);

			if ( System.Convert.ToInt16(_cfgAlog->FSKVMWIDetect) == 1 )
				s = "true";
			else
				s = "false";
			// Convert.ToInt16 of the parsed bool stores 1 or 0, replacing any other detection
			// value; the FSKVMWIDetect element handled later can replace it again.
			_cfgAlog->FSKVMWIDetect = Convert.ToInt16(Boolean.Parse(reader.SelectXmlElementValue(s, "FSKMWI")));

			// Enum fields follow one pattern: the current enum name is the fallback text,
			// FromEnumString turns the chosen text into a value, and the property setter writes it
			// into the native int.
			s = reader.SelectXmlElementValue(this.TrunkType.Native.ToString(), "TrunkType");
			ManagedAnalogueTrunkTypeId trunkTypeId = new ManagedAnalogueTrunkTypeId();
			trunkTypeId.SetValue(GenericEnumClass<AnalogueTrunkType>.FromEnumString(s));
			this.TrunkType = trunkTypeId;

			s = reader.SelectXmlElementValue(this.SignallingType.Native.ToString(), "SignallingType");
			ManagedSignallingTypeId signallingTypeId = new ManagedSignallingTypeId();
			signallingTypeId.SetValue(GenericEnumClass<AnalogueSignallingType>.FromEnumString(s));
			this.SignallingType = signallingTypeId;

			// Scaled round trip: a stored 25 is offered as "250", and the read text is divided by
			// 10 with integer truncation. An XML value of 255 therefore stores 25 and reads back
			// as 250. The byte cast keeps only the low eight bits in an unchecked context, so 3000
			// / 10 = 300 is stored as 44.
			interim = _cfgAlog->RingPersistency * 10;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "RingPersistency");
			i = System.Convert.ToInt32(value_str) / 10;
			_cfgAlog->RingPersistency = (byte)i;

			// RingOffMaximum uses a factor of 100, as do AwaitDialTone and AwaitSecondaryDialTone.
			// "1250" stores 12 and later reads back as 1200.
			interim = _cfgAlog->RingOffMaximum * 100;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "RingOffMaximum");
			i = System.Convert.ToInt32(value_str) / 100;
			_cfgAlog->RingOffMaximum = (byte)i;

			interim = _cfgAlog->FlashPulseWidth * 10;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "FlashPulseWidth");
			i = System.Convert.ToInt32(value_str) / 10;
			_cfgAlog->FlashPulseWidth = (byte)i;

			// Unscaled timing fields go through Convert.ToInt32 and a byte cast, so in an
			// unchecked context 256 is stored as 0 instead of raising an error.
			interim = _cfgAlog->DTMFMark;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "DTMFMark");
			i = System.Convert.ToInt32(value_str);
			_cfgAlog->DTMFMark = (byte)i;

			interim = _cfgAlog->DTMFSpace;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "DTMFSpace");
			i = System.Convert.ToInt32(value_str);
			_cfgAlog->DTMFSpace = (byte)i;

			interim = _cfgAlog->PulseOnWidth;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "PulseOnWidth");
			i = System.Convert.ToInt32(value_str);
			_cfgAlog->PulseOnWidth = (byte)i;

			interim = _cfgAlog->PulseOffWidth;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "PulseOffWidth");
			i = System.Convert.ToInt32(value_str);
			_cfgAlog->PulseOffWidth = (byte)i;

			interim = _cfgAlog->InterDigitPause * 10;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "InterDigitPause");
			i = System.Convert.ToInt32(value_str) / 10;
			_cfgAlog->InterDigitPause = (byte)i;

			interim = _cfgAlog->DisconnectClear * 10;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "DisconnectClear");
			i = System.Convert.ToInt32(value_str) / 10;
			_cfgAlog->DisconnectClear = (byte)i;

			if ( _cfgAlog->BusyTone == (byte)1 )
				s = "true";
			else
				s = "false";
			// Convert.ToByte of the parsed bool stores 1 or 0, so after a read any other nonzero
			// flag byte becomes 1 or 0.
			_cfgAlog->BusyTone = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "BusyTone")));

			interim = _cfgAlog->AwaitDialTone * 100;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "AwaitDialTone");
			i = System.Convert.ToInt32(value_str) / 100;
			_cfgAlog->AwaitDialTone = (byte)i;

			if ( _cfgAlog->DialTone == (byte)1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->DialTone = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "DialTone")));
			// This single condition is the same version test as ToXml's nested branches; the else
			// covers both of ToXml's TXGain/RXGain cases.
			if ( ObjectsManagedSystem().Version70_31AndHigher && ( !ObjectsManagedSystem().Version8AndHigher || ObjectsManagedSystem().Version80_40AndHigher ) )
			{
				ManagedDBGainTypeIdHighVer gainHighVerId;

				s = reader.SelectXmlElementValue(this.TXGainHighVer.Native.ToString(), "TXGainHighVer");
				gainHighVerId = new ManagedDBGainTypeIdHighVer();
				gainHighVerId.SetValue(GenericEnumClass<DBGainHighVer>.FromEnumString(s));
				this.TXGainHighVer = gainHighVerId;

				s = reader.SelectXmlElementValue(this.RXGainHighVer.Native.ToString(), "RXGainHighVer");
				gainHighVerId = new ManagedDBGainTypeIdHighVer();
				gainHighVerId.SetValue(GenericEnumClass<DBGainHighVer>.FromEnumString(s));
				this.RXGainHighVer = gainHighVerId;
			}
			else
			{
				ManagedDBGainTypeId gainId;

				s = reader.SelectXmlElementValue(this.TXGain.Native.ToString(), "TXGain");
				gainId = new ManagedDBGainTypeId();
				gainId.SetValue(GenericEnumClass<DBGain>.FromEnumString(s));
				this.TXGain = gainId;

				s = reader.SelectXmlElementValue(this.RXGain.Native.ToString(), "RXGain");
				gainId = new ManagedDBGainTypeId();
				gainId.SetValue(GenericEnumClass<DBGain>.FromEnumString(s));
				this.RXGain = gainId;
			}

			s = reader.SelectXmlElementValue(this.Direction.Native.ToString(), "Direction");
			ManagedChanDirectionId directionId = new ManagedChanDirectionId();
			directionId.SetValue(GenericEnumClass<AnalogueChanDirection>.FromEnumString(s));
			this.Direction = directionId;
			s = reader.SelectXmlElementValue(this.Bearer.Native.ToString(), "Bearer");
			ManagedCBCBearerId bearerId = new ManagedCBCBearerId();
			bearerId.SetValue(GenericEnumClass<AnalogueCBCBearer>.FromEnumString(s));
			this.Bearer = bearerId;

			// Read after Name, so a DialService element replaces whatever Name just stored in the
			// shared buffer.
			s = new string(_cfgAlog->DialService);
			s = reader.SelectXmlElementValue(s, "DialService");
			ManagedAssistant.CopyManagedString(_cfgAlog->DialService, s, 15);

			if ( _cfgAlog->AllowForwarding == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->AllowForwarding = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "AllowForwarding")));

			if ( _cfgAlog->DetectDisconnectClear == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->DetectDisconnectClear = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "DetectDisconnectClear")));

			if ( _cfgAlog->EnableBCC == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->EnableBCC = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "EnableBCC")));

			// Unlike FlashPulseWidth, BCCflashPulseWidth is stored and serialized without scaling.
			interim = _cfgAlog->BCCflashPulseWidth;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "BCCflashPulseWidth");
			i = System.Convert.ToInt32(value_str);
			_cfgAlog->BCCflashPulseWidth = (byte)i;

			s = reader.SelectXmlElementValue(this.ImpedanceType.Native.ToString(), "ImpedanceType");
			ManagedImpedanceTypeId impedanceTypeId = new ManagedImpedanceTypeId();
			impedanceTypeId.SetValue(GenericEnumClass<AnalogueImpedanceType>.FromEnumString(s));
			this.ImpedanceType = impedanceTypeId;

			s = reader.SelectXmlElementValue(this.VMRecordingLevel.Native.ToString(), "VMRecordingLevel");
			ManagedRecordingLevelId recordingLevelId = new ManagedRecordingLevelId();
			recordingLevelId.SetValue(GenericEnumClass<AnalogueRecordingLevel>.FromEnumString(s));
			this.VMRecordingLevel = recordingLevelId;

			if ( _cfgAlog->SecondaryDialTone == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->SecondaryDialTone = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "SecondaryDialTone")));

			interim = _cfgAlog->AwaitSecondaryDialTone * 100;
			value_str = System.Convert.ToString(interim);
			value_str = reader.SelectXmlElementValue(value_str, "AwaitSecondaryDialTone");
			i = System.Convert.ToInt32(value_str) / 100;
			_cfgAlog->AwaitSecondaryDialTone = (byte)i;

			// These byte fields use Convert.ToByte on the text, which throws for values outside 0
			// to 255 instead of wrapping like the int-then-cast fields above.
			byte ub = _cfgAlog->AfterDigitN;
			ub = Convert.ToByte(reader.SelectXmlElementValue(ub.ToString(), "AfterDigitN"));
			_cfgAlog->AfterDigitN = ub;

			ub = _cfgAlog->MatchingDigit;
			ub = Convert.ToByte(reader.SelectXmlElementValue(ub.ToString(), "MatchingDigit"));
			_cfgAlog->MatchingDigit = ub;

			if ( _cfgAlog->longCliLine == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->longCliLine = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "longCliLine")));

			if ( _cfgAlog->ModemPermitted == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->ModemPermitted = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "ModemPermitted")));

			if ( _cfgAlog->ModemEnabled == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->ModemEnabled = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "ModemEnabled")));

			// "Not Set" is a sentinel. When it comes back unchanged, the value set from FSKMWI is
			// kept. "true" and "false" are matched case-sensitively and map to MWID_FSK and
			// MWID_NONE. Any other text, including "True", is parsed as an enum name.
			s = "Not Set";
			s = reader.SelectXmlElementValue(s, "FSKVMWIDetect");
			if ( s != "Not Set" )
			{
				ManagedAnalogLineMWIDetect mwiDetect = new ManagedAnalogLineMWIDetect();
				if ( s == "true" )
				{
					mwiDetect.Native = AnalogLineMWIDetect.MWID_FSK;
					_cfgAlog->FSKVMWIDetect = (int)(AnalogLineMWIDetect)mwiDetect.Value;
				}
				else if ( s == "false" )
				{
					mwiDetect.Native = AnalogLineMWIDetect.MWID_NONE;
					_cfgAlog->FSKVMWIDetect = (int)(AnalogLineMWIDetect)mwiDetect.Value;
				}
				else
				{
					mwiDetect.SetValue(GenericEnumClass<AnalogLineMWIDetect>.FromEnumString(s));
					_cfgAlog->FSKVMWIDetect = (int)(AnalogLineMWIDetect)mwiDetect.Value;
				}
			}

			// LineAppearanceId and NoDestinationDDI pass through CopyManagedString with the same
			// limit of 15 used for DialService.
			s = new string(_cfgAlog->LineAppearanceId);
			s = reader.SelectXmlElementValue(s, "LineAppearanceId");
			ManagedAssistant.CopyManagedString(_cfgAlog->LineAppearanceId, s, 15);

			s = new string(_cfgAlog->NoDestinationDDI);
			s = reader.SelectXmlElementValue(s, "NoDestinationDDI");
			ManagedAssistant.CopyManagedString(_cfgAlog->NoDestinationDDI, s, 15);

			ub = _cfgAlog->NearEndEchoCancelLen;
			ub = Convert.ToByte(reader.SelectXmlElementValue(ub.ToString(), "NearEndEchoCancelLen"));
			_cfgAlog->NearEndEchoCancelLen = ub;

			ub = _cfgAlog->NearEndEchoPowerDetec;
			ub = Convert.ToByte(reader.SelectXmlElementValue(ub.ToString(), "NearEndEchoPowerDetec"));
			_cfgAlog->NearEndEchoPowerDetec = ub;

			ub = _cfgAlog->NearEndEchoDeltaPower;
			ub = Convert.ToByte(reader.SelectXmlElementValue(ub.ToString(), "NearEndEchoDeltaPower"));
			_cfgAlog->NearEndEchoDeltaPower = ub;

			ub = _cfgAlog->NearEndEchoDeltaQuality;
			ub = Convert.ToByte(reader.SelectXmlElementValue(ub.ToString(), "NearEndEchoDeltaQuality"));
			_cfgAlog->NearEndEchoDeltaQuality = ub;

			ub = _cfgAlog->NearEndEchoCancelInUse;
			ub = Convert.ToByte(reader.SelectXmlElementValue(ub.ToString(), "NearEndEchoCancelInUse"));
			_cfgAlog->NearEndEchoCancelInUse = ub;

			s = reader.SelectXmlElementValue(this.EchoDelay.Native.ToString(), "EchoDelay");
			ManagedEchoDelayId echoDelayId = new ManagedEchoDelayId();
			echoDelayId.SetValue(GenericEnumClass<AnalogueEchoDelay>.FromEnumString(s));
			this.EchoDelay = echoDelayId;

			if ( _cfgAlog->EchoPermitted == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->EchoPermitted = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "EchoPermitted")));

			if ( _cfgAlog->quietLineImpedance == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->quietLineImpedance = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "quietLineImpedance")));

			s = reader.SelectXmlElementValue(this.MainsHumFilter.Native.ToString(), "MainsHumFilter");
			ManagedMainsHumFilterId mainsHumFilterId = new ManagedMainsHumFilterId();
			mainsHumFilterId.SetValue(GenericEnumClass<AnalogueMainsHumFilter>.FromEnumString(s));
			this.MainsHumFilter = mainsHumFilterId;

			if ( _cfgAlog->AutoImpedance == 1 )
				s = "true";
			else
				s = "false";
			_cfgAlog->AutoImpedance = Convert.ToByte(Boolean.Parse(reader.SelectXmlElementValue(s, "AutoImpedance")));

			s = reader.SelectXmlElementValue(this.EchoReduction.Native.ToString(), "EchoReduction");
			ManagedEchoReductionId echoReductionId = new ManagedEchoReductionId();
			echoReductionId.SetValue(GenericEnumClass<AnalogueEchoReduction>.FromEnumString(s));
			this.EchoReduction = echoReductionId;
		}

		/// <summary>
		/// Returns an empty list at once when SkipFieldValidation reports the property as skipped,
		/// so base rules are bypassed too. Otherwise base results come first, and line appearance
		/// checks are added only when propertyName is "LineAppearanceId".
		/// </summary>
		public override ArrayList Validate( string propertyName )
		{
			ArrayList myResultArrayList = new ArrayList();

			if ( SkipFieldValidation(propertyName) == true )
			{
				return myResultArrayList;
			}

			myResultArrayList.AddRange(base.Validate(propertyName));

			if ( propertyName == "LineAppearanceId" )
			{
				myResultArrayList.AddRange(ValidationHelpers.ValidateLineAppearanceID(this));
			}

			return myResultArrayList;
		}

		/// <summary>
		/// The copy itself is made by base.Clone; the as cast yields null if that returns an object
		/// that is not a ManagedCfgAnalogueLine.
		/// </summary>
		public override object Clone()
		{
			return base.Clone() as ManagedCfgAnalogueLine;
		}

		#region Properties

		/// <summary>
		/// Shares storage with DialService, so setting either one changes both.
		/// </summary>
		public string Name {
			get {
				return new string(_cfgAlog->DialService);
			}
			set {
				ManagedAssistant.CopyManagedString(_cfgAlog->DialService, value, 15);
			}
		}

		/// <summary>
		/// Raw integer view of FSKVMWIDetect, unlike the boolean FSKMWI element in ToXml.
		/// Convert.ToInt16 throws for values outside the Int16 range.
		/// </summary>
		public int FSKMWI {
			get {
				return Convert.ToInt16(_cfgAlog->FSKVMWIDetect);
			}
			set {
				_cfgAlog->FSKVMWIDetect = Convert.ToInt16(value);
			}
		}

		/// <summary>
		/// Each get builds a new wrapper from the native int. Changing the returned object has no
		/// effect until it is assigned back through the setter; the other enum-backed properties
		/// below work the same way.
		/// </summary>
		public ManagedAnalogueTrunkTypeId TrunkType {
			get {
				ManagedAnalogueTrunkTypeId id = new ManagedAnalogueTrunkTypeId();
				id.SetValue(_cfgAlog->TrunkType);
				return id;
			}
			set {
				_cfgAlog->TrunkType = (int)(AnalogueTrunkType)value.Value;
			}
		}

		public ManagedSignallingTypeId SignallingType {
			get {
				ManagedSignallingTypeId id = new ManagedSignallingTypeId();
				id.SetValue(_cfgAlog->SignallingType);
				return id;
			}
			set {
				_cfgAlog->SignallingType = (int)(AnalogueSignallingType)value.Value;
			}
		}

		/// <summary>
		/// The public value is ten times the stored byte; setting 57 stores 5 and reads back as 50.
		/// </summary>
		public int RingPersistency {
			get {
				return _cfgAlog->RingPersistency * 10;
			}
			set {
				_cfgAlog->RingPersistency = (byte)(value / 10);
			}
		}

		/// <summary>
		/// Factor 100: setting 199 stores 1 and reads back as 100.
		/// </summary>
		public int RingOffMaximum {
			get {
				return _cfgAlog->RingOffMaximum * 100;
			}
			set {
				_cfgAlog->RingOffMaximum = (byte)(value / 100);
			}
		}

		/// <summary>
		/// Factor 10, the same as RingPersistency.
		/// </summary>
		public int FlashPulseWidth {
			get {
				return _cfgAlog->FlashPulseWidth * 10;
			}
			set {
				_cfgAlog->FlashPulseWidth = (byte)(value / 10);
			}
		}

		public int DTMFMark {
			get {
				return _cfgAlog->DTMFMark;
			}
			set {
				_cfgAlog->DTMFMark = (byte)value;
			}
		}

		public int DTMFSpace {
			get {
				return _cfgAlog->DTMFSpace;
			}
			set {
				_cfgAlog->DTMFSpace = (byte)value;
			}
		}

		public int PulseOnWidth {
			get {
				return _cfgAlog->PulseOnWidth;
			}
			set {
				_cfgAlog->PulseOnWidth = (byte)value;
			}
		}

		public int PulseOffWidth {
			get {
				return _cfgAlog->PulseOffWidth;
			}
			set {
				_cfgAlog->PulseOffWidth = (byte)value;
			}
		}

		/// <summary>
		/// Factor 10: setting 125 stores 12 and reads back as 120.
		/// </summary>
		public int InterDigitPause {
			get {
				return _cfgAlog->InterDigitPause * 10;
			}
			set {
				_cfgAlog->InterDigitPause = (byte)(value / 10);
			}
		}

		/// <summary>
		/// Factor 10, the same truncation as InterDigitPause.
		/// </summary>
		public int DisconnectClear {
			get {
				return _cfgAlog->DisconnectClear * 10;
			}
			set {
				_cfgAlog->DisconnectClear = (byte)(value / 10);
			}
		}

		/// <summary>
		/// Only a stored 1 reads as true; the setter always writes 1 or 0.
		/// </summary>
		public bool BusyTone {
			get {
				return (_cfgAlog->BusyTone == (byte)1) ? true : false;
			}
			set {
				_cfgAlog->BusyTone = (byte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// Factor 100: setting 350 stores 3 and reads back as 300.
		/// </summary>
		public int AwaitDialTone {
			get {
				return _cfgAlog->AwaitDialTone * 100;
			}
			set {
				_cfgAlog->AwaitDialTone = (byte)(value / 100);
			}
		}

		public bool DialTone {
			get {
				return (_cfgAlog->DialTone == (byte)1) ? true : false;
			}
			set {
				_cfgAlog->DialTone = (byte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// Shares its native byte with TXGainHighVer. The byte is widened to int for the wrapper,
		/// and the setter narrows the enum value back to a byte.
		/// </summary>
		public ManagedDBGainTypeId TXGain {
			get {
				ManagedDBGainTypeId id = new ManagedDBGainTypeId();
                id.SetValue((int)_cfgAlog->TXGain);
				return id;
			}
			set {
				_cfgAlog->TXGain = (byte)(int)(DBGain)value.Value;
			}
		}

		public ManagedDBGainTypeId RXGain {
			get {
				ManagedDBGainTypeId id = new ManagedDBGainTypeId();
                id.SetValue((int)_cfgAlog->RXGain);
				return id;
			}
			set {
				_cfgAlog->RXGain = (byte)(int)(DBGain)value.Value;
			}
		}

		/// <summary>
		/// Same byte as TXGain, read through DBGainHighVer; which view is serialized depends on the
		/// version test in ToXml.
		/// </summary>
		public ManagedDBGainTypeIdHighVer TXGainHighVer
		{
			get
			{
				ManagedDBGainTypeIdHighVer id = new ManagedDBGainTypeIdHighVer();
                id.SetValue((int)_cfgAlog->TXGain);
				return id;
			}
			set
			{
                _cfgAlog->TXGain = (byte)(int)(DBGainHighVer)value.Value;
			}
		}

		/// <summary>
		/// Same byte as RXGain, read through DBGainHighVer.
		/// </summary>
		public ManagedDBGainTypeIdHighVer RXGainHighVer
		{
			get
			{
				ManagedDBGainTypeIdHighVer id = new ManagedDBGainTypeIdHighVer();
                id.SetValue((int)_cfgAlog->RXGain);
				return id;
			}
			set
			{
                _cfgAlog->RXGain = (byte)(int)(DBGainHighVer)value.Value;
			}
		}

		public ManagedChanDirectionId Direction {
			get {
				ManagedChanDirectionId id = new ManagedChanDirectionId();
				id.SetValue(_cfgAlog->Direction);
				return id;
			}
			set {
				_cfgAlog->Direction = (int)(AnalogueChanDirection)value.Value;
			}
		}

		public ManagedCBCBearerId Bearer {
			get {
				ManagedCBCBearerId id = new ManagedCBCBearerId();
				id.SetValue(_cfgAlog->Bearer);
				return id;
			}
			set {
				_cfgAlog->Bearer = (int)(AnalogueCBCBearer)value.Value;
			}
		}

		public string DialService {
			get {
				return new string(_cfgAlog->DialService);
			}
			set {
				ManagedAssistant.CopyManagedString(_cfgAlog->DialService, value, 15);
			}
		}

		/// <summary>
		/// Raw byte with no normalisation. ToXml and ToSingleBarString treat only 1 as true, so a
		/// stored 2 serializes as false; the other byte flags below behave the same way.
		/// </summary>
		public byte AllowForwarding {
			get {
				return _cfgAlog->AllowForwarding;
			}
			set {
				_cfgAlog->AllowForwarding = value;
			}
		}

		public byte DetectDisconnectClear {
			get {
				return _cfgAlog->DetectDisconnectClear;
			}
			set {
				_cfgAlog->DetectDisconnectClear = value;
			}
		}

		public byte EnableBCC {
			get {
				return _cfgAlog->EnableBCC;
			}
			set {
				_cfgAlog->EnableBCC = value;
			}
		}

		public int BCCflashPulseWidth {
			get {
				return _cfgAlog->BCCflashPulseWidth;
			}
			set {
				_cfgAlog->BCCflashPulseWidth = (byte)value;
			}
		}

		public byte AutoImpedance {
			get {
				return _cfgAlog->AutoImpedance;
			}
			set {
				_cfgAlog->AutoImpedance = value;
			}
		}

		public ManagedImpedanceTypeId ImpedanceType {
			get {
				ManagedImpedanceTypeId id = new ManagedImpedanceTypeId();
				id.SetValue(_cfgAlog->ImpedanceType);
				return id;
			}
			set {
				_cfgAlog->ImpedanceType = (int)(AnalogueImpedanceType)value.Value;
			}
		}

		public ManagedMainsHumFilterId MainsHumFilter {
			get {
				ManagedMainsHumFilterId id = new ManagedMainsHumFilterId();
				id.SetValue(_cfgAlog->MainsHumFilter);
				return id;
			}
			set {
				_cfgAlog->MainsHumFilter = (int)(AnalogueMainsHumFilter)value.Value;
			}
		}

		public ManagedRecordingLevelId VMRecordingLevel {
			get {
				ManagedRecordingLevelId id = new ManagedRecordingLevelId();
				id.SetValue(_cfgAlog->VMRecordingLevel);
				return id;
			}
			set {
				_cfgAlog->VMRecordingLevel = (int)(AnalogueRecordingLevel)value.Value;
			}
		}

		public byte SecondaryDialTone {
			get {
				return _cfgAlog->SecondaryDialTone;
			}
			set {
				_cfgAlog->SecondaryDialTone = value;
			}
		}

		/// <summary>
		/// Factor 100, the same as AwaitDialTone.
		/// </summary>
		public int AwaitSecondaryDialTone {
			get {
				return _cfgAlog->AwaitSecondaryDialTone * 100;
			}
			set {
				_cfgAlog->AwaitSecondaryDialTone = (byte)(value / 100);
			}
		}

		public byte AfterDigitN {
			get {
				return _cfgAlog->AfterDigitN;
			}
			set {
				_cfgAlog->AfterDigitN = value;
			}
		}

		public byte MatchingDigit {
			get {
				return _cfgAlog->MatchingDigit;
			}
			set {
				_cfgAlog->MatchingDigit = value;
			}
		}

		public byte longCliLine {
			get {
				return _cfgAlog->longCliLine;
			}
			set {
				_cfgAlog->longCliLine = value;
			}
		}

		public byte ModemPermitted {
			get {
				return _cfgAlog->ModemPermitted;
			}
			set {
				_cfgAlog->ModemPermitted = value;
			}
		}

		public byte ModemEnabled {
			get {
				return _cfgAlog->ModemEnabled;
			}
			set {
				_cfgAlog->ModemEnabled = value;
			}
		}

		/// <summary>
		/// Full enum view of the same int that FSKMWI exposes raw.
		/// </summary>
		public ManagedAnalogLineMWIDetect FSKVMWIDetect {
			get {
				ManagedAnalogLineMWIDetect id = new ManagedAnalogLineMWIDetect();
				id.SetValue(_cfgAlog->FSKVMWIDetect);
				return id;
			}
			set {
				_cfgAlog->FSKVMWIDetect = (int)(AnalogLineMWIDetect)value.Value;
			}
		}

		/// <summary>
		/// Validate adds line appearance checks only when asked for this property name.
		/// </summary>
		public string LineAppearanceId {
			get {
				return new string(_cfgAlog->LineAppearanceId);
			}
			set {
				ManagedAssistant.CopyManagedString(_cfgAlog->LineAppearanceId, value, 15);
			}
		}

		public string NoDestinationDDI {
			get {
				return new string(_cfgAlog->NoDestinationDDI);
			}
			set {
				ManagedAssistant.CopyManagedString(_cfgAlog->NoDestinationDDI, value, 15);
			}
		}

		public byte NearEndEchoCancelLen {
			get {
				return _cfgAlog->NearEndEchoCancelLen;
			}
			set {
				_cfgAlog->NearEndEchoCancelLen = value;
			}
		}

		public byte NearEndEchoPowerDetec {
			get {
				return _cfgAlog->NearEndEchoPowerDetec;
			}
			set {
				_cfgAlog->NearEndEchoPowerDetec = value;
			}
		}

		public byte NearEndEchoDeltaPower {
			get {
				return _cfgAlog->NearEndEchoDeltaPower;
			}
			set {
				_cfgAlog->NearEndEchoDeltaPower = value;
			}
		}

		public byte NearEndEchoDeltaQuality {
			get {
				return _cfgAlog->NearEndEchoDeltaQuality;
			}
			set {
				_cfgAlog->NearEndEchoDeltaQuality = value;
			}
		}

		public byte NearEndEchoCancelInUse {
			get {
				return _cfgAlog->NearEndEchoCancelInUse;
			}
			set {
				_cfgAlog->NearEndEchoCancelInUse = value;
			}
		}

		public ManagedEchoDelayId EchoDelay {
			get {
				ManagedEchoDelayId id = new ManagedEchoDelayId();
				id.SetValue(_cfgAlog->EchoDelay);
				return id;
			}
			set {
				_cfgAlog->EchoDelay = (int)(AnalogueEchoDelay)value.Value;
			}
		}

		public ManagedEchoReductionId EchoReduction {
			get {
				ManagedEchoReductionId id = new ManagedEchoReductionId();
				id.SetValue(_cfgAlog->EchoReduction);
				return id;
			}
			set {
				_cfgAlog->EchoReduction = (int)(AnalogueEchoReduction)value.Value;
			}
		}

		public byte EchoPermitted {
			get {
				return _cfgAlog->EchoPermitted;
			}
			set {
				_cfgAlog->EchoPermitted = value;
			}
		}

		public byte quietLineImpedance {
			get {
				return _cfgAlog->quietLineImpedance;
			}
			set {
				_cfgAlog->quietLineImpedance = value;
			}
		}

		/// <summary>
		/// Analogue lines report no subtype here; the getter always returns null.
		/// </summary>
		public override ManagedLineSubTypeId line_subtype {
			get {
				return null;
			}
		}

		#endregion Properties

		/// <summary>
		/// Builds the header row for ToSingleBarString: 48 names in the same order as its values,
		/// separated by delimiter, with none after the last.
		/// </summary>
		public static string ALOGLineParameterNames( string delimiter )
		{
			string s = string.Empty;
			s += "Name" + delimiter;
			s += "FSKMWI" + delimiter;
			s += "TrunkType" + delimiter;
			s += "SignallingType" + delimiter;
			s += "RingPersistency" + delimiter;
			s += "RingOffMaximum" + delimiter;
			s += "FlashPulseWidth" + delimiter;
			s += "DTMFMark" + delimiter;
			s += "DTMFSpace" + delimiter;
			s += "PulseOnWidth" + delimiter;
			s += "PulseOffWidth" + delimiter;
			s += "InterDigitPause" + delimiter;
			s += "DisconnectClear" + delimiter;
			s += "BusyTone" + delimiter;
			s += "AwaitDialTone" + delimiter;
			s += "DialTone" + delimiter;
			// These two headers label whichever gain pair ToSingleBarString writes for the system
			// version.
			s += "TXGain" + delimiter;
			s += "RXGain" + delimiter;
			s += "Direction" + delimiter;
			s += "Bearer" + delimiter;
			s += "DialService" + delimiter;
			s += "AllowForwarding" + delimiter;
			s += "DetectDisconnectClear" + delimiter;
			s += "EnableBCC" + delimiter;
			s += "BCCflashPulseWidth" + delimiter;
			s += "ImpedanceType" + delimiter;
			s += "VMRecordingLevel" + delimiter;
			s += "SecondaryDialTone" + delimiter;
			s += "AwaitSecondaryDialTone" + delimiter;
			s += "AfterDigitN" + delimiter;
			s += "MatchingDigit" + delimiter;
			s += "longCliLine" + delimiter;
			s += "ModemPermitted" + delimiter;
			s += "ModemEnabled" + delimiter;
			s += "FSKVMWIDetect" + delimiter;
			s += "LineAppearanceId" + delimiter;
			s += "NoDestinationDDI" + delimiter;
			s += "NearEndEchoCancelLen" + delimiter;
			s += "NearEndEchoPowerDetec" + delimiter;
			s += "NearEndEchoDeltaPowe" + delimiter;
			s += "NearEndEchoDeltaQuality" + delimiter;
			s += "NearEndEchoCancelInUse" + delimiter;
			s += "EchoDelay" + delimiter;
			s += "EchoPermitted" + delimiter;
			s += "quietLineImpedance" + delimiter;
			s += "MainsHumFilter" + delimiter;
			s += "AutoImpedance" + delimiter;
			s += "EchoReduction";
			return s;
		}

		/// <summary>
		/// Produces one "|"-separated row using the same scaling and version-dependent gain choice
		/// as ToXml. Most flags print as "TRUE"/"FALSE" and only an exact 1 counts as true.
		/// </summary>
		public string ToSingleBarString()
		{
			string s;
			int interim;
			const string delimiter = "|";
			s = string.Empty;
			// The first column and the later DialService column both come from the DialService
			// buffer, matching the Name and DialService headers.
			s += new string(_cfgAlog->DialService) + delimiter;
			if ( System.Convert.ToInt16(_cfgAlog->FSKVMWIDetect) == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			s += this.TrunkType.Native.ToString() + delimiter;
			s += this.SignallingType.Native.ToString() + delimiter;
			interim = _cfgAlog->RingPersistency * 10;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->RingOffMaximum * 100;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->FlashPulseWidth * 10;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->DTMFMark;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->DTMFSpace;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->PulseOnWidth;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->PulseOffWidth;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->InterDigitPause * 10;
			s += System.Convert.ToString(interim) + delimiter;
			interim = _cfgAlog->DisconnectClear * 10;
			s += System.Convert.ToString(interim) + delimiter;
			// Convert.ToString(bool) prints "True"/"False", so BusyTone and DialTone differ in
			// case from the other flag columns.
			s += System.Convert.ToString(_cfgAlog->BusyTone == 1 ? true : false) + delimiter;
			interim = _cfgAlog->AwaitDialTone * 100;
			s += System.Convert.ToString(interim) + delimiter;
			s += System.Convert.ToString(_cfgAlog->DialTone == 1 ? true : false) + delimiter;
			// The same version test as ToXml decides which gain pair fills the TXGain and RXGain
			// columns.
			if ( ObjectsManagedSystem().Version70_31AndHigher )
			{
				if ( !ObjectsManagedSystem().Version8AndHigher ||
					ObjectsManagedSystem().Version80_40AndHigher )
				{
					s += this.TXGainHighVer.Native.ToString() + delimiter;
					s += this.RXGainHighVer.Native.ToString() + delimiter;
				}
				else
				{
					s += this.TXGain.Native.ToString() + delimiter;
					s += this.RXGain.Native.ToString() + delimiter;
				}
			}
			else
			{
				s += this.TXGain.Native.ToString() + delimiter;
				s += this.RXGain.Native.ToString() + delimiter;
			}
			s += this.Direction.Native.ToString() + delimiter;
			s += this.Bearer.Native.ToString() + delimiter;
			s += new string(_cfgAlog->DialService) + delimiter;
			if ( _cfgAlog->AllowForwarding == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			if ( _cfgAlog->DetectDisconnectClear == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			if ( _cfgAlog->EnableBCC == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			interim = _cfgAlog->BCCflashPulseWidth;
			s += System.Convert.ToString(interim) + delimiter;
			s += this.ImpedanceType.Native.ToString() + delimiter;
			s += this.VMRecordingLevel.Native.ToString() + delimiter;
			if ( _cfgAlog->SecondaryDialTone == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			interim = _cfgAlog->AwaitSecondaryDialTone * 100;
			s += System.Convert.ToString(interim) + delimiter;
			s += System.Convert.ToString(_cfgAlog->AfterDigitN) + delimiter;
			s += System.Convert.ToString(_cfgAlog->MatchingDigit) + delimiter;
			if ( _cfgAlog->longCliLine == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			if ( _cfgAlog->ModemPermitted == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			if ( _cfgAlog->ModemEnabled == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			// Full enum name, whereas column 2 gives only the TRUE/FALSE view of the same value.
			s += this.FSKVMWIDetect.Native.ToString() + delimiter;
			s += new string(_cfgAlog->LineAppearanceId) + delimiter;
			s += new string(_cfgAlog->NoDestinationDDI) + delimiter;
			s += System.Convert.ToString(_cfgAlog->NearEndEchoCancelLen) + delimiter;
			s += System.Convert.ToString(_cfgAlog->NearEndEchoPowerDetec) + delimiter;
			s += System.Convert.ToString(_cfgAlog->NearEndEchoDeltaPower) + delimiter;
			s += System.Convert.ToString(_cfgAlog->NearEndEchoDeltaQuality) + delimiter;
			s += System.Convert.ToString(_cfgAlog->NearEndEchoCancelInUse) + delimiter;
			s += this.EchoDelay.Native.ToString() + delimiter;
			if ( _cfgAlog->EchoPermitted == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			if ( _cfgAlog->quietLineImpedance == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			s += this.MainsHumFilter.Native.ToString() + delimiter;
			if ( _cfgAlog->AutoImpedance == 1 )
				s += "TRUE" + delimiter;
			else
				s += "FALSE" + delimiter;
			// The last column has no trailing delimiter, matching the header row.
			s += this.EchoReduction.Native.ToString();
			return s;
		}
	}
}
