/*===========================================================================*
 * This modules implements the managed code wrapper for an IP500 VoIP        *
 * Protocol (IP Office) Line Edit Record.                                    *
 *===========================================================================*/

namespace IPOfficeAPI2
{
    using System;
    using System.Collections;
    using System.Net;
    using System.Runtime.InteropServices;
      using System.Xml;
      using System.Text.RegularExpressions ; 

    public partial class ManagedCfgIPOLine : ManagedCfgLine
    {
        #region Internal Properties

        /// <summary>
        /// Wraps one unmanaged IP Office VoIP line record and exposes its VoIP settings as managed
        /// properties. The constructor points a ManagedCfgVoIP wrapper at a block inside the
        /// unmanaged CfgLine, and nearly every property forwards to that wrapper, while the
        /// media-security, port and security-level values are read and written straight through
        /// _cfgLine. ToXml and FromXml handle the base line first and then these settings.
        /// ToSingleBarString and VoIPLineParameterNames give a pipe-delimited row and a matching
        /// header of 53 names. Validate, IsProvidingBackup and CanProvideBackup apply rules across
        /// all the system's IP Office lines, such as allowing only one resilient trunk to provide
        /// backup.
        /// </summary>
        private IPAddrValidator9v1 null_IPAddr = new IPAddrValidator9v1();
        private VoipFieldsValidator9v1 null_VoipFields = new VoipFieldsValidator9v1();
        private line_group_idValidator9v1 null_line_group_id = new line_group_idValidator9v1();
        private PasswordValidator9v1 null_Password = new PasswordValidator9v1();
        private GatewayAddressValidator9v1 null_GatewayAddress = new GatewayAddressValidator9v1();
        private SupportsFallbackValidator9v1 null_SupportsFallback = new SupportsFallbackValidator9v1();
        private RemoteSystemNameValidator9v1 null_RemoteSystemName = new RemoteSystemNameValidator9v1();
        private BackupIPDECTPhonesValidator9v1 null_BackupIPDECTPhones = new BackupIPDECTPhonesValidator9v1();
        /// <summary>
        /// View over the VoIP block inside this line's unmanaged record. This class assigns it only
        /// in the constructor, so the VoipFields setter copies data into the same memory rather
        /// than swapping the wrapper.
        /// </summary>
        protected ManagedCfgVoIP _VoipFields ;
              protected bool                      _supportsFallback;

        #endregion

        #region Constructors and Destructors

        // Demand creation constructor - called from class managed line factory
        public unsafe ManagedCfgIPOLine( ManagedCfgSystem mSystem, CfgLine* AVoIPLine ) : base( mSystem, AVoIPLine )
        {
            // Records whether the VoIP wrapper was built. If the ManagedCfgVoIP constructor
            // throws, the finally block still runs with this flag false and disposes the base line
            // before the exception leaves the constructor.
            Boolean created = false;
            
            try {
            // The VoIP settings sit at byte offset 0x1a0 from the start of the CfgLine record, the
            // same offset the VoipFields setter writes to, so both must change together. Casting
            // the pointer to long makes the addition count bytes rather than CfgLine-sized steps.
            _VoipFields = new ManagedCfgVoIP( this, ( CfgVoIP.CfgVoIP* )( (long)AVoIPLine + 0x1a0 ) ) ;
            
            created = true;
            } finally {
            if ( created == false )
            base.Dispose( true ) ; // call base method to prevent virtual warning
            }
        }

        #endregion

        #region Members

        #region Unmanaged members

