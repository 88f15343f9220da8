/*
 * Wraps a native wireless LAN configuration record, reached through a pointer, so it can be used
 * for display, key lookup and XML. The constructor stores the same pointer the base record
 * receives. Every property and both XML methods then read and write that native memory directly,
 * with nothing cached. SSID, channel, connect-any flag, encryption, transmit key index and the
 * four 40-byte key slots go through ToXml and FromXml; the access-point MAC list and running state
 * are read-only. SSID is both the key field and the string form.
 */
using System;
using System.Xml;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// Record type 44, offered for PIM hardware templates; each instance wraps one native record and is
/// built with its parent system object.
/// </summary>
[RecordTypeAttribute(44)]
[TemplateConfigItem(TemplateType.PIMHardware)]
public class ManagedCfgWirelessLAN : ManagedRecord
{
    unsafe private CoreServices.CfgWirelessLAN* _cfgWirelessLAN;

    public unsafe ManagedCfgWirelessLAN(ManagedCfgSystem parent, CoreServices.CfgWirelessLAN* pcfg)
        : base(parent, ManagedRecordType.mRecordWirelessLAN, (CoreServices.ConfigObj*)pcfg)
    {
        // apiOp becomes true only after the pointer is stored, so if anything before it throws,
        // the finally block disposes the half-built object before the exception propagates.
        bool apiOp = false;

        try
        {
            _cfgWirelessLAN = pcfg;
            apiOp = true;
        }
        finally
        {
            if (apiOp == false)
            {
                this.Dispose(true);
            }
        }
    }


    #region public methods and properties

    public unsafe System.String ManagedGUID
    {
        get { return ManagedAssistant.GuidAsString(&(_cfgWirelessLAN->guid)); }
        set { ManagedAssistant.CopyGuidFromString(&(_cfgWirelessLAN->guid), value); }
    }

    public unsafe System.String SSID
    {
        get
        {
            // ssid holds characters rather than a terminated string, and ssidlen alone decides how
            // many are read, so a length of 0 gives an empty string.
            return new System.String(_cfgWirelessLAN->ssid, 0, (System.Byte)(_cfgWirelessLAN->ssidlen));
        }
        set
        {
            // Up to 32 characters; ssidlen says how many the name has.
            int length = Math.Min(value.Length, 32);
            for (int i = 0; i < length; i++)
                _cfgWirelessLAN->ssid[i] = value[i];
            // Longer names are cut, so a 40-character value stores its first 32 characters and
            // ssidlen 32.
            _cfgWirelessLAN->ssidlen = (System.Byte)length;
        }
    }

    public unsafe System.String Channel
    {
        get { return Convert.ToString(_cfgWirelessLAN->channel); }
        // Convert.ToInt32 throws on non-numeric text, and the byte cast keeps only the low 8 bits,
        // so "300" stores 44 in the default unchecked context.
        set { _cfgWirelessLAN->channel = (System.Byte)Convert.ToInt32(value); }
    }

