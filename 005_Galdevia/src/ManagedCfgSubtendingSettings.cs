/*
 * Exposes a native CfgSubtendingSettings struct, reached through a raw pointer, as managed
 * properties. Every read and write goes straight to the native memory, and the object keeps no
 * copy of the values. The pointer must be set through SubtendingSettings before any property,
 * ToXml or FromXml is used, because every accessor dereferences it. ToXml writes each field as an
 * XML element, and FromXml reads those names back. FromXml passes each field's current value as
 * the fallback, so a node that lacks an element leaves that field as it was. Validate adds an IP
 * address check for CentralOfficeIPAddress to the base class results.
 */
using System;
using System.Collections;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml;

public partial class ManagedCfgSubtendingSettings : ContainedValidatedRecord
{
    private readonly CentralOfficeIPAddressValidator2v0 null_CentralOfficeIPAddress = new CentralOfficeIPAddressValidator2v0();

    /// <summary>
    /// The native struct that every property reads and writes in place. It stays null until the
    /// SubtendingSettings setter assigns it.
    /// </summary>
    private unsafe CfgSubtendingSettings* _subtendingSettings;

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool SkipFieldValidation(string prop)
    {
        // Returns false for every property, so Validate never takes its early return unless a
        // derived class overrides this.
        return false;
    }

    public override ArrayList Validate(string prop)
    {
        const bool isXml = true;
        var errorList = new ArrayList();
        if (SkipFieldValidation(prop) == isXml)
        {
            return errorList;
        }

        // Errors from the base class come first in the list, before any error from the IP address
        // check.
        errorList.AddRange(base.Validate(prop));

        // Only CentralOfficeIPAddress gets an extra check here. Every other property relies on the
        // base validation alone.
        if (prop == nameof(CentralOfficeIPAddress))
        {
            errorList.AddRange(ValidationHelpers.ValidateIPAddress(
              _parent, prop, CentralOfficeIPAddress.ToString(), false));
        }

        return errorList;
    }