        /// <summary>
        /// Writes one IPOfficeLine element: the base line's elements first, then each VoIP setting
        /// as a child element that FromXml reads back by name. Booleans are lower-cased, enums are
        /// written by their Native names, and the numeric security fields are written as decimal
        /// numbers. The writer's current object is set to this line for the duration.
        /// </summary>
        public override unsafe void ToXml(ManagedXMLWriter writer)
        {
            Boolean bValue;

            writer.SetObject(this);
            writer.WriteStartElement("IPOfficeLine");

            // write the base class standard elements    
            base.ToXml(writer);

            // write IP Office settings
            writer.WriteElement("IPAddr", "IPAddress", IPAddr.ToString());
            writer.WriteElement("VoicePacketSize", VoicePacketSize.ToString());

            VoiceCompInfo compInfo = VoipFields.Compression;
            // Native gives the enum value, so ToString writes its name, which FromXml turns back
            // into a value with GenericEnumClass<VoiceCompression>.FromEnumString.
            writer.WriteElement("Compression", compInfo.Native.ToString());

            bValue = _VoipFields.SilenceSuppression;
            // bool.ToString gives "True" or "False". Lower-casing yields "true" or "false", which
            // bool.Parse in FromXml accepts as well.
            writer.WriteElement("SilenceSuppression", bValue.ToString().ToLower());

            // EnableRSVP is always emitted as false. FromXml never reads it back, so no stored
            // setting sits behind this element.
            bValue = false;
            writer.WriteElement("EnableRSVP", bValue.ToString().ToLower());

            bValue = _VoipFields.OutOfBandDTMF;
            writer.WriteElement("OutOfBandDTMF", bValue.ToString().ToLower());

            bValue = _VoipFields.AllowDirectMediaPath;
            writer.WriteElement("AllowDirectMediaPath", bValue.ToString().ToLower());

            bValue = _VoipFields.ProgressEndsOverlapSend;
            writer.WriteElement("ProgressEndsOverlapSend", bValue.ToString().ToLower());

            bValue = _VoipFields.LocalTones;
            writer.WriteElement("LocalTones", bValue.ToString().ToLower());

            bValue = _VoipFields.LocalHoldMusic;
            writer.WriteElement("LocalHoldMusic", bValue.ToString().ToLower());

            bValue = _VoipFields.VoiceNetworkingBool;
            writer.WriteElement("VoiceNetworkingBool", bValue.ToString().ToLower());

            bValue = _VoipFields.EnableFastStart;
            writer.WriteElement("EnableFastStart", bValue.ToString().ToLower());

            bValue = _VoipFields.FaxTransportSupport;
            writer.WriteElement("FaxTransportSupport", bValue.ToString().ToLower());

            FAXMethodTypeId faxMethod = _VoipFields.FaxTransportMethod;
            writer.WriteElement("FaxTransportMethod", faxMethod.Native.ToString());

            ManagedH450SupportTypeInfo H450Info = _VoipFields.H450Support;
            writer.WriteElement("H450Support", H450Info.Native.ToString());

            bValue = _VoipFields.RenegotiationSupported;
            writer.WriteElement("RenegotiationSupported", bValue.ToString().ToLower());

            bValue = _VoipFields.EarlyH245Supported;
            writer.WriteElement("EarlyH245Supported", bValue.ToString().ToLower());

            bValue = _VoipFields.RFC2833;
            writer.WriteElement("RFC2833", bValue.ToString().ToLower());

            bValue = _VoipFields.MediaWait;
            writer.WriteElement("MediaWait", bValue.ToString().ToLower());

            bValue = _VoipFields.ParallelH245;
            writer.WriteElement("ParallelH245", bValue.ToString().ToLower());

            bValue = _VoipFields.AnnexFSupported;
            writer.WriteElement("AnnexFSupported", bValue.ToString().ToLower());

            bValue = _VoipFields.H245Supported;
            writer.WriteElement("H245Supported", bValue.ToString().ToLower());

            bValue = _VoipFields.PauseRequired;
            writer.WriteElement("PauseRequired", bValue.ToString().ToLower());

            bValue = _VoipFields.PauseOnEndRequired;
            writer.WriteElement("PauseOnEndRequired", bValue.ToString().ToLower());

            bValue = _VoipFields.OverlapMedia;
            writer.WriteElement("OverlapMedia", bValue.ToString().ToLower());

            bValue = _VoipFields.Renegotiate;
            writer.WriteElement("Renegotiate", bValue.ToString().ToLower());

            bValue = _VoipFields.UseVocoder;
            writer.WriteElement("UseVocoder", bValue.ToString().ToLower());

            int nValue = _VoipFields.CallTimeout;
            writer.WriteElement("CallTimeout", nValue.ToString());

            bValue = _VoipFields.LRQSupport;
            writer.WriteElement("LRQSupport", bValue.ToString().ToLower());

            System.Net.IPAddress LRQSubnetMask = _VoipFields.LRQSubnetMask;
            writer.WriteElement("LRQSubnetMask", LRQSubnetMask.ToString());

            // Goes through the masked GetNameFromDisplay property, so the element is false
            // whenever VoiceNetworkingBool is set, whatever the stored flag holds.
            bValue = this.GetNameFromDisplay;
            writer.WriteElement("GetNameFromDisplay", bValue.ToString().ToLower());

            ManagedVoiceNetworkingTypeInfo managedVoiceNetworkingInfo = _VoipFields.VoiceNetworking;
            writer.WriteElement("VoiceNetworkType", managedVoiceNetworkingInfo.Native.ToString());

            ManagedSupServicesTypeInfo supServicesInfo = _VoipFields.SupServices;
            writer.WriteElement("SupServices", supServicesInfo.Native.ToString());

            // T38 fax settings are written only for SIP, SES and SM lines, or for IPO lines where
            // Version10AndHigher holds, and then only if the system supports T38 fax. FromXml
            // applies the same test, so the two sections stay paired.
            if ((line_type.line_type == LineTypeInfo.LineSIP || line_type.line_type == LineTypeInfo.LineSES) ||
            line_type.line_type == LineTypeInfo.LineSM ||
            (line_type.line_type == LineTypeInfo.LineIPO && this.Version10AndHigher))
            {
            if (_systemdata.SupportsT38Fax) 
            {
                // The T38 wrapper writes its own elements into the same writer, inside the
                // still-open IPOfficeLine element.
                _VoipFields.T38FaxFields.ToXml(writer);
            }
            }

            bValue = _VoipFields.BackupPhones;
            writer.WriteElement("BackupPhones", bValue.ToString().ToLower());

            bValue = _VoipFields.BackupHuntgroups;
            writer.WriteElement("BackupHuntgroups", bValue.ToString().ToLower());

            bValue = _VoipFields.BackupVoicemail;
            writer.WriteElement("BackupVoicemail", bValue.ToString().ToLower());

            // MediaSecurity is an enum field of the raw record. Convert.ToByte works from its
            // numeric value and throws OverflowException if that value lies outside 0 to 255.
            byte byteValue = Convert.ToByte(_cfgLine->MediaSecurity);
            writer.WriteElement("MediaSecurity", byteValue.ToString());

            // The RTP and RTCP authentication and encryption values and the two crypto-suite
            // values are raw bytes in the record, written as plain decimal numbers with no name
            // mapping.
            byteValue = _cfgLine->RTP_Authentication;

            writer.WriteElement("RTP_Authentication", byteValue.ToString());
            byteValue = _cfgLine->RTP_Encryption;
            writer.WriteElement("RTP_Encryption", byteValue.ToString());

            byteValue = _cfgLine->RTCP_Authentication;
            writer.WriteElement("RTCP_Authentication", byteValue.ToString());

            byteValue = _cfgLine->RTCP_Encryption;
            writer.WriteElement("RTCP_Encryption", byteValue.ToString());

            // The window size is an unsigned 16-bit value, so it is written as a decimal number
            // from 0 to 65535.
            UInt16 wValue = _cfgLine->SRTP_Window_Size;
            writer.WriteElement("SRTP_Window_Size", wValue.ToString());

            byteValue = _cfgLine->Crypto_Suite_SHA_80;
            writer.WriteElement("Crypto_Suite_SHA_80", byteValue.ToString());

            byteValue = _cfgLine->Crypto_Suite_SHA_32;
            writer.WriteElement("Crypto_Suite_SHA_32", byteValue.ToString());
            
            //The value in the writer.WriteElement method call is necessary for backwards 
            //        compatability with older versions of the API.
            uint locationValue = this.Location;
                writer.WriteElement("Location", locationValue.ToString());

            // Port is stored as a signed short in the record. Casting to UInt16 writes the
            // unsigned form, so a stored -1 is written as 65535, and FromXml casts the parsed
            // number back to short.
            wValue = (UInt16)_cfgLine->Port;
            writer.WriteElement("Port", wValue.ToString());

            bValue = _VoipFields.ForceDirectMedia;
            writer.WriteElement("ForceDirectMedia", bValue.ToString().ToLower());

            // The security level is written as its integer value, not its name, which matches how
            // FromXml reads it through Convert.ToInt16.
            writer.WriteElement("Security", System.Convert.ToString( (int)_cfgLine->SecurityLevel ) ); 

            // AccountName, Password and RemoteSystemName come from the base class and have
            // ToString called on them, so they must be non-null when this runs. The password is
            // written as stored here, unlike the scrambled form in ToSingleBarString.
            writer.WriteElement("AccountName", AccountName.ToString());
            writer.WriteElement("Password", Password.ToString());

            string stringValue = _VoipFields.GatewayAddress;
            writer.WriteElement("GatewayAddress", stringValue.ToString());

            writer.WriteElement("RemoteSystemName", RemoteSystemName.ToString());

            bValue = _VoipFields.BackupIPDECTPhones;
            // Written last. FromXml treats this element as optional and checks whether it is
            // present before parsing it.
            writer.WriteElement("BackupIPDECTPhones", bValue.ToString().ToLower());

            writer.WriteEndElement();
            // Resets the object set at the start, pairing the two SetObject calls around the
            // element.
            writer.SetObject(null);
        }

