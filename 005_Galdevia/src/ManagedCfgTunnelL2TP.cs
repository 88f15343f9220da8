/*
 * Wraps an unmanaged CfgTunnel record for an L2TP tunnel through a raw pointer, so every property,
 * serializer and CSV reader here reads and writes that native memory directly rather than a
 * managed copy. ToXml emits the record as a TunnelL2TP element, and FromXml reads the same fields
 * back. Both hand the embedded PPP block to a ManagedCfgPPP wrapper built over its address.
 * ReadDelimitedText fills the same fields from one delimited row whose column order is the one
 * ParameterNames lists. Two byte flags, the UDP checksum and the data-channel sequence number, are
 * stored inverted: byte 0 means true everywhere this class touches them.
 */
#region Using Directives

using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net;



#endregion Using Directives

public partial class ManagedCfgTunnelL2TP : ManagedCfgTunnel
{

    #region L2TPTunnelValidation
    //Validation for Local IP
    private readonly LocalIPAddressValidator2v1 null_LocalIPAddress;

    //Validation for RemoteIP
    private readonly RemoteIPAddressValidator2v1 null_RemoteIPAddress;
    #endregion L2TPTunnelValidation

    //internal variables
    unsafe private CfgTunnel *_cfgTunnelL2TP;
    //
    // constructor


    unsafe public ManagedCfgTunnelL2TP(ManagedCfgSystem configRoot, CfgTunnel * pCfgTunnelL2TP) : base(configRoot, ManagedRecord.ManagedRecordType.mRecordTunnel, (ConfigObj *)pCfgTunnelL2TP)
    {
        // The base class gets the same pointer cast to ConfigObj*, and this field keeps the typed
        // view. Only the address is held, so the native record must stay valid for as long as this
        // wrapper, or any ManagedCfgPPP made from it, is used.
        _cfgTunnelL2TP = pCfgTunnelL2TP;
        null_LocalIPAddress = new LocalIPAddressValidator2v1();
        null_RemoteIPAddress = new RemoteIPAddressValidator2v1();
    }


    //ToXml
    unsafe public override void ToXml(ManagedXMLWriter writer)
    {
        // Element names written here must line up with the names FromXml looks up. Where
        // WriteElement is given two names (LocalAcctName, RemoteAcctName, SeqNumberOnDataChannel,
        // TotalCtrlReTransmitInterval), FromXml reads the second one.
        writer.WriteStartElement("TunnelL2TP");
        //GUID
        writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString(_cfgTunnelL2TP->GUID));
        //Name
        {
            // Name is a native character buffer; new string(char*) reads it up to its first null
            // character, so the element text is the stored name without any trailing buffer
            // content.
            string stagingObject = new string(_cfgTunnelL2TP->Name);
            writer.WriteElement("Name", stagingObject);
        }

        {
            string stagingObject = new string(_cfgTunnelL2TP->LocalAccountName);
            writer.WriteElement("LocalAcctName", "LocalAccountName", stagingObject);
        }

        {
            string stagingObject = new string(_cfgTunnelL2TP->RemoteAccountName);
            writer.WriteElement("RemoteAcctName", "RemoteAccountName", stagingObject);
        }
        //LocalIPAddress
        writer.WriteElement("LocalIPAddress", this.LocalIPAddress.ToString());
        //LocalAccountPassword
        {
            // The password is written exactly as stored, with no scrambling step, unlike the CSV
            // path below which unscrambles passwords on read.
            string stagingObject = new string(_cfgTunnelL2TP->LocalAccountPassword);
            writer.WriteElement("LocalAccountPassword", stagingObject);
        }
        //RemoteIPAddress
        writer.WriteElement("RemoteIPAddress", this.RemoteIPAddress.ToString());
        {
            string stagingObject = new string(_cfgTunnelL2TP->RemoteAccountPassword);
            writer.WriteElement("RemoteAccountPassword", stagingObject);
        }
        //MinCallTime
        writer.WriteElement("MinCallTime", _cfgTunnelL2TP->MinCallTime.ToString());
        //UseMulticast
        writer.WriteElement("ForwardMulticastMessages", _cfgTunnelL2TP->Multicast.ToString().ToLower());
        //UseHiding
        writer.WriteElement("UseHiding", _cfgTunnelL2TP->UseHiding.ToString().ToLower());