    public unsafe bool Enabled
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _subtendingSettings->Enabled; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _subtendingSettings->Enabled = value; }
    }

    public unsafe bool Telephony
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _subtendingSettings->Telephony; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _subtendingSettings->Telephony = value; }
    }

    public unsafe bool Internet
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _subtendingSettings->Internet; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _subtendingSettings->Internet = value; }
    }

    public unsafe bool CutTromBones
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _subtendingSettings->CutTromBones; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _subtendingSettings->CutTromBones = value; }
    }

    public unsafe IPAddress CentralOfficeIPAddress
    {
        // The uint is cast to (uint) before it is widened to long, so a value with the top bit set
        // stays positive, since IPAddress(long) rejects negative values. The setter applies the
        // inverse swap, so reading the property after a set returns the same address.
        get { return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_subtendingSettings->CentralOfficeIPAddress)); }
        // Address works only for IPv4, so an IPv6 value makes it throw. A null value also throws
        // before the struct is touched.
        set { _subtendingSettings->CentralOfficeIPAddress = (uint)IPAddress.HostToNetworkOrder((int)value.Address); }
    }

    public unsafe uint MaxCalls
    {
        get { return _subtendingSettings->MaxCalls; }
        set { _subtendingSettings->MaxCalls = value; }
    }

    public unsafe uint LineGroupId
    {
        get { return _subtendingSettings->LineGroupId; }
        set { _subtendingSettings->LineGroupId = value; }
    }

    public unsafe string LineGroupIdAsString
    {
        get { return Convert.ToString(_subtendingSettings->LineGroupId); }
        // Convert.ToUInt32 returns 0 for null, throws FormatException for non-numeric text, and
        // throws OverflowException for negative numbers or numbers above uint.MaxValue.
        set { _subtendingSettings->LineGroupId = Convert.ToUInt32(value); }
    }

    public unsafe ManagedCfgEncryptionKey SubtendingKey
    {
        // The wrapper holds the address of the key embedded in the struct, so it is valid only
        // while that native struct is.
        get { return new ManagedCfgEncryptionKey(&_subtendingSettings->SubtendingKey); }
        set { Module1.CopyCfgEncryptionKey(&_subtendingSettings->SubtendingKey, value.EncryptionKey); }
    }

    public unsafe bool PPPOEEnabled
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _subtendingSettings->PPPOEEnabled; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _subtendingSettings->PPPOEEnabled = value; }
    }

    public unsafe bool PPPOEChap
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _subtendingSettings->PPPOEChap; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _subtendingSettings->PPPOEChap = value; }
    }

    public unsafe string PPPOEName
    {
        // The string constructor reads up to the first null character, so it depends on the buffer
        // holding a terminator.
        get { return new string(_subtendingSettings->PPPOEName); }
        // FromXml passes the same length, 34, when it writes this field, so the two paths agree.
        set { ManagedAssistant.CopyManagedString(_subtendingSettings->PPPOEName, value, 34); }
    }

    public unsafe string PPPOEPassword
    {
        get { return new string(_subtendingSettings->PPPOEPassword); }
        set { ManagedAssistant.CopyManagedString(_subtendingSettings->PPPOEPassword, value, 32); }
    }

    public unsafe string PPPOEFirewallProfile
    {
        // The public name differs from the native field it maps to. FromXml uses the same length,
        // 16, for this buffer.
        get { return new string(_subtendingSettings->PPPOESNetFirewall); }
        set { ManagedAssistant.CopyManagedString(_subtendingSettings->PPPOESNetFirewall, value, 16); }
    }

    public unsafe string SubtendingMAC
    {
        get { return new MacAddress(_subtendingSettings->SubtendingMAC, 6).AsString; }
        set
        {
            // The object initializer parses value through AsString. The loop then copies the six
            // bytes of mac.Mac into the native array.
            MacAddress mac = new MacAddress(_subtendingSettings->SubtendingMAC, 6)
                                 {
                                     AsString = value
                                 };
            for (int i = 0; i < 6; i++)
            {
                _subtendingSettings->SubtendingMAC[i] = mac.Mac[i];
            }
        }
    }

    public unsafe CfgSubtendingSettings* SubtendingSettings
    {
        get { return _subtendingSettings; }
        // Replaces the pointer without copying any data, so every property then reads and writes
        // the newly pointed struct.
        set { _subtendingSettings = value; }
    }

    public unsafe void ToXml(ManagedXMLWriter writer)
    {
        ManagedCfgSystem parent = (ManagedCfgSystem)_parent;

        // Saves the writer's current object and restores it at the end of the method, so whatever
        // object was current before this call is current again afterwards.
        var ptr = writer.GetObject();
        writer.SetObject(this);

        string pppoeFirewallProfile = new string(_subtendingSettings->PPPOESNetFirewall);
        // The same string, IPO-SNetFirewall, is the element name FromXml reads this field from.
        writer.WriteElement("PPPOEFirewallProfile", "IPO-SNetFirewall", pppoeFirewallProfile);

        bool subtendingSettingsEnabled = _subtendingSettings->Enabled;
        // Booleans are written in lowercase. Convert.ToBoolean in FromXml accepts "true" and
        // "false" in any case.
        writer.WriteElement("Enabled", subtendingSettingsEnabled.ToString().ToLower());

        // Goes through the property getter, so the output uses the same byte-order conversion as a
        // direct read.
        writer.WriteElement("CentralOfficeIPAddress", CentralOfficeIPAddress.ToString());

        writer.WriteElement("MaxCalls", _subtendingSettings->MaxCalls.ToString());
        writer.WriteElement("LineGroupId", _subtendingSettings->LineGroupId.ToString());

        bool subtendingSettingsCutTromBones = _subtendingSettings->CutTromBones;
        writer.WriteElement("CutTromBones", subtendingSettingsCutTromBones.ToString().ToLower());

        bool subtendingSettingsTelephony = _subtendingSettings->Telephony;
        writer.WriteElement("Telephony", subtendingSettingsTelephony.ToString().ToLower());

        bool subtendingSettingsInternet = _subtendingSettings->Internet;
        writer.WriteElement("Internet", subtendingSettingsInternet.ToString().ToLower());

        bool subtendingSettingsPppoeEnabled = _subtendingSettings->PPPOEEnabled;
        writer.WriteElement("PPPOEEnabled", subtendingSettingsPppoeEnabled.ToString().ToLower());

        var subtendingSettingsPppoeName = new string(_subtendingSettings->PPPOEName);
        writer.WriteElement("PPPOEName", subtendingSettingsPppoeName);

        string scrambledPPPOEPassword = new string(_subtendingSettings->PPPOEPassword);
        // The native buffer holds the plain password. Only the scrambled form reaches the XML.
        writer.WriteElement("PPPOEPassword", ManagedAssistant.ScramblePassword(scrambledPPPOEPassword));

        bool subtendingSettingsPppoeChap = _subtendingSettings->PPPOEChap;
        writer.WriteElement("PPPOEChap", subtendingSettingsPppoeChap.ToString().ToLower());

        // Uses the property getter, so the text has the same format that the SubtendingMAC setter
        // parses in FromXml.
        writer.WriteElement("SubtendingMAC", SubtendingMAC);

        writer.SetObject(ptr);
    }

    public unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        // A null node leaves every field unchanged.
        if (node != null)
        {
            ManagedCfgSystem parent = (ManagedCfgSystem)_parent;

            var cxr = new XmlNodeConfigReader(node);

            string pppoeFWProfile = new string(_subtendingSettings->PPPOESNetFirewall);
            // The current profile is the fallback, and the length 16 matches the property setter.
            ManagedAssistant.CopyManagedString(_subtendingSettings->PPPOESNetFirewall, cxr.SelectXmlElementValue(pppoeFWProfile, "IPO-SNetFirewall"), 16);

            bool subtendingSettingsEnabled = _subtendingSettings->Enabled;
            // Fields are assigned one by one in this order. If a conversion throws, for example on
            // text that is not true or false, the fields already assigned keep their new values.
            _subtendingSettings->Enabled = Convert.ToBoolean(cxr.SelectXmlElementValue(
              subtendingSettingsEnabled.ToString(), "Enabled"));

            // The fallback is the getter's dotted string. When the element is missing, the same
            // address is parsed and written back with the same swap the setter uses.
            _subtendingSettings->CentralOfficeIPAddress = (uint)IPAddress.HostToNetworkOrder((int)ManagedAssistant.StringToIPAddress(cxr.SelectXmlElementValue(
              CentralOfficeIPAddress.ToString(), "CentralOfficeIPAddress")).Address);

            // An element that is non-numeric, negative or too large throws from Convert.ToUInt32
            // at this point.
            _subtendingSettings->MaxCalls = Convert.ToUInt32(cxr.SelectXmlElementValue(
              _subtendingSettings->MaxCalls.ToString(), "MaxCalls"));

            _subtendingSettings->LineGroupId = Convert.ToUInt32(cxr.SelectXmlElementValue(
              _subtendingSettings->LineGroupId.ToString(), "LineGroupId"));

            bool subtendingSettingsCutTromBones = _subtendingSettings->CutTromBones;
            _subtendingSettings->CutTromBones = Convert.ToBoolean(cxr.SelectXmlElementValue(
              subtendingSettingsCutTromBones.ToString(), "CutTromBones"));

            bool subtendingSettingsTelephony = _subtendingSettings->Telephony;
            _subtendingSettings->Telephony = Convert.ToBoolean(cxr.SelectXmlElementValue(
              subtendingSettingsTelephony.ToString(), "Telephony"));

            bool subtendingSettingsInternet = _subtendingSettings->Internet;
            _subtendingSettings->Internet = Convert.ToBoolean(cxr.SelectXmlElementValue(
              subtendingSettingsInternet.ToString(), "Internet"));

            bool subtendingSettingsPppoeEnabled = _subtendingSettings->PPPOEEnabled;
            _subtendingSettings->PPPOEEnabled = Convert.ToBoolean(cxr.SelectXmlElementValue(
              subtendingSettingsPppoeEnabled.ToString(), "PPPOEEnabled"));

            var subtendingSettingsPppoeName = new string(_subtendingSettings->PPPOEName);
            ManagedAssistant.CopyManagedString(_subtendingSettings->PPPOEName, cxr.SelectXmlElementValue(subtendingSettingsPppoeName, "PPPOEName"), 34);

            // The stored password is plain text, and ToXml writes it scrambled. The fallback here
            // is the current value scrambled, so it passes through UnScramblePassword unchanged.
            string unscrambledPPPOEPassword = new string(_subtendingSettings->PPPOEPassword);
            var s3 = ManagedAssistant.UnScramblePassword(cxr.SelectXmlElementValue(
              ManagedAssistant.ScramblePassword(unscrambledPPPOEPassword), "PPPOEPassword"));
            ManagedAssistant.CopyManagedString(_subtendingSettings->PPPOEPassword, s3, 32);

            bool subtendingSettingsPppoeChap = _subtendingSettings->PPPOEChap;
            _subtendingSettings->PPPOEChap = Convert.ToBoolean(cxr.SelectXmlElementValue(
              subtendingSettingsPppoeChap.ToString(), "PPPOEChap"));

            // Goes through the property setter, so the MAC is parsed exactly as in a direct
            // assignment.
            SubtendingMAC = cxr.SelectXmlElementValue(SubtendingMAC, "SubtendingMAC");
        }
    }
}