    public unsafe bool AcceptAny
    {
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get { return _cfgWirelessLAN->AssociateAny == 1; }
        [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        set { _cfgWirelessLAN->AssociateAny = (System.Byte)(value ? 1 : 0); }
    }

    public unsafe EncryptionInfo Encryption
    {
        // The native enum is widened to int for EncryptionInfo, and the setter casts Value
        // straight back, so the two directions mirror each other.
        get { var eval = new EncryptionInfo(); eval.SetValue((int)_cfgWirelessLAN->encryption); return eval; }
        set { _cfgWirelessLAN->encryption = (Encryption)value.Value; }
    }

    public unsafe System.Collections.ArrayList Keys
    {
        get
        {
            // Builds four strings, one per 40-byte slot in keys: j is the slot start (0, 40, 80,
            // 120) and i the offset within it. Each byte becomes one char, so every string is
            // exactly 40 characters, trailing zero bytes included.
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            int j = 0;
            do
            {
                String temp = "";
                int i = 0;
                do
                {
                    char theChar = (char)(_cfgWirelessLAN->keys[j + i]);
                    temp += theChar;
                    i++;
                } while (i < 40);

                list.Add(temp);
                j += 40;
            } while (j < 40 * 4);

            return list;
        }
    }

    public unsafe int KeyIndex
    {
        get { return _cfgWirelessLAN->keyIndex; }
        // Values outside 0 to 3, one per key slot, are ignored without error, and the old index
        // stays.
        set { if ((value >= 0) && (value <= 3)) _cfgWirelessLAN->keyIndex = (System.Byte)value; }
    }

    public unsafe System.Collections.ArrayList MacAddresses
    {
        get
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // Scans all 260 access-point entries and skips those whose halves are both zero. upper
            // carries the first two address bytes in its low 16 bits and lower the last four, so
            // upper 0x1A2B with lower 0x3C4D5E6F formats as 1a:2b:3c:4d:5e:6f.
            System.Object[] parms = new System.Object[6];
            UInt32 lower, upper;
            int i = 0;
            do
            {
                upper = _cfgWirelessLAN->ap[i].m_upperOUI;
                lower = _cfgWirelessLAN->ap[i].m_lowerOUI;
                if ((upper != 0) || (lower != 0))
                {
                    parms[0] = (upper >> 8) & 0xFF;
                    parms[1] = upper & 0xFF;
                    // No mask is needed, because shifting an unsigned 32-bit value right by 24
                    // leaves only its top byte.
                    parms[2] = (lower >> 24);
                    parms[3] = (lower >> 16) & 0xFF;
                    parms[4] = (lower >> 8) & 0xFF;
                    parms[5] = lower & 0xFF;
                    list.Add(String.Format("{0:x2}:{1:x2}:{2:x2}:{3:x2}:{4:x2}:{5:x2}", parms));
                }
                i++;
            } while (i < 260);

            return list;
        }
    }

    public unsafe bool CardIsRunning
    {
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        get { return _cfgWirelessLAN->runningState == 1; }
    }

    #endregion

    #region Overridden methods
    public override String GetKeyFieldValue()
    {
        return SSID;
    }

    public override int GetDefaultDisplayFieldCount()
    {
        // Must match the length of the array that GetDefaultDisplayFields builds.
        return 2;
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        ManagedFieldInfo[] p = new ManagedFieldInfo[2];
        p[0] = new ManagedFieldInfo("SSID", this.GetDisplayName("SSID"));
        p[1] = new ManagedFieldInfo("Channel", this.GetDisplayName("Channel"));
        return p;
    }

    public override ManagedFieldInfo[] GetKeyFields()
    {
        ManagedFieldInfo[] p = new ManagedFieldInfo[1];
        p[0] = new ManagedFieldInfo("SSID", this.GetDisplayName("SSID"));
        return p;
    }

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override bool IsKeyField(System.String name)
    {
        if (name == "SSID")
        {
            return true;
        }
        return false;
    }

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public override bool IsForDisplay(System.String name)
    {
        // Four fields are displayable, two more than the default column set.
        if ((name == "SSID") || (name == "Channel") || (name == "AcceptAny") || (name == "Encryption"))
        {
            return true;
        }
        return false;
    }

    public override String ToString()
    {
        return this.SSID;
    }

    #endregion

    #region Static methods

    public static String ParameterNames(String delimiter)
    {
        // Ten names joined by the delimiter with none after the last, so "," gives
        // "WL_Name,WL_Frequency,...,WL_Guid"; WL_Frequency names the channel value.
        String toReturn = String.Empty;
        toReturn += ("WL_Name" + delimiter);
        toReturn += ("WL_Frequency" + delimiter);
        toReturn += ("WL_AcceptAny" + delimiter);
        toReturn += ("WL_Encryption" + delimiter);
        toReturn += ("WL_CurrentKey" + delimiter);
        toReturn += ("WL_Key1" + delimiter);
        toReturn += ("WL_Key2" + delimiter);
        toReturn += ("WL_Key3" + delimiter);
        toReturn += ("WL_Key4" + delimiter);
        toReturn += "WL_Guid";
        return toReturn;
    }

    #endregion

    #region Instance field externals for xml serialization

