/*
 * Exposes a native CfgPartnerEmulation record, reached only through a raw pointer, as managed
 * properties, and converts it to and from XML and a single bar-separated text line. Scalar
 * properties cast between UInt32 or bool and the native byte or int fields. Enum-like fields are
 * wrapped in a new Managed* object on every read. The eight allowed lists, eight disallowed lists
 * and one emergency list are reached by fixed byte offsets from the pointer, each list being ten
 * 68-byte slots of 34 chars. ToXml and FromXml walk the fields in the same order, while
 * ToSingleBarString pairs with ParameterNames and joins list entries with ':' instead.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// All state lives in the native record behind the pointer, so two wrappers given the same pointer
/// see each other's writes immediately.
/// </summary>
public class ManagedcfgPartnerEmulation : ContainedValidatedRecord
{
    /// <summary>
    /// Every member dereferences this pointer with no null check, and the list methods add fixed
    /// byte offsets to it, so it must point at the start of a full record before any other member
    /// is used.
    /// </summary>
    private unsafe CfgPartnerEmulation* _cfgPartnerEmulation;

    /// <summary>
    /// Only the address is stored; nothing is copied, so the record must stay valid and unmoved in
    /// memory for as long as this wrapper reads or writes it.
    /// </summary>
    public unsafe CfgPartnerEmulation* PartnerEmulation
    {
        get { return _cfgPartnerEmulation; }
        set { _cfgPartnerEmulation = value; }
    }

    public unsafe UInt32 NumberOfLines
    {
        get { return (UInt32)_cfgPartnerEmulation->numberOfLines; }
        // The native field is a byte, so the setter keeps only values 0 to 255; in an unchecked
        // context 300 stores as 44 and reads back as 44.
        set { _cfgPartnerEmulation->numberOfLines = (byte)value; }
    }

    /// <summary>
    /// Only a stored 1 reads as true, so any other nonzero byte written by native code reads as
    /// false, while the setter writes just 0 or 1.
    /// </summary>
    public unsafe bool RingOnTransfer
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _cfgPartnerEmulation->isRingOnTransfer == 1; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgPartnerEmulation->isRingOnTransfer = (byte)(value ? 1 : 0); }
    }

    public unsafe UInt32 TransferReturnRings
    {
        get { return (UInt32)_cfgPartnerEmulation->transferReturnRings; }
        // Same byte truncation as NumberOfLines.
        set { _cfgPartnerEmulation->transferReturnRings = (byte)value; }
    }

    public unsafe bool OutsideConferencing
    {
        // Same rule as RingOnTransfer: 1 is true, anything else is false.
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _cfgPartnerEmulation->isOutsideConferencing == 1; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgPartnerEmulation->isOutsideConferencing = (byte)(value ? 1 : 0); }
    }

    /// <summary>
    /// The getter reads chars up to the first null char; the setter passes 9 as the size, where the
    /// list slots pass 34.
    /// </summary>
    public unsafe string DialoutPassword
    {
        get { return new String(_cfgPartnerEmulation->dialoutPassword); }
        set { ManagedAssistant.CopyManagedString(_cfgPartnerEmulation->dialoutPassword, value, 9); }
    }

    public unsafe bool AutomaticDayLightSaving
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _cfgPartnerEmulation->isAutomaticDaylightSaving == 1; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgPartnerEmulation->isAutomaticDaylightSaving = (byte)(value ? 1 : 0); }
    }

    public unsafe bool NetworkTimeSynchronize
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _cfgPartnerEmulation->isNetworkTimeSynchronize == 1; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgPartnerEmulation->isNetworkTimeSynchronize = (byte)(value ? 1 : 0); }
    }

    public unsafe UInt32 DialPlan
    {
        get { return (UInt32)_cfgPartnerEmulation->dialPlan; }
        // Byte field, so values above 255 lose their high bits here, although FromXml rejects them
        // for this field.
        set { _cfgPartnerEmulation->dialPlan = (byte)value; }
    }

    public unsafe UInt32 RecallTimerDuration
    {
        // The native field is an int, so a stored -1 reads as 4294967295, and a set value above
        // 2147483647 stores as a negative number.
        get { return (UInt32)_cfgPartnerEmulation->recallTimerDuration; }
        set { _cfgPartnerEmulation->recallTimerDuration = (int)value; }
    }

    public unsafe UInt32 StarCodeDialDelay
    {
        get { return (UInt32)_cfgPartnerEmulation->starCodeDialDelay; }
        set { _cfgPartnerEmulation->starCodeDialDelay = (byte)value; }
    }

    public unsafe UInt32 HoldMusicVolume
    {
        get { return (UInt32)_cfgPartnerEmulation->holdMusicVolume; }
        set { _cfgPartnerEmulation->holdMusicVolume = (byte)value; }
    }

    public unsafe ManagedBackupProgramming BackupProgrammingProp
    {
        // Each read builds a new wrapper from the stored int, so changing the returned object does
        // not touch the record; it has to be assigned back, and the setter stores value.Native as
        // an int.
        get { ManagedBackupProgramming mProp = new ManagedBackupProgramming(); mProp.SetValue(_cfgPartnerEmulation->backupProgramming); return mProp; }
        set { _cfgPartnerEmulation->backupProgramming = (int)value.Native; }
    }

    public unsafe ManagedTollCallPrefix TollCallPrefixProp
    {
        // Same copy-on-read wrapper as BackupProgrammingProp.
        get { ManagedTollCallPrefix mProp = new ManagedTollCallPrefix(); mProp.SetValue(_cfgPartnerEmulation->tollCallPrefix); return mProp; }
        set { _cfgPartnerEmulation->tollCallPrefix = (int)value.Native; }
    }

    public unsafe ManagedRelayMode RelayModeContactClosure1
    {
        // The two relay properties share the ManagedRelayMode wrapper type but read and write
        // separate int fields.
        get { ManagedRelayMode mProp = new ManagedRelayMode(); mProp.SetValue(_cfgPartnerEmulation->relayModeContactClosure1); return mProp; }
        set { _cfgPartnerEmulation->relayModeContactClosure1 = (int)value.Native; }
    }

    public unsafe ManagedRelayMode RelayModeContactClosure2
    {
        get { ManagedRelayMode mProp = new ManagedRelayMode(); mProp.SetValue(_cfgPartnerEmulation->relayModeContactClosure2); return mProp; }
        set { _cfgPartnerEmulation->relayModeContactClosure2 = (int)value.Native; }
    }

    public unsafe ManagedSystemMode SystemModeProp
    {
        // Same copy-on-read pattern; modify the returned wrapper and assign it back to change the
        // record.
        get { ManagedSystemMode mProp = new ManagedSystemMode(); mProp.SetValue(_cfgPartnerEmulation->systemMode); return mProp; }
        set { _cfgPartnerEmulation->systemMode = (int)value.Native; }
    }

    public unsafe UInt32 WakeUpMaxRetries
    {
        get { return (UInt32)_cfgPartnerEmulation->wakeUpMaxRetries; }
        // Byte field with the same truncation as the other byte-backed counts.
        set { _cfgPartnerEmulation->wakeUpMaxRetries = (byte)value; }
    }

    public unsafe UInt32 WakeUpTimeInterval
    {
        get { return (UInt32)_cfgPartnerEmulation->wakeUpTimeInterval; }
        // Int field, so the same negative-to-large conversion as RecallTimerDuration applies.
        set { _cfgPartnerEmulation->wakeUpTimeInterval = (int)value; }
    }

    public unsafe bool NorstarMode
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _cfgPartnerEmulation->norstarMode == 1; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgPartnerEmulation->norstarMode = (byte)(value ? 1 : 0); }
    }

    /// <summary>
    /// Reads allowed list i as ten strings, one per 68-byte slot, each ending at its first null
    /// char. List i starts at byte 684*i - 612, so list 1 covers bytes 72 to 751 and list 8 starts
    /// at 4860; the 684-byte stride is the ten slots plus 4 bytes. Callers pass 1 to 8, as ToXml
    /// does.
    /// </summary>
    public unsafe ArrayList GetAllowedListByNumber(int i)
    {
        int j;
        ArrayList al = new ArrayList();
        String s;
        int offset = i * 684;

        // j runs -612, -544, ..., 0, ten steps of 68, so for i = 2 (offset 1368) the slots sit at
        // bytes 756 through 1368.
        for (j = -612; j < 68; j += 68)
        {
            s = new String((char*)((byte*)_cfgPartnerEmulation + j + offset));
            al.Add(s);
        }

        return al;
    }

    /// <summary>
    /// Writes through the same ten slot addresses that GetAllowedListByNumber reads. A list of zero
    /// entries, or of more than ten, returns without writing anything; FromXml relies on this when
    /// an element's text is empty.
    /// </summary>
    public unsafe void SetAllowedListByNumber(int allowedListNum, ArrayList strings)
    {
        if (strings.Count > 0 && strings.Count <= 10)
        {
            int i = 0;

            if (i < strings.Count)
            {
                int j;
                int offset = allowedListNum * 684;

                // All 10 slots are written, and slots past strings.Count are cleared. 34 is the
                // slot size in chars.
                for (j = -612; j < 68; j += 68, i++)
                {
                    // Entries are cast to String, so an ArrayList holding a non-string throws
                    // InvalidCastException after the earlier slots are already written.
                    ManagedAssistant.CopyManagedString((char*)((byte*)_cfgPartnerEmulation + j + offset), i < strings.Count ? (String)strings[i] : String.Empty, 34);
                }
            }
        }
    }

    /// <summary>
    /// Disallowed lists follow the allowed ones: list n starts at byte 4860 + 684*n, so list 1
    /// begins at 5544, right after allowed list 8 (4860 to 5543), and list 8 begins at 10332.
    /// </summary>
    public unsafe ArrayList GetDisAllowedListByNumber(int DisallowedListNum)
    {
        int j;
        ArrayList al = new ArrayList();
        String s;
        int offset = DisallowedListNum * 684;

        // Ten slots at j = 0, 68, ..., 612, each read as a null-terminated string.
        for (j = 0; j < 680; j += 68)
        {
            s = new String((char*)((byte*)_cfgPartnerEmulation + j + offset + 4860));
            al.Add(s);
        }

        return al;
    }

    public unsafe void SetDisAllowedListByNumber(int DisallowedListNum, ArrayList strings)
    {
        // As with the allowed lists, an empty or over-long list is ignored, and slots past the
        // count are cleared.
        if (strings.Count > 0 && strings.Count <= 10)
        {
            int i = 0;

            if (i < strings.Count)
            {
                int j;
                int offset = DisallowedListNum * 684;

                for (j = 0; j < 680; j += 68, i++)
                {
                    // Same slot addresses as GetDisAllowedListByNumber, with 34 passed as the slot
                    // size.
                    ManagedAssistant.CopyManagedString((char*)((byte*)_cfgPartnerEmulation + j + offset + 4860), i < strings.Count ? (String)strings[i] : String.Empty, 34);
                }
            }
        }
    }

    /// <summary>
    /// One list of ten slots covering bytes 11016 through 11695; 11016 equals 4860 + 684*9, the
    /// next position after disallowed list 8.
    /// </summary>
    public unsafe ArrayList GetEmergencyList()
    {
        int j;
        ArrayList al = new ArrayList();
        String s;

        // (11696 - 11016) / 68 gives exactly ten iterations.
        for (j = 11016; j < 11696; j += 68)
        {
            s = new String((char*)((byte*)_cfgPartnerEmulation + j));
            al.Add(s);
        }

        return al;
    }

    /// <summary>
    /// Same rules as the other list setters: one to ten entries fill the slots in order and clear
    /// the rest, and any other count writes nothing.
    /// </summary>
    public unsafe void SetEmergencyList(ArrayList strings)
    {
        if (strings.Count > 0 && strings.Count <= 10)
        {
            int i = 0;

            if (i < strings.Count)
            {
                int j;

                for (j = 11016; j < 11696; j += 68, i++)
                {
                    ManagedAssistant.CopyManagedString((char*)((byte*)_cfgPartnerEmulation + j), i < strings.Count ? (String)strings[i] : String.Empty, 34);
                }
            }
        }
    }

    /// <summary>
    /// Writes one element per field in the same order FromXml reads them. Bools are lowercased,
    /// enum-like fields use the Native value's text, and each list passes through
    /// WriteSingleBarStringList.
    /// </summary>
    public unsafe void ToXml(ManagedXMLWriter writer)
    {
        String s;
        System.Object o = writer.GetObject();
        // The writer's current object is saved and this wrapper set while the elements are
        // written, and the saved one is put back at the end.
        writer.SetObject(this);

        UInt32 u;
        bool b;

        u = (UInt32)_cfgPartnerEmulation->numberOfLines;
        writer.WriteElement("NumberOfLines", u.ToString());

        b = (_cfgPartnerEmulation->isRingOnTransfer == 1);
        // ToLower turns "True"/"False" into "true"/"false"; FromXml's Convert.ToBoolean accepts
        // either case.
        writer.WriteElement("RingOnTransfer", b.ToString().ToLower());

        u = (UInt32)_cfgPartnerEmulation->transferReturnRings;
        writer.WriteElement("TransferReturnRings", u.ToString());

        b = (_cfgPartnerEmulation->isOutsideConferencing == 1);
        writer.WriteElement("OutsideConferencing", b.ToString().ToLower());

        s = new String(_cfgPartnerEmulation->dialoutPassword);
        writer.WriteElement("DialoutPassword", s.ToString());

        b = (_cfgPartnerEmulation->isAutomaticDaylightSaving == 1);
        writer.WriteElement("AutomaticDayLightSaving", b.ToString().ToLower());

        b = (_cfgPartnerEmulation->isNetworkTimeSynchronize == 1);
        writer.WriteElement("NetworkTimeSynchronize", b.ToString().ToLower());

        u = (UInt32)_cfgPartnerEmulation->dialPlan;
        writer.WriteElement("DialPlan", u.ToString());

        u = (UInt32)_cfgPartnerEmulation->recallTimerDuration;
        writer.WriteElement("RecallTimerDuration", u.ToString());

        u = (UInt32)_cfgPartnerEmulation->starCodeDialDelay;
        writer.WriteElement("StarCodeDialDelay", u.ToString());

        u = (UInt32)_cfgPartnerEmulation->holdMusicVolume;
        writer.WriteElement("HoldMusicVolume", u.ToString());

        // Native.ToString is the same text FromXml passes to FromEnumString when reading these
        // fields back.
        writer.WriteElement("BackupProgramming", BackupProgrammingProp.Native.ToString());

        writer.WriteElement("TollCallPrefix", TollCallPrefixProp.Native.ToString());

        writer.WriteElement("RelayModeContactClosure1", RelayModeContactClosure1.Native.ToString());

        writer.WriteElement("RelayModeContactClosure2", RelayModeContactClosure2.Native.ToString());

        writer.WriteElement("SystemMode", SystemModeProp.Native.ToString());

        // The getters return ten entries, so each list element holds ten pieces, each followed by
        // '|': a list with "123" in slot 0 and nothing else writes "123" followed by ten bars.
        writer.WriteElement("AllowedList1", WriteSingleBarStringList(GetAllowedListByNumber(1)));
        writer.WriteElement("AllowedList2", WriteSingleBarStringList(GetAllowedListByNumber(2)));
        writer.WriteElement("AllowedList3", WriteSingleBarStringList(GetAllowedListByNumber(3)));
        writer.WriteElement("AllowedList4", WriteSingleBarStringList(GetAllowedListByNumber(4)));
        writer.WriteElement("AllowedList5", WriteSingleBarStringList(GetAllowedListByNumber(5)));
        writer.WriteElement("AllowedList6", WriteSingleBarStringList(GetAllowedListByNumber(6)));
        writer.WriteElement("AllowedList7", WriteSingleBarStringList(GetAllowedListByNumber(7)));
        writer.WriteElement("AllowedList8", WriteSingleBarStringList(GetAllowedListByNumber(8)));

        writer.WriteElement("DisAllowedList1", WriteSingleBarStringList(GetDisAllowedListByNumber(1)));
        writer.WriteElement("DisAllowedList2", WriteSingleBarStringList(GetDisAllowedListByNumber(2)));
        writer.WriteElement("DisAllowedList3", WriteSingleBarStringList(GetDisAllowedListByNumber(3)));
        writer.WriteElement("DisAllowedList4", WriteSingleBarStringList(GetDisAllowedListByNumber(4)));
        writer.WriteElement("DisAllowedList5", WriteSingleBarStringList(GetDisAllowedListByNumber(5)));
        writer.WriteElement("DisAllowedList6", WriteSingleBarStringList(GetDisAllowedListByNumber(6)));
        writer.WriteElement("DisAllowedList7", WriteSingleBarStringList(GetDisAllowedListByNumber(7)));
        writer.WriteElement("DisAllowedList8", WriteSingleBarStringList(GetDisAllowedListByNumber(8)));

        writer.WriteElement("EmergencyList", WriteSingleBarStringList(GetEmergencyList()));

        u = (UInt32)_cfgPartnerEmulation->wakeUpMaxRetries;
        writer.WriteElement("WakeUpMaxRetries", u.ToString());

        u = (UInt32)_cfgPartnerEmulation->wakeUpTimeInterval;
        writer.WriteElement("WakeUpTimeInterval", u.ToString());

        b = (_cfgPartnerEmulation->norstarMode == 1);
        writer.WriteElement("NorstarMode", b.ToString().ToLower());

        // Restores the object saved at the start.
        writer.SetObject(o);
    }

    /// <summary>
    /// Updates the record from the elements under node. For each scalar, the current value's text
    /// is the fallback, so a missing element writes the current value back. A null node changes
    /// nothing. Fields are stored one at a time, so a conversion that throws partway leaves the
    /// earlier fields already updated.
    /// </summary>
    public unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        String xmlString;

        if (node != null)
        {
            XmlNodeConfigReader xr = new XmlNodeConfigReader(node);
            String s;

            UInt32 u;
            bool b;

            u = (UInt32)_cfgPartnerEmulation->numberOfLines;
            // Convert.ToUInt32 throws FormatException on non-numeric text and OverflowException on
            // negative text; the byte cast then keeps the low 8 bits, so "300" stores 44.
            u = Convert.ToUInt32(xr.SelectXmlElementValue(u.ToString(), "NumberOfLines"));
            _cfgPartnerEmulation->numberOfLines = (byte)u;

            b = (_cfgPartnerEmulation->isRingOnTransfer == 1);
            // Convert.ToBoolean ignores case, so both the "True" fallback and the lowercase "true"
            // that ToXml writes parse.
            b = Convert.ToBoolean(xr.SelectXmlElementValue(b.ToString(), "RingOnTransfer"));
            _cfgPartnerEmulation->isRingOnTransfer = (byte)(b ? 1 : 0);

            u = (UInt32)_cfgPartnerEmulation->transferReturnRings;
            u = Convert.ToUInt32(xr.SelectXmlElementValue(u.ToString(), "TransferReturnRings"));
            _cfgPartnerEmulation->transferReturnRings = (byte)u;

            b = (_cfgPartnerEmulation->isOutsideConferencing == 1);
            b = Convert.ToBoolean(xr.SelectXmlElementValue(b.ToString(), "OutsideConferencing"));
            _cfgPartnerEmulation->isOutsideConferencing = (byte)(b ? 1 : 0);

            s = new String(_cfgPartnerEmulation->dialoutPassword);
            s = xr.SelectXmlElementValue(s, "DialoutPassword");
            // Element text is copied with the same size of 9 the DialoutPassword setter uses.
            ManagedAssistant.CopyManagedString(_cfgPartnerEmulation->dialoutPassword, s, 9);

            b = (_cfgPartnerEmulation->isAutomaticDaylightSaving == 1);
            b = Convert.ToBoolean(xr.SelectXmlElementValue(b.ToString(), "AutomaticDayLightSaving"));
            _cfgPartnerEmulation->isAutomaticDaylightSaving = (byte)(b ? 1 : 0);

            b = (_cfgPartnerEmulation->isNetworkTimeSynchronize == 1);
            b = Convert.ToBoolean(xr.SelectXmlElementValue(b.ToString(), "NetworkTimeSynchronize"));
            _cfgPartnerEmulation->isNetworkTimeSynchronize = (byte)(b ? 1 : 0);

            u = (UInt32)_cfgPartnerEmulation->dialPlan;
            // Unlike the other byte fields, text above 255 throws OverflowException here instead
            // of being cut to 8 bits.
            u = Convert.ToByte(xr.SelectXmlElementValue(u.ToString(), "DialPlan"));
            _cfgPartnerEmulation->dialPlan = (byte)u;

            u = (UInt32)_cfgPartnerEmulation->recallTimerDuration;
            u = Convert.ToUInt32(xr.SelectXmlElementValue(u.ToString(), "RecallTimerDuration"));
            // Text above 2147483647 passes Convert.ToUInt32 but stores as a negative int.
            _cfgPartnerEmulation->recallTimerDuration = (int)u;

            u = (UInt32)_cfgPartnerEmulation->starCodeDialDelay;
            u = Convert.ToUInt32(xr.SelectXmlElementValue(u.ToString(), "StarCodeDialDelay"));
            _cfgPartnerEmulation->starCodeDialDelay = (byte)u;

            u = (UInt32)_cfgPartnerEmulation->holdMusicVolume;
            u = Convert.ToUInt32(xr.SelectXmlElementValue(u.ToString(), "HoldMusicVolume"));
            _cfgPartnerEmulation->holdMusicVolume = (byte)u;

            // The current Native value's text is the fallback, and whatever FromEnumString returns
            // is wrapped and stored as an int.
            xmlString = xr.SelectXmlElementValue(BackupProgrammingProp.Native.ToString(), "BackupProgramming");
            ManagedBackupProgramming emp = new ManagedBackupProgramming();
            emp.SetValue(GenericEnumClass<MBackupProgramming>.FromEnumString(xmlString));
            _cfgPartnerEmulation->backupProgramming = (int)emp.Native;

            xmlString = xr.SelectXmlElementValue(TollCallPrefixProp.Native.ToString(), "TollCallPrefix");
            ManagedTollCallPrefix Tollemp = new ManagedTollCallPrefix();
            Tollemp.SetValue(GenericEnumClass<MTollCallPrefix>.FromEnumString(xmlString));
            _cfgPartnerEmulation->tollCallPrefix = (int)Tollemp.Native;

            // Both relay fields are parsed through MRelayMode, each with its own element and
            // fallback.
            xmlString = xr.SelectXmlElementValue(RelayModeContactClosure1.Native.ToString(), "RelayModeContactClosure1");
            ManagedRelayMode emp2 = new ManagedRelayMode();
            emp2.SetValue(GenericEnumClass<MRelayMode>.FromEnumString(xmlString));
            _cfgPartnerEmulation->relayModeContactClosure1 = (int)emp2.Native;

            xmlString = xr.SelectXmlElementValue(RelayModeContactClosure2.Native.ToString(), "RelayModeContactClosure2");
            ManagedRelayMode emp3 = new ManagedRelayMode();
            emp3.SetValue(GenericEnumClass<MRelayMode>.FromEnumString(xmlString));
            _cfgPartnerEmulation->relayModeContactClosure2 = (int)emp3.Native;

            xmlString = xr.SelectXmlElementValue(SystemModeProp.Native.ToString(), "SystemMode");
            ManagedSystemMode emp4 = new ManagedSystemMode();
            emp4.SetValue(GenericEnumClass<MSystemMode>.FromEnumString(xmlString));
            _cfgPartnerEmulation->systemMode = (int)emp4.Native;

            // "Not Set" marks an absent element, so that list keeps its current slots. Empty
            // pieces keep their slots, so "|123|" clears slot 0, fills slot 1 and clears the
            // remaining slots.
            s = xr.SelectXmlElementValue("Not Set", "AllowedList1");
            if (s != "Not Set")
            {
                // An element whose text is empty yields an empty list, which the setter ignores,
                // so the list keeps its slots rather than being cleared; text with more than ten
                // pieces is likewise ignored as a whole.
                SetAllowedListByNumber(1, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "AllowedList2");
            if (s != "Not Set")
            {
                SetAllowedListByNumber(2, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "AllowedList3");
            if (s != "Not Set")
            {
                SetAllowedListByNumber(3, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "AllowedList4");
            if (s != "Not Set")
            {
                SetAllowedListByNumber(4, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "AllowedList5");
            if (s != "Not Set")
            {
                SetAllowedListByNumber(5, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "AllowedList6");
            if (s != "Not Set")
            {
                SetAllowedListByNumber(6, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "AllowedList7");
            if (s != "Not Set")
            {
                SetAllowedListByNumber(7, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "AllowedList8");
            if (s != "Not Set")
            {
                SetAllowedListByNumber(8, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList1");
            if (s != "Not Set")
            {
                // Disallowed lists follow the same "Not Set" rule and the same limit of one to ten
                // entries.
                SetDisAllowedListByNumber(1, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList2");
            if (s != "Not Set")
            {
                SetDisAllowedListByNumber(2, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList3");
            if (s != "Not Set")
            {
                SetDisAllowedListByNumber(3, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList4");
            if (s != "Not Set")
            {
                SetDisAllowedListByNumber(4, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList5");
            if (s != "Not Set")
            {
                SetDisAllowedListByNumber(5, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList6");
            if (s != "Not Set")
            {
                SetDisAllowedListByNumber(6, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList7");
            if (s != "Not Set")
            {
                SetDisAllowedListByNumber(7, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "DisAllowedList8");
            if (s != "Not Set")
            {
                SetDisAllowedListByNumber(8, ReadSingleBarStringList(s));
            }

            s = xr.SelectXmlElementValue("Not Set", "EmergencyList");
            if (s != "Not Set")
            {
                // The emergency list takes the same path, through SetEmergencyList.
                SetEmergencyList(ReadSingleBarStringList(s));
            }

            u = (UInt32)_cfgPartnerEmulation->wakeUpMaxRetries;
            u = Convert.ToUInt32(xr.SelectXmlElementValue(u.ToString(), "WakeUpMaxRetries"));
            _cfgPartnerEmulation->wakeUpMaxRetries = (byte)u;

            u = (UInt32)_cfgPartnerEmulation->wakeUpTimeInterval;
            u = Convert.ToUInt32(xr.SelectXmlElementValue(u.ToString(), "WakeUpTimeInterval"));
            // Same unsigned-to-int conversion as RecallTimerDuration.
            _cfgPartnerEmulation->wakeUpTimeInterval = (int)u;

            b = (_cfgPartnerEmulation->norstarMode == 1);
            b = Convert.ToBoolean(xr.SelectXmlElementValue(b.ToString(), "NorstarMode"));
            _cfgPartnerEmulation->norstarMode = (byte)(b ? 1 : 0);
        }
    }
    /// <summary>
    /// Returns 36 column names in the order ToSingleBarString writes its 36 values, joined by
    /// delimiter with none after the last. Several differ from the XML element names, e.g.
    /// IsRingOnTransfer for RingOnTransfer and ContactClosure1 for RelayModeContactClosure1, so
    /// they match the bar form, not ToXml.
    /// </summary>
    static public string ParameterNames(string delimiter)
    {
        string s = String.Empty;
        s += "NumberOfLines" + delimiter;
        s += "IsRingOnTransfer" + delimiter;
        s += "TransferReturnRings" + delimiter;
        s += "IsOutsideConferencing" + delimiter;
        s += "DialoutPassword" + delimiter;
        s += "IsAutomaticDaylightSaving" + delimiter;
        s += "IsNetworkTimeSynchronize" + delimiter;
        s += "BackupProgramming" + delimiter;
        s += "TollCallPrefix" + delimiter;
        s += "DialPlan" + delimiter;
        s += "RecallTimerDuration" + delimiter;
        s += "StarCodeDialDelay" + delimiter;
        s += "ContactClosure1" + delimiter;
        s += "ContactClosure2" + delimiter;
        s += "HoldMusicVolume" + delimiter;
        s += "SystemMode" + delimiter;
        s += "AllowedList1" + delimiter;
        s += "AllowedList2" + delimiter;
        s += "AllowedList3" + delimiter;
        s += "AllowedList4" + delimiter;
        s += "AllowedList5" + delimiter;
        s += "AllowedList6" + delimiter;
        s += "AllowedList7" + delimiter;
        s += "AllowedList8" + delimiter;
        s += "DisallowedList1" + delimiter;
        s += "DisallowedList2" + delimiter;
        s += "DisallowedList3" + delimiter;
        s += "DisallowedList4" + delimiter;
        s += "DisallowedList5" + delimiter;
        s += "DisallowedList6" + delimiter;
        s += "DisallowedList7" + delimiter;
        s += "DisallowedList8" + delimiter;
        s += "EmergencyList" + delimiter;
        s += "WakeUpMaxRetries" + delimiter;
        s += "WakeUpTimeInterval" + delimiter;
        s += "NorstarMode";
        return s;
    }

    /// <summary>
    /// Builds one line of 36 values separated by '|', with no trailing bar. Bools appear as
    /// "True"/"False", not lowercased as in ToXml. Enum fields use the wrapper's own ToString
    /// rather than Native. Each list is joined with ':' so it stays inside one '|' column.
    /// </summary>
    public unsafe string ToSingleBarString()
    {
        string s;
        String delimiter = "|";
        s = String.Empty;

        UInt32 u;
        bool b;

        u = (UInt32)_cfgPartnerEmulation->numberOfLines;
        s += u.ToString() + delimiter;

        b = (_cfgPartnerEmulation->isRingOnTransfer == 1);
        s += b.ToString() + delimiter;

        u = (UInt32)_cfgPartnerEmulation->transferReturnRings;
        s += u.ToString() + delimiter;

        b = (_cfgPartnerEmulation->isOutsideConferencing == 1);
        s += b.ToString() + delimiter;

        s += new String(_cfgPartnerEmulation->dialoutPassword) + delimiter;

        b = (_cfgPartnerEmulation->isAutomaticDaylightSaving == 1);
        s += b.ToString() + delimiter;

        b = (_cfgPartnerEmulation->isNetworkTimeSynchronize == 1);
        s += b.ToString() + delimiter;

        s += BackupProgrammingProp.ToString() + delimiter;

        s += TollCallPrefixProp.ToString() + delimiter;

        u = (UInt32)_cfgPartnerEmulation->dialPlan;
        s += u.ToString() + delimiter;

        u = (UInt32)_cfgPartnerEmulation->recallTimerDuration;
        s += u.ToString() + delimiter;

        u = (UInt32)_cfgPartnerEmulation->starCodeDialDelay;
        s += u.ToString() + delimiter;

        s += RelayModeContactClosure1.ToString() + delimiter;

        s += RelayModeContactClosure2.ToString() + delimiter;

        u = (UInt32)_cfgPartnerEmulation->holdMusicVolume;
        s += u.ToString() + delimiter;

        s += SystemModeProp.ToString() + delimiter;

        // Trailing empty slots vanish: a list with "1" and "2" in its first two slots and the rest
        // empty becomes "1:2".
        s += ConvertArrayToString(GetAllowedListByNumber(1)) + delimiter;
        s += ConvertArrayToString(GetAllowedListByNumber(2)) + delimiter;
        s += ConvertArrayToString(GetAllowedListByNumber(3)) + delimiter;
        s += ConvertArrayToString(GetAllowedListByNumber(4)) + delimiter;
        s += ConvertArrayToString(GetAllowedListByNumber(5)) + delimiter;
        s += ConvertArrayToString(GetAllowedListByNumber(6)) + delimiter;
        s += ConvertArrayToString(GetAllowedListByNumber(7)) + delimiter;
        s += ConvertArrayToString(GetAllowedListByNumber(8)) + delimiter;

        s += ConvertArrayToString(GetDisAllowedListByNumber(1)) + delimiter;
        s += ConvertArrayToString(GetDisAllowedListByNumber(2)) + delimiter;
        s += ConvertArrayToString(GetDisAllowedListByNumber(3)) + delimiter;
        s += ConvertArrayToString(GetDisAllowedListByNumber(4)) + delimiter;
        s += ConvertArrayToString(GetDisAllowedListByNumber(5)) + delimiter;
        s += ConvertArrayToString(GetDisAllowedListByNumber(6)) + delimiter;
        s += ConvertArrayToString(GetDisAllowedListByNumber(7)) + delimiter;
        s += ConvertArrayToString(GetDisAllowedListByNumber(8)) + delimiter;

        s += ConvertArrayToString(GetEmergencyList()) + delimiter;

        u = (UInt32)_cfgPartnerEmulation->wakeUpMaxRetries;
        s += u.ToString() + delimiter;

        u = (UInt32)_cfgPartnerEmulation->wakeUpTimeInterval;
        s += u.ToString() + delimiter;

        b = (_cfgPartnerEmulation->norstarMode == 1);
        s += b.ToString();
        return s;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsStarCodeDialDelayActive()
    {
        // Returns false only when the stored delay is exactly 100; every other value, 0 included,
        // counts as active.
        return _cfgPartnerEmulation->starCodeDialDelay != 100;
    }

    /// <summary>
    /// Appends every entry followed by ':' and then strips all trailing colons, so ["1", "", "2",
    /// ""] gives "1::2". An all-empty list gives the empty string, and interior empty entries keep
    /// their places.
    /// </summary>
    public string ConvertArrayToString(ArrayList strings)
    {
        String s = String.Empty;
        String delimiter = ":";

        if (strings.Count > 0)
        {
            int j = 0;

            if (j < strings.Count)
            {
                for (j = 0; j < strings.Count; j++)
                {
                    s += (strings[j] + delimiter);
                }
            }
            s = s.TrimEnd(':');
        }

        return s;
    }
    
    /// <summary>
    /// Splits on ':' and drops empty pieces, so "1::2" gives just "1" and "2" and does not keep the
    /// slot positions that ConvertArrayToString preserved. Null or empty input gives an empty list.
    /// </summary>
    public ArrayList CovertStringToArrayList(String value)
    {
        int i;
        String[] splitString;
        ArrayList al = new ArrayList();
        String delimiter = ":";

        if (value != null && value.Length > 0)
        {
            splitString = value.Split(Convert.ToChar(delimiter));

            if (0 < splitString.Length)
            {
                for (i = 0; i < splitString.Length; i++)
                {
                    if (splitString[i] != null && splitString[i].Length > 0)
                    {
                        al.Add(splitString[i]);
                    }
                }
            }
        }

        return al;
    }

    /// <summary>
    /// Writes every entry followed by '|', so ten entries give ten bars, including one after the
    /// last. A list of zero or more than ten entries gives the empty string.
    /// </summary>
    private String WriteSingleBarStringList(ArrayList strings)
    {
        int i;
        String s = String.Empty;
        String delimiter = "|";

        if (strings.Count > 0 && strings.Count <= 10)
        {
            i = 0;

            if (i < strings.Count)
            {
                for (i = 0; i < strings.Count; i++)
                {
                    s += (strings[i] + delimiter);
                }
            }
        }

        return s;
    }

    /// <summary>
    /// Splits on '|' and keeps every piece in its position, empty ones included, except the empty
    /// piece after a final '|'. The ten slots written by WriteSingleBarStringList therefore read
    /// back as ten entries.
    /// </summary>
    private ArrayList ReadSingleBarStringList(String value)
    {
        int i;
        String[] splitString;
        ArrayList al = new ArrayList();
        String delimiter = "|";

        if (value != null && value.Length > 0)
        {
            splitString = value.Split(Convert.ToChar(delimiter));

            if (0 < splitString.Length)
            {
                for (i = 0; i < splitString.Length; i++)
                {
                    // For "a||" the pieces are "a", "" and "", and only the last one is dropped,
                    // giving two entries.
                    if (i < splitString.Length - 1 || splitString[i].Length > 0)
                    {
                        al.Add(splitString[i]);
                    }
                }
            }
        }

        return al;
    }     
}
