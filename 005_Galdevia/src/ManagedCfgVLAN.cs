/*
 * Wraps a native VLAN record held by pointer and maps its fields to typed properties by byte
 * offset: GUID at 68, a null-terminated name at 104, IPv4 address at 168, mask at 172, gateway MAC
 * at 176, gateway address at 184, firewall profile at 188, translation address at 220 and a NAT
 * flag byte at 224. ToXml and FromXml carry these fields to and from XML, Validate checks the
 * address properties one name at a time, and the remaining overrides make Name the sole display
 * and key field.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

public partial class ManagedCfgVLAN : ManagedRecord
{
    private readonly NameErrStrValidator2v1 errStr21_Name;
    private readonly IpAddrValidator2v1 null_IpAddr;
    private readonly IpMaskValidator2v1 null_IpMask;
    private readonly GatewayIpAddrValidator2v1 null_GatewayIpAddr;
    private unsafe CfgVLAN* _cfgVLAN;

    public unsafe ManagedCfgVLAN(ManagedCfgSystem sys, CfgVLAN* cfgVLAN)
        : base(sys, ManagedRecordType.mRecordVLAN, (ConfigObj*)cfgVLAN)
    {
        bool constructed = false;
        try
        {
            _cfgVLAN = cfgVLAN;
            errStr21_Name = new NameErrStrValidator2v1();
            null_IpAddr = new IpAddrValidator2v1();
            null_IpMask = new IpMaskValidator2v1();
            null_GatewayIpAddr = new GatewayIpAddrValidator2v1();
            constructed = true;
        }
        finally
        {
            // If creating any validator throws, constructed stays false and the base part is
            // disposed before the exception leaves the constructor.
            if (!constructed)
            {
                base.Dispose(true);
            }
        }
    }

    public override unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("VLAN");
        bool EnableNATValue;
        string profile;
        string Name;
        writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString((byte*)_cfgVLAN + 68).ToString());
        // Name and firewall profile are read as null-terminated UTF-16 text at their offsets; the
        // address and MAC elements go through the properties and are written in their string
        // forms.
        Name = new string((char*)((byte*)_cfgVLAN + 104));
        writer.WriteElement("Name", Name.ToString());
        writer.WriteElement("IpAddr", "IpAddress", IpAddr.ToString());
        writer.WriteElement("IpMask", IpMask.ToString());
        writer.WriteElement("PrimaryTranslationIPAddress", PrimaryTranslationIPAddress.ToString());
        writer.WriteElement("GatewayIpAddr", "GatewayIpAddress", GatewayIpAddr.ToString());
        writer.WriteElement("GatewayMacAddr", "GatewayMacAddress", GatewayMacAddr.ToString());
        profile = new string((char*)((byte*)_cfgVLAN + 188));
        writer.WriteElement("FirewallProfile", profile.ToString());
        // Only a stored byte of exactly 1 counts as enabled; bool.ToString gives True or False,
        // lowered here to true or false, which Convert.ToBoolean accepts again on import.
        EnableNATValue = ((*((byte*)_cfgVLAN + 224)) == 1);
        writer.WriteElement("EnableNAT", EnableNATValue.ToString().ToLower());
        writer.WriteEndElement();
    }

    public override unsafe void FromXml(XmlNode node, bool bMerge)
    {
        XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);
        bool EnableNATValue;
        bool NAT_Enable;
        string Name;
        uint GatewayAddressHOrder;
        uint TranslationAddressHOrder;
        uint MaskHOrder;
        string text5;
        string text6;

        // Without merge the GUID attribute replaces the stored GUID; with merge it is kept. Each
        // later field is looked up by passing its current value and the element name, and the
        // result is stored back.
        if (bMerge != true)
        {
            text6 = ManagedAssistant.GuidAsString((byte*)_cfgVLAN + 68);
            text5 = xmlNodeConfigReader.SelectXmlAttributeValue(text6, "GUID");
            ManagedAssistant.CopyGuidFromString((byte*)_cfgVLAN + 68, text5);
        }
        Name = new string((char*)((byte*)_cfgVLAN + 104));
        // The name copy is passed a limit of 32, and the firewall profile copy further down a
        // limit of 16.
        ManagedAssistant.CopyManagedString((char*)((byte*)_cfgVLAN + 104), xmlNodeConfigReader.SelectXmlElementValue(Name, "Name"), 32);
        IpAddr = IPAddress.Parse(/*select ip address*/xmlNodeConfigReader.SelectXmlElementValue(IpAddr.ToString(), "IpAddress"));
        // Mask and gateway are converted exactly as their setters do and written straight to
        // offsets 172 and 184.
        MaskHOrder = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(/*mask*/xmlNodeConfigReader.SelectXmlElementValue(IpMask.ToString(), "IpMask")).Address);
        (*(uint*)((byte*)_cfgVLAN + 172)) = MaskHOrder;
        TranslationAddressHOrder = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(xmlNodeConfigReader.SelectXmlElementValue(PrimaryTranslationIPAddress.ToString(), "PrimaryTranslationIPAddress")).Address);
        (*(uint*)((byte*)_cfgVLAN + 220)) = TranslationAddressHOrder;
        GatewayAddressHOrder = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(/*gateway*/xmlNodeConfigReader.SelectXmlElementValue(GatewayIpAddr.ToString(), "GatewayIpAddress")).Address);
        (*(int*)((byte*)_cfgVLAN + 184)) = (int)GatewayAddressHOrder;
        GatewayMacAddr = /*select gateway*/xmlNodeConfigReader.SelectXmlElementValue(GatewayMacAddr, "GatewayMacAddress");
        text5 = new string((char*)((byte*)_cfgVLAN + 188));
        text6 = xmlNodeConfigReader.SelectXmlElementValue(text5, "FirewallProfile");
        ManagedAssistant.CopyManagedString((char*)((byte*)_cfgVLAN + 188), text6, 16);
        EnableNATValue = ((*((byte*)_cfgVLAN + 224)) == 1);
        // Text other than true or false, in any letter case, makes Convert.ToBoolean throw before
        // the flag byte is written.
        NAT_Enable = Convert.ToBoolean(xmlNodeConfigReader.SelectXmlElementValue(EnableNATValue.ToString(), "EnableNAT"));
        (*((byte*)_cfgVLAN + 224)) = (byte)(NAT_Enable ? 1 : 0);
    }

    public override ArrayList Validate(string propertyName)
    {
        ArrayList arrayList = new ArrayList();
        // Skipped fields return an empty list without running the base checks; otherwise base
        // errors come first, then at most one address check chosen by property name, and any other
        // name gets only the base results.
        if (SkipFieldValidation(propertyName) == true)
        {
            return arrayList;
        }
        arrayList.AddRange(base.Validate(propertyName));
        if ((propertyName == "IpAddr"))
        {
            arrayList.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, IpAddr.ToString(), false));
        }
        else if ((propertyName == "IpMask"))
        {
            // The mask is checked together with the current IpAddr, not on its own.
            arrayList.AddRange(ValidationHelpers.ValidateNetmaskAddress(this, propertyName, IpMask.ToString(), IpAddr));
        }
        else if ((propertyName == "GatewayIpAddr"))
        {
            arrayList.AddRange(ValidationHelpers.ValidateIPAddress(this, propertyName, GatewayIpAddr.ToString(), false));
        }
        return arrayList;
    }

    public unsafe string ManagedGUID
    {
        get { return ManagedAssistant.GuidAsString((byte*)_cfgVLAN + 68); }
        set { ManagedAssistant.CopyGuidFromString((byte*)_cfgVLAN + 68, value); }
    }

    public unsafe string Name
    {
        get { return new string((char*)((byte*)_cfgVLAN + 104)); }
        set { ManagedAssistant.CopyManagedString((char*)((byte*)_cfgVLAN + 104), value, 32); }
    }

    public unsafe IPAddress IpAddr
    {
        // Swaps the stored high-first integer back; on a little-endian host a stored 0xC0A80101
        // becomes 0x0101A8C0, which IPAddress reads as 192.168.1.1.
        get { return new IPAddress((uint)IPAddress.NetworkToHostOrder((*(int*)((byte*)_cfgVLAN + 168)))); }
        set
        {
            // Writes the address to both 168 and 220, so setting IpAddr also resets
            // PrimaryTranslationIPAddress to the same value; a different translation address has
            // to be set afterwards.
            uint AddressHOrder = 0U;
            AddressHOrder = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
            (*(uint*)((byte*)_cfgVLAN + 168)) = AddressHOrder;
            (*(uint*)((byte*)_cfgVLAN + 220)) = AddressHOrder;
        }
    }

    public unsafe IPAddress IpMask
    {
        get { return new IPAddress((uint)IPAddress.NetworkToHostOrder((*(int*)((byte*)_cfgVLAN + 172)))); }
        set
        {
            uint MaskHOrder = 0U;
            MaskHOrder = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
            (*(uint*)((byte*)_cfgVLAN + 172)) = MaskHOrder;
        }
    }

    public unsafe IPAddress PrimaryTranslationIPAddress
    {
        get { return new IPAddress((uint)IPAddress.NetworkToHostOrder((*(int*)((byte*)_cfgVLAN + 220)))); }
        set
        {
            uint MaskHOrder = 0U;
            MaskHOrder = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
            (*(uint*)((byte*)_cfgVLAN + 220)) = MaskHOrder;
        }
    }

    public unsafe IPAddress GatewayIpAddr
    {
        get { return new IPAddress((uint)IPAddress.NetworkToHostOrder((*(int*)((byte*)_cfgVLAN + 184)))); }
        set
        {
            uint GatewayAddressHOrder = 0U;
            GatewayAddressHOrder = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
            (*(uint*)((byte*)_cfgVLAN + 184)) = GatewayAddressHOrder;
        }
    }

    public unsafe string GatewayMacAddr
    {
        // The MAC occupies the six bytes from 176 through 181.
        get { return new MacAddress((Byte*)_cfgVLAN + 176, 6).AsString; }
        set
        {
            // The string is parsed through MacAddress.AsString, then each of the six bytes of Mac
            // is copied back into the record one by one.
            MacAddress MacAddrValue = new MacAddress((Byte*)_cfgVLAN + 176, 6);
            MacAddrValue.AsString = value;
            (*((byte*)_cfgVLAN + 176)) = MacAddrValue.Mac[0];
            (*((byte*)_cfgVLAN + 177)) = MacAddrValue.Mac[1];
            (*((byte*)_cfgVLAN + 178)) = MacAddrValue.Mac[2];
            (*((byte*)_cfgVLAN + 179)) = MacAddrValue.Mac[3];
            (*((byte*)_cfgVLAN + 180)) = MacAddrValue.Mac[4];
            (*((byte*)_cfgVLAN + 181)) = MacAddrValue.Mac[5];
        }
    }

    public unsafe string FirewallProfile
    {
        get { return new string((char*)((byte*)_cfgVLAN + 188)); }
        set { ManagedAssistant.CopyManagedString((char*)((byte*)_cfgVLAN + 188), value, 16); }
    }

    /// <summary>
    /// Any stored byte other than 1 reads as false, while the setter writes only 0 or 1.
    /// </summary>
    public unsafe bool EnableNAT
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return ((*((byte*)_cfgVLAN + 224)) == 1); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { (*((byte*)_cfgVLAN + 224)) = (byte)(value ? 1 : 0); }
    }

    public override unsafe String ToString()
    {
        // Returns the null-terminated name at offset 104, the same text GetKeyFieldValue gives as
        // the record key.
        return new string((char*)((byte*)_cfgVLAN + 104));
    }

    public override int GetDefaultDisplayFieldCount()
    {
        return 1;
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        ManagedFieldInfo[] managedFieldInfoArray = new ManagedFieldInfo[1];
        managedFieldInfoArray[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        return managedFieldInfoArray;
    }

    public override ManagedFieldInfo[] GetKeyFields()
    {
        ManagedFieldInfo[] managedFieldInfoArray = new ManagedFieldInfo[1];
        managedFieldInfoArray[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        return managedFieldInfoArray;
    }

    public override unsafe string GetKeyFieldValue()
    {
        return new string((char*)((byte*)_cfgVLAN + 104));
    }

    public override bool IsForDisplay(string name)
    {
        // The translation address is hidden from display; every other name is left to the base
        // rule.
        if ((name == "PrimaryTranslationIPAddress"))
        {
            return false;
        }
        return base.IsForDisplay(name);
    }

    public override ListViewGroup[] GetListViewGroups()
    {
        return null;
    }

    public override string GetGroupLabel()
    {
        return "";
    }

    public static string ParameterNames(string delimiter)
    {
        // Builds a header of nine names in fixed order, each followed by the delimiter except the
        // last; with a comma it starts VI_Name,VI_IPAddress, and ends VI_EnableNAT,VI_Guid.
        string paramNames = string.Empty;
        paramNames += ("VI_Name" + delimiter);
        paramNames += ("VI_IPAddress" + delimiter);
        paramNames += ("VI_Mask" + delimiter);
        paramNames += ("VI_PrimaryTranslationIPAddress" + delimiter);
        paramNames += ("VI_XDSLIPAddress" + delimiter);
        paramNames += ("VI_XDSLMAC" + delimiter);
        paramNames += ("VI_Firewall" + delimiter);
        paramNames += ("VI_EnableNAT" + delimiter);
        paramNames += ("VI_Guid");
        return paramNames;
    }
}
