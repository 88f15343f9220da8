/*
 * Wraps one native VoIP line record, reached through a CfgLine pointer, as a managed object. Most
 * properties forward to a ManagedCfgVoIP built in the constructor over the record's VoIP member,
 * while the media-security fields and the port are read and written directly through the base
 * class's _cfgLine pointer. ToXml writes these values under a VoIPLine element and FromXml reads
 * them back by element name, handing the common line part to the base class and the T.38 fax part
 * to T38FaxFields on SIP, SES and SM lines. VoIPLineParameterNames and ToSingleBarString produce a
 * matching header and bar-delimited row of 47 values. IsProvidingBackup and CanProvideBackup look
 * across all VoIP lines of the system to assign backup roles, and Validate adds a cross-line check
 * on line_group_id.
 */
using System;
using System.Collections;
using System.Net;
using System.Xml;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;

public partial class ManagedCfgVoIPLine : ManagedCfgLine
{
    /// <summary>
    /// These validators are created per instance as field initializers, so in C# they exist before
    /// the base constructor runs.
    /// </summary>
    readonly IPAddrValidator4v0 null_IPAddr = new IPAddrValidator4v0();
	readonly VoipFieldsValidator5v0 null_VoipFields = new VoipFieldsValidator5v0();
	readonly line_group_idValidator8v1 null_line_group_id = new line_group_idValidator8v1();
    /// <summary>
    /// Assigned only in the constructor and read by nearly every property below, so every
    /// forwarding property depends on the constructor having completed.
    /// </summary>
    protected ManagedCfgVoIP _VoipFields;

    /// <summary>
    /// AVoIPLine is handed to the base constructor and also used here to reach its VoIP member.
    /// </summary>
    public unsafe ManagedCfgVoIPLine(ManagedCfgSystem mSystem, CfgLine* AVoIPLine)
        : base(mSystem, AVoIPLine)
    {
        // ok stays false until the wrapper is built, so the finally block can tell success from an
        // exception without catching it.
        bool ok = false;

        try
        {
            // Takes the address of the VoIP member inside the native line, so the wrapper works on
            // that member in place rather than on a separate struct.
            _VoipFields = new ManagedCfgVoIP(this, &((*AVoIPLine).VoIP));
            ok = true;
        }
        finally
        {
            // On failure the base part is disposed before the exception continues upward, so a
            // half-built line does not keep what the base constructor set up.
            if (!ok)
                base.Dispose(true);
        }

    }

