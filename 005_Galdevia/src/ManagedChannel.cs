using System;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// Managed Channel Info
/// </summary>
public class ManagedChannel : ManagedRecord
{
    /// <summary>
    /// Points into the native channel record. Every property reads and writes at fixed byte offsets
    /// from here, so the offsets must match the native layout.
    /// </summary>
    protected unsafe CfgChannel* _channel;

    /// <summary>
    ///  Managed Channel Info Constructor
    /// </summary>
    public unsafe ManagedChannel(ManagedCfgSystem mSystem, CfgChannel* channel) : base(mSystem, ManagedRecordType.mRecordChannel, (ConfigObj*)channel)
    {
        // Stays false if the assignment throws, so the finally block disposes the half-built
        // wrapper and the base class does not keep a registered but unusable record.
        bool bConstructed = false;
        try
        {
            _channel = channel;
            bConstructed = true;
        }
        finally
        {
            if (!bConstructed)
                Dispose(true);
        }
    }

    /// <summary>
    /// Clone the record
    /// </summary>
    public unsafe override object Clone()
    {
        // Starts uninitialised. It is only read after the try block completes, which means
        // allocation and construction both succeeded.
        CfgChannel* ptrNewchan;
        bool bAllocated = false;

        // Allocates 180 bytes of native memory for the new record; the channel fields read here
        // end at offset 172.
        CfgChannel* ptrChan = (CfgChannel*)Module1.@new(180u);
        try
        {
            // A null allocation gives a null record instead of calling ConstructCfgChannel on it.
            ptrNewchan = (ptrChan != null ? Module1.ConstructCfgChannel(ptrChan) : null);
            bAllocated = true;
        }
        finally
        {
            // Frees the raw block only when ConstructCfgChannel threw. After success the block belongs to the
            // constructed record and must not be deleted here.
            if (!bAllocated)
                Module1.delete((void*)ptrChan);
        }

        // Copies the native contents from this record into the new one with CopyCfgChannel. The clone then
        // holds its own storage and does not share this record's.
        Module1.CopyCfgChannel(ptrNewchan, _channel);

        ManagedChannel channel = new ManagedChannel(_systemdata, ptrNewchan);

        // Marks the wrapper as holding storage this method allocated, not storage from the
        // system's own lists.
        channel.Cloned = true;

        return channel;
    }

    public unsafe ManagedChannel op_Assign(System.Object rhs)
    {
        // Matches the exact runtime type only, so an instance of a subclass is not accepted and
        // null is returned.
        if (rhs.GetType() == typeof(ManagedChannel))
        {
            ManagedChannel channel = rhs as ManagedChannel;

            // Copies the native contents of rhs into this record. The copy runs in the same
            // direction as in Clone.
            Module1.CopyCfgChannel(_channel, channel._channel);

            return channel;
        }

        return null;
    }

    public override String PropertyAsString(String value)
    {
        // Returns an empty string for every property name.
        return string.Empty;
    }

    /// <summary>
    /// Retrieves Information about the Channel
    /// </summary>
    public override ManagedFieldInfo GetFieldInfo(String fieldName)
    {
        // DeclaredOnly limits the search to public instance members declared on the runtime type
        // itself. The name match is case-sensitive, and null is returned when no property matches.
        MemberInfo[] aMembers = this.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        for (int i = 0; i < aMembers.Length; i++)
        {
            if ((aMembers[i].MemberType == MemberTypes.Property) && (aMembers[i].Name == fieldName))
            {
                return new ManagedFieldInfo(aMembers[i].Name, GetDisplayName(aMembers[i].Name));
            }
        }
        return null;
    }