    unsafe public override void ToXml(ManagedXMLWriter writer)
    {
        // The writer is given the object being serialized and cleared again at the end, so these
        // calls bracket all element writes.
        writer.SetObject(this);
        writer.WriteStartElement("WirelessLAN");
        writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString(&(_cfgWirelessLAN->guid)));

        writer.WriteElement("SSID", SSID);
        writer.WriteElement("Frequency", Convert.ToString(_cfgWirelessLAN->channel));
        // Written as "true" or "false" in lower case, which Convert.ToBoolean in FromXml reads
        // back.
        writer.WriteElement("AcceptAny", Convert.ToString(_cfgWirelessLAN->AssociateAny == 1).ToLower());
        writer.WriteElement("Encryption", this.Encryption.Native.ToString());
        writer.WriteElement("TxKeyIndex", Convert.ToString(_cfgWirelessLAN->keyIndex));
        // Each key slot starts at a multiple of 40 within keys and is converted with
        // ByteArrayToString, not the one-char-per-byte form used by the Keys property.
        writer.WriteElement("EncryptKey_0", ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[0 * 40])) );
        writer.WriteElement("EncryptKey_1", ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[1 * 40])));
        writer.WriteElement("EncryptKey_2", ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[2 * 40])));
        writer.WriteElement("EncryptKey_3", ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[3 * 40])));

        writer.WriteEndElement();
        writer.SetObject(null);
    }

    unsafe public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

        // The GUID is replaced only for a full load, so a merge keeps this record's own identity.
        if (bMerge == false)
            ManagedAssistant.CopyGuidFromString(&(_cfgWirelessLAN->guid), reader.SelectXmlAttributeValue(ManagedAssistant.GuidAsString(&(_cfgWirelessLAN->guid)), "GUID"));

        // Assigning through the SSID setter applies the 32-character cap and updates ssidlen.
        this.SSID = reader.SelectXmlElementValue(SSID, "SSID");
        // Convert.ToByte throws on text that is not a whole number from 0 to 255.
        _cfgWirelessLAN->channel = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgWirelessLAN->channel), "Frequency"));
        _cfgWirelessLAN->AssociateAny = Convert.ToBoolean(reader.SelectXmlElementValue(Convert.ToString(_cfgWirelessLAN->AssociateAny == 1), "AcceptAny")) ? (System.Byte)1 : (System.Byte)0;

        // When the reader returns the "Not Set" text, the stored encryption stays unchanged; any
        // other text is parsed as an Encryption name.
        String encryptionString = reader.SelectXmlElementValue("Not Set", "Encryption");
        if (encryptionString != "Not Set")
        {
            EncryptionInfo enc = new EncryptionInfo();
            enc.SetValue((System.Object)GenericEnumClass<Encryption>.FromEnumString(encryptionString));
            _cfgWirelessLAN->encryption = (Encryption)enc.Value;
        }
        // Written straight to the field, so the 0 to 3 range of the KeyIndex setter is not applied
        // here.
        _cfgWirelessLAN->keyIndex = Convert.ToByte(reader.SelectXmlElementValue(Convert.ToString(_cfgWirelessLAN->keyIndex), "TxKeyIndex"));
        // Each key is copied back into its own 40-byte slot, with 40 passed as the limit.
        ManagedAssistant.CopyStringToByteArray(&(_cfgWirelessLAN->keys[0 * 40]), reader.SelectXmlElementValue(ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[0 * 40])), "EncryptKey_0"), 40);
        ManagedAssistant.CopyStringToByteArray(&(_cfgWirelessLAN->keys[1 * 40]), reader.SelectXmlElementValue(ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[1 * 40])), "EncryptKey_1"), 40);
        ManagedAssistant.CopyStringToByteArray(&(_cfgWirelessLAN->keys[2 * 40]), reader.SelectXmlElementValue(ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[2 * 40])), "EncryptKey_2"), 40);
        ManagedAssistant.CopyStringToByteArray(&(_cfgWirelessLAN->keys[3 * 40]), reader.SelectXmlElementValue(ManagedAssistant.ByteArrayToString(&(_cfgWirelessLAN->keys[3 * 40])), "EncryptKey_3"), 40);
    }

    #endregion
}
