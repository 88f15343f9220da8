/*
 * Wraps a native SIP trunk channel struct so managed code can read, edit, clone and serialize it.
 * The properties and the XML methods read and write fixed byte offsets inside the struct behind
 * _channel, so the managed object keeps no separate copy of the values. One constructor allocates
 * and constructs a fresh struct; the other wraps a pointer it is given. ToXml and FromXml use the
 * same element names, and both handle the AppearanceId, Password, DIDIncoming and UseProfile group
 * only when ManagedCfgSystem._partnerSystem is set.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;


public class ManagedSIPChannel : ManagedRecord
{

    /// <summary>
    /// Native struct behind every accessor. String fields hold UTF-16 text, 80 chars (160 bytes)
    /// each, e.g. Name at 68 and AuthName at 228; AppearanceId holds 16 chars, from 734 to 766. The
    /// last string, at 1256, ends at byte 1416.
    /// </summary>
    protected unsafe CfgSIPTrunkChannel* _channel;

    /// <summary>
    /// The base is built with a null object pointer, and ObjectsData is set only after the native
    /// struct exists. On a failure the raw block is freed and the base disposed before the
    /// exception leaves.
    /// </summary>
    public unsafe ManagedSIPChannel(ManagedCfgSystem mSystem) : 
        base(mSystem, ManagedRecordType.mRecordChannel, null)
    {
        // This constuctor is needed to create a new Managed Channel        
        try
        {
            CfgSIPTrunkChannel* memory = (CfgSIPTrunkChannel*)NativeMethods.New(1416u);
            CfgSIPTrunkChannel* channel = null;
            if (memory != null)
            {
                try
                {
                    // Constructs the struct in place; if this throws, the raw block is freed with
                    // Delete because the base has not been given it yet.
                    channel = NativeMethods.ConstructSIPTrunkChannel(memory);
                }
                catch (Exception)
                {
                    NativeMethods.Delete(memory);
                    throw;
                }
            }

            this._channel = channel;

            // Hands the same pointer to the base as ObjectsData, since base(...) received null.
            ObjectsData = (ConfigObj*)this._channel;

        }
        catch (Exception)
        {
            base.Dispose(true);
            throw;
        }

        return;
    }


    /// <summary>
    /// Wraps the given pointer as is: nothing is allocated or copied, so edits through this object
    /// change the caller's struct directly.
    /// </summary>
    public unsafe ManagedSIPChannel(ManagedCfgSystem mSystem, CfgSIPTrunkChannel* channel) : 
        base(mSystem, ManagedRecordType.mRecordChannel, (ConfigObj*)(channel))
    {
        // This constuctor is used to create a new Managed Chnnale based on an existing unmanaged temp channel or existing unmanaged channel
        try
        {
            _channel = channel;
            return;
        }

        catch (Exception)
        {
            base.Dispose(true);
            throw;
        }
    }

    /// <summary>
    /// Builds a fresh native struct, copies this channel's fields into it and wraps it with the
    /// pointer constructor, so the clone and this object share no native memory. Cleanup on a
    /// failed construction works as in the first constructor.
    /// </summary>
    public unsafe override object Clone()
    {
        // Create a temp channel
        CfgSIPTrunkChannel* memory = (CfgSIPTrunkChannel*)NativeMethods.New(1416u);
        CfgSIPTrunkChannel* tempChannel = null;
        if (memory != null)
        {
            try
            {
                tempChannel = NativeMethods.ConstructSIPTrunkChannel(memory);
            }
            catch (Exception)
            {
                NativeMethods.Delete(memory);
                throw;
            }
        }
        // Copy contents of Managed Channel into temp channel
        NativeMethods.CopySIPTrunkChannel(tempChannel, this._channel);
        // Create new managed channel based on cloned - temp channel and Managed System
        ManagedSIPChannel clonedChannel = new ManagedSIPChannel(this._systemdata, tempChannel);
        // By default VC sets copy to False, Pass TRUE to make this an UPDATE Function
        clonedChannel.Cloned = true;
        return clonedChannel;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe ManagedSIPChannel op_Assign(object rhs)
    {
        if (rhs.GetType() == typeof(ManagedSIPChannel))
        {
            var lhs = rhs as ManagedSIPChannel;
            NativeMethods.CopySIPTrunkChannel(this._channel, lhs._channel);
            return lhs;
        }
        return null;
    }

    public override string PropertyAsString(string value)
    {
        return "";
    }

    /// <summary>
    /// Searches only public instance members declared on this class, not inherited ones, for a
    /// property whose name matches exactly, case included. "DisplayName" yields a ManagedFieldInfo
    /// with GetDisplayName("DisplayName"); "displayname" yields null.
    /// </summary>
    public override ManagedFieldInfo GetFieldInfo(string fieldName)
    {
        System.Reflection.MemberInfo[] objects = this.GetType().GetMembers(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

        for (int I = 0; I < objects.Length; I++)
        {
            if (objects[I].MemberType == System.Reflection.MemberTypes.Property && objects[I].Name == fieldName)
            {
                return new ManagedFieldInfo(objects[I].Name, GetDisplayName(objects[I].Name));
            }
        }
        return null;
    }

    /// <summary>
    /// Joins IncomingGroupID (716), OutGoingGroupID (720) and DisplayName (388) with ", "; for 3, 5
    /// and "Trunk A" it returns "3, 5, Trunk A".
    /// </summary>
    public override unsafe string ToString()
    {
        return $"{Convert.ToString(*(int*)((byte*)_channel + 716))}, {Convert.ToString(*(int*)((byte*)_channel + 720))}, {new string((char*)((byte*)_channel + 388))}";
    }

    /// <summary>
    /// Writes one ManagedSIPChannel element with a GUID attribute and one child per field, each
    /// read straight from the struct. Booleans are written lower-case; HeaderIdentity and
    /// SendCallerID go through their properties and are written from the wrapper's Native value.
    /// </summary>
    public unsafe override void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("ManagedSIPChannel");

        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());


        int Val = *(int*)((byte*)_channel + 716);
        writer.WriteElement("IncomingGroupID", Val.ToString());

        Val = *(int*)((byte*)_channel + 720);
        writer.WriteElement("OutGoingGroupID", Val.ToString());

        Val = *(int*)((byte*)_channel + 64);
        writer.WriteElement("LineNumber", Val.ToString());

        // RegAccount comes from byte 712, the same byte written as RegIndex below; any nonzero
        // value gives "true".
        Val = Convert.ToInt32(*((byte*)_channel + 712) != 0);
        bool Val1 = (byte)Val != 0;
        writer.WriteElement("RegAccount", Val1.ToString().ToLower());


        Val = *(int*)((byte*)_channel + 724);
        writer.WriteElement("NumChannels", Val.ToString());

        string strVal = new string((char*)((byte*)_channel + 68));
        writer.WriteElement("Name", strVal.ToString());


        strVal = new string((char*)((byte*)_channel + 388));
        writer.WriteElement("DisplayName", strVal.ToString());

        strVal = new string((char*)((byte*)_channel + 548));
        writer.WriteElement("Contact", strVal.ToString());

        Val = *((byte*)_channel + 712);
        writer.WriteElement("RegIndex", Val.ToString());

        strVal = new string((char*)((byte*)_channel + 228));
        writer.WriteElement("AuthName", strVal.ToString());

        strVal = new string((char*)((byte*)_channel + 926));
        writer.WriteElement("PAIName", strVal.ToString());

        if (ManagedCfgSystem._partnerSystem)
        {
            strVal = new string((char*)((byte*)_channel + 734));
            writer.WriteElement("AppearanceId", strVal.ToString());

            strVal = new string((char*)((byte*)_channel + 766));
            writer.WriteElement("Password", strVal.ToString());

            // "true" only when byte 733 is exactly 1; any other value, 2 included, is written as
            // "false".
            Val1 = *((byte*)_channel + 733) == 1 ? true : false;
            writer.WriteElement("DIDIncoming", Val1.ToString().ToLower());

            Val = *(int*)((byte*)_channel + 708);
            writer.WriteElement("UseProfile", Val.ToString());

        }

        writer.WriteElement("HeaderIdentity", HeaderIdentity.Native.ToString());
        strVal = new string((char*)((byte*)_channel + 1092));
        writer.WriteElement("OriginatorNumber", strVal);

        writer.WriteElement("SendCallerID", SendCallerID.Native.ToString());

        strVal = new string((char*)((byte*)_channel + 1256));
        writer.WriteElement("DivHeader", strVal);
        writer.WriteEndElement();
        return;
    }

    /// <summary>
    /// Updates the struct in place from the children of node. For most fields the current value, as
    /// a string, is passed as the fallback to SelectXmlElementValue and the result is written back.
    /// The last four fields are instead compared against a "Not Set" fallback and written only when
    /// the lookup returns something else.
    /// </summary>
    public unsafe override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)]
    bool bMerge)
    {
        XmlNodeConfigReader Reader = new XmlNodeConfigReader(node);
        Reader.SelectXmlElementValue("Not Set", "KName");

        // Convert.ToUInt32 throws FormatException on non-numeric text and OverflowException on
        // negative text or text above 4294967295. The cast to int then wraps values above
        // int.MaxValue, so "4294967295" is stored as -1.
        int Val = *(int*)((byte*)_channel + 716);
        *(int*)((byte*)_channel + 716) = (int)Convert.ToUInt32(Reader.SelectXmlElementValue(Val.ToString(), "IncomingGroupID"));

        Val = *(int*)((byte*)_channel + 720);
        *(int*)((byte*)_channel + 720) = (int)Convert.ToUInt32(Reader.SelectXmlElementValue(Val.ToString(), "OutGoingGroupID"));

        Val = *(int*)((byte*)_channel + 64);
        *(int*)((byte*)_channel + 64) = (int)Convert.ToUInt32(Reader.SelectXmlElementValue(Val.ToString(), "LineNumber"));

        // RegAccount stores 1 or 0 in byte 712; RegIndex below writes the same byte again, so when
        // both elements are present the RegIndex value is what remains.
        Val = Convert.ToInt32(*((byte*)_channel + 712) != 0);
        bool Val1 = (byte)Val != 0;
        *(sbyte*)((byte*)_channel + 712) = (sbyte)(Convert.ToBoolean(Reader.SelectXmlElementValue(Val1.ToString(), "RegAccount")) == true ? 1 : 0);

        Val = *(int*)((byte*)_channel + 724);
        *(int*)((byte*)_channel + 724) = (int)Convert.ToUInt32(Reader.SelectXmlElementValue(Val.ToString(), "NumChannels"));

        string defValString = new string((char*)((byte*)_channel + 68));
        string strVal = Reader.SelectXmlElementValue(defValString, "Name");
        // The limit 80 is the char count of each string field here; AppearanceId further down gets
        // 16.
        ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 68), strVal, 80);

        defValString = new string((char*)((byte*)_channel + 388));
        strVal = Reader.SelectXmlElementValue(defValString, "DisplayName");
        ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 388), strVal, 80);

        defValString = new string((char*)((byte*)_channel + 548));
        strVal = Reader.SelectXmlElementValue(defValString, "Contact");
        ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 548), strVal, 80);

        // The cast to sbyte keeps only the low 8 bits of the parsed number, so "300" is stored as
        // 44.
        Val = *((byte*)_channel + 712);
        *(sbyte*)((byte*)_channel + 712) = (sbyte)Convert.ToUInt32(Reader.SelectXmlElementValue(Val.ToString(), "RegIndex"));

        //AuthName
        defValString = new string((char*)((byte*)_channel + 228));
        // Goes through the AuthName property rather than a direct copy, so its rules apply: on a
        // partner system below version 7 the field is cleared whatever the XML holds.
        AuthName = Reader.SelectXmlElementValue(defValString, "AuthName");

        defValString = new string((char*)((byte*)_channel + 926));
        strVal = Reader.SelectXmlElementValue(defValString, "PAIName");
        ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 926), strVal, 80);

        if (ManagedCfgSystem._partnerSystem)
        {
            defValString = new string((char*)((byte*)_channel + 734));
            strVal = Reader.SelectXmlElementValue(defValString, "AppearanceId");
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 734), strVal, 16);

            defValString = new string((char*)((byte*)_channel + 766));
            strVal = Reader.SelectXmlElementValue(defValString, "Password");
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 766), strVal, 80);


            // Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException
            // on other text; the current value counts as true only when byte 733 is 1.
            Val1 = *((byte*)_channel + 733) == 1 ? true : false;
            *(bool*)((byte*)_channel + 733) = Convert.ToBoolean(Reader.SelectXmlElementValue(Val1.ToString(), "DIDIncoming"));

            Val = *(int*)((byte*)_channel + 708);
            *(int*)((byte*)_channel + 708) = (int)Convert.ToUInt32(Reader.SelectXmlElementValue(Val.ToString(), "UseProfile"));
        }

        // The enum name is turned into a HeaderIdent by GenericEnumClass.FromEnumString and stored
        // at 1088 through a ManagedIdentityHeader; when the lookup returns "Not Set" the field is
        // left untouched.
        string identity = Reader.SelectXmlElementValue("Not Set", "HeaderIdentity");
        if (identity != "Not Set")
        {
            ManagedIdentityHeader Attr = new ManagedIdentityHeader();
            Attr.SetValue(GenericEnumClass<HeaderIdent>.FromEnumString(identity));
            *(int*)((byte*)_channel + 1088) = Attr.Value;
        }

        string origString;
        // The first lookup only tests whether the element yields something other than "Not Set";
        // the second, with the current text as fallback, supplies the value that is copied.
        if (Reader.SelectXmlElementValue("Not Set", "OriginatorNumber") != "Not Set")
        {
            defValString = new string((char*)((byte*)_channel + 1092));
            origString = Reader.SelectXmlElementValue(defValString, "OriginatorNumber");
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 1092), origString, 80);
        }

        // Same pattern as HeaderIdentity, storing the SIPCallerIDMethod as an int at offset 1252.
        string callerString = Reader.SelectXmlElementValue("Not Set", "SendCallerID");
        if (callerString != "Not Set")
        {
            ManagedSIPCallerIDMethod Attr = new ManagedSIPCallerIDMethod();
            Attr.SetValue(GenericEnumClass<SIPCallerIDMethod>.FromEnumString(callerString));
            *(int*)((byte*)_channel + 1252) = (int)(SIPCallerIDMethod)Attr.Value;
        }

        // Same two-lookup pattern as OriginatorNumber, for the string at offset 1256.
        if (Reader.SelectXmlElementValue("Not Set", "DivHeader") != "Not Set")
        {
            defValString = new string((char*)((byte*)_channel + 1256));
            origString = Reader.SelectXmlElementValue(defValString, "DivHeader");
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 1256), origString, 80);
        }
    }

    public unsafe int IncomingGroupID
    {

        get
        {
            return *(int*)((byte*)_channel + 716);
        }
        set
        {
            *(int*)((byte*)this._channel + 716) = value;
        }
    }

    public unsafe int OutGoingGroupID
    {

        get
        {
            return *(int*)((byte*)_channel + 720);
        }
        set
        {
            *(int*)((byte*)this._channel + 720) = value;
        }
    }

    public unsafe int LineNumber
    {

        get
        {
            return *(int*)((byte*)_channel + 64);
        }
        set
        {
            *(int*)((byte*)this._channel + 64) = value;
        }
    }

    /// <summary>
    /// Shares byte 712 with RegIndex: the getter is true for any nonzero byte and the setter stores
    /// 1 or 0, so setting either property replaces the other's value.
    /// </summary>
    public unsafe bool RegAccount
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return *((byte*)_channel + 712) != 0;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            *(sbyte*)((byte*)this._channel + 712) = Convert.ToSByte(value);
        }
    }

    /// <summary>
    /// Reads true only when byte 713 is exactly 1, while the setter stores a bool there.
    /// </summary>
    public unsafe bool Privacy
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return *((byte*)_channel + 713) == 1 ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            *(bool*)((byte*)this._channel + 713) = value;
        }
    }

    public unsafe int NumChannels
    {

        get
        {
            return *(int*)((byte*)_channel + 724);
        }
        set
        {
            *(int*)((byte*)this._channel + 724) = value;
        }
    }

    public unsafe string Name
    {
        get
        {
            return new string((char*)((byte*)_channel + 68));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 68), value, 80);
        }
    }

    public unsafe string AuthName
    {
        get
        {
            return new string((char*)((byte*)_channel + 228));
        }
        set
        {
            // Version 7 and higher store the value; below that, a partner system stores an empty
            // string and any other system stores the value.
            if (ObjectsManagedSystem().Version7AndHigher == true)
                ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 228), value, 80);
            else if (ManagedCfgSystem._partnerSystem == true)
                ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 228), "", 80);
            else
                ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 228), value, 80);

        }
    }

    public unsafe string DisplayName
    {
        get
        {
            return new string((char*)((byte*)_channel + 388));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 388), value, 80);
        }
    }

    public unsafe string PAIName
    {
        get
        {
            return new string((char*)((byte*)_channel + 926));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 926), value, 80);
        }
    }

    public unsafe string Contact
    {
        get
        {
            return new string((char*)((byte*)_channel + 548));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 548), value, 80);
        }
    }

    /// <summary>
    /// Exposes the raw struct pointer, so writes through it bypass these properties and show up in
    /// every accessor.
    /// </summary>
    public unsafe CfgSIPTrunkChannel* ConfigObject
    {
        get
        {
            return _channel;
        }
    }

    public unsafe bool DIDIncoming
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return *((byte*)_channel + 733) == 1 ? true : false;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            *(bool*)((byte*)_channel + 733) = value;
        }
    }

    /// <summary>
    /// The one string field limited to 16 chars, occupying bytes 734 to 766.
    /// </summary>
    public unsafe string AppearanceId
    {
        get
        {
            return new string((char*)((byte*)_channel + 734));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 734), value, 16);
        }
    }

    public unsafe string Password
    {
        get
        {
            return new string((char*)((byte*)_channel + 766));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 766), value, 80);
        }
    }

    /// <summary>
    /// The getter reads byte 712 as unsigned, 0 to 255, and the setter keeps only the low 8 bits:
    /// setting -1 reads back 255, and setting 300 reads back 44.
    /// </summary>
    public unsafe int RegIndex
    {
        get
        {
            return *((byte*)_channel + 712);
        }
        set
        {
            *(sbyte*)((byte*)this._channel + 712) = (sbyte)value;
        }
    }
    public unsafe int UseProfile
    {
        get
        {
            return *(int*)((byte*)_channel + 708);
        }
        set
        {
            *(int*)((byte*)this._channel + 708) = value;
        }
    }
    /// <summary>
    /// Each get builds a new ManagedIdentityHeader from offset 1088; changing the returned object
    /// does not touch the struct until it is assigned back through set.
    /// </summary>
    public unsafe ManagedIdentityHeader HeaderIdentity
    {
        get
        {
            var value = new ManagedIdentityHeader();
            value.SetValue(*(int*)((byte*)_channel + 1088));
            return value;
        }
        set
        {
            *(int*)((byte*)_channel + 1088) = value.Value;
        }
    }

    public unsafe string OriginatorNumber
    {
        get
        {
            return new string((char*)((byte*)_channel + 1092));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 1092), value, 80);
        }
    }

    /// <summary>
    /// Like HeaderIdentity: a fresh ManagedSIPCallerIDMethod on each get, and only set writes
    /// offset 1252.
    /// </summary>
    public unsafe ManagedSIPCallerIDMethod SendCallerID
    {
        get
        {
            var value = new ManagedSIPCallerIDMethod();
            value.SetValue((SIPCallerIDMethod)(*(int*)((byte*)_channel + 1252)));
            return value;
        }
        set
        {
            *(int*)((byte*)_channel + 1252) = (int)(SIPCallerIDMethod)value.Value;
        }
    }

    public unsafe string DivHeader
    {
        get
        {
            return new string((char*)((byte*)_channel + 1256));
        }
        set
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_channel + 1256), value, 80);
        }
    }
    /// <summary>
    /// Matches the three entries GetDefaultDisplayFields fills: IncomingGroupID, OutGoingGroupID
    /// and DisplayName.
    /// </summary>
    public override int GetDefaultDisplayFieldCount()
    {
        return 3;
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        var objects = new ManagedFieldInfo[7];

        objects[0] = new ManagedFieldInfo("IncomingGroupID", GetDisplayName("IncomingGroupID"));
        objects[1] = new ManagedFieldInfo("OutGoingGroupID", GetDisplayName("OutGoingGroupID"));
        objects[2] = new ManagedFieldInfo("DisplayName", GetDisplayName("DisplayName"));
        return objects;
    }
    /// <summary>
    /// The key is DisplayName at offset 388, the one field IsKeyField accepts.
    /// </summary>
    public override unsafe string GetKeyFieldValue()
    {
        return new string((char*)((byte*)_channel + 388));
    }
    public override ManagedFieldInfo[] GetKeyFields()
    {
        var objects = new ManagedFieldInfo[1];

        objects[0] = new ManagedFieldInfo("DisplayName", GetDisplayName("SIP URI Name"));
        return objects;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsKeyField(string fieldName)
    {
        // Ordinal, case-sensitive comparison, so "displayname" is not a key field.
        if (fieldName != "DisplayName")
            return false;
        return true;
    }
}
