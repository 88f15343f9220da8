namespace Ixrilia.Nimbus.Assemblies.CoreServices;

using System;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// Exposes one E1 R2 channel's config record. As with the T1 channel, _channel points into the
/// record held as ObjectsData, and a non-null _cfgLine overrides the channel's administrative
/// state.
/// </summary>
public class ManagedE1R2Channel : ManagedT1_E1R2ChannelBase
{
    /// <summary>
    /// Administrative state of an unlocked line.
    /// </summary>
    private const byte AdminStateUnlocked = 1;

    /// <summary>
    /// Byte offset of the first channel timer in the config data.
    /// </summary>
    private const int FirstTimerOffset = 88;

    /// <summary>
    /// Byte offset just past the last channel timer in the config data.
    /// </summary>
    private const int TimersEndOffset = 220;

    /// <summary>
    /// Pointer to the E1R2 channel config data
    ///
    /// Do not delete this memory in the destructor as
    /// it is a pointer to memory somewhere inside the objectsdata memory.
    /// </summary>
    protected unsafe CfgE1R2Chan* _channel;

    /// <summary>
    /// Pointer to the Line to which this channel belongs
    /// </summary>
    protected unsafe CfgLine* _cfgLine;

    /// <summary>
    /// New constructor
    /// </summary>
    /// <param name="mSystem">ManagedSystem object which this belongs to</param>
    /// <param name="cfgLine">Line the channel belongs to</param>
    public unsafe ManagedE1R2Channel(ManagedCfgSystem mSystem, CfgLine* cfgLine)
        : base(mSystem, ManagedRecordType.mRecordE1R2Chan, null)
    {
        // Stays true until all steps have run. A throw from any of them disposes the partly built
        // object in the finally block, and the exception still propagates.
        bool error = true;

        try
        {
            CfgE1R2Chan* memory = (CfgE1R2Chan*)Module1.@new((uint)sizeof(CfgE1R2Chan));

            _channel = (memory != null) ? Module1.ConstructCfgE1R2Chan(memory) : null;
            _cfgLine = cfgLine;
            // The base received null, so the record is attached here. It must match _channel.
            ObjectsData = (ConfigObj*)_channel;
            error = false;
        }
        finally
        {
            if (error)
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Constructor used to construct from an existing structure
    /// i.e. Get Objects used this constructor to
    /// attach its structures to this class.
    ///
    /// </summary>
    /// <param name="mSystem">ManagedSystem object which this belongs to</param>
    /// <param name="channel">Channel config data object</param>
    /// <param name="cfgLine">Line the channel belongs to</param>
    public unsafe ManagedE1R2Channel(ManagedCfgSystem mSystem, CfgE1R2Chan* channel, CfgLine* cfgLine)
        : base(mSystem, ManagedRecordType.mRecordE1R2Chan, (ConfigObj*)channel)
    {
        // The record was already passed to the base, so only the local pointers are set.
        bool error = true;

        try
        {
            _channel = channel;
            _cfgLine = cfgLine;
            error = false;
        }
        finally
        {
            if (error)
            {
                base.Dispose(true);
            }
        }
    }

    public unsafe override string ToString()
    {
        // The name column here depends on version 4.2 and higher, not the flag the T1 channel
        // uses. Name "R2A", groups 3 and 4 and appearance "0101" give "R2A, 3, 4, 0101", or "3, 4,
        // 0101" before 4.2.
        bool ver4 = (ObjectsManagedSystem().Version42AndHigher);
        string str;

        if (ver4)
        {
            Object[] args = new Object[4];

            str = new String(_channel->name);
            args[0] = str;
            args[1] = Convert.ToString(_channel->inGrpKey);
            args[2] = Convert.ToString(_channel->outGrpKey);
            str = new String(_channel->LineAppearanceId);
            args[3] = str;
            return string.Format("{0}, {1}, {2}, {3}", args);
        }
        else
        {
            str = new String(_channel->LineAppearanceId);
            return string.Format("{0}, {1}, {2}", Convert.ToString(_channel->inGrpKey),
                Convert.ToString(_channel->outGrpKey), str);
        }
    }

    /// <summary>
    /// Allocate a new copy of this ManagedObjectInstance and return it.
    /// The caller is responsible for freeing this memory.
    /// </summary>
    /// <returns>the new copy</returns>
    public unsafe override object Clone()
    {
        // The copy is filled from this channel after construction and shares _cfgLine, so its
        // AdminState defers to the same line.
        CfgE1R2Chan* memory = (CfgE1R2Chan*)Module1.@new((uint)sizeof(CfgE1R2Chan));
        CfgE1R2Chan* ptr = (memory != null) ? Module1.ConstructCfgE1R2Chan(memory) : null;
        ManagedE1R2Channel ptrO = new ManagedE1R2Channel(_systemdata, ptr, _cfgLine);

        Module1.CopyCfgE1R2Chan(ptr, _channel);
        ptrO.Cloned = true;
        return ptrO;
    }

    public unsafe override void ToXml(ManagedXMLWriter writer)
    {
        // Only the GUID, Name and AdminState are written. FromXml reads back Name and AdminState
        // alone and leaves every other field as it is.
        writer.WriteStartElement("E1R2Channel");
        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
        string str;

        str = new string(_channel->name);
        writer.WriteElement("Name", str);
        // The effective state is written, which is the line's state when the line is not unlocked.
        byte state = AdminState;

        writer.WriteElement("AdminState", state.ToString());
        writer.WriteEndElement();
    }

    public unsafe override void FromXml(System.Xml.XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        if (node != null)
        {
            XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
            string val;
            string str;

            str = new string(_channel->name);
            val = reader.SelectXmlElementValue(str, "Name");
            ManagedAssistant.CopyManagedString(_channel->name, val, 16);
            byte state = AdminState;

            // Applied through the setter, so it is dropped while the line is not unlocked.
            // Convert.ToByte throws OverflowException above 255.
            AdminState = Convert.ToByte(reader.SelectXmlElementValue(state.ToString(), "AdminState"));
        }
    }

    /// <summary>
    /// Assignment operator.
    ///
    /// Assigns the object given as the RHS to this object.
    /// The RHS object is returned so that multiple statements can be
    /// chained together.
    ///
    /// No error is returned if the RHS object is the incorrect type,
    /// but instead NULL is returned.
    /// </summary>
    /// <param name="rhs">object to copy from</param>
    /// <returns>the RHS object, or null</returns>
    public unsafe ManagedE1R2Channel op_Assign(object rhs)
    {
        // Exact type match only: subclasses give null, and a null rhs throws at GetType. After
        // copying only the record contents, rhs is returned, not this.
        if (rhs.GetType() == typeof(ManagedE1R2Channel))
        {
            ManagedE1R2Channel config = (ManagedE1R2Channel)rhs;

            Module1.CopyCfgE1R2Chan(_channel, config._channel);
            return config;
        }

        return null;
    }

    /// <summary>
    /// Get/Set The channel timers
    /// </summary>
    public unsafe ArrayList ChannelTimers
    {
        get
        {
            int index;
            ArrayList returnObject = new ArrayList();

            // Reads int-sized slots from byte 88 up to but not including 220, which is (220 - 88)
            // / 4 = 33 values. Each is returned as a uint with its bit pattern kept.
            for (index = FirstTimerOffset; index < TimersEndOffset; index += sizeof(int))
            {
                returnObject.Add((uint)*(int*)((byte*)_channel + index));
            }
            return returnObject;
        }
        set
        {
            int i;
            int j;

            // value must hold at least 33 entries, each convertible to UInt32. A shorter list
            // throws partway, after the earlier slots are already written. A negative or too-large
            // entry throws OverflowException from Convert.ToUInt32.
            for (i = 0,j = FirstTimerOffset;
                 j < TimersEndOffset; i++,j += sizeof(int))
            {
                *(int*)((byte*)_channel + j) = (int)Convert.ToUInt32(value[i]);
            }
        }
    }
    /// <summary>
    /// Get/Set The Administrative state
    /// </summary>
    public unsafe byte AdminState
    {
        get
        {
            // The line's state wins unless it is unlocked (1). With no line, or an unlocked line,
            // the channel's own value is returned.
            if (_cfgLine != null)
            {
                byte state = _cfgLine->adminStatus;

                if (state != AdminStateUnlocked)
                {
                    return state;
                }
            }

            return _channel->adminStatus;
        }
        set
        {
            // Writes are dropped without notice while the line is not unlocked.
            if ((_cfgLine == null) ||
                (_cfgLine->adminStatus == AdminStateUnlocked))
            {
                _channel->adminStatus = value;
            }
        }
    }

    /// <summary>
    /// Get/Set The line signalling type
    /// </summary>
    public unsafe ManagedE1R2SignallingTypeInfo LineSignallingType
    {
        get
        {
            ManagedE1R2SignallingTypeInfo Id = new ManagedE1R2SignallingTypeInfo();

            Id.SetValue(_channel->TrunkType);
            return Id;
        }
        set
        {
            _channel->TrunkType = value.Value;
        }
    }

    /// <summary>
    /// Get/Set The incoming trunk group number.
    /// </summary>
    public unsafe int IncomingGroupID
    {
        get
        {
            return _channel->inGrpKey;
        }
        set
        {
            _channel->inGrpKey = value;
        }
    }

    /// <summary>
    /// Get/Set The outgoing trunk group number.
    /// </summary>
    public unsafe int OutGoingGroupID
    {
        get
        {
            return _channel->outGrpKey;
        }
        set
        {
            _channel->outGrpKey = value;
        }
    }

    /// <summary>
    /// Get/Set The direction Id
    /// </summary>
    public unsafe ManagedChanDirectionId Direction
    {
        get
        {
            ManagedChanDirectionId Id = new ManagedChanDirectionId();

            Id.SetValue(_channel->direction);
            return Id;
        }
        set
        {
            _channel->direction = value.Value;
        }
    }

    /// <summary>
    /// Get/Set The bearer capability
    /// </summary>
    public unsafe ManagedCBCBearerId BearerCapability
    {
        get
        {
            ManagedCBCBearerId Id = new ManagedCBCBearerId();

            Id.SetValue(_channel->cbc);
            return Id;
        }
        set
        {
            _channel->cbc = value.Value;
        }
    }

    /// <summary>
    /// Get/Set The Dial Type Id
    /// </summary>
    public unsafe ManagedE1R2DialTypeInfo E1R2DialType
    {
        get
        {
            ManagedE1R2DialTypeInfo Id = new ManagedE1R2DialTypeInfo();

            Id.SetValue(_channel->dialtype);
            return Id;
        }
        set
        {
            _channel->dialtype = value.Value;
        }
    }

    /// <summary>
    /// Get/Set The line appearance ID
    /// </summary>
    public unsafe String LineAppearanceID
    {
        get
        {
            return new string(_channel->LineAppearanceId);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_channel->LineAppearanceId, value, 16);
        }
    }

    /// <summary>
    /// Get/Set The Name
    /// </summary>
    public unsafe string Name
    {
        get
        {
            return new string(_channel->name);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_channel->name, value, 16);
        }
    }

