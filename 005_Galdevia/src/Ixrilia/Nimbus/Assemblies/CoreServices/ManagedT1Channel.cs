namespace Ixrilia.Nimbus.Assemblies.CoreServices;

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Exposes one T1 channel's config record through properties. _channel points into the record that
/// the base holds as ObjectsData. When _cfgLine is not null it is the owning line, and the line's
/// administrative state overrides the channel's own.
/// </summary>
public class ManagedT1Channel : ManagedT1_E1R2ChannelBase
{
    /// <summary>
    /// Administrative state of an unlocked line or channel.
    /// </summary>
    private const byte AdminStateUnlocked = 1;

    /// <summary>
    /// Administrative state of a channel in recovery.
    /// </summary>
    private const byte AdminStateRecovery = 2;

    /// <summary>
    /// Pointer to the T1 channel config data
    ///
    /// Do not delete this memory in the destructor as
    /// it is a pointer to memory somewhere inside the objectsdata memory.
    /// </summary>
    protected unsafe CfgT1Chan* _channel;

    /// <summary>
    /// Pointer to the Line to which this channel belongs
    /// </summary>
    protected unsafe CfgLine* _cfgLine;

    /// <summary>
    /// Constructor for the new channel.
    /// </summary>
    /// <param name="mSystem">ManagedSystem to which this belongs</param>
    /// <param name="cfgLine">Line to which it belongs</param>
    public unsafe ManagedT1Channel(ManagedCfgSystem mSystem, CfgLine* cfgLine)
      : base(mSystem, ManagedRecordType.mRecordT1Channel, null)
    {
        // Stays true until every step below has run. A throw from any of them makes the finally
        // block dispose the half-built object, and the exception still carries on.
        bool error = true;

        try
        {
            // The buffer is requested at the size of CfgT1Chan. When the call returns null,
            // _channel and ObjectsData both stay null.
            CfgT1Chan* memory = (CfgT1Chan*)Module1.@new((uint)sizeof(CfgT1Chan));

            _channel = (memory != null) ? Module1.ConstructCfgT1Chan(memory) : null;
            // The base was given null, so the record is attached here instead. It must point at
            // the same memory as _channel.
            ObjectsData = (ConfigObj*)_channel;
            _cfgLine = cfgLine;
            error = false;
        }
        finally
        {
            if (error)
            {
                Dispose(true);
            }
        }
    }