        /// <summary>
        /// Restores the line from an IPOfficeLine node: the base line from its Line child, then
        /// each VoIP setting from same-named children of the node. Each read passes the current
        /// value as the default text, then parses the returned text and writes it back. A parse
        /// failure, such as a malformed address or non-boolean text, throws with the earlier fields
        /// already written into the unmanaged record.
        /// </summary>
        public unsafe override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
        {
            XmlNodeConfigReader xmlReader;
            string stringValue;
            bool boolValue;
            
            //Start with the base class data
            System.Xml.XmlNode lineNode = node.SelectSingleNode("Line"); //Use the 'Line' element from the file as the node.

            // bMerge is forwarded only here and to the T38 section. The VoIP elements below are
            // always read the same way, whatever its value.
            base.FromXml(lineNode, bMerge);

            // The reader is rooted at the node itself, not at the Line child, so the VoIP elements
            // are expected as siblings of Line.
            xmlReader = new XmlNodeConfigReader(node);
            // IPAddress.Parse throws FormatException if the element text is not a valid address.
            IPAddr = System.Net.IPAddress.Parse( xmlReader.SelectXmlElementValue( IPAddr.ToString(), "IPAddress" ) );

            int VoicePacketSize = _VoipFields.VoicePacketSize;
            // int.Parse throws on non-numeric text. The parsed number is stored as it is, with no
            // range check in this method.
            VoicePacketSize = int.Parse( xmlReader.SelectXmlElementValue( VoicePacketSize.ToString(), "VoicePacketSize") );
            _VoipFields.VoicePacketSize = VoicePacketSize;

            VoiceCompInfo compInfo = _VoipFields.Compression;
            // The current value's name is the default text, so both the text in the file and the
            // fallback go through the same FromEnumString call.
            stringValue = xmlReader.SelectXmlElementValue( compInfo.Native.ToString(), "Compression");
            compInfo = new VoiceCompInfo();
            compInfo.SetValue(GenericEnumClass<VoiceCompression>.FromEnumString(stringValue));
            _VoipFields.Compression = compInfo;

            boolValue = _VoipFields.SilenceSuppression;
            // bool.Parse ignores case and surrounding whitespace, so "True", "true" and " false "
            // are all accepted. Any other text throws FormatException.
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "SilenceSuppression") );
            _VoipFields.SilenceSuppression = boolValue;