    /// <summary>
    /// Get/Set The TXGain
    /// </summary>
    public unsafe ManagedT1GainTypeId TxGain
    {
        get
        {
            ManagedT1GainTypeId Id = new ManagedT1GainTypeId();

            Id.SetValue(_channel->txGain);
            return Id;
        }
        set
        {
            // Narrowed to ushort without overflow checking, so -1 is stored as 65535.
            _channel->txGain = (ushort)value.Value;
        }
    }

    /// <summary>
    /// Get/Set The RXGain
    /// </summary>
    public unsafe ManagedT1GainTypeId RxGain
    {
        get
        {
            ManagedT1GainTypeId Id = new ManagedT1GainTypeId();

            Id.SetValue(_channel->rxGain);
            return Id;
        }
        set
        {
            _channel->rxGain = (ushort)value.Value;
        }
    }

    /// <summary>
    /// Get the pointer object
    /// </summary>
    public unsafe CfgE1R2Chan* ConfigObject
    {
        get
        {
            return _channel;
        }
    }

    /// <summary>
    /// number of fields to display on the default screen of the GUI.
    /// Note that this is a subset of all fields in the config structure -
    /// many defaulted fields must be displayed on a separate tab.
    /// </summary>
    /// <returns>number of fields</returns>
    public override int GetDefaultDisplayFieldCount()
    {
        // Must equal the array length from GetDefaultDisplayFields: 6 with the leading Name at 4.2
        // and higher, 5 without.
        return (ObjectsManagedSystem().Version42AndHigher)?6:5;
    }