    /// <summary>
    /// Constructor which is only used by child classes of ManagedCfgSystem.
    /// This constructor will associate the data structures in this class
    /// with the data structures passed in from the switch software.
    /// </summary>
    /// <param name="mSystem">ManagedSystem to which it belongs</param>
    /// <param name="channel">pointer to the data for this class</param>
    /// <param name="cfgLine">Line to which it belongs</param>
    public unsafe ManagedT1Channel(ManagedCfgSystem mSystem, CfgT1Chan* channel, CfgLine* cfgLine)
        : base(mSystem, ManagedRecordType.mRecordT1Channel, (ConfigObj*) channel)
    {
        // Same guard as the other constructor. The caller's record was already handed to the base,
        // so only the local pointers are set.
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
                Dispose(true);
            }
        }
    }

    /// <summary>
    /// Version 4.0 May07 and higher puts the name first. Name "T1A", incoming group 3, outgoing
    /// group 4 and line appearance "0101" give "T1A, 3, 4, 0101", and "3, 4, 0101" on older
    /// systems.
    /// </summary>
    public unsafe override string ToString()
    {
        bool ver4 = (ObjectsManagedSystem().Version4p0May07AndHigher);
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
            return string.Format("{0}, {1}, {2}, {3}",args);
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
        // A fresh buffer of the same size is wrapped by the attaching constructor, then filled
        // from this channel's record. The copy shares _cfgLine, so its AdminState still defers to
        // the same line.
        CfgT1Chan* memory = (CfgT1Chan*)Module1.@new((uint)sizeof(CfgT1Chan));
        CfgT1Chan* ptr = (memory != null) ? Module1.ConstructCfgT1Chan(memory) : null;
        ManagedT1Channel ptrO = new ManagedT1Channel(_systemdata, ptr, _cfgLine);

        Module1.CopyCfgT1Chan(ptr, _channel);
        ptrO.Cloned = true;
        return ptrO;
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
    public unsafe ManagedT1Channel op_Assign(object rhs)
    {
        // Exact type match only: a subclass instance gives null just as an unrelated type does. A
        // null rhs throws at GetType.
        if (rhs.GetType() == typeof(ManagedT1Channel))
        {
            ManagedT1Channel config = (ManagedT1Channel)rhs;

            // Only the record contents are copied; this object keeps its own _cfgLine. The value
            // returned is rhs, not this.
            Module1.CopyCfgT1Chan(_channel, config._channel);
            return config;
        }

        return null;
    }

    /// <summary>
    /// Get/Set The Administrative state
    /// </summary>
    public unsafe byte AdminState
    {
        get
        {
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
            // Writes are dropped without notice while the line is not unlocked, so a value set
            // then is lost, not deferred.
            if ((_cfgLine == null) ||
                (_cfgLine->adminStatus == AdminStateUnlocked))
            {
                _channel->adminStatus = value;
            }
        }
    }

    /// <summary>
    /// Get/Set The interface type
    /// </summary>
    public unsafe ManagedTrunkTypeId T1Type
    {
        get
        {
            ManagedTrunkTypeId Id = new ManagedTrunkTypeId();

            // On a partner system at 6.1 and higher, the recovery admin state (2) is reported as
            // OutOfService whatever tType holds.
            if ((Version61AndHigher) && (ManagedCfgSystem.PartnerSystem))
            {
                if ((_channel->adminStatus) == AdminStateRecovery)
                {
                    Id.SetValue(TrunkType.OutOfService);
                    return Id;
                }
                else
                {
                    Id.SetValue(_channel->tType);
                    return Id;
                }
            }

            Id.SetValue(_channel->tType);
            return Id;
        }
        set
        {
            if ((Version61AndHigher) && (ManagedCfgSystem.PartnerSystem))
            {
                // tType is stored in every case. On a partner system the admin state is also
                // forced: OutOfService sets recovery (2), any other type sets unlocked (1). This
                // write goes straight to the channel and so bypasses the line check in AdminState.
                _channel->tType = value.Value;

                if (value.Native == TrunkType.OutOfService)
                {
                    _channel->adminStatus = AdminStateRecovery;
                }
                else
                {
                    _channel->adminStatus = AdminStateUnlocked;
                }
            }
            else
            {
                _channel->tType = value.Value;
            }
        }
    }

    /// <summary>
    /// Get/Set The ANI type
    /// </summary>
    public unsafe ManagedANITypeId ANI
    {
        get
        {
            ManagedANITypeId Id = new ManagedANITypeId();

            Id.SetValue(_channel->ani);
            return Id;
        }
        set
        {
            _channel->ani = value.Value;
        }
    }

    /// <summary>
    ///  Get/Set The incoming handshake ID
    /// </summary>
    public unsafe ManagedAddressHandshakeId IncomingHandshake
    {
        get
        {
            ManagedAddressHandshakeId Id = new ManagedAddressHandshakeId();

            Id.SetValue(_channel->inHandstak);
            return Id;
        }
        set
        {
            _channel->inHandstak = value.Value;
        }
    }

    /// <summary>
    /// Get/Set The outgoing handshake ID
    /// </summary>
    public unsafe ManagedAddressHandshakeId OutgoingHandshake
    {
        get
        {
            ManagedAddressHandshakeId Id = new ManagedAddressHandshakeId();

            Id.SetValue(_channel->outHandstak);
            return Id;
        }
        set
        {
            _channel->outHandstak = value.Value;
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
    public unsafe ManagedCBCBearerId CBC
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
            // Narrowed to sbyte without overflow checking, so values outside -128..127 wrap: 200
            // is stored as -56.
            _channel->txGain = (sbyte)value.Value;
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
            _channel->rxGain = (sbyte)value.Value;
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
            // The 16 passed here is the same length used for every text field of this record,
            // including in FromXml.
            ManagedAssistant.CopyManagedString(_channel->name,value,16);
        }
    }

    /// <summary>
    ///  Get/Set The DialServices
    /// </summary>
    public unsafe string DialServices
    {
        get
        {
            return new string(_channel->DialServices);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_channel->DialServices,value,16);
        }
    }

    /// <summary>
    /// Get/Set The Dial Type Id
    /// </summary>
    public unsafe ManagedDialTypeId T1DialType
    {
        get
        {
            ManagedDialTypeId Id = new ManagedDialTypeId();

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
            ManagedAssistant.CopyManagedString(_channel->LineAppearanceId,value,16);
        }
    }

    /// <summary>
    /// Get the pointer object
    /// </summary>
    public unsafe CfgT1Chan* ConfigObject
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
        // Must equal the length of the array GetDefaultDisplayFields returns: 9 with the leading
        // Name, 8 without.
        return (ObjectsManagedSystem().Version4p0May07AndHigher)?9:8;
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
        ManagedFieldInfo[] FieldValues;
        int i = 0;

        // When Name leads, i shifts every later field by one slot, so field k lands at index k+1.
        if (ObjectsManagedSystem().Version4p0May07AndHigher)
        {
            i = 1;
            FieldValues = new ManagedFieldInfo[9];
            FieldValues[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        }
        else
        {
            FieldValues = new ManagedFieldInfo[8];
        }
        FieldValues[i] = new ManagedFieldInfo("IncomingGroupID", GetDisplayName("IncomingGroupID"));
        FieldValues[i + 1] = new ManagedFieldInfo("OutGoingGroupID", GetDisplayName("OutGoingGroupID"));
        FieldValues[i + 2] = new ManagedFieldInfo("LineAppearanceID", GetDisplayName("LineAppearanceID"));
        FieldValues[i + 3] = new ManagedFieldInfo("Direction", GetDisplayName("Direction"));
        FieldValues[i + 4] = new ManagedFieldInfo("CBC", GetDisplayName("CBC"));
        FieldValues[i + 5] = new ManagedFieldInfo("T1Type", GetDisplayName("T1Type"));
        FieldValues[i + 6] = new ManagedFieldInfo("IncomingHandshake", GetDisplayName("IncomingHandshake"));
        FieldValues[i + 7] = new ManagedFieldInfo("OutgoingHandshake", GetDisplayName("OutgoingHandshake"));
        return FieldValues;
    }

    /// <summary>
    /// Function used to retrieve the value of the key field only.
    /// </summary>
    /// <returns>value of the key field</returns>
    public unsafe override string GetKeyFieldValue()
    {
        // Only the line appearance is returned, even when GetKeyFields also lists Name and
        // AdminState.
        return new string(_channel->LineAppearanceId);
    }

    /// <summary>
    /// This function returns a list of key fields used to identify this class in
    /// error messages and in sorting.
    /// </summary>
    /// <returns>list of fields</returns>
    public override ManagedFieldInfo [] GetKeyFields()
    {
        int size = 1;
        ManagedFieldInfo[] Keys;
        int i = 0;

        // Size is 1 for LineAppearanceID, 2 with Name at 4.0 May07 and higher, and fixed at 3 at
        // 6.1 and higher, where AdminState takes index 2.
        size = ObjectsManagedSystem().Version4p0May07AndHigher ? (size+1) : size;
        size = ObjectsManagedSystem().Version61AndHigher ? 3 : size;
        Keys = new ManagedFieldInfo[size];
        if (ObjectsManagedSystem().Version4p0May07AndHigher)
        {
            i = 1;
            Keys[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        }
        Keys[i] = new ManagedFieldInfo("LineAppearanceID", GetDisplayName("Line Appearance Id"));
        if (ObjectsManagedSystem().Version61AndHigher)
        {
            Keys[2] = new ManagedFieldInfo("AdminState",GetDisplayName("AdminState"));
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
        // LineAppearanceID is a key field on every version.
        if(keyfield == "LineAppearanceID")
        {
            return true;
        }
        if (ObjectsManagedSystem().Version4p0May07AndHigher )
        {
            if(keyfield == "Name")
            {
                return true;
            }
        }
        if(ObjectsManagedSystem().Version61AndHigher )
        {
            if(keyfield == "AdminState")
            {
                return true;
            }
        }
        return false;
    }

    public unsafe override void ToXml(ManagedXMLWriter writer)
    {
        // base.ToXml runs first inside the element, matching FromXml, which calls base.FromXml
        // before reading these fields. Enumerations are written by name.
        writer.WriteStartElement("T1Channel");
        base.ToXml(writer);
        writer.WriteElement("T1Type","TrunkType",T1Type.Native.ToString());
        writer.WriteElement("ANI", ANI.Native.ToString());
        writer.WriteElement("IncomingHandshake", IncomingHandshake.Native.ToString());
        writer.WriteElement("OutgoingHandshake", OutgoingHandshake.Native.ToString());
        writer.WriteElement("OutGoingGroupID", _channel->outGrpKey.ToString());

        writer.WriteElement("IncomingGroupID", _channel->inGrpKey.ToString());
        string str = new string(_channel->LineAppearanceId);

        writer.WriteElement("LineAppearanceID", str);
        str = new string(_channel->DialServices);
        writer.WriteElement("DialServices", str);
        writer.WriteElement("Direction", Direction.Native.ToString());
        writer.WriteElement("Bearer", CBC.Native.ToString());
        writer.WriteElement("TxGain", TxGain.Native.ToString());
        writer.WriteElement("RxGain", RxGain.Native.ToString());
        str = new string(_channel->name);
        writer.WriteElement("Name", str);
        // The effective state is written, so a channel whose line is not unlocked exports the
        // line's state rather than its own.
        byte admin = AdminState;

        writer.WriteElement("AdminState", admin.ToString());
        writer.WriteEndElement();
    }

    public unsafe override void FromXml(System.Xml.XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        if (node != null)
        {
            // Each lookup below is handed the field's current value as its default.
            base.FromXml(node,bMerge);
            XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
            string val;
            ManagedTrunkTypeId TrunkId = new ManagedTrunkTypeId();

            // T1Type goes through its setter, which on a partner system at 6.1 and higher also
            // rewrites the admin state. AdminState is read last so that the value from the XML can
            // override that.
            TrunkId.SetValue(GenericEnumClass<TrunkType>.FromEnumString(reader.SelectXmlElementValue(
                            T1Type.Native.ToString(), "TrunkType")));
            T1Type = TrunkId;

            ManagedANITypeId AniId = new ManagedANITypeId();

            AniId.SetValue(GenericEnumClass<ANIType>.FromEnumString(reader.SelectXmlElementValue(
                            ANI.Native.ToString(), "ANI")));
            _channel->ani = AniId.Value;
            ManagedAddressHandshakeId InHandId = new ManagedAddressHandshakeId();

            InHandId.SetValue(GenericEnumClass<AddressHandshake>.FromEnumString(reader.SelectXmlElementValue(
                            IncomingHandshake.Native.ToString(), "IncomingHandshake")));
            _channel->inHandstak = InHandId.Value;
            ManagedAddressHandshakeId OutHandId = new ManagedAddressHandshakeId();

            OutHandId.SetValue(GenericEnumClass<AddressHandshake>.FromEnumString(reader.SelectXmlElementValue(
                            OutgoingHandshake.Native.ToString(), "OutgoingHandshake")));
            _channel->outHandstak = OutHandId.Value;           string str;
            int i;
            int num;

            num = _channel->outGrpKey;
            // Convert.ToInt32 gives 0 for a null string and throws FormatException for text that
            // is not a whole number.
            i = Convert.ToInt32(reader.SelectXmlElementValue(num.ToString(), "OutGoingGroupID"));
            _channel->outGrpKey = i;
            num = _channel->inGrpKey;
            i = Convert.ToInt32(reader.SelectXmlElementValue(num.ToString(), "IncomingGroupID"));
            _channel->inGrpKey = i;
            str = new string(_channel->LineAppearanceId);
            val = reader.SelectXmlElementValue(str, "LineAppearanceID");
            ManagedAssistant.CopyManagedString(_channel->LineAppearanceId,val,16);
            str = new string(_channel->DialServices);
            val = reader.SelectXmlElementValue(str, "DialServices");
            ManagedAssistant.CopyManagedString(_channel->DialServices,val,16);
            ManagedChanDirectionId dirId = new ManagedChanDirectionId();

            dirId.SetValue(GenericEnumClass<AnalogueChanDirection>.FromEnumString(reader.SelectXmlElementValue(
                            Direction.Native.ToString(), "Direction")));
            _channel->direction = dirId.Value;
            ManagedCBCBearerId CBCId = new ManagedCBCBearerId();

            CBCId.SetValue(GenericEnumClass<AnalogueCBCBearer>.FromEnumString(reader.SelectXmlElementValue(
                            CBC.Native.ToString(), "Bearer")));
            _channel->cbc = CBCId.Value;
            ManagedT1GainTypeId TxId = new ManagedT1GainTypeId();

            TxId.SetValue(GenericEnumClass<T1Gain>.FromEnumString(reader.SelectXmlElementValue(
                            TxGain.Native.ToString(), "TxGain")));
            _channel->txGain = (sbyte)TxId.Value;
            ManagedT1GainTypeId RxId = new ManagedT1GainTypeId();

            RxId.SetValue(GenericEnumClass<T1Gain>.FromEnumString(reader.SelectXmlElementValue(
                            RxGain.Native.ToString(), "RxGain")));
            _channel->rxGain = (sbyte)RxId.Value;
            str = new string(_channel->name);
            val = reader.SelectXmlElementValue(str, "Name");
            ManagedAssistant.CopyManagedString(_channel->name,val,16);
            // The fallback is taken after T1Type was applied, and the setter drops the value while
            // the line is not unlocked. Convert.ToByte throws OverflowException above 255.
            num = AdminState;
            AdminState = Convert.ToByte(reader.SelectXmlElementValue(num.ToString(), "AdminState"));
        }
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
        // The uint is stored as its int bit pattern: 4294967295 becomes -1 and reads back as
        // 4294967295 through GetChannelValue.
        this._channel->Timers[cNumber] = (int)value;
    }
}