            boolValue = _VoipFields.OutOfBandDTMF;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "OutOfBandDTMF") );
            _VoipFields.OutOfBandDTMF = boolValue;

            boolValue = _VoipFields.AllowDirectMediaPath;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "AllowDirectMediaPath") );
            _VoipFields.AllowDirectMediaPath = boolValue;

            boolValue = _VoipFields.ProgressEndsOverlapSend;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "ProgressEndsOverlapSend") );
            _VoipFields.ProgressEndsOverlapSend = boolValue;

            boolValue = _VoipFields.LocalTones;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "LocalTones") );
            _VoipFields.LocalTones = boolValue;

            boolValue = _VoipFields.LocalHoldMusic;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "LocalHoldMusic") );
            _VoipFields.LocalHoldMusic = boolValue;

            boolValue = _VoipFields.VoiceNetworkingBool;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "VoiceNetworkingBool") );
            _VoipFields.VoiceNetworkingBool = boolValue;

            boolValue = _VoipFields.EnableFastStart;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "EnableFastStart") );
            _VoipFields.EnableFastStart = boolValue;

            boolValue = _VoipFields.FaxTransportSupport;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "FaxTransportSupport") );
            _VoipFields.FaxTransportSupport = boolValue;

            FAXMethodTypeId faxMethodId = _VoipFields.FaxTransportMethod;
            stringValue = xmlReader.SelectXmlElementValue( faxMethodId.Native.ToString(), "FaxTransportMethod");
            faxMethodId = new FAXMethodTypeId();
            faxMethodId.SetValue(GenericEnumClass<FAXMethod>.FromEnumString(stringValue));
            _VoipFields.FaxTransportMethod = faxMethodId;

            ManagedH450SupportTypeInfo H450SupportInfo = _VoipFields.H450Support;
            stringValue = xmlReader.SelectXmlElementValue( H450SupportInfo.Native.ToString(), "H450Support");
            H450SupportInfo = new ManagedH450SupportTypeInfo();
            H450SupportInfo.SetValue(GenericEnumClass<ManagedH450SupportType>.FromEnumString(stringValue));
            _VoipFields.H450Support = H450SupportInfo;

            ManagedVoiceNetworkingTypeInfo managedVoiceNetworkingInfo = _VoipFields.VoiceNetworking;
            stringValue = xmlReader.SelectXmlElementValue( managedVoiceNetworkingInfo.Native.ToString(), "VoiceNetworkType");
            managedVoiceNetworkingInfo = new ManagedVoiceNetworkingTypeInfo();
            managedVoiceNetworkingInfo.SetValue(GenericEnumClass<ManagedVoiceNetworkingType>.FromEnumString(stringValue));
            _VoipFields.VoiceNetworking = managedVoiceNetworkingInfo;

            boolValue = _VoipFields.RenegotiationSupported;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "RenegotiationSupported") );
            _VoipFields.RenegotiationSupported = boolValue;

            boolValue = _VoipFields.EarlyH245Supported;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "EarlyH245Supported") );
            _VoipFields.EarlyH245Supported = boolValue;

            boolValue = _VoipFields.RFC2833;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "RFC2833") );
            _VoipFields.RFC2833 = boolValue;

            boolValue = _VoipFields.MediaWait;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "MediaWait") );
            _VoipFields.MediaWait = boolValue;

            boolValue = _VoipFields.ParallelH245;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "ParallelH245") );
            _VoipFields.ParallelH245 = boolValue;

            boolValue = _VoipFields.AnnexFSupported;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "AnnexFSupported") );
            _VoipFields.AnnexFSupported = boolValue;

            boolValue = _VoipFields.H245Supported;
            boolValue = bool.Parse(
                                    xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), 
                                                                                     "H245Supported")
                                );
    _VoipFields.H245Supported = boolValue;

            boolValue = _VoipFields.PauseRequired;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "PauseRequired") );
            _VoipFields.PauseRequired = boolValue;

            boolValue = _VoipFields.PauseOnEndRequired;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "PauseOnEndRequired") );
            _VoipFields.PauseOnEndRequired = boolValue;

            boolValue = _VoipFields.OverlapMedia;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "OverlapMedia") );
            _VoipFields.OverlapMedia = boolValue;

            boolValue = _VoipFields.Renegotiate;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "Renegotiate") );
            _VoipFields.Renegotiate = boolValue;

            boolValue = _VoipFields.UseVocoder;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "UseVocoder") );
            _VoipFields.UseVocoder = boolValue;

            boolValue = _VoipFields.LRQSupport;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "LRQSupport") );
            _VoipFields.LRQSupport = boolValue;

            System.Net.IPAddress LRQSubnetMask = _VoipFields.LRQSubnetMask;
            LRQSubnetMask = System.Net.IPAddress.Parse( xmlReader.SelectXmlElementValue( LRQSubnetMask.ToString(), "LRQSubnetMask") );
            _VoipFields.LRQSubnetMask = LRQSubnetMask;

            boolValue = this.GetNameFromDisplay;
            // VoiceNetworkingBool has already been restored above, so the property setter checks
            // this flag against the new value. If VoiceNetworkingBool is true, false is stored
            // whatever the element says.
            this.GetNameFromDisplay = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "GetNameFromDisplay") );

            int CallTimeout = _VoipFields.CallTimeout;
            CallTimeout = int.Parse( xmlReader.SelectXmlElementValue( CallTimeout.ToString(), "CallTimeout") );
            _VoipFields.CallTimeout = CallTimeout;

            // The same VoiceNetworkType element is parsed again, this time through the info
            // object's own FromString. This assignment is what VoiceNetworking holds when the
            // method ends.
            ManagedVoiceNetworkingTypeInfo managedVoiceNetworkingTypeInfo = _VoipFields.VoiceNetworking;
            stringValue = xmlReader.SelectXmlElementValue( managedVoiceNetworkingTypeInfo.Native.ToString(), "VoiceNetworkType");
            managedVoiceNetworkingTypeInfo = new ManagedVoiceNetworkingTypeInfo();
            managedVoiceNetworkingTypeInfo.SetValue(managedVoiceNetworkingTypeInfo.FromString(stringValue));
            _VoipFields.VoiceNetworking = managedVoiceNetworkingTypeInfo;

            ManagedSupServicesTypeInfo supServicesInfo = _VoipFields.SupServices;
            stringValue = xmlReader.SelectXmlElementValue( supServicesInfo.Native.ToString(), "SupServices");
            supServicesInfo = new ManagedSupServicesTypeInfo();
            supServicesInfo.SetValue(GenericEnumClass<ManagedSupServicesType>.FromEnumString(stringValue));
            _VoipFields.SupServices = supServicesInfo;

            if ((line_type.line_type == LineTypeInfo.LineSIP || line_type.line_type == LineTypeInfo.LineSES) ||
            line_type.line_type == LineTypeInfo.LineSM ||
            (line_type.line_type == LineTypeInfo.LineIPO && this.Version10AndHigher))
            {
            // Uses the same line-type and T38 capability test as ToXml, so a section written there
            // is read back here. The T38 wrapper gets the whole node rather than the reader.
            if (_systemdata.SupportsT38Fax) 
            {
                _VoipFields.T38FaxFields.FromXml(node, bMerge);
            }
            }


            boolValue = _VoipFields.BackupPhones;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "BackupPhones") );
            _VoipFields.BackupPhones = boolValue;

            boolValue = _VoipFields.BackupHuntgroups;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "BackupHuntgroups") );
            _VoipFields.BackupHuntgroups = boolValue;

            boolValue = _VoipFields.BackupVoicemail;
            boolValue = bool.Parse( xmlReader.SelectXmlElementValue( boolValue.ToString().ToLower(), "BackupVoicemail") );
            _VoipFields.BackupVoicemail = boolValue;

            // The security enum is read as integer text and passed through a MEDIASecurityTypeId
            // before being cast back to the raw enum. Convert.ToInt16 accepts -32768 to 32767 and
            // throws on any other text.
            stringValue = xmlReader.SelectXmlElementValue( Convert.ToString ((int)_cfgLine->MediaSecurity), "MediaSecurity" ) ;
            MEDIASecurityTypeId MediaSecurityTypeId = new MEDIASecurityTypeId();
            MediaSecurityTypeId.SetValue((int)Convert.ToInt16(stringValue));
            _cfgLine->MediaSecurity = (MEDIASecurityVal)MediaSecurityTypeId.Value;


            // Each byte field goes through Convert.ToByte, which throws OverflowException for
            // numbers outside 0 to 255, for example "256".
            byte byteValue = Convert.ToByte (xmlReader.SelectXmlElementValue( Convert.ToString(_cfgLine->RTP_Authentication), "RTP_Authentication"));
            _cfgLine->RTP_Authentication = byteValue;

            byteValue = Convert.ToByte(xmlReader.SelectXmlElementValue( Convert.ToString(_cfgLine->RTP_Encryption), "RTP_Encryption"));
            _cfgLine->RTP_Encryption = byteValue;

            byteValue = Convert.ToByte(xmlReader.SelectXmlElementValue( Convert.ToString(_cfgLine->RTCP_Authentication), "RTCP_Authentication"));
            _cfgLine->RTCP_Authentication = byteValue;

            byteValue = Convert.ToByte(xmlReader.SelectXmlElementValue( Convert.ToString(_cfgLine->RTCP_Encryption), "RTCP_Encryption"));
            _cfgLine->RTCP_Encryption = byteValue;
            
            // Parsed as Int16 and then cast to UInt16. Text from 0 to 32767 is stored as written,
            // a negative value such as "-1" becomes 65535, and text above 32767 throws
            // OverflowException.
            _cfgLine->SRTP_Window_Size = (UInt16)Convert.ToInt16(xmlReader.SelectXmlElementValue( Convert.ToString(_cfgLine->SRTP_Window_Size), "SRTP_Window_Size"));

            byteValue = Convert.ToByte(xmlReader.SelectXmlElementValue( Convert.ToString(_cfgLine->Crypto_Suite_SHA_80), "Crypto_Suite_SHA_80"));
            _cfgLine->Crypto_Suite_SHA_80 = byteValue;

            byteValue = Convert.ToByte(xmlReader.SelectXmlElementValue( Convert.ToString(_cfgLine->Crypto_Suite_SHA_32), "Crypto_Suite_SHA_32"));
            _cfgLine->Crypto_Suite_SHA_32 = byteValue;

            uint value = this.Location;
            //The default value for this method call is necessary for backwards 
            //    compatability with older versions of the API.
            Location = uint.Parse( xmlReader.SelectXmlElementValue( value.ToString(), "Location") );

            // Port text is parsed as uint and then cast to short. "5060" stays 5060, while "65535"
            // becomes -1 and reads back as 65535 through the UInt16 cast in ToXml. Under default
            // unchecked arithmetic "70000" wraps to 4464, and negative text throws because
            // uint.Parse rejects it.
            _cfgLine->Port = (short)uint.Parse( xmlReader.SelectXmlElementValue( Convert.ToString( (UInt16)_cfgLine->Port ), "Port") );

            boolValue = _VoipFields.ForceDirectMedia;
            _VoipFields.ForceDirectMedia = bool.Parse(xmlReader.SelectXmlElementValue(boolValue.ToString().ToLower(), "ForceDirectMedia"));

            // Follows the same integer-text pattern as MediaSecurity, passing through
            // ManagedLineIPOSecurityLevel before the cast back to the raw enum.
            stringValue = xmlReader.SelectXmlElementValue( Convert.ToString ((int)_cfgLine->SecurityLevel ), "Security" ) ;
            ManagedLineIPOSecurityLevel SecurityLevelId = new ManagedLineIPOSecurityLevel();
            SecurityLevelId.SetValue((int)Convert.ToInt16(stringValue));
            _cfgLine->SecurityLevel = (LineIPOSecurityLevel)SecurityLevelId.Value;


            // AccountName, Password, GatewayAddress and RemoteSystemName are plain strings, stored
            // as the reader returns them with no parsing.
            AccountName = xmlReader.SelectXmlElementValue( AccountName, "AccountName" );
            Password = xmlReader.SelectXmlElementValue( Password, "Password" );

            stringValue = _VoipFields.GatewayAddress;            
            stringValue = xmlReader.SelectXmlElementValue( stringValue, "GatewayAddress" );
            _VoipFields.GatewayAddress = stringValue;
            
            RemoteSystemName = xmlReader.SelectXmlElementValue( RemoteSystemName, "RemoteSystemName" );

            // The "Not Set" probe tells whether the element exists. When it is absent, the reader
            // hands back the probe and the current flag is left untouched, so XML that lacks this
            // element still loads.
            if (xmlReader.SelectXmlElementValue("Not Set", "BackupIPDECTPhones") != "Not Set")
            {
                boolValue = _VoipFields.BackupIPDECTPhones;
                boolValue = bool.Parse(xmlReader.SelectXmlElementValue(boolValue.ToString().ToLower(), "BackupIPDECTPhones"));
                _VoipFields.BackupIPDECTPhones = boolValue;
            }
        }

        /// <summary>
        /// Relies on the base class to make the copy. The as-cast gives null rather than throwing
        /// if that copy is not a ManagedCfgIPOLine.
        /// </summary>
        public override object Clone()
        {
            return base.Clone () as ManagedCfgIPOLine;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The line's IP address lives in the VoIP block, so this override reads and writes it
        /// through _VoipFields.
        /// </summary>
        public override System.Net.IPAddress IPAddr
        {
            get { return _VoipFields.IPAddr; }
            set { _VoipFields.IPAddr = value; }
        }

        public override ManagedRecord.ManagedRecordSubType SubType
        {
            get { return ManagedRecordSubType.SubTypeIPOLine; }
        }

        /// <summary>
        /// This property and most that follow simply forward to the same-named members of
        /// _VoipFields, so reads and writes land in the unmanaged VoIP block at once.
        /// </summary>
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

        public bool SilenceSuppression
        {
            get { return _VoipFields.SilenceSuppression; }
            set { _VoipFields.SilenceSuppression = value; }
        }

        public bool OutOfBandDTMF
        {
            get { return _VoipFields.OutOfBandDTMF; }
            set { _VoipFields.OutOfBandDTMF = value; }
        }

        public bool AllowDirectMediaPath
        {
            get { return _VoipFields.AllowDirectMediaPath; }
            set { _VoipFields.AllowDirectMediaPath = value; }
        }

        /// <summary>
        /// The getter returns the live wrapper. The setter does not replace that wrapper; it copies
        /// the whole CfgVoIP structure from value's VoipSettings into this line's block at offset
        /// 0x1a0, so _VoipFields then shows the copied settings. A null value throws
        /// NullReferenceException.
        /// </summary>
        public unsafe ManagedCfgVoIP VoipFields
        {
        get { return _VoipFields; }
            set 
            { 
                *( CfgVoIP.CfgVoIP* )( (long)_cfgLine + 0x1a0 ) = *value.VoipSettings ; 
            }
        }

        public ManagedCfgT38Fax T38FaxFields
        {
            get { return _VoipFields.T38FaxFields; }
            set { _VoipFields.T38FaxFields = value; }
        }

        public bool ProgressEndsOverlapSend
        {
            get { return _VoipFields.ProgressEndsOverlapSend; }
            set { _VoipFields.ProgressEndsOverlapSend = value; }
        }

        public bool LocalTones
        {
            get { return _VoipFields.LocalTones; }
            set { _VoipFields.LocalTones = value; }
        }

        public bool LocalHoldMusic
        {
            get { return _VoipFields.LocalHoldMusic; }
            set { _VoipFields.LocalHoldMusic = value; }
        }

        /// <summary>
        /// Read-only negation of VoiceNetworkingBool, with no setter.
        /// </summary>
        public bool NotVoiceNetworkingBool
        {
            get { return (!_VoipFields.VoiceNetworkingBool);  }
        }

        public bool VoiceNetworkingBool
        {
            get { return _VoipFields.VoiceNetworkingBool; }
            set { _VoipFields.VoiceNetworkingBool = value; }
        }

        public bool BackupPhones
        {
            get { return _VoipFields.BackupPhones; }
            set { _VoipFields.BackupPhones = value; }
        }

        public bool BackupVoicemail
        {
            get { return _VoipFields.BackupVoicemail; }
            set { _VoipFields.BackupVoicemail = value; }
        }

        public bool BackupHuntgroups
        {
            get { return _VoipFields.BackupHuntgroups; }
            set { _VoipFields.BackupHuntgroups = value; }
        }

        public bool BackupIPDECTPhones
        {
            get { return _VoipFields.BackupIPDECTPhones; }
            set { _VoipFields.BackupIPDECTPhones = value; }
        }

        /// <summary>
        /// Counted by IsProvidingBackup like the other four backup flags.
        /// </summary>
        public bool BackupOneXPortal
        {
            get { return _VoipFields.BackupOneXPortal; }
            set { _VoipFields.BackupOneXPortal = value; }
        }

        public ManagedVoiceNetworkingTypeInfo VoiceNetworking
        {
            get { return _VoipFields.VoiceNetworking; }
            set { _VoipFields.VoiceNetworking = value; }
        }

        /// <summary>
        /// Presents the five voice-networking types as three IP Office networking levels and
        /// converts back when set.
        /// </summary>
        public ManagedLineIPONtwkingLevel IPOVoiceNetworking
        {
            get
            {
                ManagedLineIPONtwkingLevel tmp = new ManagedLineIPONtwkingLevel();

                // DEF_OFF and DIRECT map to NONE, ON and RESILIENT map to RFC2833, and NATIVE maps
                // to SCN. Any other value leaves tmp as newly constructed.
                switch (_VoipFields.VoiceNetworking.Value)
                {
                    case (int)ManagedVoiceNetworkingType.VPNN_DEF_OFF:
                    case (int)ManagedVoiceNetworkingType.VPNN_DIRECT:
                        tmp.SetValue ((int)LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_NONE);
                        break;

                    case (int)ManagedVoiceNetworkingType.VPNN_ON:
                    case (int)ManagedVoiceNetworkingType.VPNN_RESILIENT:
                        tmp.SetValue((int)LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_RFC2833);
                        break;

                    case (int)ManagedVoiceNetworkingType.VPNN_NATIVE:
                        tmp.SetValue( (int) LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_SCN);
                        break;

                    default:
                        break;
                }

                return tmp;
            }

            // Maps a level back to a networking type, keeping a resilient line resilient. With
            // VoiceNetworking at RESILIENT, setting RFC2833 leaves RESILIENT; at DIRECT, the same
            // setting gives ON. The mapping is not an exact inverse, because DEF_OFF reads as NONE
            // but writes back as DIRECT.
            set
            {
                ManagedVoiceNetworkingTypeInfo tmp = new ManagedVoiceNetworkingTypeInfo();

                switch (value.Value)
                {
                    case (int) LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_NONE:
                        tmp.SetValue ((int) ManagedVoiceNetworkingType.VPNN_DIRECT);
                        break;

                    case (int) LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_RFC2833:
                        // SupportsFallback reads the current type before it is overwritten, which
                        // is what lets the resilient state survive the change.
                        if ( SupportsFallback )
                            tmp.SetValue( (int) ManagedVoiceNetworkingType.VPNN_RESILIENT ) ;
                        else
                        tmp.SetValue ((int) ManagedVoiceNetworkingType.VPNN_ON);
                        break;

                    case (int) LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_SCN:
                        tmp.SetValue( (int) ManagedVoiceNetworkingType.VPNN_NATIVE ) ;
                        break;

                    default:
                        break;
                }

                // An unrecognised level also reaches this assignment, with tmp as newly
                // constructed.
                _VoipFields.VoiceNetworking = tmp;
            }
        }

        /// <summary>
        /// True only for VPNN_RESILIENT. Setting true forces RESILIENT from any type, so NATIVE
        /// becomes RESILIENT. Setting false only downgrades RESILIENT to ON and leaves any other
        /// type, such as NATIVE or DIRECT, unchanged.
        /// </summary>
        public bool SupportsFallback
        {
        get { return _VoipFields.VoiceNetworking.Native == ManagedVoiceNetworkingType.VPNN_RESILIENT ; }
            set
            {
            if ( value == true )
            {
            ManagedVoiceNetworkingTypeInfo vn = 
                            new ManagedVoiceNetworkingTypeInfo() ;
            vn.SetValue( ( int ) ManagedVoiceNetworkingType.VPNN_RESILIENT ) ;
            _VoipFields.VoiceNetworking = vn ;
            }
            else if ( _VoipFields.VoiceNetworking.Native == 
                                 ManagedVoiceNetworkingType.VPNN_RESILIENT )
            {
            ManagedVoiceNetworkingTypeInfo vn = 
                            new ManagedVoiceNetworkingTypeInfo() ;
            vn.SetValue( ( int ) ManagedVoiceNetworkingType.VPNN_ON ) ;
            _VoipFields.VoiceNetworking = vn ;
            }
            }
        }

        public bool EnableFastStart
        {
            get { return _VoipFields.EnableFastStart; }
            set { _VoipFields.EnableFastStart = value; }
        }

        public bool FaxTransportSupport
        {
            get { return _VoipFields.FaxTransportSupport; }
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
        /// Same test as the SupportsFallback getter. IsProvidingBackup, CanProvideBackup and
        /// Validate rely on it.
        /// </summary>
        public bool IsResilentSCN
        {
        get { return _VoipFields.VoiceNetworking.Native == ManagedVoiceNetworkingType.VPNN_RESILIENT ; }
        }
        
        public bool RenegotiationSupported
        {
            get { return _VoipFields.RenegotiationSupported; }
            set { _VoipFields.RenegotiationSupported = value; }
        }

        public bool EarlyH245Supported
        {
            get { return _VoipFields.EarlyH245Supported; }
            set { _VoipFields.EarlyH245Supported = value; }
        }

        public bool RFC2833
        {
            get { return _VoipFields.RFC2833; }
            set { _VoipFields.RFC2833 = value; }
        }

        public bool MediaWait
        {
            get { return _VoipFields.MediaWait; }
            set { _VoipFields.MediaWait = value; }
        }

        public bool ParallelH245
        {
            get { return _VoipFields.ParallelH245; }
            set { _VoipFields.ParallelH245 = value; }
        }

        public bool AnnexFSupported
        {
            get { return _VoipFields.AnnexFSupported; }
            set { _VoipFields.AnnexFSupported = value; }
        }

        public bool H245Supported
        {
            get { return _VoipFields.H245Supported; }
            set { _VoipFields.H245Supported = value; }
        }

        public bool PauseRequired
        {
            get { return _VoipFields.PauseRequired; }
            set { _VoipFields.PauseRequired = value; }
        }

        public bool PauseOnEndRequired
        {
            get { return _VoipFields.PauseOnEndRequired; }
            set { _VoipFields.PauseOnEndRequired = value; }
        }

        public bool OverlapMedia
        {
            get { return _VoipFields.OverlapMedia; }
            set { _VoipFields.OverlapMedia = value; }
        }

        public bool Renegotiate
        {
            get { return _VoipFields.Renegotiate; }
            set { _VoipFields.Renegotiate = value; }
        }

        public bool UseVocoder
        {
            get { return _VoipFields.UseVocoder; }
            set { _VoipFields.UseVocoder = value; }
        }

        public UInt32 VoipFlags
        {
            get { return _VoipFields.VoipFlags; }
        }

        public bool LRQSupport
        {
            get { return _VoipFields.LRQSupport; }
            set { _VoipFields.LRQSupport = value; }
        }

        /// <summary>
        /// VoiceNetworkingBool overrides this flag. While it is true, the getter reports false and
        /// the setter stores false, so the flag can be turned on only when VoiceNetworkingBool is
        /// off.
        /// </summary>
        public bool GetNameFromDisplay
        {
            get
            {
                if (_VoipFields.VoiceNetworkingBool == true)
                    return false;
                else
                return _VoipFields.GetNameFromDisplay;
            }

            set
            {
                if (_VoipFields.VoiceNetworkingBool == true)
                    _VoipFields.GetNameFromDisplay = false ;
                else
                _VoipFields.GetNameFromDisplay = value;
            }
        }

        public System.Net.IPAddress LRQSubnetMask
        {
            get { return _VoipFields.LRQSubnetMask; }
            set { _VoipFields.LRQSubnetMask = value; }
        }

        public int CallTimeout
        {
            get { return _VoipFields.CallTimeout; }
            set { _VoipFields.CallTimeout = value; }
        }

        /// <summary>
        /// Overridden so that Location lives in the VoIP block. ToXml, FromXml and
        /// ToSingleBarString all go through this property.
        /// </summary>
        public override uint Location
        {
            get { return _VoipFields.Location; }
            set { _VoipFields.Location = value; }
        }

        public string GatewayAddress
        {
            get { return _VoipFields.GatewayAddress; }
            set { _VoipFields.GatewayAddress = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True only when the line is a resilient SCN trunk and at least one of BackupPhones,
        /// BackupVoicemail, BackupHuntgroups, BackupIPDECTPhones or BackupOneXPortal is set. A
        /// non-resilient line never counts as providing backup, even with these flags set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean IsProvidingBackup()
        {
            
        if ( this.IsResilentSCN )
        {
            if ( _VoipFields.BackupPhones == true ||
             _VoipFields.BackupVoicemail == true ||
             _VoipFields.BackupHuntgroups == true ||
             _VoipFields.BackupIPDECTPhones == true ||
             _VoipFields.BackupOneXPortal == true)
            return true ;
        }       

        return false;
        
    }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean CanProvideBackup()
        {
            
        if ( this.IsResilentSCN )
        {
            if ( this.IsProvidingBackup() == true )
            return true ;

        // Comparing line_number keeps this line from matching itself if it is among the lines
        // returned by IPOfficeLines.
        foreach ( ManagedCfgIPOLine line in _systemdata.IPOfficeLines() )
        {
            if ( line.IsProvidingBackup() == true && 
            line.line_number != this.line_number )
            {
            return false ;
            }
        }

            return true;
        }

        return false ;
    }

        /// <summary>
        /// Builds the header for ToSingleBarString: the same 53 field names in the same order,
        /// joined by the delimiter, with none after the last. With "," it starts
        /// "IPAddr,VoicePacketSize,Compression" and ends "RemoteSystemName,BackupIPDECTPhones".
        /// Adding or moving a field in one method needs the same change in the other.
        /// </summary>
        public static String VoIPLineParameterNames(String delimiter)
        {
            String result = String.Empty ;

            result += "IPAddr" + delimiter ;
            result += "VoicePacketSize" + delimiter ;
            result += "Compression" + delimiter ;
            result += "SilenceSuppression" + delimiter ;
            // EnableRSVP keeps its column even though ToSingleBarString always fills it with
            // False.
            result += "EnableRSVP" + delimiter ;
            result += "OutOfBandDTMF" + delimiter ;
            result += "AllowDirectMediaPath" + delimiter ;
            result += "ProgressEndsOverlapSend" + delimiter ;
            result += "LocalTones" + delimiter ;
            result += "LocalHoldMusic" + delimiter ;
            result += "VoiceNetworkingBool" + delimiter ;
            result += "EnableFastStart" + delimiter ;
            result += "FaxTransportSupport" + delimiter ;
            result += "FaxTransportMethod" + delimiter ;
            result += "H450Support" + delimiter ;
            result += "RenegotiationSupported" + delimiter ;
            result += "EarlyH245Supported" + delimiter ;
            result += "RFC2833" + delimiter ;
            result += "MediaWait" + delimiter ;
            result += "ParallelH245" + delimiter ;
            result += "AnnexFSupported" + delimiter ;
            result += "H245Supported" + delimiter ;
            result += "PauseRequired" + delimiter ;
            result += "PauseOnEndRequired" + delimiter ;
            result += "OverlapMedia" + delimiter ;
            result += "Renegotiate" + delimiter ;
            result += "UseVocoder" + delimiter ;
            result += "LRQSupport" + delimiter ;
            result += "LRQSubnetMask" + delimiter ;
            result += "CallTimeout" + delimiter ;
            result += "GetNameFromDisplay" + delimiter ;
            // This header names the networking-type column, which ToXml writes under the
            // VoiceNetworkType element.
            result += "VoiceNetworking" + delimiter ;
            result += "SupServices" + delimiter ;
            result += "BackupPhones" + delimiter ;
            result += "BackupHuntgroups" + delimiter ;
            result += "BackupVoicemail" + delimiter ;
            result += "MediaSecurity" + delimiter;
            result += "RTP_Authentication" + delimiter;
            result += "RTP_Encryption" + delimiter ;
            result += "RTCP_Authentication" + delimiter ;
            result += "RTCP_Encryption" + delimiter ;
            result += "SRTP_Window_Size" + delimiter ;
            result += "Crypto_Suite_SHA_80" + delimiter ;
            result += "Crypto_Suite_SHA_32" + delimiter ;
            result += "Location" + delimiter ;
            result += "Port" + delimiter ;
            result += "ForceDirectMedia" + delimiter ;
            result += "Security" + delimiter ;
            result += "AccountName" + delimiter ;
            result += "Password" + delimiter ;
            result += "GatewayAddress" + delimiter ;
            result += "RemoteSystemName" + delimiter ;
            result += "BackupIPDECTPhones" ;

            return result;
        }

        /// <summary>
        /// Renders the settings as one "|" separated row in VoIPLineParameterNames order. Unlike
        /// ToXml, booleans come out as "True" or "False" through Convert.ToString, and the password
        /// is passed through ManagedAssistant.CSVScramblePassword.
        /// </summary>
        public unsafe String ToSingleBarString()
        {
            String delimiter = "|" ;
            String result = String.Empty ;

            result += IPAddr.ToString() + delimiter ;
            result += Convert.ToString( _VoipFields.VoicePacketSize ) + delimiter ;

            VoiceCompInfo compInfo = _VoipFields.Compression;
            result += compInfo.Native.ToString() + delimiter ;

            result += Convert.ToString( _VoipFields.SilenceSuppression ) + delimiter ;
            result += Convert.ToString( false ) + delimiter ; // EnableRSVP
            result += Convert.ToString( _VoipFields.OutOfBandDTMF ) + delimiter ;
            result += Convert.ToString( _VoipFields.AllowDirectMediaPath ) + delimiter ;
            result += Convert.ToString( _VoipFields.ProgressEndsOverlapSend ) + delimiter ;
            result += Convert.ToString( _VoipFields.LocalTones ) + delimiter ;
            result += Convert.ToString( _VoipFields.LocalHoldMusic ) + delimiter ;
            result += Convert.ToString( _VoipFields.VoiceNetworkingBool ) + delimiter ;
            result += Convert.ToString( _VoipFields.EnableFastStart ) + delimiter ;
            result += Convert.ToString( _VoipFields.FaxTransportSupport ) + delimiter ;

            FAXMethodTypeId faxMethod = _VoipFields.FaxTransportMethod;
            result += faxMethod.Native.ToString() + delimiter ;

            ManagedH450SupportTypeInfo H450Info = _VoipFields.H450Support;
            result += H450Info.Native.ToString() + delimiter ;

            result += Convert.ToString( _VoipFields.RenegotiationSupported ) + delimiter ;
            result += Convert.ToString( _VoipFields.EarlyH245Supported ) + delimiter ;
            result += Convert.ToString( _VoipFields.RFC2833 ) + delimiter ;
            result += Convert.ToString( _VoipFields.MediaWait ) + delimiter ;
            result += Convert.ToString( _VoipFields.ParallelH245 ) + delimiter ;
            result += Convert.ToString( _VoipFields.AnnexFSupported ) + delimiter ;
            result += Convert.ToString( _VoipFields.H245Supported ) + delimiter ;
            result += Convert.ToString( _VoipFields.PauseRequired ) + delimiter ;
            result += Convert.ToString( _VoipFields.PauseOnEndRequired ) + delimiter ;
            result += Convert.ToString( _VoipFields.OverlapMedia ) + delimiter ;
            result += Convert.ToString( _VoipFields.Renegotiate ) + delimiter ;
            result += Convert.ToString( _VoipFields.UseVocoder ) + delimiter ;
            result += Convert.ToString( _VoipFields.LRQSupport ) + delimiter ;
            result += _VoipFields.LRQSubnetMask.ToString() + delimiter ;
            result += Convert.ToString( _VoipFields.CallTimeout ) + delimiter ;
            result += Convert.ToString( this.GetNameFromDisplay ) + delimiter ;
            // Boxing the enum makes Convert.ToString produce its name, the same text ToXml writes
            // for VoiceNetworkType.
            result += Convert.ToString( (object)_VoipFields.VoiceNetworking.Native ) + delimiter ;

            ManagedSupServicesTypeInfo supServicesInfo = _VoipFields.SupServices;
            result += supServicesInfo.Native.ToString() + delimiter ;

            result += Convert.ToString( _VoipFields.BackupPhones ) + delimiter ;
            result += Convert.ToString( _VoipFields.BackupHuntgroups ) + delimiter ;
            result += Convert.ToString( _VoipFields.BackupVoicemail ) + delimiter ;

            // MediaSecurity goes out as its number, through int and then byte, so a value above
            // 255 throws OverflowException.
            result += Convert.ToByte( (int)_cfgLine->MediaSecurity ).ToString() + delimiter ;
            result += _cfgLine->RTP_Authentication.ToString() + delimiter ;
            result += _cfgLine->RTP_Encryption.ToString() + delimiter ;
            result += _cfgLine->RTCP_Authentication.ToString() + delimiter ;
            result += _cfgLine->RTCP_Encryption.ToString() + delimiter ;
            result += _cfgLine->SRTP_Window_Size.ToString() + delimiter ;
            result += _cfgLine->Crypto_Suite_SHA_80.ToString() + delimiter ;
            result += _cfgLine->Crypto_Suite_SHA_32.ToString() + delimiter ;
            result += this.Location.ToString() + delimiter ;
            // Shows the unsigned form of the stored short, as ToXml does, so a stored -1 appears
            // as 65535.
            result += ((UInt16)_cfgLine->Port).ToString() + delimiter ;
            result += Convert.ToString( _VoipFields.ForceDirectMedia ) + delimiter ;
            result += Convert.ToString( (int)_cfgLine->SecurityLevel ) + delimiter ;
            result += Convert.ToString( AccountName ) + delimiter ;
            // Only this field goes through CSVScramblePassword before being joined. AccountName
            // and the other strings go in unchanged.
            result += ManagedAssistant.CSVScramblePassword( Convert.ToString( Password ), true ) + delimiter ;
            result += Convert.ToString( _VoipFields.GatewayAddress ) + delimiter ;
            result += Convert.ToString( RemoteSystemName ) + delimiter ;
            // Last column, with no trailing delimiter, to line up with the header.
            result += Convert.ToString( _VoipFields.BackupIPDECTPhones ) ;

            return result;
        }

        /// <summary>
        /// Checks one named property and returns a list of ValidationErrorInfo entries, which is
        /// empty when nothing is found. Names handled here are not passed on to base.Validate. Only
        /// unmatched names, and BackupIPDECTPhones while its flag is off, reach the base class.
        /// </summary>
        public override ArrayList Validate(String propertyName)
        {
            ArrayList error = new ArrayList();

            // When SkipFieldValidation says so, an empty list comes back and no check runs,
            // including the base class's checks.
            if (this.SkipFieldValidation(propertyName) == true)
            {
                return error;
            }

            // Address checks belong to the VoIP wrapper, which validates its own IPAddr field.
            if (propertyName == "IPAddr")
            {
                error.AddRange(_VoipFields.Validate (propertyName));
            }
            else if (propertyName == "VoipFields")
            {
                // Validates every field of the VoIP wrapper at once and appends all of its
                // entries.
                error.AddRange(_VoipFields.ValidateAllFields()) ;
            }
            else if (propertyName == "line_group_id")
            {
            // Only in Business Edition manager mode, and only for an IPO line set to SCN
            // networking, must the outgoing group id differ from those of the other SCN IPO lines.
            // Otherwise line_group_id produces no entry.
            if ( ManagedCfgSystem.IsBusinessEditionManager == true &&
             line_type.line_type == LineTypeInfo.LineIPO &&
             IPOVoiceNetworking != null &&
             IPOVoiceNetworking.Value != null &&
             IPOVoiceNetworking.Native == 
             LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_SCN )
            {
            foreach ( ManagedCfgIPOLine line in _systemdata.IPOfficeLines() )
                {
                    if ( line.line_type.line_type == LineTypeInfo.LineIPO &&
                     line.IPOVoiceNetworking != null &&
                     line.IPOVoiceNetworking.Value != null &&
                     line.IPOVoiceNetworking.Native == 
                     LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_SCN &&
                     line.line_number != this.line_number &&
                     line.line_group_id == line_group_id)
                {
                ValidationErrorInfo ie = new ValidationErrorInfo (this,
                    ValidationErrorType.Error, 
                    propertyName, string.Format(ValidationException.ErrorMessage("SCNLinesSameOutgoingGroupID"), line.LineNumber));
                error.Add(ie);
                    break ;
                }
            }
            }
            }
        else if (propertyName == "Password")
        {
        // The 8-character minimum applies only to websocket client and server lines. A 7-character
        // password fails, and for any other subtype this name produces no entry.
        if (line_subtype != null && ( line_subtype.Native == LineSubType.WEBSOCKET_CLIENT || line_subtype.Native == LineSubType.WEBSOCKET_SERVER) )
            {
            if (string.IsNullOrEmpty(this.Password) || this.Password.Length < 8)
            {
                error.Add( new ValidationErrorInfo(this, ValidationErrorType.Error, "Password", ValidationException.ErrorMessage("IPOLinePasswordMinLenError")));
                }
        }
        }
            else if (propertyName == "GatewayAddress")
            {
                // Gateway Address accepts only the characters: 
                // (0-9),(a-z),(A-z),('-','_','.','!','~','*'') uri-No Quotes  
                if (!string.IsNullOrEmpty(_VoipFields.GatewayAddress) &&
                    !Regex.IsMatch(_VoipFields.GatewayAddress , "^[a-zA-Z0-9\\-_.!~*'()+]+$"))
                {
                    ValidationErrorInfo ie = new ValidationErrorInfo(this,
                        ValidationErrorType.Error, "GatewayAddress",            
                        ValidationException.ErrorMessage("GatewayAddressError"));
                    error.Add(ie);
                }

                // A websocket server line must also use an address that no other websocket server
                // line uses, compared without regard to case, so "GW1" clashes with "gw1". Each
                // clashing line adds its own error, since the loop does not stop early.
                if (this.line_subtype != null && line_subtype.Native == LineSubType.WEBSOCKET_SERVER)
                {
                    //Check for duplicate address
                    foreach (ManagedCfgIPOLine line in this._systemdata.IPOfficeLines())
                    {
                        // Check for the websocket server line that has same gateway address
                        if (line.line_number != this.line_number && line.line_subtype != null &&
                            line.line_subtype.Native == LineSubType.WEBSOCKET_SERVER &&
                            string.Compare(line.GatewayAddress, this.GatewayAddress, true) == 0)
                        {
                           
                            ValidationErrorInfo ie = new ValidationErrorInfo(this, ValidationErrorType.Error, propertyName, ValidationException.ErrorMessage("IPODuplicateGatewayAddress"));
                            error.Add(ie);
                        }
                    }
                }
            }      
            else if (propertyName == "SupportsFallback")
            {
            // A resilient line that cannot provide backup gets one Information entry naming the
            // first line found to be providing backup.
            if ( this.IsResilentSCN && this.CanProvideBackup () == false )
            {
                foreach ( ManagedCfgIPOLine line in _systemdata.IPOfficeLines() )
                {
                    if (line.IsProvidingBackup() == true)
                {
                        ValidationErrorInfo ie = new ValidationErrorInfo(this,
                        ValidationErrorType.Information, propertyName, string.Format(ValidationException.ErrorMessage("MoreThanOneResilientTrunk"), line.LineNumber));
                error.Add(ie);
                break ;
                }
            }
            }
            // As a separate check, a system where IsAardvarkSupported is true and that is neither
            // an IP1000 server nor an expansion gets an Information entry whenever this line is
            // NATIVE or RESILIENT.
            if ( _systemdata.IsAardvarkSupported() == true && 
             _systemdata.IsIP1000Server == false && 
             _systemdata.IsIP1000Expansion == false && 
             (_VoipFields.VoiceNetworking.Native == 
                            ManagedVoiceNetworkingType.VPNN_NATIVE ||
              _VoipFields.VoiceNetworking.Native == 
                            ManagedVoiceNetworkingType.VPNN_RESILIENT))
            {
            ValidationErrorInfo ie = 
                new ValidationErrorInfo (this, 
                                 ValidationErrorType.Information, 
                                 propertyName, 
                 ValidationException.ErrorMessage("NoSCNInBranchSystem"));
            error.Add(ie);
            }
            }
        else if (propertyName == "BackupIPDECTPhones" && _VoipFields.BackupIPDECTPhones)
        {
        // Checked only for a resilient line that has a managed system. Having no ADMM lines at all
        // gives one error, and otherwise each ADMM line with AdmmProvisioning but without
        // AdmmResiliency adds its own error.
        if (this.IsResilentSCN && ObjectsManagedSystem() != null)
        {
            if (ObjectsManagedSystem().ADMMLines().Count > 0)
            {
                // Every offending ADMM line adds a separate entry, so two such lines give two
                // errors.
                foreach (ManagedCfgADMMLine line in ObjectsManagedSystem().ADMMLines())
            {
                        if (line.AdmmProvisioning && !line.AdmmResiliency)
                    {
                            ValidationErrorInfo ie = new ValidationErrorInfo(this, ValidationErrorType.Error, propertyName, ValidationException.ErrorMessage("BackupIPDectResiliencyError"));
                        error.Add(ie);
                    }
                }
            }
            else
                {
                    ValidationErrorInfo ie = new ValidationErrorInfo(this, ValidationErrorType.Error, propertyName, ValidationException.ErrorMessage("BackupIPDectResiliencyWithoutADMMError"));
                    error.Add(ie);
                }
            }
        }
            else
            {
                // Any other property name, including the base line's own fields, is left to the
                // base class's checks.
                error.AddRange(base.Validate(propertyName));
            }

            return error;
        }

        #endregion

        #endregion
    }
}
