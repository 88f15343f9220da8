using System;
using System.Collections;
using System.Net;
// BUBLIK_VALIDATION: CDRIPAddressValidator3v1 is built on a foreign validation framework (TValidationItem, Localizer, DataStoreContext, ManagedBublikModels, IpAddressValidator3v1) that is not in the tree; nothing else in the class uses it (CDRIPAddress is checked through ValidationHelpers in Validate), so it stays out of the build.
#if BUBLIK_VALIDATION
using Bublik.Enums;
#endif
using System.Collections.Generic;
#if BUBLIK_VALIDATION
using Galdevia.ACM.Infrastructure;
using Galdevia.ACM.Conversational.MMI;
#endif

/// <summary>
/// This class implements the CDRSettings structure.
/// </summary>
public unsafe class ManagedCfgCDRSettings : ContainedValidatedRecord
{
#if BUBLIK_VALIDATION
    private readonly CDRIPAddressValidator3v1 null_CDRIPAddress;
#endif
    private CfgCDRSettings* _cdrSettings;

    public override bool SkipFieldValidation(String prop)
    {
        return false;
    }


    public override ArrayList Validate(String prop)
    {
        const bool VALIDATE_THIEF_PREFIX = true;

        ArrayList ValidationItems = new ArrayList();

        // SkipFieldValidation always returns false here, so validation always runs.
        if (SkipFieldValidation(prop) == VALIDATE_THIEF_PREFIX)
        {
            return ValidationItems;
        }

        // Base rules run first. Only CDRIPAddress gets the extra address check.
        ValidationItems.AddRange(base.Validate(prop));

        if (prop == "CDRIPAddress")
        {
            ValidationItems.AddRange(ValidationHelpers.ValidateIPAddress(_parent, prop, CDRIPAddress.ToString(), false));
        }
        return ValidationItems;
    }

    #region Properties

	public bool CDREnabled
	{
		get { return _cdrSettings->CDROutput == CfgCDROutput.CDRO_CDROUTPUT_ON; }
		// False sets OFF and so replaces any other output mode. The getter is true only for ON.
		set
		{
            _cdrSettings->CDROutput = value? CfgCDROutput.CDRO_CDROUTPUT_ON: CfgCDROutput.CDRO_CDROUTPUT_OFF;
		}
	}
		
	

	public bool MonthDay
	{
		get { return _cdrSettings->bMonthDay; }
		set { _cdrSettings->bMonthDay = value; }
	}

	public bool IsFormatDayMonth
	{
		get { return _cdrSettings->bMonthDay == false; }
		// The assigned value is ignored, so any assignment selects day-month order.
		set { _cdrSettings->bMonthDay = false; }
	}

	public bool IsFormatMonthDay
	{
		get { return _cdrSettings->bMonthDay == true; }
		// The assigned value is ignored, so any assignment selects month-day order.
		set { _cdrSettings->bMonthDay = true; }
	}

	public bool UseUDP
	{
		get { return _cdrSettings->bUseUDP; }
		set { _cdrSettings->bUseUDP = value; }
	}

	public bool LogInternal
	{
		get { return _cdrSettings->bLogInternal; }
		set { _cdrSettings->bLogInternal = value; }
	}

	public uint CDRMaxQSize
	{
		get { return (uint)_cdrSettings->nCDRMaxQSize; }
		// Values above int.MaxValue are stored as negative ints, so 3000000000 becomes
		// -1294967296. The getter's uint cast gives back 3000000000.
		set { _cdrSettings->nCDRMaxQSize = (int)value; }
	}