    /// <summary>
    /// To Display string for Channel
    /// </summary>
    public override unsafe string ToString()
    {
        // Reads a null-terminated UTF-16 string starting at offset 72, which holds the line
        // appearance ID.
        string sStr = new string((char*)((byte*)_channel + 72));
        // Formats the record as incoming group, outgoing group and line appearance ID, for example
        // "5, 7, A100".
        return string.Format("{0}, {1}, {2}", Convert.ToString(*(int*)((byte*)_channel + 64)), Convert.ToString(*(int*)((byte*)_channel + 68)), sStr);
    }

    /// <summary>
    /// Serailizes the Object to XML
    /// </summary>
    public unsafe override void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("ManagedChannel");

        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());

        // Offset 64 holds the incoming group ID as a 32-bit int.
        writer.WriteElement("IncomingGroupID", (*(int*)((byte*)_channel + 64)).ToString());

        // Offset 68 holds the outgoing group ID.
        writer.WriteElement("OutGoingGroupID", (*(int*)((byte*)_channel + 68)).ToString());

        // Offset 72 holds the line appearance ID. Its 32 bytes run up to offset 104, which is room
        // for 16 UTF-16 chars.
        String sResult = new string((char*)((byte*)_channel + 72));

        writer.WriteElement("LineAppearanceID", (sResult).ToString());

        // Offset 104 holds the local number. Its 68 bytes (34 chars) end exactly at offset 172.
        sResult = new string((char*)((byte*)_channel + 104));

        writer.WriteElement("LocalNumber", (sResult).ToString());

        // Only a byte equal to 1 reads as true, so any other nonzero value is written out as
        // False.
        writer.WriteElement("Privacy", (*((byte*)_channel + 172) == 1).ToString());

        writer.WriteEndElement();
    }

    /// <summary>
    /// Constructs an object from a portion of a serailzied XML document
    /// </summary>
    public unsafe override void FromXml(System.Xml.XmlNode node, [MarshalAs(UnmanagedType.U1)] Boolean bMerge)
    {
        // Each field passes its current value as the default, so an element missing from the XML
        // leaves that field unchanged.
        XmlNodeConfigReader configReader = new XmlNodeConfigReader(node);

        String sStrValue, sCurrentValue;
        Int32 iValue;

        // Fields are written one by one. If a later conversion throws, for example on non-numeric
        // text, the fields before it have already been changed.
        iValue = Convert.ToInt32(configReader.SelectXmlElementValue(Convert.ToString((*(int*)((byte*)_channel + 64))), "IncomingGroupID"));
        *(int*)((byte*)_channel + 64) = iValue;

        iValue = Convert.ToInt32(configReader.SelectXmlElementValue(Convert.ToString(*(int*)((byte*)_channel + 68)), "OutGoingGroupID"));
        *(int*)((byte*)_channel + 68) = iValue;

        sStrValue = new string((char*)((byte*)_channel + 72));

        sCurrentValue = configReader.SelectXmlElementValue(sStrValue.ToString(), "LineAppearanceID");
        // Copies the text with a limit of 16 chars, the size of the field that ends at offset 104.
        ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 72), sCurrentValue, 16);

        sStrValue = new string((char*)((byte*)_channel + 104));

        sCurrentValue = configReader.SelectXmlElementValue(sStrValue.ToString(), "LocalNumber");
        // Copies the text with a limit of 34 chars, the size of the field that ends at the privacy
        // byte at 172.
        ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 104), sCurrentValue, 34);

        // Convert.ToBoolean accepts only "True" or "False", ignoring case, and throws on any other
        // text.
        *(bool*)((byte*)_channel + 172) = Convert.ToBoolean(configReader.SelectXmlElementValue((*((byte*)_channel + 172) == 1).ToString(), "Privacy"));
    }

    /// <summary>
    /// Channel Incoming Group ID
    /// </summary>
    /// <value>Value as integer</value>
    public unsafe Int32 IncomingGroupID
    {
        get { return *(int*)((byte*)_channel + 64); }
        set { *(int*)((byte*)_channel + 64) = value; }
    }

    /// <summary>
    /// Channel Outgoing Group ID
    /// </summary>
    /// <value>Value as integer</value>
    public unsafe Int32 OutGoingGroupID
    {
        get { return *(int*)((byte*)_channel + 68); }
        set { *(int*)((byte*)_channel + 68) = value; }
    }

    /// <summary>
    /// Channel Line Appearance ID (Equipement ID)
    /// </summary>
    /// <remarks>
    /// This is the the Line Appearance ID. It uniquely identifies subscriber equipment within a 
    /// Forge system
    /// </remarks>
    /// <value>Value as String</value>
    public unsafe string LineAppearanceID
    {
        // Reads up to the first null char, so the string stored in the native field must be
        // terminated.
        get { return new string((char*)((byte*)_channel + 72)); }
        // Copies at most 16 chars into the field at offset 72, so that the write does not run into
        // the local number at 104.
        set { ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 72), value, 16); }
    }

    /// <summary>
    /// Channel LocalNumber
    /// </summary>
    /// <value>Value as string</value>
    public unsafe string LocalNumber
    {
        get { return new string((char*)((byte*)_channel + 104)); }
        // Copies at most 34 chars into the field at offset 104, so that the write does not reach
        // the privacy byte at 172.
        set { ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 104), value, 34); }
    }

    /// <summary>
    /// Channel Privacy Flag
    /// </summary>
    /// <remarks>
    /// This flag indicates if privacy is enabled for the equipment
    /// </remarks>
    /// <value>Value as Boolean</value>
    public unsafe Boolean Privacy
    {
        // Marshals the value as a single byte, matching the one-byte native flag.
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (*((byte*)_channel + 172) == 1); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { *(bool*)((byte*)_channel + 172) = value; }
    }

    /// <summary>
    /// Gets a Pointer to the Configuration Object.
    /// </summary>
    public unsafe CfgChannel* ConfigObject
    {
        // Returns the raw native pointer. It stays valid only as long as this record's native
        // storage.
        get { return _channel; }
    }

    /// <summary>
    /// Gets the number of Fields to be displayed by default.
    /// </summary>
    /// <returns>Count of display Fields by default.</returns>
    public override int GetDefaultDisplayFieldCount()
    {
        // This count must equal the length of the array returned by GetDefaultDisplayFields.
        return 3;
    }

    /// <summary>
    /// Gets the Fields to be displayed by default.
    /// </summary>
    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        ManagedFieldInfo[] aFields = new ManagedFieldInfo[3];
        aFields[0] = new ManagedFieldInfo("IncomingGroupID", GetDisplayName("IncomingGroupID"));
        aFields[1] = new ManagedFieldInfo("OutGoingGroupID", GetDisplayName("OutGoingGroupID"));
        aFields[2] = new ManagedFieldInfo("LineAppearanceID", GetDisplayName("LineAppearanceID"));
        return aFields;
    }

    /// <summary>
    /// Gets the Key Field value for this record.
    /// </summary>
    /// <returns>Key Field value for this record.</returns>
    public override unsafe string GetKeyFieldValue()
    {
        // The line appearance ID serves as the key, so records are identified by the string at
        // offset 72.
        return new string((char*)((byte*)_channel + 72));
    }

    /// <summary>
    /// Gets the Key Field for this record type.
    /// </summary>
    public override ManagedFieldInfo[] GetKeyFields()
    {
        ManagedFieldInfo[] aFields = new ManagedFieldInfo[1];
        aFields[0] = new ManagedFieldInfo("LineAppearanceID", GetDisplayName("Line Appearance Id"));
        return aFields;
    }

    /// <summary>
    /// Gets a value indicating whether or not the parameter is the name of a Key field for this record.
    /// </summary>
    /// <returns>True if parameter is a Key field for this record; otherwise false.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean IsKeyField(String fieldName)
    {
        // The comparison is exact and case-sensitive against the property name.
        return ((fieldName) == "LineAppearanceID");
    }
} // ManagedChannel End