    public override void ToXml(ManagedXMLWriter writer)
    {
        // SetObject(this) is matched by SetObject(null) at the end of the method, so every element
        // written in between is associated with this line.
        writer.SetObject(this);


        // All VoIP elements, including the base line's output, are nested inside this VoIPLine
        // element, which WriteEndElement closes at the end.
        writer.WriteStartElement("VoIPLine");
        base.ToXml(writer);
        // Booleans below are written with ToLower, giving "true"/"false"; bool.Parse in FromXml
        // accepts these regardless of case.
        writer.WriteElement("IPAddr", "IPAddress", IPAddr.ToString());
        writer.WriteElement("VoicePacketSize", VoicePacketSize.ToString());
        // Enum-backed settings write the Native enum value's name; FromXml turns that name back
        // into a value through GenericEnumClass.
        writer.WriteElement("Compression", Compression.Native.ToString());
        writer.WriteElement("SilenceSuppression", SilenceSuppression.ToString().ToLower());
        // EnableRSVP is written as a constant false; there is no property behind it here and
        // FromXml reads nothing back for it.
        writer.WriteElement("EnableRSVP", false.ToString().ToLower());
        writer.WriteElement("OutOfBandDTMF", OutOfBandDTMF.ToString().ToLower());
        writer.WriteElement("AllowDirectMediaPath", AllowDirectMediaPath.ToString().ToLower());
        writer.WriteElement("ProgressEndsOverlapSend", ProgressEndsOverlapSend.ToString().ToLower());
        writer.WriteElement("LocalTones", LocalTones.ToString().ToLower());
        writer.WriteElement("LocalHoldMusic", LocalHoldMusic.ToString().ToLower());
        // GetNameFromDisplay two lines later is written through its getter, so it appears as false
        // whenever VoiceNetworkingBool is true, whatever is stored.
        writer.WriteElement("VoiceNetworkingBool", VoiceNetworkingBool.ToString().ToLower());
        writer.WriteElement("EnableFastStart", EnableFastStart.ToString().ToLower());
        writer.WriteElement("FaxTransportSupport", FaxTransportSupport.ToString().ToLower());
        writer.WriteElement("FaxTransportMethod", FaxTransportMethod.Native.ToString());
        writer.WriteElement("H450Support", H450Support.Native.ToString());
        writer.WriteElement("RenegotiationSupported", RenegotiationSupported.ToString().ToLower());
        writer.WriteElement("EarlyH245Supported", EarlyH245Supported.ToString().ToLower());
        writer.WriteElement("RFC2833", RFC2833.ToString().ToLower());
        writer.WriteElement("MediaWait", MediaWait.ToString().ToLower());
        writer.WriteElement("ParallelH245", ParallelH245.ToString().ToLower());
        writer.WriteElement("AnnexFSupported", AnnexFSupported.ToString().ToLower());
        writer.WriteElement("H245Supported", H245Supported.ToString().ToLower());
        writer.WriteElement("PauseRequired", PauseRequired.ToString().ToLower());
        writer.WriteElement("PauseOnEndRequired", PauseOnEndRequired.ToString().ToLower());
        writer.WriteElement("OverlapMedia", OverlapMedia.ToString().ToLower());
        writer.WriteElement("Renegotiate", Renegotiate.ToString().ToLower());
        writer.WriteElement("UseVocoder", UseVocoder.ToString().ToLower());
        writer.WriteElement("CallTimeout", CallTimeout.ToString());
        writer.WriteElement("LRQSupport", LRQSupport.ToString().ToLower());
        writer.WriteElement("LRQSubnetMask", LRQSubnetMask.ToString());
        writer.WriteElement("GetNameFromDisplay", GetNameFromDisplay.ToString().ToLower());

        // Written under the element name VoiceNetworkType, which FromXml reads; the flat header
        // from VoIPLineParameterNames calls the same column VoiceNetworking.
        writer.WriteElement("VoiceNetworkType", VoiceNetworking.Native.ToString());
        writer.WriteElement("SupServices", SupServices.Native.ToString());

        // T.38 fax settings are emitted only when both the line type (SIP, SES or SM) and the
        // system's SupportsT38Fax allow it; FromXml applies the same test before reading them.
        if (line_type.line_type == LineTypeInfo.LineSIP || line_type.line_type == LineTypeInfo.LineSES || line_type.line_type == LineTypeInfo.LineSM)
        {
            if (_systemdata.SupportsT38Fax)
                _VoipFields.T38FaxFields.ToXml(writer);
        }
        writer.WriteElement("BackupPhones", BackupPhones.ToString().ToLower());
        writer.WriteElement("BackupHuntgroups", BackupHuntgroups.ToString().ToLower());
        writer.WriteElement("BackupVoicemail", BackupVoicemail.ToString().ToLower());

        // From here on the security values come straight from the native record through _cfgLine
        // instead of from _VoipFields; val is reused for each byte-sized field.
        byte val;

        unsafe
        {
            // NeedsAuthentication is converted to a byte with Convert.ToByte, while the following
            // fields are copied as bytes directly.
            val = Convert.ToByte(_cfgLine->NeedsAuthentication);
        }
        writer.WriteElement("MediaSecurity", val.ToString());

        unsafe
        {
            val = _cfgLine->RTP_Authentication;
        }
        writer.WriteElement("RTP_Authentication", val.ToString());

        unsafe
        {
            val = _cfgLine->RTP_Encryption;
        }
        writer.WriteElement("RTP_Encryption", val.ToString());

        unsafe
        {
            val = _cfgLine->RTCP_Authentication;
        }
        writer.WriteElement("RTCP_Authentication", val.ToString());

        unsafe
        {
            val = _cfgLine->RTCP_Encryption;
        }
        writer.WriteElement("RTCP_Encryption", val.ToString());

        // SRTP_Window_Size is a 16-bit field, so it needs its own ushort variable instead of val.
        ushort val1;
        unsafe
        {
            val1 = _cfgLine->SRTP_Window_Size;
        }
        writer.WriteElement("SRTP_Window_Size", val1.ToString());

        unsafe
        {
            val = _cfgLine->Crypto_Suite_SHA_80;
        }
        writer.WriteElement("Crypto_Suite_SHA_80", val.ToString());

        unsafe
        {
            val = _cfgLine->Crypto_Suite_SHA_32;
        }
        writer.WriteElement("Crypto_Suite_SHA_32", val.ToString());

        // Location goes through the overridden property, which reads _VoipFields, while Port on
        // the next lines comes from the native irdaUnitNumber field.
        writer.WriteElement("Location", Location.ToString());
        unsafe
        {
            writer.WriteElement("Port", _cfgLine->irdaUnitNumber.ToString());
        }

        // ForceDirectMedia has no forwarding property on this class and is read from _VoipFields
        // directly.
        writer.WriteElement("ForceDirectMedia", _VoipFields.ForceDirectMedia.ToString().ToLower());

        writer.WriteEndElement();

        writer.SetObject(null);
    }
    /// <summary>
    /// bMerge is passed to the base class and to the T.38 fields; the VoIP fields read in this
    /// method are assigned the same way whatever its value.
    /// </summary>
    public override unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {

        // The base line settings are read from the child named Line, while every VoIP field below
        // is looked up under node itself through reader.
        XmlNode XCLine = node.SelectSingleNode("Line");

        base.FromXml(XCLine, bMerge);

        // Each SelectXmlElementValue call below passes the property's current value, formatted the
        // way ToXml writes it, alongside the element name.
        XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

        // IPAddress.Parse and int.Parse throw FormatException on text they cannot parse, which
        // stops the rest of this method from running.
        IPAddr = IPAddress.Parse(reader.SelectXmlElementValue(IPAddr.ToString(), "IPAddress"));

        VoicePacketSize = int.Parse(reader.SelectXmlElementValue(VoicePacketSize.ToString(), "VoicePacketSize"));

        string xmlVal;

        VoiceCompInfo vci;
        // A fresh VoiceCompInfo is filled from the parsed enum and handed to the Compression
        // setter; the same pattern is used for the fax, H.450, networking and
        // supplementary-service types below.
        xmlVal = reader.SelectXmlElementValue(Compression.Native.ToString(), "Compression");
        vci = new VoiceCompInfo();
        vci.SetValue(GenericEnumClass<VoiceCompression>.FromEnumString(xmlVal));
        Compression = vci;

        SilenceSuppression = bool.Parse(reader.SelectXmlElementValue(SilenceSuppression.ToString().ToLower(), "SilenceSuppression"));

        OutOfBandDTMF = bool.Parse(reader.SelectXmlElementValue(OutOfBandDTMF.ToString().ToLower(), "OutOfBandDTMF"));

        AllowDirectMediaPath = bool.Parse(reader.SelectXmlElementValue(AllowDirectMediaPath.ToString().ToLower(), "AllowDirectMediaPath"));

        ProgressEndsOverlapSend = bool.Parse(reader.SelectXmlElementValue(ProgressEndsOverlapSend.ToString().ToLower(), "ProgressEndsOverlapSend"));

        LocalTones = bool.Parse(reader.SelectXmlElementValue(LocalTones.ToString().ToLower(), "LocalTones"));

        LocalHoldMusic = bool.Parse(reader.SelectXmlElementValue(LocalHoldMusic.ToString().ToLower(), "LocalHoldMusic"));

        // VoiceNetworkingBool is assigned before GetNameFromDisplay, so when networking is true
        // the later GetNameFromDisplay setter stores false whatever the XML says.
        VoiceNetworkingBool = bool.Parse(reader.SelectXmlElementValue(VoiceNetworkingBool.ToString().ToLower(), "VoiceNetworkingBool"));

        EnableFastStart = bool.Parse(reader.SelectXmlElementValue(EnableFastStart.ToString().ToLower(), "EnableFastStart"));

        FaxTransportSupport = bool.Parse(reader.SelectXmlElementValue(FaxTransportSupport.ToString().ToLower(), "FaxTransportSupport"));

        FAXMethodTypeId fax;
        // The current value is read only to format the string passed with the element name; the
        // object is then replaced by a new one.
        fax = FaxTransportMethod;
        xmlVal = reader.SelectXmlElementValue(fax.Native.ToString(), "FaxTransportMethod");
        fax = new FAXMethodTypeId();
        fax.SetValue(GenericEnumClass<FAXMethod>.FromEnumString(xmlVal));
        FaxTransportMethod = fax;

        ManagedH450SupportTypeInfo ms;
        ms = H450Support;
        xmlVal = reader.SelectXmlElementValue(ms.Native.ToString(), "H450Support");
        ms = new ManagedH450SupportTypeInfo();
        ms.SetValue(GenericEnumClass<ManagedH450SupportType>.FromEnumString(xmlVal));
        H450Support = ms;
        

        ManagedVoiceNetworkingTypeInfo vnti;
        vnti = VoiceNetworking;
        xmlVal = reader.SelectXmlElementValue(vnti.Native.ToString(), "VoiceNetworkType");
        vnti = new ManagedVoiceNetworkingTypeInfo();
        vnti.SetValue(GenericEnumClass<ManagedVoiceNetworkingType>.FromEnumString(xmlVal));
        VoiceNetworking = vnti;

        RenegotiationSupported = bool.Parse(reader.SelectXmlElementValue(RenegotiationSupported.ToString().ToLower(), "RenegotiationSupported"));

        EarlyH245Supported = bool.Parse(reader.SelectXmlElementValue(EarlyH245Supported.ToString().ToLower(), "EarlyH245Supported"));

        RFC2833 = bool.Parse(reader.SelectXmlElementValue(RFC2833.ToString().ToLower(), "RFC2833"));

        MediaWait = bool.Parse(reader.SelectXmlElementValue(MediaWait.ToString().ToLower(), "MediaWait"));

        ParallelH245 = bool.Parse(reader.SelectXmlElementValue(ParallelH245.ToString().ToLower(), "ParallelH245"));

        AnnexFSupported = bool.Parse(reader.SelectXmlElementValue(AnnexFSupported.ToString().ToLower(), "AnnexFSupported"));

        H245Supported = bool.Parse(reader.SelectXmlElementValue(H245Supported.ToString().ToLower(), "H245Supported"));

        PauseRequired = bool.Parse(reader.SelectXmlElementValue(PauseRequired.ToString().ToLower(), "PauseRequired"));

        PauseOnEndRequired = bool.Parse(reader.SelectXmlElementValue(PauseOnEndRequired.ToString().ToLower(), "PauseOnEndRequired"));

        OverlapMedia = bool.Parse(reader.SelectXmlElementValue(OverlapMedia.ToString().ToLower(), "OverlapMedia"));

        Renegotiate = bool.Parse(reader.SelectXmlElementValue(Renegotiate.ToString().ToLower(), "Renegotiate"));

        UseVocoder = bool.Parse(reader.SelectXmlElementValue(UseVocoder.ToString().ToLower(), "UseVocoder"));

        LRQSupport = bool.Parse(reader.SelectXmlElementValue(LRQSupport.ToString().ToLower(), "LRQSupport"));

        LRQSubnetMask = IPAddress.Parse(reader.SelectXmlElementValue(LRQSubnetMask.ToString(), "LRQSubnetMask"));

        // Because of the setter's check on VoiceNetworkingBool, a document with
        // VoiceNetworkingBool true and GetNameFromDisplay true ends with GetNameFromDisplay stored
        // as false.
        GetNameFromDisplay = bool.Parse(reader.SelectXmlElementValue(GetNameFromDisplay.ToString().ToLower(), "GetNameFromDisplay"));
               
        CallTimeout = int.Parse(reader.SelectXmlElementValue(CallTimeout.ToString(), "CallTimeout"));


        // VoiceNetworkType is parsed a second time here using the info type's own FromString, and
        // this assignment is the one left in effect after the method returns.
        ManagedVoiceNetworkingTypeInfo vnti2;
        string value;
        vnti2 = VoiceNetworking;
        value = reader.SelectXmlElementValue(vnti2.Native.ToString(), "VoiceNetworkType");
        vnti2 = new ManagedVoiceNetworkingTypeInfo();
        vnti2.SetValue(vnti2.FromString(value));
        VoiceNetworking = vnti2;

        ManagedSupServicesTypeInfo sti;
        sti = SupServices;
        xmlVal = reader.SelectXmlElementValue(sti.Native.ToString(), "SupServices");
        sti = new ManagedSupServicesTypeInfo();
        sti.SetValue(GenericEnumClass<ManagedSupServicesType>.FromEnumString(xmlVal));
        SupServices = sti;

        

        // Mirrors the test in ToXml; on other line types or without SupportsT38Fax the T.38 fields
        // are left unchanged.
        if (line_type.line_type == LineTypeInfo.LineSIP || line_type.line_type == LineTypeInfo.LineSES || line_type.line_type == LineTypeInfo.LineSM)
        {
            if (_systemdata.SupportsT38Fax)
                _VoipFields.T38FaxFields.FromXml(node, bMerge);
        }
        BackupPhones = bool.Parse(reader.SelectXmlElementValue(BackupPhones.ToString().ToLower(), "BackupPhones"));

        BackupHuntgroups = bool.Parse(reader.SelectXmlElementValue(BackupHuntgroups.ToString().ToLower(), "BackupHuntgroups"));

        BackupVoicemail = bool.Parse(reader.SelectXmlElementValue(BackupVoicemail.ToString().ToLower(), "BackupVoicemail"));

        MEDIASecurityTypeId mst;
        // MediaSecurity is read as text, parsed with Convert.ToInt16 (range -32768 to 32767) and
        // passed through MEDIASecurityTypeId before its Value is stored in the native record.
        xmlVal = reader.SelectXmlElementValue(Convert.ToString(_cfgLine->NeedsAuthentication), "MediaSecurity");
        mst = new MEDIASecurityTypeId();
        mst.SetValue((int)Convert.ToInt16(xmlVal));
        _cfgLine->NeedsAuthentication = mst.Value;

        // Convert.ToByte on a string accepts only 0 to 255; for example "256" or "-1" throws
        // OverflowException and the remaining fields are not read.
        _cfgLine->RTP_Authentication = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->RTP_Authentication), "RTP_Authentication"));

        _cfgLine->RTP_Encryption = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->RTP_Encryption), "RTP_Encryption"));

        _cfgLine->RTCP_Authentication = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->RTCP_Authentication), "RTCP_Authentication"));

        _cfgLine->RTCP_Encryption = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->RTCP_Encryption), "RTCP_Encryption"));

        // Convert.ToInt16 limits input to -32768..32767 before the cast, so "-1" is stored as
        // 65535 and "40000" throws OverflowException.
        _cfgLine->SRTP_Window_Size = (ushort)Convert.ToInt16(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->SRTP_Window_Size), "SRTP_Window_Size"));

        _cfgLine->Crypto_Suite_SHA_80 = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->Crypto_Suite_SHA_80), "Crypto_Suite_SHA_80"));

        _cfgLine->Crypto_Suite_SHA_32 = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->Crypto_Suite_SHA_32), "Crypto_Suite_SHA_32"));
        

        Location = uint.Parse(reader.SelectXmlElementValue(Convert.ToString(Location), "Location"));
        // uint.Parse accepts up to 4294967295, and the ushort cast keeps only the low 16 bits in
        // an unchecked context; for example "70000" becomes 70000 - 65536 = 4464.
        _cfgLine->irdaUnitNumber = (ushort)uint.Parse(reader.SelectXmlElementValue(Convert.ToString(_cfgLine->irdaUnitNumber), "Port"));
        
        // ForceDirectMedia is read last and written to _VoipFields directly, matching the last
        // element written by ToXml.
        _VoipFields.ForceDirectMedia = bool.Parse(reader.SelectXmlElementValue(_VoipFields.ForceDirectMedia.ToString().ToLower(), "ForceDirectMedia"));
    }
    /// <summary>
    /// This function retrieves the field value from the Managed Object
    /// </summary>
    public override string GetFieldValue(string fieldname)
    {
        // Only these two group-id names are answered here; any other name, including the VoIP
        // fields, is passed to the base class.
        if (fieldname == "incoming_group_id") return Convert.ToString(this.incoming_group_id);
        else if (fieldname == "line_group_id") return Convert.ToString(this.line_group_id);

        return base.GetFieldValue(fieldname);
    }
    public override object Clone()
    {
        // If the base clone is not a ManagedCfgVoIPLine, the as cast yields null instead of
        // throwing.
        return base.Clone() as ManagedCfgVoIPLine;
    }


    /// <summary>
    /// Like the properties that follow, this forwards to _VoipFields, so reads and writes reach the
    /// VoIP member the wrapper was built over in the constructor.
    /// </summary>
    public override IPAddress IPAddr
    {
        get { return _VoipFields.IPAddr; }
        set { _VoipFields.IPAddr = value; }
    }

    public int VoicePacketSize
    {
        get { return _VoipFields.VoicePacketSize; }
        set { _VoipFields.VoicePacketSize = value; }
    }

    public VoiceCompInfo Compression
    {
        get { return _VoipFields.Compression; }
        set { _VoipFields.Compression = value; }
    }

    public bool SilenceSuppression {
    	// U1 marshals the bool as a single byte when it crosses into unmanaged code; every bool
    	// property below uses the same attribute pair.
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.SilenceSuppression; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.SilenceSuppression = value; }
    }

    public bool OutOfBandDTMF {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.OutOfBandDTMF; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.OutOfBandDTMF = value; }
    }

    public bool AllowDirectMediaPath {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.AllowDirectMediaPath; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.AllowDirectMediaPath = value; }
    }

    /// <summary>
    /// The getter returns the wrapper itself; the setter copies the first element of
    /// value.VoipSettings into the native record's VoIP member and leaves the _VoipFields reference
    /// unchanged.
    /// </summary>
    public unsafe ManagedCfgVoIP VoipFields
    {
        get
        {
            return _VoipFields;
        }
        set
        {
            _cfgLine->VoIP = value.VoipSettings[0];
        }
    }

    public ManagedCfgT38Fax T38FaxFields
    {
        get { return _VoipFields.T38FaxFields; }
        set { _VoipFields.T38FaxFields = value; }
    }

    public bool ProgressEndsOverlapSend {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.ProgressEndsOverlapSend; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.ProgressEndsOverlapSend = value; }
    }

    public bool LocalTones {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.LocalTones; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.LocalTones = value; }
    }

    public bool LocalHoldMusic {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.LocalHoldMusic; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.LocalHoldMusic = value; }
    }

    /// <summary>
    /// Read-only negation of VoiceNetworkingBool with no stored value of its own.
    /// </summary>
    public bool NotVoiceNetworkingBool {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return !(_VoipFields.VoiceNetworkingBool); }
    }

    public bool VoiceNetworkingBool {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.VoiceNetworkingBool; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.VoiceNetworkingBool = value; }
    }

    public bool BackupPhones {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.BackupPhones; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.BackupPhones = value; }
    }

    public bool BackupVoicemail {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.BackupVoicemail; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.BackupVoicemail = value; }
    }

    public bool BackupHuntgroups {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.BackupHuntgroups; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.BackupHuntgroups = value; }
    }

    public ManagedVoiceNetworkingTypeInfo VoiceNetworking
    {
        get { return _VoipFields.VoiceNetworking; }
        set { _VoipFields.VoiceNetworking = value; }
    }
    public bool EnableFastStart {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.EnableFastStart; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.EnableFastStart = value; }
    }

    public bool FaxTransportSupport {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.FaxTransportSupport; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.FaxTransportSupport = value; }
    }

    public FAXMethodTypeId FaxTransportMethod
    {
        get { return _VoipFields.FaxTransportMethod; }
        set { _VoipFields.FaxTransportMethod = value; }
    }

    public ManagedH450SupportTypeInfo H450Support
    {
        get { return _VoipFields.H450Support; }
        set { _VoipFields.H450Support = value; }
    }


    public ManagedSupServicesTypeInfo SupServices
    {
        get { return _VoipFields.SupServices; }
        set { _VoipFields.SupServices = value; }
    }

    /// <summary>
    /// True only when the voice-networking type is VPNN_RESILIENT; IsProvidingBackup and
    /// CanProvideBackup both start from this test.
    /// </summary>
    public bool IsResilentSCN {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return (_VoipFields.VoiceNetworking.Native == ManagedVoiceNetworkingType.VPNN_RESILIENT) ? true : false; }
    }

    public bool RenegotiationSupported {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.RenegotiationSupported; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.RenegotiationSupported = value; }
    }

    public bool EarlyH245Supported {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.EarlyH245Supported; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.EarlyH245Supported = value; }
    }

    public bool RFC2833 {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.RFC2833; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.RFC2833 = value; }
    }

    public bool MediaWait {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.MediaWait; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.MediaWait = value; }
    }

    public bool ParallelH245 {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.ParallelH245; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.ParallelH245 = value; }
    }

    public bool AnnexFSupported {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.AnnexFSupported; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.AnnexFSupported = value; }
    }

    public bool H245Supported {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.H245Supported; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.H245Supported = value; }
    }

    public bool PauseRequired {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.PauseRequired; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.PauseRequired = value; }
    }

    public bool PauseOnEndRequired {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.PauseOnEndRequired; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.PauseOnEndRequired = value; }
    }

    public bool OverlapMedia {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.OverlapMedia; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.OverlapMedia = value; }
    }

    public bool Renegotiate {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.Renegotiate; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.Renegotiate = value; }
    }

    public bool UseVocoder {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.UseVocoder; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.UseVocoder = value; }
    }

    /// <summary>
    /// Read-only; no setter is defined here.
    /// </summary>
    public uint VoipFlags
    {
        get { return _VoipFields.VoipFlags; }
    }

    public bool LRQSupport {
    	[return: MarshalAs(UnmanagedType.U1)]
        get { return _VoipFields.LRQSupport; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _VoipFields.LRQSupport = value; }
    }

    /// <summary>
    /// The getter and setter both defer to VoiceNetworkingBool; a value stored while networking was
    /// off is hidden, not erased, if networking is later switched on.
    /// </summary>
    public bool GetNameFromDisplay {
    	[return: MarshalAs(UnmanagedType.U1)]
        get
        {
            if (_VoipFields.VoiceNetworkingBool)
            {
                return false; // When VoIP Networking is enabled, GetNameFromDisplay should be disabled
            }
            return _VoipFields.GetNameFromDisplay;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            // The incoming value is ignored in this branch, so setting true while
            // VoiceNetworkingBool is true still stores false.
            if (_VoipFields.VoiceNetworkingBool)
            {
                _VoipFields.GetNameFromDisplay = false; // When VoIP Networking is enabled, GetNameFromDisplay is not available so it should be disabled
            }
            else
            {
                _VoipFields.GetNameFromDisplay = value;
            }
        }

    }

    public IPAddress LRQSubnetMask
    {
        get { return _VoipFields.LRQSubnetMask; }
        set { _VoipFields.LRQSubnetMask = value; }
    }

    /// <summary>
    /// VoIP lines report no subtype; callers of line_subtype must accept null.
    /// </summary>
    public override ManagedLineSubTypeId line_subtype
    {
        get
        {
            return null;
        }
    }

    public int CallTimeout
    {
        get { return _VoipFields.CallTimeout; }
        set { _VoipFields.CallTimeout = value; }
    }

    /// <summary>
    /// Overrides the base Location so that it is stored in _VoipFields rather than wherever the
    /// base class keeps it.
    /// </summary>
    public override uint Location
    {
        get { return _VoipFields.Location; }
        set { _VoipFields.Location = value; }
    }

	/// <summary>
	/// True only on a resilient line with at least one of the three backup flags set; any other
	/// line returns false even if its flags are set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
    public bool IsProvidingBackup()
    {
        if (IsResilentSCN)
        {
            if (_VoipFields.BackupPhones || _VoipFields.BackupVoicemail || _VoipFields.BackupHuntgroups)
                return true;
        }

        return false;
    }

	[return: MarshalAs(UnmanagedType.U1)]
    public bool CanProvideBackup()
    {
        if (IsResilentSCN)
        {
            if (IsProvidingBackup())
                return true;

            // The line_number comparison skips this line in the list of all VoIP lines, though it
            // could not match here anyway since IsProvidingBackup was already false.
            foreach (ManagedCfgVoIPLine otherLine in _systemdata.VoipLines())
            {
                if (otherLine.IsProvidingBackup() && otherLine.line_number != line_number)
                    return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// The names are in exactly the same order as the values from ToSingleBarString, 47 in all,
    /// with the delimiter between them and none after the last, so a header row lines up with a
    /// data row.
    /// </summary>
    public static string VoIPLineParameterNames(string delimiter)
    {
        string p = string.Empty;

        p += "IPAddr" + delimiter;
        p += "VoicePacketSize" + delimiter;
        p += "Compression" + delimiter;
        p += "SilenceSuppression" + delimiter;
        p += "EnableRSVP" + delimiter;
        p += "OutOfBandDTMF" + delimiter;
        p += "AllowDirectMediaPath" + delimiter;
        p += "ProgressEndsOverlapSend" + delimiter;
        p += "LocalTones" + delimiter;
        p += "LocalHoldMusic" + delimiter;
        p += "VoiceNetworkingBool" + delimiter;
        p += "EnableFastStart" + delimiter;
        p += "FaxTransportSupport" + delimiter;
        p += "FaxTransportMethod" + delimiter;
        p += "H450Support" + delimiter;
        p += "RenegotiationSupported" + delimiter;
        p += "EarlyH245Supported" + delimiter;
        p += "RFC2833" + delimiter;
        p += "MediaWait" + delimiter;
        p += "ParallelH245" + delimiter;
        p += "AnnexFSupported" + delimiter;
        p += "H245Supported" + delimiter;
        p += "PauseRequired" + delimiter;
        p += "PauseOnEndRequired" + delimiter;
        p += "OverlapMedia" + delimiter;
        p += "Renegotiate" + delimiter;
        p += "UseVocoder" + delimiter;
        p += "LRQSupport" + delimiter;
        p += "LRQSubnetMask" + delimiter;
        p += "CallTimeout" + delimiter;
        p += "GetNameFromDisplay" + delimiter;

        // This column holds the value written to XML as VoiceNetworkType.
        p += "VoiceNetworking" + delimiter;
        p += "SupServices" + delimiter;
        p += "BackupPhones" + delimiter;
        p += "BackupHuntgroups" + delimiter;
        p += "BackupVoicemail" + delimiter;

        p += "MediaSecurity" + delimiter;
        p += "RTP_Authentication" + delimiter;
        p += "RTP_Encryption" + delimiter;
        p += "RTCP_Authentication" + delimiter;
        p += "RTCP_Encryption" + delimiter;
        p += "SRTP_Window_Size" + delimiter;
        p += "Crypto_Suite_SHA_80" + delimiter;
        p += "Crypto_Suite_SHA_32" + delimiter;

        p += "Location" + delimiter;
        p += "Port" + delimiter;
        p += "ForceDirectMedia";

        return p;
    }

    /// <summary>
    /// Builds one row with "|" between values in the order of VoIPLineParameterNames; unlike ToXml,
    /// booleans come out as "True"/"False" from Convert.ToString.
    /// </summary>
    public unsafe string ToSingleBarString()
    {
        string desc;
        string delimiter = "|";
        desc = string.Empty;

        desc += IPAddr.ToString() + delimiter;
        desc += Convert.ToString(VoicePacketSize) + delimiter;
        desc += Compression.Native.ToString() + delimiter;
        desc += Convert.ToString(SilenceSuppression == true) + delimiter;
        // Constant false in the EnableRSVP column, matching the constant written by ToXml.
        desc += Convert.ToString(false) + delimiter;
        desc += Convert.ToString(OutOfBandDTMF == true) + delimiter;
        desc += Convert.ToString(AllowDirectMediaPath == true) + delimiter;
        desc += Convert.ToString(ProgressEndsOverlapSend == true) + delimiter;
        desc += Convert.ToString(LocalTones == true) + delimiter;
        desc += Convert.ToString(LocalHoldMusic == true) + delimiter;
        desc += Convert.ToString(VoiceNetworkingBool == true) + delimiter;
        desc += Convert.ToString(EnableFastStart == true) + delimiter;
        desc += Convert.ToString(FaxTransportSupport == true) + delimiter;
        desc += FaxTransportMethod.Native.ToString() + delimiter;
        desc += H450Support.Native.ToString() + delimiter;
        desc += Convert.ToString(RenegotiationSupported == true) + delimiter;
        desc += Convert.ToString(EarlyH245Supported == true) + delimiter;
        desc += Convert.ToString(RFC2833 == true) + delimiter;
        desc += Convert.ToString(MediaWait == true) + delimiter;
        desc += Convert.ToString(ParallelH245 == true) + delimiter;
        desc += Convert.ToString(AnnexFSupported == true) + delimiter;
        desc += Convert.ToString(H245Supported == true) + delimiter;
        desc += Convert.ToString(PauseRequired == true) + delimiter;
        desc += Convert.ToString(PauseOnEndRequired == true) + delimiter;
        desc += Convert.ToString(OverlapMedia == true) + delimiter;
        desc += Convert.ToString(Renegotiate == true) + delimiter;
        desc += Convert.ToString(UseVocoder == true) + delimiter;
        desc += Convert.ToString(LRQSupport == true) + delimiter;
        // Convert.ToString on an object returns an empty string for null, so a null subnet mask
        // gives an empty column instead of an exception.
        desc += Convert.ToString(LRQSubnetMask) + delimiter;
        desc += Convert.ToString(CallTimeout) + delimiter;
        desc += Convert.ToString(GetNameFromDisplay == true) + delimiter;

        desc += Convert.ToString(VoiceNetworking.Native) + delimiter;
        desc += SupServices.Native.ToString() + delimiter;
        desc += Convert.ToString(BackupPhones) + delimiter;
        desc += Convert.ToString(BackupHuntgroups) + delimiter;
        desc += Convert.ToString(BackupVoicemail) + delimiter;

        // The security columns are read straight from the native record in the same order as in
        // ToXml.
        byte val;
        unsafe
        {
            val = Convert.ToByte(_cfgLine->NeedsAuthentication);
        }
        desc += Convert.ToString(val) + delimiter;

        unsafe
        {
            val = _cfgLine->RTP_Authentication;
        }
        desc += Convert.ToString(val) + delimiter;

        unsafe
        {
            val = _cfgLine->RTP_Encryption;
        }
        desc += Convert.ToString(val) + delimiter;

        unsafe
        {
            val = _cfgLine->RTCP_Authentication;
        }
        desc += Convert.ToString(val) + delimiter;

        unsafe
        {
            val = _cfgLine->RTCP_Encryption;
        }
        desc += Convert.ToString(val) + delimiter;

        ushort val1;
        unsafe
        {
            val1 = _cfgLine->SRTP_Window_Size;
        }
        desc += Convert.ToString(val1) + delimiter;

        unsafe
        {
            val = _cfgLine->Crypto_Suite_SHA_80;
        }
        desc += Convert.ToString(val) + delimiter;

        unsafe
        {
            val = _cfgLine->Crypto_Suite_SHA_32;
        }
        desc += Convert.ToString(val) + delimiter;

        desc += Convert.ToString(Location) + delimiter;
        unsafe
        {
            desc += Convert.ToString(_cfgLine->irdaUnitNumber) + delimiter;
        }
        // ForceDirectMedia is the last column and gets no trailing delimiter, matching the header.
        desc += Convert.ToString(_VoipFields.ForceDirectMedia);

        return desc;
    }


    /// <summary>
    /// Returns an empty list when nothing is wrong or the field is skipped; errors are
    /// ValidationErrorInfo entries added to the list, not exceptions.
    /// </summary>
    public override ArrayList Validate(string propertyName)
    {
		bool bTrue = true;
        ArrayList valList = new ArrayList();

        // When SkipFieldValidation reports true, no check runs, not even the base class's.
        if (this.SkipFieldValidation(propertyName) == bTrue)
            return valList;

       
        
        if (propertyName == "IPAddr")
        {
            // IPAddr is checked by the VoIP wrapper instead of the base class, even though IPAddr
            // overrides a base property.
            valList.AddRange(_VoipFields.Validate(propertyName));
        }
        else if (propertyName == "VoipFields")
        {
            valList.AddRange(_VoipFields.ValidateAllFields());
        }
        else if (propertyName == "line_group_id")
        {
            // Because && binds tighter than ||, this reads as: Business Edition Manager, and
            // either a VPN line with SCN services or any line with SCN fallback services; the loop
            // uses the same grouping for each other line.
            if (ManagedCfgSystem.IsBusinessEditionManager && (this.line_type.line_type == LineTypeInfo.LineVPN && _VoipFields.SupServices.Native == ManagedSupServicesType.SUP_SERVICES_IPO_SCN || _VoipFields.SupServices.Native == ManagedSupServicesType.SUP_SERVICES_IPO_SCN_FALLBACK))
            {
                foreach (ManagedCfgVoIPLine scnline in this._systemdata.VoipLines())
                {
                    if ((scnline.line_type.line_type == LineTypeInfo.LineVPN && scnline.SupServices.Native == ManagedSupServicesType.SUP_SERVICES_IPO_SCN || scnline.SupServices.Native == ManagedSupServicesType.SUP_SERVICES_IPO_SCN_FALLBACK))
                    {
                        // Only one error is added, naming the first other SCN line found with the
                        // same line_group_id; the break stops the search there.
                        if (scnline.line_number != this.line_number && scnline.line_group_id == this.line_group_id)
                        {
                            valList.Add(new ValidationErrorInfo(this, ValidationErrorType.Error, propertyName, string.Format(ValidationException.ErrorMessage("SCNLinesSameOutgoingGroupID"), scnline.LineNumber)));
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // Any property name not handled above, including line_group_id's siblings such as
            // incoming_group_id, is validated by the base class.
            valList.AddRange(base.Validate(propertyName));
        }
        return valList;
    }

}
