/*
 * Wraps an unmanaged CfgPPP structure, reached through a raw pointer, and exposes its fields as
 * managed properties that translate the native encodings: LCP negotiation stored as 2/1, sbyte
 * flags as 1/0, and the CHAP challenge timeout stored at 1000 times its exposed value. ToXml,
 * FromXml and WriteDelimitedText read and write the same fields, and ParameterNames supplies the
 * column header that matches WriteDelimitedText's order. Several views share one native field:
 * EncryptedPassword with SecurityMode, BiDirectionalChap with AuthenticationMode, and the two
 * header-compression flags with eHeaderCompressionMode. As a result, the order in which FromXml
 * applies them decides the final value. The PPP pointer must be assigned before any property or
 * serializer runs. ManagedCfgPRILine wraps a CfgLine inside a PRILine XML element and hands the
 * rest to ManagedCfgLine.
 */
using System;
using System.Text;
public partial class ManagedCfgPPP : ContainedValidatedRecord
{
	/// <summary>
	/// Validator instance for the ChapChallengeTimeout value; its checks live in its own type and
	/// are not invoked in this class's own members.
	/// </summary>
	protected readonly ChapChallengeTimeoutErrIntValidator2v1 errInt21_ChapChallengeTimeout = new ChapChallengeTimeoutErrIntValidator2v1();
	/// <summary>
	/// Every property and serializer dereferences this pointer without a null check. Nothing in
	/// this class allocates or frees the structure it points to.
	/// </summary>
	unsafe CfgPPP * _cfgPPP ;

	/// <summary>
	/// Assigning a new pointer redirects all later reads and writes to that structure. No values
	/// are copied from the previous one.
	/// </summary>
	public unsafe CfgPPP* PPP 
	{ 
		get {return _cfgPPP;}
		set {_cfgPPP = value; }
	}

	/// <summary>
	/// A new info object is built on every read, so changing the returned object has no effect
	/// until it is assigned back. Both directions cast between the managed and native enums by
	/// numeric value.
	/// </summary>
	public unsafe PPPSecurityModeInfo SecurityMode 
    {
        get 
        {
            return new PPPSecurityModeInfo((PPPSecurityMode)_cfgPPP->eSecurityMode);
        }
        set 
        {
            _cfgPPP->eSecurityMode = (ESECPWS_PPPSecurityMode)value.PPPSecurityModeEnum;
        }
		
	}
	public unsafe PPPCompressionCheckInfo CompressionCheck 
	{
        get 
        {
            return new PPPCompressionCheckInfo((PPPCompressionCheck)_cfgPPP->eCompressionCheck);
        }
        set 
        {
            _cfgPPP->eCompressionCheck = (ESECPWS_PPPCompressionCheck)value.PPPCompressionCheckEnum;
        }
	}
	public unsafe PPPAuthInfo AuthenticationMode 
	{
		get
		{
			return new PPPAuthInfo((PPPAuth)_cfgPPP->eAuthenticationMode);
		}
		set
		{
			_cfgPPP->eAuthenticationMode = (ESECPWS_PPPAuth)value.PPPAuthEnum;
		}
	}
	/// <summary>
	/// True is stored as 2 and false as 1. Any other stored value, including 0, reads as false, and
	/// setting false writes 1, not 0.
	/// </summary>
	public unsafe bool EnLCPNegotiation 
	{ 
		get
		{
			return _cfgPPP->bEnLCPNegotiation == 2?true:false;
		}
		set {
			if(value) {
				_cfgPPP->bEnLCPNegotiation = 2;
			} else 
			{
				_cfgPPP->bEnLCPNegotiation = 1;
			} 
		}
	}
	/// <summary>
	/// The native field is an int reinterpreted as UInt32. A stored -1 reads as 4294967295, and in
	/// an unchecked context a value above int.MaxValue is stored as a negative int. RestartTimeout,
	/// LcpEchoTimeout, DataPacketSize and MaxTransmitUnit use the same scheme.
	/// </summary>
	public unsafe UInt32 MaxReceiveUnit 
	{ 
		get
		{
			return (UInt32)_cfgPPP->nMaxReceiveUnit;
		}
		set {_cfgPPP->nMaxReceiveUnit = (int)value; }
	}
	public unsafe UInt32 RestartTimeout 
	{ 
		get
		{
			return (UInt32)_cfgPPP->nRestartTimeout;
		}
		set {_cfgPPP->nRestartTimeout = (int)value; }
	}
	public unsafe UInt32 LcpEchoTimeout 
	{ 
		get
		{
			return (UInt32)_cfgPPP->nLcpEchoTimeout;
		}
		set {_cfgPPP->nLcpEchoTimeout = (int)value; }
	}
	/// <summary>
	/// The native field holds 1000 times the exposed value.
	/// </summary>
	public unsafe UInt32 ChapChallengeTimeout 
	{ 
		get
		{
			UInt32 value = (UInt32)_cfgPPP->nChapChallengeTimeout ;
			// Integer division drops the remainder, so a stored 2500 reads as 2. The zero test
			// changes nothing, since 0/1000 is already 0.
			if (value != 0) value = value/1000;
			return value;
		}
		// The cast binds before the multiplication, so 30 is stored as 30000. In an unchecked
		// context, inputs above 2147483 overflow the int product.
		set {_cfgPPP->nChapChallengeTimeout  = (Int32)value*1000 ; }
	}
	/// <summary>
	/// Only a stored 1 reads as true, and the setter writes 1 or 0. Fragmenting, Encapsulation,
	/// ICTrafficNotUsedForLinkUp and IPFragmentationEnbled use the same encoding.
	/// </summary>
	public unsafe Boolean ShortSequence 
	{
		get
		{
			return _cfgPPP->bShortSequence==1?true:false;
		}
		set {_cfgPPP->bShortSequence = value?(sbyte)(1):(sbyte)(0); }
	}
	public unsafe Boolean Fragmenting 
	{
		get
		{
			return _cfgPPP->bFragmenting==1?true:false;
		}
		set {_cfgPPP->bFragmenting = value?(sbyte)(1):(sbyte)(0); }
	}
	public unsafe Boolean Encapsulation 
	{
		get
		{
			return _cfgPPP->bEncapsulation==1?true:false;
		}
		set {_cfgPPP->bEncapsulation = value?(sbyte)(1):(sbyte)(0); }
	}
	public unsafe UInt32 DataPacketSize 
	{
		get
		{
			return (UInt32)_cfgPPP->nDataPacketSize ;
		}
		set {_cfgPPP->nDataPacketSize  = (int)value; }
	}
	public unsafe Boolean ICTrafficNotUsedForLinkUp 
	{
		get
		{
			return _cfgPPP->bICTrafficNotUsedForLinkUp==1?true:false;
		}
		set {_cfgPPP->bICTrafficNotUsedForLinkUp = value?(sbyte)(1):(sbyte)(0); }
	}
	public unsafe UInt32 MaxTransmitUnit 
	{
		get
		{
			return (UInt32)_cfgPPP->nMaxTransmitUnit ;
		}
		set {_cfgPPP->nMaxTransmitUnit  = (int)value; }
	}
	public unsafe Boolean IPFragmentationEnbled 
	{
		get
		{
			return _cfgPPP->bIPFragmentationEnbled==1?true:false;
		}
		set {_cfgPPP->bIPFragmentationEnbled = value?(sbyte)(1):(sbyte)(0); }
	}
	/// <summary>
	/// Validator instance for DataPacketSize. Like the CHAP one above, it is not called from this
	/// class's own members.
	/// </summary>
	protected readonly DataPacketSizeErrIntValidator2v1 errInt21_DataPacketSize = new DataPacketSizeErrIntValidator2v1();