    /// <summary>
    /// This function returns an array of all the fields
    /// used in this classes implentation
    /// This list is used to build the list box of all fields that can
    /// be displayed used.
    /// </summary>
    /// <returns>list of fields</returns>
    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        int i = 0;
        ManagedFieldInfo[] FieldValues;

        if (ObjectsManagedSystem().Version42AndHigher)
        {
            i = 1;
            FieldValues = new ManagedFieldInfo[6];
            FieldValues[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        }
        else
        {
            FieldValues = new ManagedFieldInfo[5];
        }
        // i advances after each of the first three fields, so Direction and Bearer take the last
        // two slots whichever size was chosen.
        FieldValues[i] = new ManagedFieldInfo("IncomingGroupID", GetDisplayName("IncomingGroupID"));
        i++;
        FieldValues[i] = new ManagedFieldInfo("OutGoingGroupID", GetDisplayName("OutGoingGroupID"));
        i++;
        FieldValues[i] = new ManagedFieldInfo("LineAppearanceID", GetDisplayName("LineAppearanceID"));
        i++;
        FieldValues[i] = new ManagedFieldInfo("Direction", GetDisplayName("Direction"));
        FieldValues[i+1] = new ManagedFieldInfo("Bearer", GetDisplayName("Bearer"));
        return FieldValues;
    }