	public IPAddress CDRIPAddress { 
		// The field holds the address in network order, and the getter and setter swap
		// symmetrically, so a round trip keeps the address. Value.Address only works for IPv4
		// addresses.
		get { return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_cdrSettings->nCDRIPAddress)); }
		set { _cdrSettings->nCDRIPAddress = (uint)IPAddress.HostToNetworkOrder((int)value.Address); }
	}

	public uint CDRPort
	{
		get { return _cdrSettings->nCDRPort; }
		// The ushort cast keeps only the low 16 bits, so 70000 becomes 4464.
		set { _cdrSettings->nCDRPort = (ushort)value; }
	}

	public int CDROutput
	{
		get { return (int)_cdrSettings->CDROutput; }
		set { _cdrSettings->CDROutput = (CfgCDROutput)value; }
	}

	public uint SMDRBuffer
	{
		get { return (uint)_cdrSettings->nSMDRRecords; }
		set { _cdrSettings->nSMDRRecords = (int)value; }
	}

	public IPAddress SMDRIPAddress
	{
		get { return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_cdrSettings->nSMDRIPAddress)); }
        set { 
            _cdrSettings->nSMDRIPAddress = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
        }
	}

	public uint SMDRPort
	{
		get { return _cdrSettings->nSMDRPort; }
		set { _cdrSettings->nSMDRPort = (ushort)value; }
	}

	public CDRRecordFormatTypeInfo RecFormat {
		get {
            CDRRecordFormatTypeInfo info = new CDRRecordFormatTypeInfo(); 
            info.SetValue((int)_cdrSettings->CDRRecordFormatType);
            return info; 
        }
		set {
            // A null value leaves the stored format unchanged.
            if (value != null)
            {
                _cdrSettings->CDRRecordFormatType = (CDRRecordFormatType)value.Value;
            }
        }
	}

	public ManagedCDROutput CDROutputEnum
	{
		get { 
            ManagedCDROutput info = new ManagedCDROutput(); 
            info.SetValue((int)_cdrSettings->CDROutput);
            return info; 
        }
		set
        {
            if (value != null)
            {
                // Converts through CDRROutputEnum by number, so the two enums must have the same
                // numeric values.
                _cdrSettings->CDROutput = (CfgCDROutput)(CDRROutputEnum)value.Value;
            }
        }
	}

	public CDRRecordSubFormatTypeInfo RecSubFormat
	{
        get
        {
            CDRRecordSubFormatTypeInfo info = new CDRRecordSubFormatTypeInfo();
            info.SetValue((int)_cdrSettings->CDRRecordSubFormatType);
            return info; 
        }
		set { 
            if (value != null)
            {
                _cdrSettings->CDRRecordSubFormatType = (CDRRecordSubFormatType)value.Value; 
            }
        }
	}

    public CfgCDRSettings* CDRSettings
    {
        get
        {
            return _cdrSettings;
        }
        // The pointer must point to a live struct before any property is used, because every
        // accessor dereferences it. Setting it also marks the struct as initialised.
        set
        {
            _cdrSettings = value;
            _cdrSettings->bInitialized = true;
        }
    }

    public bool CallSplitting_Diverts
    {
        get 
        { 
            // Bit 0 of CallSplitting is the diverts flag, and the other bits are left as they are.
            if ((_cdrSettings->CallSplitting & 1) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        set 
        { 
            if (value == true)
            {
                _cdrSettings->CallSplitting |= 1;
            }
            else
            {
                // Clears only bit 0. For example 7 becomes 6.
                _cdrSettings->CallSplitting &= ~1u;
            }
        }
    }

    public uint CallSplitting
    {
        get { return _cdrSettings->CallSplitting; }
        set { _cdrSettings->CallSplitting = value; }
    }

	#endregion


	#region method - ToXml
	public void ToXml(ManagedXMLWriter writer)
	{
        string savedRegenerateTags = "SMDRIPAddress";
        // Saves the writer's current object and puts it back at the end, so elements are written
        // against this record and the caller's context returns afterwards.
        Object oWriterObject = writer.GetObject();
        writer.SetObject(this);

        // Where two names are given, the second is the element that FromXml reads back, for
        // example "IPPort" for CDRPort. Renaming either side breaks loading.
        writer.WriteElement("CDREnabled", (CDRSettings->CDROutput == CfgCDROutput.CDRO_CDROUTPUT_ON).ToString().ToLower());
        writer.WriteElement("LogInternal","EnableIntra-switchCDRs", CDRSettings->bLogInternal.ToString().ToLower());
        // The record format, record options and date order go under a Formatting element, which
        // FromXml reads through "Formatting/..." paths.
        writer.WriteStartElement("Formatting");
        writer.WriteElement("RecordFormat", RecFormat.Native.ToString());
        writer.WriteElement("RecordOptions", RecSubFormat.Native.ToString());
        writer.WriteElement("IsFormatDayMonth","FormatDayMonth", (CDRSettings->bMonthDay == false).ToString().ToLower());
        writer.WriteElement("IsFormatMonthDay","FormatMonthDay", (CDRSettings->bMonthDay == true).ToString().ToLower());
        writer.WriteEndElement();
	    writer.WriteElement("CDRIPAddress","IPAddress", CDRIPAddress.ToString());
	    writer.WriteElement("CDRPort", "IPPort", CDRSettings->nCDRPort.ToString());
	    writer.WriteElement("CDRMaxQSize","MaxCDRs", ((uint)CDRSettings->nCDRMaxQSize).ToString());
        writer.WriteElement("UseUDP", (CDRSettings->bUseUDP == true).ToString().ToLower());
	    writer.WriteElement("CDROutput", "Output", ((int)CDRSettings->CDROutput).ToString());
	    // The SMDR address uses the same name for both arguments, matching the "SMDRIPAddress"
	    // path in FromXml.
	    writer.WriteElement(savedRegenerateTags, savedRegenerateTags, SMDRIPAddress.ToString());
		writer.WriteElement("SMDRPort","TCPPort",CDRSettings->nSMDRPort.ToString());
		writer.WriteElement("SMDRBuffer","RecordsToBuffer", ((uint)CDRSettings->nSMDRRecords).ToString());
        writer.WriteElement("CallSplitting",CDRSettings->CallSplitting.ToString());
        writer.SetObject(oWriterObject);
    }
	#endregion

	#region method - FromXml
    /// <summary>
    /// Replace data with xml node content. Node may be null indicating no
    /// element for this node, in which case nothing is changed.
    /// </summary>
    public void FromXml(System.Xml.XmlNode node, bool bMerge)
    {
        // Check for existence of node.
        if (node != null)
        {
            XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

            // Use 'current value' for default
            if (Convert.ToBoolean(reader.SelectXmlElementValue((CDRSettings->CDROutput == CfgCDROutput.CDRO_CDROUTPUT_ON).ToString(), "CDREnabled")))
                CDRSettings->CDROutput = (CfgCDROutput.CDRO_CDROUTPUT_ON);
            else
                CDRSettings->CDROutput = (CfgCDROutput.CDRO_CDROUTPUT_OFF);

            CDRSettings->bLogInternal   = Convert.ToBoolean(reader.SelectXmlElementValue((CDRSettings->bLogInternal == true).ToString(), "EnableIntra-switchCDRs"));

            string format = reader.SelectXmlElementValue(RecFormat.Native.ToString(), "Formatting/RecordFormat");
            CDRRecordFormatTypeInfo type = new CDRRecordFormatTypeInfo();
            type.SetValue(GenericEnumClass<CDRRecordFormatType>.FromEnumString(format));
            if (type != null)
            {
                CDRSettings->CDRRecordFormatType = (CDRRecordFormatType)type.Value;
            }

            string subFormat = reader.SelectXmlElementValue(RecSubFormat.Native.ToString(), "Formatting/RecordOptions");
            CDRRecordSubFormatTypeInfo typeSubRecord = new CDRRecordSubFormatTypeInfo();
            typeSubRecord.SetValue(GenericEnumClass<CDRRecordSubFormatType>.FromEnumString(subFormat));
            if (typeSubRecord != null)
            {
                CDRSettings->CDRRecordSubFormatType = (CDRRecordSubFormatType)typeSubRecord.Value;
            }
 

            // Reads the day-month flag first, then the month-day flag with the result of the first
            // as its default. So if only FormatDayMonth is present it decides the order, and if
            // FormatMonthDay is present it has the last word. Keep this order.
            CDRSettings->bMonthDay = Convert.ToBoolean(reader.SelectXmlElementValue((CDRSettings->bMonthDay == false).ToString(), "Formatting/FormatDayMonth")) == true ? false : true;
            CDRSettings->bMonthDay = Convert.ToBoolean(reader.SelectXmlElementValue((CDRSettings->bMonthDay == true).ToString(), "Formatting/FormatMonthDay")) == true ? true : false;
            // Stored in the same swapped byte order that the CDRIPAddress setter uses, so the
            // getter turns it back into the address that was read.
            CDRSettings->nCDRIPAddress  = (uint)IPAddress.HostToNetworkOrder((int)ManagedAssistant.StringToIPAddress(reader.SelectXmlElementValue(CDRIPAddress.ToString(), "IPAddress")).Address);
            // The ushort cast wraps ports above 65535, so 70000 becomes 4464.
            CDRSettings->nCDRPort       = (ushort)Convert.ToUInt32(reader.SelectXmlElementValue(CDRSettings->nCDRPort.ToString(), "IPPort"));
            // Text that is negative or not a number makes Convert.ToUInt32 throw. Values above
            // int.MaxValue are stored negative, and the uint getter reads them back unchanged.
            CDRSettings->nCDRMaxQSize   = (int)Convert.ToUInt32(reader.SelectXmlElementValue(((uint)CDRSettings->nCDRMaxQSize).ToString(), "MaxCDRs"));
            CDRSettings->bUseUDP        = Convert.ToBoolean(reader.SelectXmlElementValue((CDRSettings->bUseUDP == true).ToString(), "UseUDP"));
            // Output is read after CDREnabled and overwrites CDROutput, so a present Output
            // element decides the final output mode. CDREnabled only counts when Output is absent.
            CDRSettings->CDROutput      = (CfgCDROutput)Convert.ToInt32(reader.SelectXmlElementValue(((int)CDRSettings->CDROutput).ToString(),"Output"));
            CDRSettings->nSMDRIPAddress = (uint)IPAddress.HostToNetworkOrder((int)ManagedAssistant.StringToIPAddress(reader.SelectXmlElementValue(SMDRIPAddress.ToString(), "SMDRIPAddress")).Address);
            CDRSettings->nSMDRPort      = (ushort)Convert.ToUInt32(reader.SelectXmlElementValue(CDRSettings->nSMDRPort.ToString(), "TCPPort"));
            CDRSettings->nSMDRRecords   = (int)Convert.ToUInt32(reader.SelectXmlElementValue(((uint)CDRSettings->nSMDRRecords).ToString(), "RecordsToBuffer"));
            CDRSettings->CallSplitting  = Convert.ToUInt32(reader.SelectXmlElementValue(CDRSettings->CallSplitting.ToString(), "CallSplitting"));

        }
    }
	#endregion



    #region method - ParameterNames
    /// <summary>
    /// Return a delimited (by supplied string) list of parameter names
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
        // Names are in the same order as the fields of ToSingleBarString_v5onwards, and every
        // name, including the last, is followed by the delimiter. Keep both lists in step.
        string parms = string.Empty;
        parms += "CDREnabled" + delimiter;
        parms += "LogInternal" + delimiter;
        parms += "RecFormat" + delimiter;
        parms += "RecSubFormat" + delimiter;
        parms += "IsFormatDayMonth" + delimiter;
        parms += "IsFormatMonthDay" + delimiter;
        parms += "CDRIPAddress" + delimiter;
        parms += "CDRPort" + delimiter;
        parms += "CDRMaxQSize" + delimiter;
        parms += "UseUDP" + delimiter;
        parms += "CDROutput" + delimiter;
        parms += "SMDRIPAddress" + delimiter;
        parms += "SMDRPort" + delimiter;
        parms += "SMDRBuffer" + delimiter;
        parms += "CallSplitting" + delimiter;

        return parms;
    }
    #endregion


    #region method - "ToSingleBarString"

    /// <summary>
    /// Convenience to format structure as a single bar delimited string.
    /// </summary>
    public string ToSingleBarString_v5onwards()
    {
        string text = string.Empty;
        const string msDELIMITER = "|";

        // Booleans use bool.ToString, giving "True" or "False". ToXml writes them in lower case
        // instead.
        text += (CDRSettings->CDROutput == CfgCDROutput.CDRO_CDROUTPUT_ON).ToString() + msDELIMITER;
        text += (CDRSettings->bLogInternal).ToString() + msDELIMITER;
        text += RecFormat.Native.ToString() + msDELIMITER;
        text += RecSubFormat.Native.ToString() + msDELIMITER;
        text += (CDRSettings->bMonthDay == false).ToString() + msDELIMITER;
        text += (CDRSettings->bMonthDay == true).ToString() + msDELIMITER;
        text += CDRIPAddress.ToString() + msDELIMITER;
        text += CDRSettings->nCDRPort.ToString() + msDELIMITER;
        text += ((uint)CDRSettings->nCDRMaxQSize).ToString() + msDELIMITER;
        text += (CDRSettings->bUseUDP == true).ToString() + msDELIMITER;
        text += ((int)CDRSettings->CDROutput).ToString() + msDELIMITER;
        // Every field, including the last, is followed by "|", so splitting gives an empty final
        // entry.
        text += SMDRIPAddress + msDELIMITER;
        text += CDRSettings->nSMDRPort.ToString() + msDELIMITER;
        text += ((uint)CDRSettings->nSMDRRecords).ToString() + msDELIMITER;
        text += CDRSettings->CallSplitting.ToString() + msDELIMITER;

        return text;
    }
    #endregion

#if BUBLIK_VALIDATION
    #region Test IP Validation
    public class CDRIPAddressValidator3v1 : IpAddressValidator3v1
    {
        private bool _dialPlanRequired;
        public bool DialPlanRequired
        {
            set { _dialPlanRequired = value; }
        }

        public CDRIPAddressValidator3v1(DataStoreContext datastoreContext)
            : base(datastoreContext)
        {
        }

        #region Validation methods

        public static readonly string ErrorBlankAddress = Localizer.Instance.GetString("IPValidationErr1");
        public static readonly string ErrorBadAddress = Localizer.Instance.GetString("IPValidationErr3");
        public static readonly string ErrorBadAddress_OutOfRange = Localizer.Instance.GetString("IPValidationErr2");
        public static readonly string ErrorExtraBrackets = Localizer.Instance.GetString("IPValidationErr4");
        public static readonly string ErrorIncompleteHostPort = Localizer.Instance.GetString("IncompleteHostPort");


        /// <summary>
        /// A 'host' can be anything that contains a numeric IP4 address.
        /// This assures us, by implication, that the IP address contains no
        /// alphabetical or other 'invalid' characters. 
        /// 
        /// One caveat for a 'domain name' is that the name portion (not suffix) 
        /// may not have numeric characters in it. So an address followed by a
        /// domain suffix is 'bad' but a bare address is good. This seems to be an AP-C problem.
        /// </summary>
        protected ArrayList ValidateHost(ManagedBublikModels managedBublikModels, string field, string value)
        {
            ArrayList ValidationItems = new ArrayList();
            // Trimmed first, so surrounding spaces do not change the delimiter or blank checks.
            value = value.Trim();
            if (value.StartsWith(HOSTNAME_DELIMITER) && value.EndsWith(HOSTNAME_DELIMITER))
            {
                // A value that is only the two delimiters has nothing between them, so it counts
                // as a blank address.
                if (value.Length == 2)
                {
                    ValidationItems.Add(new TValidationItem(
                    managedBublikModels.ConfiguratorURL,
                    managedBublikModels.Parent,
                    eValidationItem.evi02_Hostname,
                    eCoreValidationCode.cvc02_Invalid,
                    eMenuItem.miNONE,0,string.Format(ErrorBlankAddress, field) + "\r\n"
                       ));
                }
            }
            else if (value == UNUSED_HOSTNAME_FROM_XML || string.IsNullOrEmpty(value))
            {
                ValidationItems.Add(new TValidationItem(
                    managedBublikModels.ConfiguratorURL,
                    managedBublikModels.Parent,
                    eValidationItem.evi02_Hostname,
                    eCoreValidationCode.cvc02_Invalid,
                    eMenuItem.miNONE, 0, string.Format(ErrorBlankAddress, field) + "\r\n"
                   ));

            }

            return ValidationItems;
        }

        /// <summary>
        /// Validate the 'IP part' only.
        /// </summary>
        protected ArrayList ValidateIPAddress(ManagedBublikModels managedBublikModels, string field, string value)
        {
            ArrayList ValidationItems = new ArrayList();
            IPAddress ipAddress;

            // Ignore the host delimiters.
            string trimmedValue = value.Trim(HOSTNAME_DELIMITERS);

            if (trimmedValue == "")
            {
                ValidationItems.Add(new TValidationItem(
                    managedBublikModels.ConfiguratorURL,
                    managedBublikModels.Parent,
                    eValidationItem.evi02_Hostname,
                    eCoreValidationCode.cvc02_Invalid,
                    eMenuItem.miNONE, 0, string.Format(ErrorBlankAddress, field) + "\r\n"
                   ));
            }
            else if (trimmedValue == "0.0.0.0")
            {
                ValidationItems.Add(new TValidationItem(
                    managedBublikModels.ConfiguratorURL,
                    managedBublikModels.Parent,
                    eValidationItem.evi02_Hostname,
                    eCoreValidationCode.cvc02_Invalid,
                    eMenuItem.miNONE, 0, string.Format(ErrorBlankAddress, field) + "\r\n"
                   ));
            }
            // Cannot use IPAddress.Parse as an address followed by a domain
            // suffix is not caught, which we need to override.
            else
            {
                // Any text that IP4.ParseStrict does not accept is reported with the untrimmed
                // value the user entered.
                if (IP4.ParseStrict(trimmedValue, out ipAddress) == false)
                {
                    ValidationItems.Add(new TValidationItem(
                    managedBublikModels.ConfiguratorURL,
                    managedBublikModels.Parent,
                    eValidationItem.evi02_Hostname,
                    eCoreValidationCode.cvc02_Invalid,
                    eMenuItem.miNONE, 0, string.Format(ErrorBadAddress, value) + "\r\n"
                       ));
                }
                else
                {
                    // Converted to host order so it can be compared numerically with the range
                    // bounds.
                    long address = (uint)IPAddress.NetworkToHostOrder((int)ipAddress.Address);
                    //block out any in 10.* (10.0.0.0 -> 10.255.255.255) or 172.* (172.0.0.0 -> 172.255.255.255) or 192.* (192.0.0.0 -> 192.255.255.255)
                    if ((address >= ManagedAssistant.StringToIPAddress(LOW_IP_RANGE).Address && address <= ManagedAssistant.StringToIPAddress(EXEMPT_HIGH_IP_RANGE).Address) ||
                            (address >= ManagedAssistant.StringToIPAddress(LOW_IP_RANGE).Address && address <= ManagedAssistant.StringToIPAddress(EXEMPT_HIGH_IP_RANGE2).Address) ||
                            (address >= ManagedAssistant.StringToIPAddress(LOW_IP_RANGE).Address && address <= ManagedAssistant.StringToIPAddress(EXEMPT_HIGH_IP_RANGE3).Address) ||
                            (address >= ManagedAssistant.StringToIPAddress(LOW_IP_RANGE).Address && address <= ManagedAssistant.StringToIPAddress(EXEMPT_HIGH_IP_RANGE4).Address))
                    {
                        ValidationItems.Add(new TValidationItem(
                        managedBublikModels.ConfiguratorURL,
                        managedBublikModels.Parent,
                        eValidationItem.evi02_Hostname,
                        eCoreValidationCode.cvc02_Invalid,
                        eMenuItem.miNONE, 0, string.Format(ErrorBadAddress_OutOfRange, value) + "\r\n"
                           ));
                    }
                }
            }
            return ValidationItems;
        }

        #endregion
    }
    #endregion
#endif
}