	/// <summary>
	/// This is a second view of eSecurityMode, true only when it equals mPPPEncryptPW. Assigning
	/// true or false overwrites whatever security mode was set, and false always yields
	/// mPPPNoSecurity.
	/// </summary>
	public unsafe Boolean EncryptedPassword 
	{
		get
		{
			PPPSecurityModeInfo value = new PPPSecurityModeInfo((PPPSecurityMode)_cfgPPP->eSecurityMode);
			return value.PPPSecurityModeEnum == PPPSecurityMode.mPPPEncryptPW;
		}
		set 
		{
			if (true == value)
			{
				PPPSecurityModeInfo xvalue =new PPPSecurityModeInfo(PPPSecurityMode.mPPPEncryptPW);
				_cfgPPP->eSecurityMode = (ESECPWS_PPPSecurityMode)xvalue.PPPSecurityModeEnum;
			}
			else
			{
				PPPSecurityModeInfo xvalue =new PPPSecurityModeInfo(PPPSecurityMode.mPPPNoSecurity);
				_cfgPPP->eSecurityMode = (ESECPWS_PPPSecurityMode)xvalue.PPPSecurityModeEnum;
			}
		}
	}
	public unsafe Boolean HeaderCompressionIPHCEnabled 
	{
		get
		{
			// The four named modes are mapped explicitly. Any other stored value falls through to
			// false.
			switch(_cfgPPP->eHeaderCompressionMode)
			{
				case ESECPWS_PPPHeaderCompressionMode.mPPPNoHeaderCompression:
				case ESECPWS_PPPHeaderCompressionMode.mPPPVJEnable:
					return false;
				case ESECPWS_PPPHeaderCompressionMode.mPPPIPHCEnable:
				case ESECPWS_PPPHeaderCompressionMode.mPPPBothEnable:
					return true;
			}
			return false;
		}
		set
		{
			// The setter treats the mode as bit flags and toggles only the IPHC bit, leaving the
			// VJ bit as it was. For VJ-only plus true, the getter reads true only if the OR of the
			// two bits equals mPPPBothEnable.
			PPPHeaderCompressionModeEnum mode = (PPPHeaderCompressionModeEnum)_cfgPPP->eHeaderCompressionMode;
			if (true == value)
			{
				mode |=PPPHeaderCompressionModeEnum.mPPPIPHCEnable;
			}
			else
			{
				mode &=~PPPHeaderCompressionModeEnum.mPPPIPHCEnable;
			}
			_cfgPPP->eHeaderCompressionMode = (ESECPWS_PPPHeaderCompressionMode)mode;
		}
	}
	/// <summary>
	/// This mirrors HeaderCompressionIPHCEnabled, using the VJ bit of the same native field.
	/// Setting it never disturbs the IPHC bit.
	/// </summary>
	public unsafe Boolean HeaderCompressionVJEnabled 
	{
		get
		{
			switch(_cfgPPP->eHeaderCompressionMode)
			{
				case ESECPWS_PPPHeaderCompressionMode.mPPPNoHeaderCompression:
				case ESECPWS_PPPHeaderCompressionMode.mPPPIPHCEnable:
					return false;
				case ESECPWS_PPPHeaderCompressionMode.mPPPVJEnable:
				case ESECPWS_PPPHeaderCompressionMode.mPPPBothEnable:
					return true;
			}
			return false;
		}
		set
		{
			PPPHeaderCompressionModeEnum mode = (PPPHeaderCompressionModeEnum)_cfgPPP->eHeaderCompressionMode;
			if (true == value)
			{
				mode |=PPPHeaderCompressionModeEnum.mPPPVJEnable;
			}
			else
			{
				mode &=~PPPHeaderCompressionModeEnum.mPPPVJEnable;
			}
			_cfgPPP->eHeaderCompressionMode = (ESECPWS_PPPHeaderCompressionMode)mode;
		}
	}
	/// <summary>
	/// Each read returns a fresh info object filled from the native value via SetValue. FromXml
	/// therefore modifies a copy and assigns it back.
	/// </summary>
	public unsafe PPPCompressionModeTypeInfo CompressionMode 
	{
		get
		{
			PPPCompressionModeTypeInfo info =new PPPCompressionModeTypeInfo();
			info.SetValue((int)_cfgPPP->eCompressionMode);
			return info;
		}

		set
		{

			// Value is cast first to PPPCompressionModeType and then to the native enum, so the
			// two must share numeric values.
			_cfgPPP->eCompressionMode = (ESECPWS_PPPCompressionModeType)(PPPCompressionModeType)value.Value;
		}
	}
	/// <summary>
	/// Uses the same read-copy and write-back pattern as CompressionMode, applied to eCallbackMode.
	/// </summary>
	public unsafe PPPCallbackModeTypeInfo CallbackMode 
	{
		get
		{
			PPPCallbackModeTypeInfo info =new PPPCallbackModeTypeInfo();
			info.SetValue((int)_cfgPPP->eCallbackMode);
			return info;
		}

		set
		{
			_cfgPPP->eCallbackMode = (ESECPWS_PPPCallbackModeType)(PPPCallbackModeType)value.Value;
		}
	}
	public unsafe Boolean BACPMode 
	{
		get
		{
			// True only when the native value equals mPPPBACPModeOn. Any other stored value reads
			// as false, and the setter writes only the On or Off constants.
			return (int)_cfgPPP->eBACPMode ==(int)PPPBACPMode.mPPPBACPModeOn?true:false;
		}
		set
		{
			PPPBACPMode mode = value==true?PPPBACPMode.mPPPBACPModeOn:PPPBACPMode.mPPPBACPModeOff;
			_cfgPPP->eBACPMode = (ESECPWS_PPPBACPMode)mode;
		}
	}
	public unsafe Boolean MultiLinkMode 
	{
		get
		{
			// Same On/Off scheme as BACPMode, on the eMPMode field.
			return (int)_cfgPPP->eMPMode ==(int)PPPMPMode.mPPPMPModeOn?true:false;
		}
		set
		{
			PPPMPMode mode = value==true?PPPMPMode.mPPPMPModeOn:PPPMPMode.mPPPMPModeOff;
			_cfgPPP->eMPMode = (ESECPWS_PPPMPMode)mode;
		}
	}
	/// <summary>
	/// This is a second view of eAuthenticationMode. Setting false writes mPPPAuthenticationNone,
	/// which discards whatever authentication mode AuthenticationMode had set, and true forces
	/// ChapBidirectional.
	/// </summary>
	public unsafe Boolean BiDirectionalChap 
	{
		get
		{
			return (int)_cfgPPP->eAuthenticationMode ==(int)PPPAuth.mPPPAuthenticationChapBidirectional?true:false;
		}
		set
		{
			PPPAuth auth = value==false?PPPAuth.mPPPAuthenticationNone:PPPAuth.mPPPAuthenticationChapBidirectional;
			_cfgPPP->eAuthenticationMode = (ESECPWS_PPPAuth)auth;
		}
	}
	/// <summary>
	/// Writes a PPP element whose children follow a fixed order, with booleans lowercased and the
	/// three info enums written as integers. EncryptedPassword and BiDirectionalChap are written as
	/// well, although they are derived from fields already written.
	/// </summary>
	public unsafe virtual void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("PPP");
        PPPSecurityModeInfo info;
        info = new PPPSecurityModeInfo((PPPSecurityMode)_cfgPPP->eSecurityMode);
        // The enum is written as its integer, which Enum.Parse in FromXml accepts as a numeric
        // string.
        writer.WriteElement("SecurityMode", Convert.ToString((int)info.PPPSecurityModeEnum));
        PPPCompressionCheckInfo info2;
        info2 = new PPPCompressionCheckInfo((PPPCompressionCheck)_cfgPPP->eCompressionCheck);
        writer.WriteElement("CompressionCheck", Convert.ToString((int)info2.PPPCompressionCheckEnum));
        PPPAuthInfo info3;
        info3 = new PPPAuthInfo((PPPAuth)_cfgPPP->eAuthenticationMode);
        writer.WriteElement("AuthenticationMode", Convert.ToString((int)info3.PPPAuthEnum));
        writer.WriteElement("EnLCPNegotiation", (_cfgPPP->bEnLCPNegotiation == 2 ? true : false).ToString().ToLower());
        writer.WriteElement("MaxReceiveUnit", ((UInt32)_cfgPPP->nMaxReceiveUnit).ToString());
        writer.WriteElement("RestartTimeout", ((UInt32)_cfgPPP->nRestartTimeout).ToString());
        writer.WriteElement("LcpEchoTimeout", ((UInt32)_cfgPPP->nLcpEchoTimeout).ToString());
        // Uses the same divide-by-1000 scaling as the property getter, so the XML carries the
        // exposed value, not the stored one.
        UInt32 nChapChallengeTimeout = (UInt32)_cfgPPP->nChapChallengeTimeout;
        if (nChapChallengeTimeout != 0) nChapChallengeTimeout = nChapChallengeTimeout / 1000;
        writer.WriteElement("ChapChallengeTimeout", (nChapChallengeTimeout).ToString());
        writer.WriteElement("ShortSequence", (_cfgPPP->bShortSequence == 1 ? true : false).ToString().ToLower());
        writer.WriteElement("Fragmenting", (_cfgPPP->bFragmenting == 1 ? true : false).ToString().ToLower());
        writer.WriteElement("Encapsulation", (_cfgPPP->bEncapsulation == 1 ? true : false).ToString().ToLower());
        writer.WriteElement("DataPacketSize", ((UInt32)_cfgPPP->nDataPacketSize).ToString());
        writer.WriteElement("ICTrafficNotUsedForLinkUp", (_cfgPPP->bICTrafficNotUsedForLinkUp == 1 ? true : false).ToString().ToLower());
        writer.WriteElement("MaxTransmitUnit", ((UInt32)_cfgPPP->nMaxTransmitUnit).ToString());
        writer.WriteElement("IPFragmentationEnbled", (_cfgPPP->bIPFragmentationEnbled == 1 ? true : false).ToString().ToLower());
        Boolean value = EncryptedPassword;
        writer.WriteElement("EncryptedPassword", value.ToString().ToLower());
        Boolean valueIPHCEnabled = HeaderCompressionIPHCEnabled;
        writer.WriteElement("HeaderCompressionIPHCEnabled", valueIPHCEnabled.ToString().ToLower());
        Boolean valueVJEnabled = HeaderCompressionVJEnabled;
        writer.WriteElement("HeaderCompressionVJEnabled", valueVJEnabled.ToString().ToLower());
        // CompressionMode and CallbackMode are written through Native.ToString. FromXml reads them
        // back with FromEnumString.
        writer.WriteElement("CompressionMode", CompressionMode.Native.ToString());
        writer.WriteElement("CallbackMode", CallbackMode.Native.ToString());
        Boolean bBACPMode = (int)_cfgPPP->eBACPMode == (int)PPPBACPMode.mPPPBACPModeOn ? true : false;
        writer.WriteElement("BACPMode", bBACPMode.ToString().ToLower());
        Boolean bMultiLinkMode = (int)_cfgPPP->eMPMode == (int)PPPMPMode.mPPPMPModeOn ? true : false;
        writer.WriteElement("MultiLinkMode", bMultiLinkMode.ToString().ToLower());
        Boolean bBiDirectionalChap = (int)_cfgPPP->eAuthenticationMode == (int)PPPAuth.mPPPAuthenticationChapBidirectional ? true : false;
        writer.WriteElement("BiDirectionalChap", bBiDirectionalChap.ToString().ToLower());
        writer.WriteEndElement();
    }
    /// <summary>
    /// Reads each element named by ToXml and overwrites the matching native field, passing the
    /// field's current value as a string alongside each element name. Derived elements come after
    /// the fields they share storage with, so they take effect last.
    /// </summary>
    public unsafe virtual void FromXml(System.Xml.XmlNode node, bool bMerge) 
    { 
	    XmlNodeConfigReader xml = new XmlNodeConfigReader(node);
	    PPPSecurityModeInfo info;
	    string tmp;
	    info = new PPPSecurityModeInfo((PPPSecurityMode)_cfgPPP->eSecurityMode);
        tmp  = xml.SelectXmlElementValue(Convert.ToString((int)info.PPPSecurityModeEnum), "SecurityMode");
        // The text goes through Enum.Parse, which accepts a name or a numeric string. Unrecognised
        // text throws ArgumentException before the field is touched.
        _cfgPPP->eSecurityMode = (ESECPWS_PPPSecurityMode)new PPPSecurityModeInfo((PPPSecurityMode)Convert.ToInt32(Enum.Parse(typeof(PPPSecurityMode), tmp))).PPPSecurityModeEnum;
        PPPCompressionCheckInfo info2;
	    info2 = new PPPCompressionCheckInfo((PPPCompressionCheck)_cfgPPP->eCompressionCheck);
        tmp  = xml.SelectXmlElementValue(Convert.ToString((int)info2.PPPCompressionCheckEnum), "CompressionCheck");
        _cfgPPP->eCompressionCheck = (ESECPWS_PPPCompressionCheck)new PPPCompressionCheckInfo((PPPCompressionCheck)Convert.ToInt32(Enum.Parse(typeof(PPPCompressionCheck), tmp))).PPPCompressionCheckEnum;
        PPPAuthInfo info3;
	    info3 = new PPPAuthInfo((PPPAuth)_cfgPPP->eAuthenticationMode);
        tmp  = xml.SelectXmlElementValue(Convert.ToString((int)info3.PPPAuthEnum), "AuthenticationMode");
        _cfgPPP->eAuthenticationMode = (ESECPWS_PPPAuth)new PPPAuthInfo((PPPAuth)Convert.ToInt32(Enum.Parse(typeof(PPPAuth), tmp))).PPPAuthEnum;
	
		// Convert.ToBoolean is case-insensitive, so ToXml's lowercase "true" parses. Text other
		// than true or false throws FormatException.
		if(Convert.ToBoolean(xml.SelectXmlElementValue((_cfgPPP->bEnLCPNegotiation == 2 ? true : false).ToString(), "EnLCPNegotiation"))) 
		{
			_cfgPPP->bEnLCPNegotiation = 2;
		} 
        else
        {
			_cfgPPP->bEnLCPNegotiation = 1;
		} 
	
		UInt32 nMaxReceive;
        nMaxReceive = (UInt32)_cfgPPP->nMaxReceiveUnit;
        tmp = xml.SelectXmlElementValue(nMaxReceive.ToString(), "MaxReceiveUnit");
        // Convert.ToUInt32 throws OverflowException on negative or oversized text. The unchecked
        // cast stores values above int.MaxValue as negative ints, which the getter reads back
        // unchanged.
        _cfgPPP->nMaxReceiveUnit = unchecked((int)Convert.ToUInt32(tmp));
	
		UInt32 nRestart;
        nRestart = (UInt32)_cfgPPP->nRestartTimeout;
        tmp = xml.SelectXmlElementValue(nRestart.ToString(), "RestartTimeout");
        _cfgPPP->nRestartTimeout = unchecked((int)Convert.ToUInt32(tmp));
	
		UInt32 nLcpEcho;
        nLcpEcho = (UInt32)_cfgPPP->nLcpEchoTimeout;
        tmp = xml.SelectXmlElementValue(nLcpEcho.ToString(), "LcpEchoTimeout");
        _cfgPPP->nLcpEchoTimeout = unchecked((int)Convert.ToUInt32(tmp));

		// The current value is scaled down to match what ToXml writes. The value read back is
		// multiplied by 1000 again, so "30" is stored as 30000.
		UInt32 nChapChallengeTimeout = (UInt32)_cfgPPP->nChapChallengeTimeout ;
        if (nChapChallengeTimeout != 0) nChapChallengeTimeout = nChapChallengeTimeout / 1000;
        tmp = xml.SelectXmlElementValue(nChapChallengeTimeout.ToString(), "ChapChallengeTimeout");
        _cfgPPP->nChapChallengeTimeout = unchecked((int)Convert.ToUInt32(tmp)) * 1000;



        // Each flag is read as a boolean and re-encoded as 1 or 0. Any other previously stored
        // value is replaced.
        _cfgPPP->bShortSequence = Convert.ToBoolean(xml.SelectXmlElementValue((_cfgPPP->bShortSequence == 1 ? true : false).ToString(), "ShortSequence")) ? (sbyte)(1) : (sbyte)(0);
        _cfgPPP->bFragmenting = Convert.ToBoolean(xml.SelectXmlElementValue((_cfgPPP->bFragmenting == 1 ? true : false).ToString(), "Fragmenting")) ? (sbyte)(1) : (sbyte)(0);
        _cfgPPP->bEncapsulation = Convert.ToBoolean(xml.SelectXmlElementValue((_cfgPPP->bEncapsulation == 1 ? true : false).ToString(), "Encapsulation")) ? (sbyte)(1) : (sbyte)(0);
	
		unsafe{UInt32 nDataPacketSize;
        nDataPacketSize = (UInt32)_cfgPPP->nDataPacketSize;
        tmp = xml.SelectXmlElementValue(nDataPacketSize.ToString(), "DataPacketSize");
        _cfgPPP->nDataPacketSize = unchecked((int)Convert.ToUInt32(tmp));}
        _cfgPPP->bICTrafficNotUsedForLinkUp = Convert.ToBoolean(xml.SelectXmlElementValue((_cfgPPP->bICTrafficNotUsedForLinkUp == 1 ? true : false).ToString(), "ICTrafficNotUsedForLinkUp")) ? (sbyte)(1) : (sbyte)(0);
	
		unsafe{UInt32 nMaxTransmitUnit;
        nMaxTransmitUnit = (UInt32)_cfgPPP->nMaxTransmitUnit;
        tmp = xml.SelectXmlElementValue(nMaxTransmitUnit.ToString(), "MaxTransmitUnit");
        _cfgPPP->nMaxTransmitUnit = unchecked((int)Convert.ToUInt32(tmp));}

		_cfgPPP->bIPFragmentationEnbled = Convert.ToBoolean(xml.SelectXmlElementValue((_cfgPPP->bIPFragmentationEnbled == 1 ? true : false).ToString(), "IPFragmentationEnbled")) ? (sbyte)(1) : (sbyte)(0);
	
		// This is read after SecurityMode and overrides the mode just loaded only when the flag
		// differs from it: false then yields mPPPNoSecurity.
		bool value = EncryptedPassword;
		value= Convert.ToBoolean(xml.SelectXmlElementValue(value.ToString(),"EncryptedPassword"));
		if (value != EncryptedPassword) EncryptedPassword = value;
	
		// Each header-compression setter touches only its own bit, so the IPHC and VJ assignments
		// can run in either order. Re-assigning an unchanged value leaves the mode as it was.
		bool valueIPHC = HeaderCompressionIPHCEnabled;
		valueIPHC= Convert.ToBoolean(xml.SelectXmlElementValue(valueIPHC.ToString(),"HeaderCompressionIPHCEnabled"));
		HeaderCompressionIPHCEnabled = valueIPHC;
	
		bool valueVJ = HeaderCompressionVJEnabled;
		valueVJ= Convert.ToBoolean(xml.SelectXmlElementValue(valueVJ.ToString(),"HeaderCompressionVJEnabled"));
		HeaderCompressionVJEnabled = valueVJ;
	
		PPPCompressionModeTypeInfo cmpMode = CompressionMode;
		// The returned info object is a copy. Parsing the element name into it has no effect until
		// the assignment on the next line writes it to the native field.
		cmpMode.SetValue(GenericEnumClass<PPPCompressionModeType>.FromEnumString(xml.SelectXmlElementValue(cmpMode.Native.ToString(),"CompressionMode")));
		CompressionMode = cmpMode;
	
		PPPCallbackModeTypeInfo cbMode = CallbackMode;
		cbMode.SetValue(GenericEnumClass<PPPCallbackModeType>.FromEnumString(xml.SelectXmlElementValue(cbMode.Native.ToString(),"CallbackMode")));
		CallbackMode = cbMode;
	
        bool bBACPMode;
	    bBACPMode = (int)_cfgPPP->eBACPMode == (int)PPPBACPMode.mPPPBACPModeOn ? true : false ;
        // Any parsed value other than true writes mPPPBACPModeOff, including when the stored value
        // was some third constant.
        PPPBACPMode mode = Convert.ToBoolean(xml.SelectXmlElementValue(bBACPMode.ToString(), "BACPMode"))==true?PPPBACPMode.mPPPBACPModeOn:PPPBACPMode.mPPPBACPModeOff;
        _cfgPPP->eBACPMode = (ESECPWS_PPPBACPMode)mode;
	    bool bMultiLinkMode;
	    bMultiLinkMode = (int)_cfgPPP->eMPMode == (int)PPPMPMode.mPPPMPModeOn ? true : false ;
        // Uses the same On/Off mapping as BACPMode, written to eMPMode.
        PPPMPMode mpMode = Convert.ToBoolean(xml.SelectXmlElementValue(bMultiLinkMode.ToString(), "MultiLinkMode"))==true?PPPMPMode.mPPPMPModeOn:PPPMPMode.mPPPMPModeOff;
        _cfgPPP->eMPMode = (ESECPWS_PPPMPMode)mpMode;
	    // This is applied last, after AuthenticationMode, and changes eAuthenticationMode only
	    // when it disagrees with it: false yields None and true yields ChapBidirectional.
	    bool bBiDirectionalChap;
	    bBiDirectionalChap = (int)_cfgPPP->eAuthenticationMode == (int)PPPAuth.mPPPAuthenticationChapBidirectional ? true : false ;
        
        // After a round trip, the flag written by ToXml agrees with the mode just loaded, so
        // nothing changes. If AuthenticationMode names another mode while BiDirectionalChap is
        // true, the comparison sees false against true and forces ChapBidirectional.
        bool bChapXml = Convert.ToBoolean(xml.SelectXmlElementValue(bBiDirectionalChap.ToString(), "BiDirectionalChap"));
        PPPAuth auth = bChapXml==false?PPPAuth.mPPPAuthenticationNone:PPPAuth.mPPPAuthenticationChapBidirectional;
        if (bChapXml != bBiDirectionalChap) _cfgPPP->eAuthenticationMode = (ESECPWS_PPPAuth)auth;
    } 
    /// <summary>
    /// The 21 names are joined by delimiter with none after the last. Their order matches
    /// WriteDelimitedText column for column rather than ToXml. AuthenticationMode and
    /// EncryptedPassword have no column.
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
        string sBuilder = string.Empty; 
	    sBuilder = sBuilder + "SecurityMode" + delimiter;
	    sBuilder = sBuilder + "HeaderCompressionIPHCEnabled" + delimiter;
	    sBuilder = sBuilder + "HeaderCompressionVJEnabled" + delimiter;
	    sBuilder = sBuilder + "CompressionMode" + delimiter;
	    sBuilder = sBuilder + "CompressionCheck" + delimiter;
	    sBuilder = sBuilder + "MultiLinkMode" + delimiter;
	    sBuilder = sBuilder + "BACPMode" + delimiter;
	    sBuilder = sBuilder + "BiDirectionalChap" + delimiter;
	    sBuilder = sBuilder + "CallbackMode" + delimiter;
	    sBuilder = sBuilder + "EnLCPNegotiation" + delimiter;
	    sBuilder = sBuilder + "MaxReceiveUnit" + delimiter;
	    sBuilder = sBuilder + "RestartTimeout" + delimiter;
	    sBuilder = sBuilder + "LcpEchoTimeout" + delimiter;
	    sBuilder = sBuilder + "ChapChallengeTimeout" + delimiter;
	    sBuilder = sBuilder + "ShortSequence" + delimiter;
	    sBuilder = sBuilder + "Fragmenting" + delimiter;
	    sBuilder = sBuilder + "Encapsulation" + delimiter;
	    sBuilder = sBuilder + "DataPacketSize" + delimiter;
	    sBuilder = sBuilder + "ICTrafficNotUsedForLinkUp" + delimiter;
	    sBuilder = sBuilder + "MaxTransmitUnit" + delimiter;
	    sBuilder = sBuilder + "IPFragmentationEnbled";
    	
        return sBuilder;

    } 
    /// <summary>
    /// Produces one delimited row in ParameterNames order. Booleans are concatenated as
    /// "True"/"False", unlike ToXml's lowercase, and enum values come from the info types'
    /// ToString.
    /// </summary>
    public virtual unsafe string WriteDelimitedText(string header, string delimiter)
    {
        StringBuilder sBuilder = new StringBuilder();
	PPPSecurityModeInfo info;
	    info = new PPPSecurityModeInfo((PPPSecurityMode)_cfgPPP->eSecurityMode);
        // The text here comes from PPPSecurityModeInfo.ToString, not the integer form ToXml
        // writes. Row text and XML are therefore formatted differently.
        sBuilder.Append(info.ToString() + delimiter);
	    sBuilder.Append(HeaderCompressionIPHCEnabled + delimiter);
	    sBuilder.Append(HeaderCompressionVJEnabled + delimiter);
	    // The casts select GenericEnumClass's ToString for the compression and callback modes.
	    sBuilder.Append(((GenericEnumClass<PPPCompressionModeType>)CompressionMode).ToString() + delimiter);
        PPPCompressionCheckInfo info2;
	    info2 = new PPPCompressionCheckInfo((PPPCompressionCheck)_cfgPPP->eCompressionCheck);
        sBuilder.Append(info2.ToString() + delimiter);
	    bool bMultiLinkMode;
	    bMultiLinkMode = (int)_cfgPPP->eMPMode == (int)PPPMPMode.mPPPMPModeOn ? true : false ;
        sBuilder.Append(bMultiLinkMode + delimiter);
	    bool bBACPMode;
	    bBACPMode = (int)_cfgPPP->eBACPMode == (int)PPPBACPMode.mPPPBACPModeOn ? true : false ;
        sBuilder.Append(bBACPMode + delimiter);
	    bool bBiDirectionalChap;
	    bBiDirectionalChap = (int)_cfgPPP->eAuthenticationMode == (int)PPPAuth.mPPPAuthenticationChapBidirectional ? true : false ;
        sBuilder.Append(bBiDirectionalChap + delimiter);
	    sBuilder.Append(((GenericEnumClass<PPPCallbackModeType>)CallbackMode).ToString() + delimiter);
	    bool bEnLCPNegotiation;
	    bEnLCPNegotiation = _cfgPPP->bEnLCPNegotiation == 2 ? true : false ;
        sBuilder.Append(bEnLCPNegotiation + delimiter);
	    UInt32 nMaxReceive;
        nMaxReceive = (UInt32)_cfgPPP->nMaxReceiveUnit;
        sBuilder.Append(nMaxReceive + delimiter);
	    UInt32 nRestart;
        nRestart = (UInt32)_cfgPPP->nRestartTimeout;
        sBuilder.Append(nRestart + delimiter);
	    UInt32 nLcpEcho;
        nLcpEcho = (UInt32)_cfgPPP->nLcpEchoTimeout;
        sBuilder.Append(nLcpEcho + delimiter);
	    // Applies the same divide-by-1000 scaling as the getter and ToXml, so all three outputs
	    // agree.
	    UInt32 nChapChallengeTimeout = (UInt32)_cfgPPP->nChapChallengeTimeout ;
        if (nChapChallengeTimeout != 0) nChapChallengeTimeout = nChapChallengeTimeout / 1000;
        sBuilder.Append(nChapChallengeTimeout.ToString() + delimiter);
	    bool bShortSequence;
	    bShortSequence = _cfgPPP->bShortSequence == 1 ? true : false ;
        sBuilder.Append(bShortSequence + delimiter);
	    bool bFragmenting;
	    bFragmenting = _cfgPPP->bFragmenting == 1 ? true : false ;
        sBuilder.Append(bFragmenting + delimiter);
	    bool bEncapsulation;
	    bEncapsulation = _cfgPPP->bEncapsulation == 1 ? true : false ;
        sBuilder.Append(bEncapsulation + delimiter);
	    unsafe{UInt32 nDataPacketSize;
        nDataPacketSize = (UInt32)_cfgPPP->nDataPacketSize;
        sBuilder.Append(nDataPacketSize + delimiter);}
	    bool bICTrafficNotUsedForLinkUp;
	    bICTrafficNotUsedForLinkUp = _cfgPPP->bICTrafficNotUsedForLinkUp == 1 ? true : false ;
        sBuilder.Append(bICTrafficNotUsedForLinkUp + delimiter);
	    unsafe{UInt32 nMaxTransmitUnit;
        nMaxTransmitUnit = (UInt32)_cfgPPP->nMaxTransmitUnit;
        sBuilder.Append(nMaxTransmitUnit + delimiter);}
	    bool bIPFragmentationEnbled;
	    bIPFragmentationEnbled = _cfgPPP->bIPFragmentationEnbled == 1 ? true : false ;
        // The last column has no trailing delimiter, matching the last name in ParameterNames.
        sBuilder.Append(bIPFragmentationEnbled.ToString());
    	
        return sBuilder.ToString();
    }
}
/// <summary>
/// The line configuration is written inside a PRILine element, with a Line child located on read.
/// Field handling is delegated to ManagedCfgLine.
/// </summary>
public class ManagedCfgPRILine : ManagedCfgLine
{
	public unsafe ManagedCfgPRILine(ManagedCfgSystem mSystem, CfgLine * APRILine)
		:base(mSystem, APRILine)
	{
	}

    public override void ToXml(ManagedXMLWriter writer)
    {
        // The writer is given this object for the duration of the base call and reset to null
        // afterwards.
        writer.SetObject(this);
        writer.WriteStartElement("PRILine");
        base.ToXml(writer);
        writer.WriteEndElement();
        writer.SetObject(null);
    }
    public override void FromXml(System.Xml.XmlNode node, bool bMerge)
	{
        // SelectSingleNode looks for a direct child named Line. If none exists it returns null,
        // and that null is passed to the base.
        System.Xml.XmlNode nodeChild = node.SelectSingleNode("Line");
		base.FromXml(nodeChild,bMerge);
	}
}