        // The stored byte is inverted: 0 is written as "true" and any other byte, such as 1, as
        // "false"; bool.ToString gives "True" and ToLower turns it into "true".
        writer.WriteElement("AddChecksumOnUDPPacket", (_cfgTunnelL2TP->AddChecksumOnUDPPacket == (byte)0 ? true : false).ToString().ToLower());



        writer.WriteElement("SeqNumberOnDataChannel", "SequenceNumberOnDataChannel", (_cfgTunnelL2TP->SeqNumberOnDataChannel == (byte)0 ? true : false).ToString().ToLower());
        //ReceiveWindowSize
        writer.WriteElement("ReceiveWindowSize", _cfgTunnelL2TP->ReceiveWindowSize.ToString());
        //TotalCtrlReTransmitInterval
        ushort totalCtrlReTransmitInterval = _cfgTunnelL2TP->TotalCtrlReTransmitInterval;
        writer.WriteElement("TotalCtrlReTransmitInterval", "TotalControlReTransmitInterval", totalCtrlReTransmitInterval.ToString());

        {
            // The PPP settings are embedded in the tunnel record, so the wrapper is built over
            // their address and writes its own child element inside TunnelL2TP, before
            // SharedSecret and the closing tag.
            ManagedCfgPPP PPP = new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this);
            PPP.ToXml(writer);
        } // end scope PPP

        {
            string stagingObject = new string(_cfgTunnelL2TP->SharedSecret);
            writer.WriteElement("SharedSecret", stagingObject);
        }
        writer.WriteEndElement();

    }


    //FromXml
    unsafe public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        // Each field is read with its current value passed as the first argument to the reader,
        // and the result is written straight back into the native record. Fields therefore change
        // one by one, and an exception partway, such as from IPAddress.Parse or Convert, leaves
        // the earlier fields already updated.
        XmlNodeConfigReader xcr = new XmlNodeConfigReader(node);

        //GUID
        if (bMerge == false)
        {
            // The GUID is replaced only on a full load; with bMerge true the record keeps its
            // existing GUID, while every other field below is read in both modes.
            byte* GUIDOfTunnelL2TP = _cfgTunnelL2TP->GUID;
            string before = ManagedAssistant.GuidAsString(GUIDOfTunnelL2TP);

            string val = xcr.SelectXmlAttributeValue(before, "GUID");
            ManagedAssistant.CopyGuidFromString(GUIDOfTunnelL2TP, val);
        }

        //Name
        {
            string val1 = new string(_cfgTunnelL2TP->Name);

            string val = xcr.SelectXmlElementValue(val1, "Name");
            // The size arguments used here (16 for Name, 34 for account names, 32 for passwords
            // and the secret) are the same ones the property setters and the CSV reader pass for
            // these fields, so a change to one must be made in all three places.
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->Name, val, 16);
        }

        {
            string val1 = new string(_cfgTunnelL2TP->LocalAccountName);

            string val = xcr.SelectXmlElementValue(val1, "LocalAccountName");
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->LocalAccountName, val, 34);
        }

        {
            string val1 = new string(_cfgTunnelL2TP->RemoteAccountName);

            string val = xcr.SelectXmlElementValue(val1, "RemoteAccountName");
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->RemoteAccountName, val, 34);
        }
        //LocalIPAddress
        _cfgTunnelL2TP->LocalIPAddress = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(xcr.SelectXmlElementValue(this.LocalIPAddress.ToString(), "LocalIPAddress")).Address);
        {
            string val1 = new string(_cfgTunnelL2TP->LocalAccountPassword);
            
            string val = xcr.SelectXmlElementValue(val1, "LocalAccountPassword");
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->LocalAccountPassword, val, 32);
        }
        //RemoteAccountPassword
        {
            string val1 = new string(_cfgTunnelL2TP->RemoteAccountPassword);
            
            string val = xcr.SelectXmlElementValue(val1, "RemoteAccountPassword");
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->RemoteAccountPassword, val, 32);
        }
        //RemoteIPAddress
        _cfgTunnelL2TP->RemoteIPAddress = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(xcr.SelectXmlElementValue(this.RemoteIPAddress.ToString(), "RemoteIPAddress")).Address);
        //MinCallTime
        _cfgTunnelL2TP->MinCallTime = Convert.ToInt32(xcr.SelectXmlElementValue(_cfgTunnelL2TP->MinCallTime.ToString(), "MinCallTime"));
        //UseMulticast
        _cfgTunnelL2TP->Multicast = Convert.ToBoolean(xcr.SelectXmlElementValue(_cfgTunnelL2TP->Multicast.ToString(), "ForwardMulticastMessages"));
        //UseHiding
        _cfgTunnelL2TP->UseHiding = Convert.ToBoolean(xcr.SelectXmlElementValue(_cfgTunnelL2TP->UseHiding.ToString(), "UseHiding"));

        // The current byte is turned into its inverted bool for the first argument, the text read
        // is parsed, and the result is inverted back: "true" stores 0 and "false" stores 1,
        // matching the AddChecksumOnUDPPkt getter.
        _cfgTunnelL2TP->AddChecksumOnUDPPacket = (byte)(Convert.ToBoolean(xcr.SelectXmlElementValue((_cfgTunnelL2TP->AddChecksumOnUDPPacket == (byte)0 ? true : false).ToString(), "AddChecksumOnUDPPacket")) == false ? (byte)1 : (byte)0);

        // Same inversion as the checksum flag, looked up under the longer element name
        // SequenceNumberOnDataChannel.
        _cfgTunnelL2TP->SeqNumberOnDataChannel = (byte)(Convert.ToBoolean(xcr.SelectXmlElementValue((_cfgTunnelL2TP->SeqNumberOnDataChannel == (byte)0 ? true : false).ToString(), "SequenceNumberOnDataChannel")) == false ? (byte)1 : (byte)0);
        
        {
            ushort stagingObject = _cfgTunnelL2TP->ReceiveWindowSize;
            // Parsing goes through Int16 before the cast, so the text must fit -32768 to 32767:
            // "40000" throws OverflowException, while "-1" is accepted and stored as 65535.
            _cfgTunnelL2TP->ReceiveWindowSize = (ushort)Convert.ToInt16(xcr.SelectXmlElementValue(stagingObject.ToString(), "ReceiveWindowSize"));
        }
        {
            ushort stagingObject = _cfgTunnelL2TP->TotalCtrlReTransmitInterval;
            // Same Int16 route as ReceiveWindowSize, read under TotalControlReTransmitInterval
            // rather than the abbreviated property name.
            _cfgTunnelL2TP->TotalCtrlReTransmitInterval = (ushort)Convert.ToInt16(xcr.SelectXmlElementValue(stagingObject.ToString(), "TotalControlReTransmitInterval"));
        }
        //PPP
        {
            // The PPP block is read from the PPP child element, and the merge flag is passed on,
            // so ManagedCfgPPP decides how merging applies to its own fields.
            XmlNode pppNode = node.SelectSingleNode("PPP");
            ManagedCfgPPP PPP = new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this);
            PPP.FromXml(pppNode, bMerge);
        }

        //SharedSecret
        {
            string val1 = new string(_cfgTunnelL2TP->SharedSecret);

            string val = xcr.SelectXmlElementValue(val1, "SharedSecret");
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->SharedSecret, val, 32);
        }
    }


    public override ArrayList Validate(string propertyName)
    {
        var retVal = new ArrayList();

        // When SkipFieldValidation reports the property as skipped, an empty list is returned and
        // the base-class checks are not run either.
        if (SkipFieldValidation(propertyName))
        {
            return retVal;
        }

        // Base-class results come first in the list. Only the two address properties add
        // tunnel-specific checks; any other name returns just the base results.
        retVal.AddRange(base.Validate(propertyName));

        if (propertyName == "LocalIPAddress" )
        {
            // The address is validated in dotted form from the property getter, so the check sees
            // the same text ToXml would write; the same final false argument is passed for both
            // addresses.
            retVal.AddRange(ValidationHelpers.ValidateIPAddress(this,propertyName, LocalIPAddress.ToString(), false));
        } 
        else if (propertyName == "RemoteIPAddress") 
        {
            retVal.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, RemoteIPAddress.ToString(), false));
        }

        return retVal;
    }
    //
    //Properties
    public unsafe string ManagedGUID
    {
        get
        {
            // Reads and writes the raw GUID bytes in the record through the same helpers ToXml,
            // FromXml and the CSV Guid column use.
            return ManagedAssistant.GuidAsString(_cfgTunnelL2TP->GUID);
        }
        set
        {
            ManagedAssistant.CopyGuidFromString(_cfgTunnelL2TP->GUID, value);

        }
    }

    unsafe public string Name
    {
        get
        {
            return new string(_cfgTunnelL2TP->Name);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->Name, value, 16);
        }
    }


    unsafe public string LocalAcctName
    {
        get
        {
            return new string(_cfgTunnelL2TP->LocalAccountName);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->LocalAccountName, value, 34);
        }
    }

    unsafe public string RemoteAcctName
    {
        get
        {
            return new string(_cfgTunnelL2TP->RemoteAccountName);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->RemoteAccountName, value, 34);
        }
    }

    unsafe public System.Net.IPAddress LocalIPAddress
    {
        get
        {
            return new System.Net.IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_cfgTunnelL2TP->LocalIPAddress));
        }
        set
        {
            // IPAddress.Address is defined only for IPv4, so an IPv6 value throws here. An IPv4
            // value is truncated to 32 bits and stored in network order, which reverses the
            // getter.
            _cfgTunnelL2TP->LocalIPAddress = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
        }
    }

    unsafe public string LocalAccountPassword
    {
        get
        {
            return new string(_cfgTunnelL2TP->LocalAccountPassword);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->LocalAccountPassword, value, 32);
        }
    }

    unsafe public System.Net.IPAddress RemoteIPAddress
    {
        get
        {
            return new System.Net.IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_cfgTunnelL2TP->RemoteIPAddress));
        }
        set
        {
            _cfgTunnelL2TP->RemoteIPAddress = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
        }
    }

    unsafe public string RemoteAccountPassword
    {
        get
        {
            return new string(_cfgTunnelL2TP->RemoteAccountPassword);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->RemoteAccountPassword, value, 32);
        }
    }

    unsafe public int MinCallTime
    {
        get
        {
            return _cfgTunnelL2TP->MinCallTime;
        }
        set
        {
            _cfgTunnelL2TP->MinCallTime = value;
        }
    }

    unsafe public bool ForwardMulticastMessages
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return _cfgTunnelL2TP->Multicast;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            _cfgTunnelL2TP->Multicast = value;
        }
    }

    unsafe public bool UseHiding
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return _cfgTunnelL2TP->UseHiding;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            _cfgTunnelL2TP->UseHiding = value;
        }
    }

    unsafe public bool AddChecksumOnUDPPkt
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Inverted storage: byte 0 reads as true and anything else as false, while the setter
            // writes 0 for true and 1 for false.
            return _cfgTunnelL2TP->AddChecksumOnUDPPacket == (byte)0 ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            _cfgTunnelL2TP->AddChecksumOnUDPPacket = (byte)(value == false ? 1 : 0);
        }
    }

    unsafe public bool SeqNumberOnDataChannel
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Uses the same inverted encoding as AddChecksumOnUDPPkt.
            return _cfgTunnelL2TP->SeqNumberOnDataChannel == (byte)0 ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            _cfgTunnelL2TP->SeqNumberOnDataChannel = (byte)(value == false ? 1 : 0);
        }
    }

    unsafe public ushort ReceiveWindowSize
    {
        get
        {
            return _cfgTunnelL2TP->ReceiveWindowSize;
        }
        set
        {
            _cfgTunnelL2TP->ReceiveWindowSize = value;
        }
    }

    unsafe public ushort TotalCtrlReTransmitInterval
    {
        get
        {
            return _cfgTunnelL2TP->TotalCtrlReTransmitInterval;
        }
        set
        {
            _cfgTunnelL2TP->TotalCtrlReTransmitInterval = value;
        }
    }

    unsafe public ManagedCfgPPP PPP
    {
        get
        {
            // Each get builds a fresh wrapper over the PPP block inside this record, so edits made
            // through it land in this tunnel's native memory and no wrapper state carries between
            // calls.
            return new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this);
        }
        set
        {
        }
    }

    unsafe public string SharedSecret
    {
        get
        {
            return new string(_cfgTunnelL2TP->SharedSecret);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->SharedSecret, value, 32);
        }
    }


    //Special

    unsafe public override string ToString()
    {
        // The tunnel's Name serves as its display text and, through GetKeyFieldValue, as its key
        // value.
        return new string(_cfgTunnelL2TP->Name);
    }

    public override string GetKeyFieldValue()
    {
        return this.ToString();
    }

    public override int GetDefaultDisplayFieldCount()
    {
        // Matches the three entries GetDefaultDisplayFields returns, so the two must be changed
        // together.
        return 3;
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        var result = new ManagedFieldInfo[3];
        result[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        result[1] = new ManagedFieldInfo("LocalAcctName", GetDisplayName("LocalAcctName"));
        result[2] = new ManagedFieldInfo("RemoteAcctName", GetDisplayName("RemoteAcctName"));

        return result;
    }

    public override ManagedFieldInfo[] GetKeyFields()
    {
        var result = new ManagedFieldInfo[1];
        result[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsKeyField(string fieldName)
    {
        // Only Name is a key field, consistent with GetKeyFields and GetKeyFieldValue.
        return fieldName == "Name" ? true : false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsForDisplay(string fieldName)
    {
        // More fields can be displayed than the default set: the two IP addresses also qualify,
        // though GetDefaultDisplayFields lists only the three name fields.
        if (
        (fieldName == "Name")
        || (fieldName == "LocalAcctName")
        || (fieldName == "RemoteAcctName")
        || (fieldName == "LocalIPAddress")
        || (fieldName == "RemoteIPAddress")
        )
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    #region " CSV "

    /// <summary>
    /// The column order here sets the positional indexes ReadDelimitedText switches on, from 0 for
    /// LTTP_Name to 21 for LTTP_Guid. No delimiter follows the last column, and LocalIPAddress has
    /// no column.
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
        string names = string.Empty;

        names += "LTTP_Name" + delimiter;
        names += "LTTP_LocalName" + delimiter;
        names += "LTTP_LocalPassword" + delimiter;
        names += "LTTP_RemoteName" + delimiter;
        names += "LTTP_RemotePassword" + delimiter;
        names += "LTTP_RemoteIPAddress" + delimiter;
        names += "LTTP_MinimumCallTime" + delimiter;
        names += "LTTP_Multicast" + delimiter;
        names += "LTTP_SharedSecret" + delimiter;
        names += "LTTP_TotalControl" + delimiter;
        names += "LTTP_ReceiveWindow" + delimiter;
        names += "LTTP_NoSequence" + delimiter;
        names += "LTTP_NoCheckSum" + delimiter;
        names += "LTTP_UseHiding" + delimiter;
        names += "LTTP_Security" + delimiter;

        names += "LTTP_HeaderCompressionIPHCEnabled" + delimiter;
        names += "LTTP_HeaderCompressionVJEnabled" + delimiter;
        names += "LTTP_CompressionMode" + delimiter;
        names += "LTTP_ChapInterval" + delimiter;
        names += "LTTP_Multilink" + delimiter;
        names += "LTTP_IncomingLinkUP" + delimiter;
        names += "LTTP_Guid";

        return names;
    }

    unsafe public override void ReadDelimitedText(string header, string value, string delimiter)
    {
        // Fields are matched by position, not by header name. Convert.ToChar needs a one-character
        // delimiter string and throws on an empty or longer one, so ", " is rejected.
        string[] fieldArray = value.Split(Convert.ToChar(delimiter));

        int index = 0;

        foreach (string s in fieldArray)
        {
            string sr = s;

            // An empty field leaves the current value untouched, but the index still advances
            // below, so a blank column does not shift the later ones.
            if (sr != null && sr.Length > 0)
            {
                switch (index)
                {
                    case 0: //LTTP_Name
                        ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->Name, sr, 16);
                        break;
                    case 1: //LTTP_LocalName
                        ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->LocalAccountName, sr, 34);
                        break;
                    case 2: //LTTP_LocalPassword
                        // Passwords and the shared secret arrive scrambled in CSV and are
                        // unscrambled before being stored with the same sizes the property setters
                        // use.
                        string val = ManagedAssistant.CSVUnScramblePassword(sr);
                        ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->LocalAccountPassword, val, 32);
                        break;
                    case 3: //LTTP_RemoteName
                        ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->RemoteAccountName, sr, 34);
                        break;
                    case 4: //LTTP_RemotePassword
                        string val1 = ManagedAssistant.CSVUnScramblePassword(sr);
                        ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->RemoteAccountPassword, val1, 32);
                        break;
                    case 5: //LTTP_RemoteIPAddress
                        // Uses ManagedAssistant.StringToIPAddress rather than IPAddress.Parse,
                        // then stores the address in network order the same way as the
                        // RemoteIPAddress setter.
                        _cfgTunnelL2TP->RemoteIPAddress = (uint)IPAddress.HostToNetworkOrder((int)ManagedAssistant.StringToIPAddress(sr).Address);
                        break;
                    case 6: //LTTP_MinimumCallTime
                        _cfgTunnelL2TP->MinCallTime = Convert.ToInt32(sr);
                        break;
                    case 7: //LTTP_Multicast
                        _cfgTunnelL2TP->Multicast = Convert.ToBoolean(sr);
                        break;
                    case 8: //LTTP_SharedSecret
                        string sharedSecret = ManagedAssistant.CSVUnScramblePassword(sr);
                        ManagedAssistant.CopyManagedString(_cfgTunnelL2TP->SharedSecret, sharedSecret, 32);
                        break;
                    case 9: //LTTP_TotalControl
                        _cfgTunnelL2TP->TotalCtrlReTransmitInterval = (ushort)Convert.ToInt16(sr);
                        break;
                    case 10: //LTTP_ReceiveWindow
                        _cfgTunnelL2TP->ReceiveWindowSize = (ushort)Convert.ToInt16(sr);
                        break;
                    case 11: //LTTP_NoSequence
                        // "true" stores byte 0, which the SeqNumberOnDataChannel property reads
                        // back as true, and "false" stores 1; the checksum column below works the
                        // same way.
                        _cfgTunnelL2TP->SeqNumberOnDataChannel = (Convert.ToBoolean(sr) == true ? (byte)0 : (byte)1);
                        break;
                    case 12: //LTTP_NoCheckSum
                        _cfgTunnelL2TP->AddChecksumOnUDPPacket = (Convert.ToBoolean(sr) == true ? (byte)0 : (byte)1);
                        break;
                    case 13: //LTTP_UseHiding
                        _cfgTunnelL2TP->UseHiding = Convert.ToBoolean(sr);
                        break;
                    case 14: //LTTP_Security
                        // Each PPP column goes through a wrapper over the embedded PPP block, so
                        // the values land in this record. The security text is parsed by the
                        // FromString of the current SecurityMode value and assigned back.
                        ManagedCfgPPP PPP = new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this);

                        PPP.SecurityMode = PPP.SecurityMode.FromString(sr);
                        break;
                    case 15: //LTTP_HeaderCompressionIPHCEnabled
                        (new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this)).HeaderCompressionIPHCEnabled = Convert.ToBoolean(sr);
                        break;

                    case 16: //LTTP_HeaderCompressionVJEnabled
                        (new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this)).HeaderCompressionVJEnabled = Convert.ToBoolean(sr);
                        break;

                    case 17: //LTTP_CompressionMode

                        // The compression mode is parsed into a new type-info object before it is
                        // assigned to the PPP CompressionMode.
                        PPPCompressionModeTypeInfo pppCompressionMode = new PPPCompressionModeTypeInfo();
                        pppCompressionMode.SetValue(pppCompressionMode.FromString(sr));
                        (new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this)).CompressionMode = pppCompressionMode;
                        break;

                    case 18: //LTTP_ChapInterval
                        (new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this)).ChapChallengeTimeout = Convert.ToUInt16(sr);
                        break;

                    case 19: //LTTP_Multilink
                        (new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this)).MultiLinkMode = Convert.ToBoolean(sr);
                        break;

                    case 20: //LTTP_IncomingLinkUp
                        (new ManagedCfgPPP(&_cfgTunnelL2TP->PPP, this)).ICTrafficNotUsedForLinkUp = Convert.ToBoolean(sr);
                        break;
                    // Any column past index 21 falls to the default case and is ignored.
                    case 21: //LTTP_Guid
                        ManagedAssistant.CopyGuidFromString(_cfgTunnelL2TP->GUID, sr);
                        break;
                    default:
                        break;//Do nothing
                }
            }

            // Advances for every field, empty or not, keeping column positions aligned with
            // ParameterNames.
            ++index;
        }

    }

    #endregion

} // end class ManagedCfgTunnelL2TP
