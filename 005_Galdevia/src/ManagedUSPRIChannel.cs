/*
 * Wraps a natively allocated USPRIChannel record for managed code, exposing its fields as
 * properties and moving them to and from XML. Both constructors hold the native pointer in
 * _channel and, separately, an optional CfgLine pointer whose admin status can override the
 * channel's own AdminState. Clone copies the native record into a freshly allocated one and wraps
 * it in a new object flagged Cloned. The display and key-field methods describe the record to the
 * base class, and their field list changes when the owning system reports Version42AndHigher.
 */
using System;
using System.Xml;
using System.Reflection;

public class ManagedUSPRIChannel : ManagedRecord
{
    /// <summary>
    /// Native record that every property reads and writes directly; changes take effect in native
    /// memory at once.
    /// </summary>
    protected unsafe USPRIChannel* _channel;
    /// <summary>
    /// May be null; when present and its m_AdminStatus is not 1, it masks the channel's AdminState.
    /// </summary>
    protected unsafe CfgLine* _cfgLine;

    /// <summary>
    /// Builds a new native record: the base gets null for ObjectsData, which is assigned once
    /// construction succeeds.
    /// </summary>
    public unsafe ManagedUSPRIChannel(ManagedCfgSystem mSystem, CfgLine* cfgLine)
        : base(mSystem, ManagedRecord.ManagedRecordType.mRecordChannel, null)
    {
        // Any exception before the end of the outer try makes the finally release the base through
        // Dispose(true).
        bool completed = false;
        try
        {
            USPRIChannel* channel;
            // Allocates 156 bytes from the native heap; a null result leaves channel null rather
            // than calling Construct.
            USPRIChannel* buffer = (USPRIChannel*)NativeHeap.New(156u);
            bool constructed = false;
            try
            {
                channel = buffer != null ? USPRIChannel.Construct(buffer) : null;
                constructed = true;
            }
            finally
            {
                // Construct threw, so the raw buffer is freed here to avoid leaking it.
                if (!constructed)
                {
                    NativeHeap.Delete(buffer);
                }
            }
            _channel = channel;
            _cfgLine = cfgLine;
            // Registers the same native memory with the base class as its ConfigObj.
            ObjectsData = (ConfigObj*)channel;
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Adopts an existing native record, which the base receives as ConfigObj at once; Clone uses
    /// this overload.
    /// </summary>
    public unsafe ManagedUSPRIChannel(ManagedCfgSystem mSystem, USPRIChannel* channel, CfgLine* cfgLine)
        : base(mSystem, ManagedRecord.ManagedRecordType.mRecordChannel, (ConfigObj*)channel)
    {
        bool completed = false;
        try
        {
            _channel = channel;
            _cfgLine = cfgLine;
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                base.Dispose(true);
            }
        }
    }

    public override unsafe object Clone()
    {
        USPRIChannel* channel;
        USPRIChannel* buffer = (USPRIChannel*)NativeHeap.New(156u);
        bool constructed = false;
        try
        {
            channel = buffer != null ? USPRIChannel.Construct(buffer) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                NativeHeap.Delete(buffer);
            }
        }
        // Copies every field of this record into the new buffer through the native assignment
        // operator.
        USPRIChannel.op_Assign(ref *channel, ref *_channel);
        ManagedUSPRIChannel obj2 = new ManagedUSPRIChannel(_systemdata, channel, _cfgLine);
        obj2.Cloned = true;
        return obj2;
    }

    /// <summary>
    /// Copies the native fields of rhs into this object's record only when rhs is exactly
    /// ManagedUSPRIChannel, so subclasses are rejected and null comes back; on success it returns
    /// rhs.
    /// </summary>
    public unsafe ManagedUSPRIChannel op_Assign(object rhs)
    {
        if (rhs.GetType() == typeof(ManagedUSPRIChannel))
        {
            ManagedUSPRIChannel managedUSPRIChannel = rhs as ManagedUSPRIChannel;
            USPRIChannel.op_Assign(ref *_channel, ref *managedUSPRIChannel._channel);
            return managedUSPRIChannel;
        }
        return null;
    }