    /// <summary>
    /// Function used to retrieve the value of the key field only.
    /// </summary>
    /// <returns>value of the key field</returns>
    public unsafe override string GetKeyFieldValue()
    {
        return new string(_channel->LineAppearanceId);
    }

    /// <summary>
    /// This function returns a list of key fields used to identify this class in
    /// error messages and in sorting.
    /// </summary>
    /// <returns>list of fields</returns>
    public override ManagedFieldInfo[] GetKeyFields()
    {
        int size = 1;
        // LineAppearanceID alone, plus AdminState at index 1 on 6.1 and higher.
        size = ObjectsManagedSystem().Version61AndHigher ? (size + 1) : size;
        ManagedFieldInfo[] Keys = new ManagedFieldInfo[size];

        Keys[0] = new ManagedFieldInfo("LineAppearanceID", GetDisplayName("Line Appearance Id"));
        if (ObjectsManagedSystem().Version61AndHigher)
        {
            Keys[1] = new ManagedFieldInfo("AdminState",GetDisplayName("AdminState"));
        }
        return Keys;
    }

    /// <summary>
    /// This function tells whether the given field is a key field of this class.
    /// </summary>
    /// <param name="keyfield">name of the field</param>
    /// <returns>true if it is a key field</returns>
    public override bool IsKeyField(string keyfield)
    {
        if(keyfield == "LineAppearanceID")
        {
            return true;
        }
        else if(ObjectsManagedSystem().Version61AndHigher )
        {
            if(keyfield == "AdminState")
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Used by the various mods classes to get the data from the timers array
    /// as they are common to both structures.
    ///
    /// Each mods class handles its own checking for the correct range!
    /// </summary>
    /// <param name="cNumber">Element number</param>
    /// <returns>value</returns>
    protected unsafe override uint GetChannelValue(int cNumber)
    {
        // cNumber is not range checked here; callers must keep it inside the Timers array.
        return (uint)this._channel->Timers[cNumber];
    }

    /// <summary>
    /// Used by the various mods classes to set the data in the timers array
    /// as they are common to both structures.
    ///
    /// Each mods class handles its own checking for the correct range!
    /// </summary>
    /// <param name="cNumber">Element number</param>
    /// <param name="value">value</param>
    protected unsafe override void SetChannelValue(int cNumber,uint value)
    {
        // Stored as the int bit pattern of value, so 4294967295 becomes -1 and reads back
        // unchanged through GetChannelValue.
        this._channel->Timers[cNumber] = (int)value;
    }
}
