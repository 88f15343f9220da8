/*
 * Exposes thirty-three unsigned timer values, in slots 0 to 32, over storage that only subclasses
 * know, through the abstract GetChannelValue and SetChannelValue pair. Each named property, each
 * element written by ToXml and each element read by FromXml reaches its slot by the same
 * hard-coded index, so the three lists must stay aligned whenever a timer is added, moved or
 * renamed. ToXml reads every slot in index order into one XML element. FromXml reads each slot,
 * hands its current text and the element name to the XML reader, and writes the parsed result
 * back. GetFieldInfo finds the timer properties by reflection on the runtime type.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// ManagedT1_E1R2ChanelBase
/// </summary>
/// ...T1 E1R2 Class mapping to the Configuration Tool....
public abstract class ManagedT1_E1R2ChannelBase : ManagedRecord
{
    /// <summary>
    /// Returns the value stored in slot cNumber. Every caller in this class passes a constant from
    /// 0 to 32. The subclass decides how a slot maps to storage and what an index outside that
    /// range does.
    /// </summary>
    protected abstract uint GetChannelValue(int cNumber);
    /// <summary>
    /// Stores value in slot cNumber and is the counterpart of GetChannelValue. This class passes
    /// values through unchecked, so any uint from 0 to 4294967295 reaches the subclass as given.
    /// </summary>
    protected abstract void SetChannelValue(int cNumber, uint value);

    /// <summary>
    ///  ManagedT1_E1R2ChannelBase Constructor
    /// </summary>
    public unsafe ManagedT1_E1R2ChannelBase(ManagedCfgSystem mSystem, ManagedRecordType rType, ConfigObj* obj) : base(mSystem, rType, obj)
    {
    }

    /// <summary>
    /// Returns an empty string for any argument, null included; the argument is never read.
    /// </summary>
    public override String PropertyAsString(String value)
    {
        return string.Empty;
    }

    /// <summary>
    /// Retrieves Information about the Channel
    /// </summary>
    public override ManagedFieldInfo GetFieldInfo(String fieldName)
    {
        // The search covers the public instance members of the runtime type, inherited ones
        // included. The name match is case-sensitive, and null is returned when no
        // property matches.
        MemberInfo[] aMembers = this.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance);
        for (int i = 0; i < aMembers.Length; i++)
        {
            // Fields, methods and events with a matching name are skipped; only a property named
            // exactly fieldName counts. For example, "winkstarttimer" gives null while
            // "WinkStartTimer" gives a ManagedFieldInfo.
            if ((aMembers[i].MemberType == MemberTypes.Property) && (aMembers[i].Name == fieldName))
            {
                // The first matching property wins, and its member name serves both as the field
                // name and as the key passed to GetDisplayName.
                return new ManagedFieldInfo(aMembers[i].Name, GetDisplayName(aMembers[i].Name));
            }
        }
        // Reached for null, empty or unknown names, because no property name equals them.
        return null;
    }

    /// <summary>
    /// Serailizes the Object to XML
    /// </summary>
    public override void ToXml(ManagedXMLWriter writer)
    {
        // The element names written here must match the names FromXml looks up, letter for letter,
        // or a written value is not picked up on reading. This includes spellings such as
        // OugoingSeizureTimer exactly as they stand.
        writer.WriteStartElement("T1_E1R2ChannelBase");
        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
        // Each value is written with uint.ToString as plain decimal digits with no sign. For
        // example, slot 5 holding 250 gives an OutgoingDialGuardTimer element with the text 250.
        uint fValue;

        // Slots are read in index order from 0, and each index is the one the property of the same
        // name uses.
        fValue = GetChannelValue(0);
        writer.WriteElement("OugoingSeizureTimer", fValue.ToString());

        fValue = GetChannelValue(1);
        writer.WriteElement("WinkStartTimer", fValue.ToString());

        fValue = GetChannelValue(2);
        writer.WriteElement("WinkValidatedTimer", fValue.ToString());

        fValue = GetChannelValue(3);
        writer.WriteElement("WinkEndTimer", fValue.ToString());

        fValue = GetChannelValue(4);
        writer.WriteElement("DelayEndTimer", fValue.ToString());

        fValue = GetChannelValue(5);
        writer.WriteElement("OutgoingDialGuardTimer", fValue.ToString());

        fValue = GetChannelValue(6);
        writer.WriteElement("OutgoingIMMDialGuardTimer", fValue.ToString());

        fValue = GetChannelValue(7);
        writer.WriteElement("OutgoingPulseDialBreakTimer", fValue.ToString());

        fValue = GetChannelValue(8);
        writer.WriteElement("OutgoingPulseDialMakeTimer", fValue.ToString());

        fValue = GetChannelValue(9);
        writer.WriteElement("OutgoingPulseDialInterdigitTimer", fValue.ToString());

        fValue = GetChannelValue(10);
        writer.WriteElement("OutgoingPulseDialPauseTimer", fValue.ToString());

        fValue = GetChannelValue(11);
        writer.WriteElement("FlashHookGenerationTimer", fValue.ToString());

        fValue = GetChannelValue(12);
        writer.WriteElement("OugoingEndOfDialTimer", fValue.ToString());

        fValue = GetChannelValue(13);
        writer.WriteElement("AnswerSupervisionTimer", fValue.ToString());

        fValue = GetChannelValue(14);
        writer.WriteElement("IncomingConfirmTimer", fValue.ToString());

        fValue = GetChannelValue(15);
        writer.WriteElement("IncomingAutomaticDelayTimer", fValue.ToString());

        fValue = GetChannelValue(16);
        writer.WriteElement("IncomingWinkDelayTimer", fValue.ToString());

        fValue = GetChannelValue(17);
        writer.WriteElement("WinkSignalTimer", fValue.ToString());

        fValue = GetChannelValue(18);
        writer.WriteElement("IncomingDialGuardTimer", fValue.ToString());

        fValue = GetChannelValue(19);
        writer.WriteElement("FirstIncomingDigitTimer", fValue.ToString());

        fValue = GetChannelValue(20);
        writer.WriteElement("IncomingInterdigitTimer", fValue.ToString());

        fValue = GetChannelValue(21);
        writer.WriteElement("MinimumInterdigitTimer", fValue.ToString());

        fValue = GetChannelValue(22);
        writer.WriteElement("FlashHookDetectTimer", fValue.ToString());

        fValue = GetChannelValue(23);
        writer.WriteElement("IncomingDisconnectTimer", fValue.ToString());

        fValue = GetChannelValue(24);
        writer.WriteElement("IncomingDisconnectGuardTimer", fValue.ToString());

        fValue = GetChannelValue(25);
        writer.WriteElement("DisconnectedSignalErrorTimer", fValue.ToString());

        fValue = GetChannelValue(26);
        writer.WriteElement("OugoingDisconnectTimer", fValue.ToString());

        fValue = GetChannelValue(27);
        writer.WriteElement("OugoingDisconnectGuardTimer", fValue.ToString());

        fValue = GetChannelValue(28);
        writer.WriteElement("RingVerifyDurationTimer", fValue.ToString());

        fValue = GetChannelValue(29);
        writer.WriteElement("RingAbandonTimer", fValue.ToString());

        fValue = GetChannelValue(30);
        writer.WriteElement("PingVerifyTimer", fValue.ToString());

        fValue = GetChannelValue(31);
        writer.WriteElement("LongRingDurationTimer", fValue.ToString());

        // Slot 32 is the last written. A new timer needs index 33 here, the same index in FromXml,
        // a new property, and a subclass that can store it.
        fValue = GetChannelValue(32);
        writer.WriteElement("SilentIntervalTimer", fValue.ToString());

        // Closes the T1_E1R2ChannelBase element opened at the start, so all thirty-three timer
        // elements sit inside it.
        writer.WriteEndElement();
    }

    /// <summary>
    /// Constructs an object from a portion of a serailzied XML document
    /// </summary>
    public override void FromXml(System.Xml.XmlNode node, [MarshalAs(UnmanagedType.U1)] Boolean bMerge)
    {
        // A null node leaves every slot as it is and throws nothing.
        if (node != null)
        {
            XmlNodeConfigReader configReader = new XmlNodeConfigReader(node);
            uint fValue;
            uint fCurrentValue;

            // Each block reads the slot first so that its current value can be handed to
            // SelectXmlElementValue as text, together with the element name. The returned string
            // is then parsed and written back even when it equals the old value, so every slot
            // from 0 to 32 gets a SetChannelValue call.
            fCurrentValue = (this.GetChannelValue(0));
            // Convert.ToUInt32 turns a null string into 0. It throws FormatException on text such
            // as "abc" and OverflowException on "-1" or "4294967296".
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OugoingSeizureTimer"));
            // A throw stops the sequence part way through. For example, if the WinkEndTimer text
            // fails to parse, slots 0 to 2 are already written and slots 3 to 32 keep their old
            // values.
            SetChannelValue(0, fValue);

            fCurrentValue = (this.GetChannelValue(1));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "WinkStartTimer"));
            SetChannelValue(1, fValue);

            fCurrentValue = (this.GetChannelValue(2));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "WinkValidatedTimer"));
            SetChannelValue(2, fValue);

            fCurrentValue = (this.GetChannelValue(3));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "WinkEndTimer"));
            SetChannelValue(3, fValue);

            fCurrentValue = (this.GetChannelValue(4));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "DelayEndTimer"));
            SetChannelValue(4, fValue);

            fCurrentValue = (this.GetChannelValue(5));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OutgoingDialGuardTimer"));
            SetChannelValue(5, fValue);

            fCurrentValue = (this.GetChannelValue(6));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OutgoingIMMDialGuardTimer"));
            SetChannelValue(6, fValue);

            fCurrentValue = (this.GetChannelValue(7));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OutgoingPulseDialBreakTimer"));
            SetChannelValue(7, fValue);

            fCurrentValue = (this.GetChannelValue(8));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OutgoingPulseDialMakeTimer"));
            SetChannelValue(8, fValue);

            fCurrentValue = (this.GetChannelValue(9));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OutgoingPulseDialInterdigitTimer"));
            SetChannelValue(9, fValue);

            fCurrentValue = (this.GetChannelValue(10));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OutgoingPulseDialPauseTimer"));
            SetChannelValue(10, fValue);

            fCurrentValue = (this.GetChannelValue(11));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "FlashHookGenerationTimer"));
            SetChannelValue(11, fValue);

            fCurrentValue = (this.GetChannelValue(12));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OugoingEndOfDialTimer"));
            SetChannelValue(12, fValue);

            fCurrentValue = (this.GetChannelValue(13));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "AnswerSupervisionTimer"));
            SetChannelValue(13, fValue);

            fCurrentValue = (this.GetChannelValue(14));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "IncomingConfirmTimer"));
            SetChannelValue(14, fValue);

            fCurrentValue = (this.GetChannelValue(15));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "IncomingAutomaticDelayTimer"));
            SetChannelValue(15, fValue);

            fCurrentValue = (this.GetChannelValue(16));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "IncomingWinkDelayTimer"));
            SetChannelValue(16, fValue);

            fCurrentValue = (this.GetChannelValue(17));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "WinkSignalTimer"));
            SetChannelValue(17, fValue);

            fCurrentValue = (this.GetChannelValue(18));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "IncomingDialGuardTimer"));
            SetChannelValue(18, fValue);

            fCurrentValue = (this.GetChannelValue(19));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "FirstIncomingDigitTimer"));
            SetChannelValue(19, fValue);

            fCurrentValue = (this.GetChannelValue(20));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "IncomingInterdigitTimer"));
            SetChannelValue(20, fValue);

            fCurrentValue = (this.GetChannelValue(21));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "MinimumInterdigitTimer"));
            SetChannelValue(21, fValue);

            fCurrentValue = (this.GetChannelValue(22));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "FlashHookDetectTimer"));
            SetChannelValue(22, fValue);

            fCurrentValue = (this.GetChannelValue(23));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "IncomingDisconnectTimer"));
            SetChannelValue(23, fValue);

            fCurrentValue = (this.GetChannelValue(24));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "IncomingDisconnectGuardTimer"));
            SetChannelValue(24, fValue);

            fCurrentValue = (this.GetChannelValue(25));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "DisconnectedSignalErrorTimer"));
            SetChannelValue(25, fValue);

            fCurrentValue = (this.GetChannelValue(26));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OugoingDisconnectTimer"));
            SetChannelValue(26, fValue);

            fCurrentValue = (this.GetChannelValue(27));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "OugoingDisconnectGuardTimer"));
            SetChannelValue(27, fValue);

            fCurrentValue = (this.GetChannelValue(28));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "RingVerifyDurationTimer"));
            SetChannelValue(28, fValue);

            fCurrentValue = (this.GetChannelValue(29));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "RingAbandonTimer"));
            SetChannelValue(29, fValue);

            fCurrentValue = (this.GetChannelValue(30));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "PingVerifyTimer"));
            SetChannelValue(30, fValue);

            fCurrentValue = (this.GetChannelValue(31));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "LongRingDurationTimer"));
            SetChannelValue(31, fValue);

            fCurrentValue = (this.GetChannelValue(32));
            fValue = Convert.ToUInt32(configReader.SelectXmlElementValue(fCurrentValue.ToString(), "SilentIntervalTimer"));
            // Slot 32 ends the sequence, and its element name must match the one ToXml writes.
            SetChannelValue(32, fValue);
        }
    }

    /// <summary>
    /// Each property reads and writes one slot through the abstract pair with no caching, so a
    /// value set here shows at once in ToXml output. Each property name is also the key
    /// GetFieldInfo matches exactly.
    /// </summary>
    public uint OugoingSeizureTimer
    {
        // Reading this property calls GetChannelValue(0). Setting it to 40 calls
        // SetChannelValue(0, 40), the same call FromXml makes after parsing "40".
        get { return this.GetChannelValue(0); }
        set { this.SetChannelValue(0, value); }
    }

    public uint WinkStartTimer
    {
        get { return this.GetChannelValue(1); }
        set { this.SetChannelValue(1, value); }
    }

    public uint WinkValidatedTimer
    {
        get { return this.GetChannelValue(2); }
        set { this.SetChannelValue(2, value); }
    }

    public uint WinkEndTimer
    {
        get { return this.GetChannelValue(3); }
        set { this.SetChannelValue(3, value); }
    }

    public uint DelayEndTimer
    {
        get { return this.GetChannelValue(4); }
        set { this.SetChannelValue(4, value); }
    }

    public uint OutgoingDialGuardTimer
    {
        get { return this.GetChannelValue(5); }
        set { this.SetChannelValue(5, value); }
    }

    public uint OutgoingIMMDialGuardTimer
    {
        get { return this.GetChannelValue(6); }
        set { this.SetChannelValue(6, value); }
    }

    public uint OutgoingPulseDialBreakTimer
    {
        get { return this.GetChannelValue(7); }
        set { this.SetChannelValue(7, value); }
    }

    public uint OutgoingPulseDialMakeTimer
    {
        get { return this.GetChannelValue(8); }
        set { this.SetChannelValue(8, value); }
    }

    public uint OutgoingPulseDialInterdigitTimer
    {
        get { return this.GetChannelValue(9); }
        set { this.SetChannelValue(9, value); }
    }

    public uint OutgoingPulseDialPauseTimer
    {
        get { return this.GetChannelValue(10); }
        set { this.SetChannelValue(10, value); }
    }

    public uint FlashHookGenerationTimer
    {
        get { return this.GetChannelValue(11); }
        set { this.SetChannelValue(11, value); }
    }

    /// <summary>
    /// Index 12 is the same slot ToXml writes as OugoingEndOfDialTimer and FromXml reads back under
    /// that name.
    /// </summary>
    public uint OugoingEndOfDialTimer
    {
        get { return this.GetChannelValue(12); }
        set { this.SetChannelValue(12, value); }
    }

    public uint AnswerSupervisionTimer
    {
        get { return this.GetChannelValue(13); }
        set { this.SetChannelValue(13, value); }
    }

    public uint IncomingConfirmTimer
    {
        get { return this.GetChannelValue(14); }
        set { this.SetChannelValue(14, value); }
    }

    public uint IncomingAutomaticDelayTimer
    {
        get { return this.GetChannelValue(15); }
        set { this.SetChannelValue(15, value); }
    }

    public uint IncomingWinkDelayTimer
    {
        get { return this.GetChannelValue(16); }
        set { this.SetChannelValue(16, value); }
    }

    public uint WinkSignalTimer
    {
        get { return this.GetChannelValue(17); }
        set { this.SetChannelValue(17, value); }
    }

    public uint IncomingDialGuardTimer
    {
        get { return this.GetChannelValue(18); }
        set { this.SetChannelValue(18, value); }
    }

    public uint FirstIncomingDigitTimer
    {
        get { return this.GetChannelValue(19); }
        set { this.SetChannelValue(19, value); }
    }

    public uint IncomingInterdigitTimer
    {
        get { return this.GetChannelValue(20); }
        set { this.SetChannelValue(20, value); }
    }

    public uint MinimumInterdigitTimer
    {
        get { return this.GetChannelValue(21); }
        set { this.SetChannelValue(21, value); }
    }

    /// <summary>
    /// Index 22. Names and indices here follow the same order as in ToXml and FromXml, so changing
    /// one of the three needs the same change in the other two.
    /// </summary>
    public uint FlashHookDetectTimer
    {
        get { return this.GetChannelValue(22); }
        set { this.SetChannelValue(22, value); }
    }

    public uint IncomingDisconnectTimer
    {
        get { return this.GetChannelValue(23); }
        set { this.SetChannelValue(23, value); }
    }

    public uint IncomingDisconnectGuardTimer
    {
        get { return this.GetChannelValue(24); }
        set { this.SetChannelValue(24, value); }
    }

    public uint DisconnectedSignalErrorTimer
    {
        get { return this.GetChannelValue(25); }
        set { this.SetChannelValue(25, value); }
    }

    public uint OugoingDisconnectTimer
    {
        get { return this.GetChannelValue(26); }
        set { this.SetChannelValue(26, value); }
    }

    public uint OugoingDisconnectGuardTimer
    {
        get { return this.GetChannelValue(27); }
        set { this.SetChannelValue(27, value); }
    }

    public uint RingVerifyDurationTimer
    {
        get { return this.GetChannelValue(28); }
        set { this.SetChannelValue(28, value); }
    }

    public uint RingAbandonTimer
    {
        get { return this.GetChannelValue(29); }
        set { this.SetChannelValue(29, value); }
    }

    /// <summary>
    /// Index 30, under the name PingVerifyTimer, the same element name used by both XML methods.
    /// </summary>
    public uint PingVerifyTimer
    {
        get { return this.GetChannelValue(30); }
        set { this.SetChannelValue(30, value); }
    }

    public uint LongRingDurationTimer
    {
        get { return this.GetChannelValue(31); }
        set { this.SetChannelValue(31, value); }
    }

    /// <summary>
    /// The last property, at index 32; no property reaches a slot beyond it.
    /// </summary>
    public uint SilentIntervalTimer
    {
        get { return this.GetChannelValue(32); }
        set { this.SetChannelValue(32, value); }
    }
}  // ManagedT1_E1R2ChanelBase  End