    public override unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("USPRIChannel");
        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
        writer.WriteElement("IncomingGroupID", _channel->m_IncomingGroupID.ToString());
        writer.WriteElement("OutGoingGroupID", _channel->m_OutGoingGroupID.ToString());
        writer.WriteElement("LineAppearanceID", new string(_channel->m_LineAppearanceID).ToString());
        // Enum-like fields are written through their wrapper's Native value, which FromXml parses
        // back with FromEnumString.
        writer.WriteElement("Direction", Direction.Native.ToString());
        writer.WriteElement("Bearer", Bearer.Native.ToString());
        writer.WriteElement("TxGain", TxGain.Native.ToString());
        writer.WriteElement("RxGain", RxGain.Native.ToString());
        // Uses the AdminState property, so a line-level status overrides the channel's own value
        // in the output.
        writer.WriteElement("AdminState", AdminState.ToString());
        writer.WriteElement("Service", _channel->m_Service.ToString());
        writer.WriteElement("Name", new string(_channel->m_Name));
        writer.WriteEndElement();
    }

    /// <summary>
    /// Each element is looked up by name, with the field's current text passed alongside it, and
    /// the result is converted and written straight into native memory; a null node changes
    /// nothing.
    /// </summary>
    public override unsafe void FromXml(XmlNode node, bool bMerge)
    {
        if (node != null)
        {
            XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);
            _channel->m_IncomingGroupID = Convert.ToInt32(xmlNodeConfigReader.SelectXmlElementValue(_channel->m_IncomingGroupID.ToString(), "IncomingGroupID"));
            _channel->m_OutGoingGroupID = Convert.ToInt32(xmlNodeConfigReader.SelectXmlElementValue(_channel->m_OutGoingGroupID.ToString(), "OutGoingGroupID"));
            string value = xmlNodeConfigReader.SelectXmlElementValue(new string(_channel->m_LineAppearanceID), "LineAppearanceID");
            // Text fields are copied into the fixed native buffers with a limit of 16.
            ManagedAssistant.CopyManagedString(_channel->m_LineAppearanceID, value, 16);
            ManagedChanDirectionId direction = new ManagedChanDirectionId();
            direction.SetValue(GenericEnumClass<AnalogueChanDirection>.FromEnumString(xmlNodeConfigReader.SelectXmlElementValue(Direction.Native.ToString(), "Direction")));
            _channel->m_Direction = direction.Value;
            ManagedCBCBearerId bearer = new ManagedCBCBearerId();
            bearer.SetValue(GenericEnumClass<AnalogueCBCBearer>.FromEnumString(xmlNodeConfigReader.SelectXmlElementValue(Bearer.Native.ToString(), "Bearer")));
            _channel->m_Bearer = bearer.Value;
            ManagedT1GainTypeId txGain = new ManagedT1GainTypeId();
            txGain.SetValue(GenericEnumClass<T1Gain>.FromEnumString(xmlNodeConfigReader.SelectXmlElementValue(TxGain.Native.ToString(), "TxGain")));
            // The cast keeps the low 8 bits, so a gain value of 200 would be stored as -56.
            _channel->m_TxGain = (sbyte)txGain.Value;
            ManagedT1GainTypeId rxGain = new ManagedT1GainTypeId();
            rxGain.SetValue(GenericEnumClass<T1Gain>.FromEnumString(xmlNodeConfigReader.SelectXmlElementValue(RxGain.Native.ToString(), "RxGain")));
            _channel->m_RxGain = (sbyte)rxGain.Value;
            // Goes through the AdminState setter, so the parsed value is dropped while the line's
            // status masks it.
            AdminState = Convert.ToByte(xmlNodeConfigReader.SelectXmlElementValue(AdminState.ToString(), "AdminState"));
            _channel->m_Service = Convert.ToByte(xmlNodeConfigReader.SelectXmlElementValue(_channel->m_Service.ToString(), "Service"));
            ManagedAssistant.CopyManagedString(_channel->m_Name, xmlNodeConfigReader.SelectXmlElementValue(new string(_channel->m_Name), "Name"), 16);
        }
    }

    public override string PropertyAsString(string value)
    {
        return string.Empty;
    }

    /// <summary>
    /// Matches only public instance properties declared on this class, case-sensitively; inherited
    /// members or unknown names give null.
    /// </summary>
    public override ManagedFieldInfo GetFieldInfo(string fieldName)
    {
        MemberInfo[] members = GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        for (int i = 0; i < members.Length; i++)
        {
            if (members[i].MemberType == MemberTypes.Property && members[i].Name == fieldName)
            {
                return new ManagedFieldInfo(members[i].Name, GetDisplayName(members[i].Name));
            }
        }
        return null;
    }

    public override unsafe string ToString()
    {
        // Name leads the text only on Version42AndHigher systems, matching the extra column in
        // GetDefaultDisplayFields.
        if (ObjectsManagedSystem().Version42AndHigher)
        {
            return string.Format("{0}, {1}, {2}, {3}", new string(_channel->m_Name), Convert.ToString(_channel->m_IncomingGroupID), Convert.ToString(_channel->m_OutGoingGroupID), new string(_channel->m_LineAppearanceID));
        }
        return string.Format("{0}, {1}, {2}", Convert.ToString(_channel->m_IncomingGroupID), Convert.ToString(_channel->m_OutGoingGroupID), new string(_channel->m_LineAppearanceID));
    }

    public unsafe int IncomingGroupID
    {
        get
        {
            return _channel->m_IncomingGroupID;
        }
        set
        {
            _channel->m_IncomingGroupID = value;
        }
    }

    public unsafe int OutGoingGroupID
    {
        get
        {
            return _channel->m_OutGoingGroupID;
        }
        set
        {
            _channel->m_OutGoingGroupID = value;
        }
    }

    public unsafe string LineAppearanceID
    {
        get
        {
            return new string(_channel->m_LineAppearanceID);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_channel->m_LineAppearanceID, value, 16);
        }
    }

    public unsafe ManagedChanDirectionId Direction
    {
        get
        {
            ManagedChanDirectionId direction = new ManagedChanDirectionId();
            direction.SetValue(_channel->m_Direction);
            return direction;
        }
        set
        {
            _channel->m_Direction = value.Value;
        }
    }

    public unsafe ManagedCBCBearerId Bearer
    {
        get
        {
            ManagedCBCBearerId bearer = new ManagedCBCBearerId();
            bearer.SetValue(_channel->m_Bearer);
            return bearer;
        }
        set
        {
            _channel->m_Bearer = value.Value;
        }
    }

    public unsafe ManagedT1GainTypeId TxGain
    {
        get
        {
            ManagedT1GainTypeId gain = new ManagedT1GainTypeId();
            // The signed native byte is widened to int, so negative gains stay negative.
            gain.SetValue((int)_channel->m_TxGain);
            return gain;
        }
        set
        {
            _channel->m_TxGain = (sbyte)value.Value;
        }
    }

    public unsafe ManagedT1GainTypeId RxGain
    {
        get
        {
            ManagedT1GainTypeId gain = new ManagedT1GainTypeId();
            gain.SetValue((int)_channel->m_RxGain);
            return gain;
        }
        set
        {
            _channel->m_RxGain = (sbyte)value.Value;
        }
    }

    /// <summary>
    /// With a line whose m_AdminStatus is, say, 2, the getter returns 2 and the setter ignores
    /// writes; with no line or a status of 1, the channel's own m_AdminState is used.
    /// </summary>
    public unsafe byte AdminState
    {
        get
        {
            if (_cfgLine != null && _cfgLine->m_AdminStatus != 1)
            {
                return _cfgLine->m_AdminStatus;
            }
            return _channel->m_AdminState;
        }
        set
        {
            if (_cfgLine == null || _cfgLine->m_AdminStatus == 1)
            {
                _channel->m_AdminState = value;
            }
        }
    }

    public unsafe byte Service
    {
        get
        {
            return _channel->m_Service;
        }
        set
        {
            _channel->m_Service = value;
        }
    }

    public unsafe string Name
    {
        get
        {
            return new string(_channel->m_Name);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_channel->m_Name, value, 16);
        }
    }

    /// <summary>
    /// Reads the field's first byte and treats only exactly 1 as true; any other nonzero byte reads
    /// as false.
    /// </summary>
    public unsafe bool Privacy
    {
        get
        {
            return *(byte*)&_channel->m_Privacy == 1;
        }
        set
        {
            _channel->m_Privacy = value;
        }
    }

    /// <summary>
    /// Hands out the raw pointer, which stays valid only as long as this object's native record.
    /// </summary>
    public unsafe USPRIChannel* ConfigObject
    {
        get
        {
            return _channel;
        }
    }

    /// <summary>
    /// Must agree with the array length GetDefaultDisplayFields builds for the same system version.
    /// </summary>
    public override int GetDefaultDisplayFieldCount()
    {
        if (ObjectsManagedSystem().Version42AndHigher)
        {
            return 8;
        }
        return 7;
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        // num is the next free slot, starting at 1 when Name fills slot 0, so the seven common
        // fields fill slots 0–6 or 1–7.
        int num = 0;
        ManagedFieldInfo[] array;
        if (ObjectsManagedSystem().Version42AndHigher)
        {
            num = 1;
            array = new ManagedFieldInfo[8];
            array[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        }
        else
        {
            array = new ManagedFieldInfo[7];
        }
        array[num] = new ManagedFieldInfo("IncomingGroupID", GetDisplayName("IncomingGroupID"));
        num++;
        array[num] = new ManagedFieldInfo("OutGoingGroupID", GetDisplayName("OutGoingGroupID"));
        num++;
        array[num] = new ManagedFieldInfo("LineAppearanceID", GetDisplayName("LineAppearanceID"));
        num++;
        array[num] = new ManagedFieldInfo("Direction", GetDisplayName("Direction"));
        num++;
        array[num] = new ManagedFieldInfo("Bearer", GetDisplayName("Bearer"));
        num++;
        array[num] = new ManagedFieldInfo("Service", GetDisplayName("Service"));
        // AdminState takes the slot after Service without advancing num: the last index is 6 for
        // older systems and 7 for Version42AndHigher.
        array[num + 1] = new ManagedFieldInfo("AdminState", GetDisplayName("AdminState"));
        return array;
    }

    public override unsafe string GetKeyFieldValue()
    {
        // LineAppearanceID alone is the key, as GetKeyFields and IsKeyField also state.
        return new string(_channel->m_LineAppearanceID);
    }

    public override ManagedFieldInfo[] GetKeyFields()
    {
        // The display name is looked up with the spaced text "Line Appearance Id", unlike the
        // field name.
        return new ManagedFieldInfo[1]
        {
        new ManagedFieldInfo("LineAppearanceID", GetDisplayName("Line Appearance Id"))
        };
    }

    public override bool IsKeyField(string fieldName)
    {
        // Comparison is exact and case-sensitive.
        if (fieldName == "LineAppearanceID")
        {
            return true;
        }
        return false;
    }
}
