using System;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// ManagedLineChannels :
/// </summary>
public class ManagedLineChannels : ManagedRecord
{
    /// <summary>
    /// Points into the native line-channels record. The channel list link sits at offset 64 and the
    /// channel count at offset 84.
    /// </summary>
    private unsafe CfgLineChannels* _lineChannels;

    /// <summary>
    /// ManagedLineChannels Constructor
    /// </summary>
    public unsafe ManagedLineChannels(ManagedCfgSystem mSystem) :
        base(mSystem, ManagedRecordType.mRecordLineChannels, (ConfigObj*)null)
    {
        // Stays false if allocation or construction throws, so the finally block disposes the
        // wrapper.
        bool bConstructed = false;
        try
        {
            CfgLineChannels* ptrLChan;
            bool bAllocated = false;
            // Allocates 104 bytes, which covers the link at 64 and the count at 84.
            CfgLineChannels* plc = (CfgLineChannels*)(Module1.@new(104u));
            try
            {
                ptrLChan = (plc != null ? Module1.ConstructCfgLineChannels(plc) : null);
                bAllocated = true;
            }
            finally
            {
                // Deletes the raw block only when ConstructCfgLineChannels threw. After success the block is owned by
                // the record.
                if (!bAllocated)
                    Module1.delete((void*)plc);
            }
            _lineChannels = ptrLChan;
            // The base constructor was given null here, so the new object has to be handed to the
            // base afterwards through ObjectsData.
            this.ObjectsData = (ConfigObj*)ptrLChan;
            bConstructed = true;
        }
        finally
        {
            if (!bConstructed)
                this.Dispose(true);
        }
    }

    /// <summary>
    /// ManagedLineChannels Constructor
    /// </summary>
    public unsafe ManagedLineChannels(ManagedCfgSystem mSystem, CfgLineChannels* lineChannels) : base(mSystem, ManagedRecordType.mRecordLineChannels, (ConfigObj*)lineChannels)
    {
        // Wraps an existing native record without allocating. Ownership stays with the caller.
        bool bConstructed = false;
        try
        {
            _lineChannels = lineChannels;
            bConstructed = true;
        }
        finally
        {
            if (!bConstructed)
                this.Dispose(true);
        }
    }

    /// <summary>
    /// Clone the record
    /// </summary>
    public unsafe override object Clone()
    {
        CfgLineChannels* ptrNewLnChan;
        bool bAllocated = false;

        // Uses the same 104-byte allocation as the owning constructor.
        CfgLineChannels* ptrLChan = (CfgLineChannels*)Module1.@new(104u);
        try
        {
            ptrNewLnChan = (ptrLChan != null ? Module1.ConstructCfgLineChannels(ptrLChan) : null);
            bAllocated = true;
        }
        finally
        {
            if (!bAllocated)
                Module1.delete((void*)ptrLChan);
        }

        // Copies this record's contents into the new one with CopyCfgLineChannels, in the same direction as
        // op_Assign.
        Module1.CopyCfgLineChannels(ptrNewLnChan, _lineChannels);

        ManagedLineChannels lc = new ManagedLineChannels(_systemdata, ptrNewLnChan);

        // Marks the wrapper as holding storage this method allocated.
        lc.Cloned = true;

        return lc;
    }

    public unsafe ManagedLineChannels op_Assign(System.Object rhs)
    {
        // Accepts only the exact runtime type; any other type gives null.
        if (rhs.GetType() == typeof(ManagedLineChannels))
        {
            ManagedLineChannels lc = rhs as ManagedLineChannels;

            Module1.CopyCfgLineChannels(_lineChannels, lc._lineChannels);

            return lc;
        }

        return null;
    }

    /// <summary>
    /// Extracts a copy of the channel from the CompoundRecord based on the specified index.
    /// </summary>
    public unsafe ManagedChannel GetChannel(Int32 Index)
    {
        // Looks up the channel at Index in the list whose link sits at offset 64. A null result,
        // such as for an index past the end, gives null.
        CfgChannel* ptrCFGChannel = (CfgChannel*)Module1.GetIndirectListItem((OSLink*)((byte*)_lineChannels + 64), Index);
        if (ptrCFGChannel != null)
        {
            // The wrapper points straight at the list entry, so setting its properties changes the
            // channel stored in this record.
            return new ManagedChannel(ObjectsManagedSystem(), ptrCFGChannel);
        }

        return null;
    }

    /// <summary>
    /// Serailizes the Object to XML
    /// </summary>
    public override void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("ManagedLineChannels");

        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());

        // The whole channel list is stored as one text element, using the format of
        // ToSingleBarString.
        writer.WriteElement("SingleBarString", ToSingleBarString());

        writer.WriteEndElement();
    }

    /// <summary>
    /// Constructs an object from a portion of a serailzied XML document
    /// </summary>
    public override void FromXml(System.Xml.XmlNode node, [MarshalAs(UnmanagedType.U1)] Boolean bMerge)
    {
        XmlNodeConfigReader configReader = new XmlNodeConfigReader(node);

        // A missing element falls back to the current text, so re-parsing it rewrites the same
        // values.
        FromSingleBarString(configReader.SelectXmlElementValue(ToSingleBarString(), "SingleBarString"));
    }

    /// <summary>
    /// Gets the count of Channels in this compound record.
    /// </summary>
    public unsafe int Count
    {
        // Offset 84 holds the channel count as a 32-bit int.
        get { return *(int*)((byte*)_lineChannels + 84); }
    }

    /// <summary>
    /// Gets a Pointer to the Configuration Object.
    /// </summary>
    public unsafe CfgLineChannels* ConfigObject
    {
        get { return _lineChannels; }
    }

    /// <summary>
    /// Converts a sinlge bar '|' delimited string into a LineChannel data structure and then updates the unmanaged LineChannel and its children.The sinlge bar '|' delimited string 
    /// which contains multiple semicolon ';' delimited fields that will be parsed and inserted into the unmanaged LineChannel data structure.
    /// </summary>
    /// <param name="value">The single bar '|' delimited value.</param>
    public unsafe void FromSingleBarString(String value)
    {
        OSLink* pLink = (OSLink*)((byte*)_lineChannels + 64);
        // Parsing is skipped when the link's word at offset 4 holds the link's own address, and
        // also when the text is null or empty. The address is compared as a 32-bit int.
        if (*(int*)((byte*)pLink + 4) != (int)pLink && value != null && value.Length > 0)
        {
            // Convert.ToChar needs a one-char string, so a separator of any other length throws.
            String[] sCycleRes = value.Split(Convert.ToChar(ManagedRecord.listItemSeparator));
            for (int i = 0; i < sCycleRes.Length; i++)
            {
                // Segments map to channels by position, so an empty segment leaves that channel
                // unchanged but still uses up an index.
                String sLineChan = sCycleRes[i];

                if (sLineChan != null && sLineChan.Length != 0)
                {
                    // Field 0 is the incoming group, field 1 the outgoing group and field 2 the
                    // line appearance ID. Any fields after these are ignored.
                    String[] sParenRes = sCycleRes[i].Split(Convert.ToChar(ManagedRecord.listItemDelimiter));
                    // Parsing only updates existing channels and never adds new ones.
                    ManagedChannel chan = GetChannel(i);
                    if (chan == null)
                        continue;
                    for (Int32 j = 0; j < sParenRes.Length; j++)
                    {
                        String sValue = sParenRes[j];

                        // An empty field leaves the matching value as it is.
                        if (sValue != null && sValue.Length > 0)
                        {
                            if (j != (sValue.Length - 1) || sValue.Length != 0)
                                switch (j)
                                {
                                    case 0:
                                        // Convert.ToInt32 throws on non-numeric text. Channels and
                                        // fields already parsed keep their new values.
                                        chan.IncomingGroupID = Convert.ToInt32(sValue);
                                        break;
                                    case 1:
                                        chan.OutGoingGroupID = Convert.ToInt32(sValue);
                                        break;
                                    case 2:
                                        // The ID is cut to 16 chars by the property setter.
                                        chan.LineAppearanceID = Convert.ToString(sValue);
                                        break;
                                }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts this data structure into an equivalent single bar '|' delimited string. Each data structure element is separated by a semicolon ';'.
    /// </summary>
    /// <returns>The equivalent single bar '|' delimited string value for this LineChannel data structure.</returns>
    public unsafe String ToSingleBarString()
    {
        // An empty list gives an empty string.
        String sValue = String.Empty;
        OSLink* pLink = (OSLink*)((byte*)_lineChannels + 64);
        // This uses the same empty-list test on the link as FromSingleBarString.
        if (*(int*)((byte*)pLink + 4) != (int)pLink)
        {
            if (Count > 0)
            {
                // Count is read again on every pass, so the loop follows the native count.
                for (Int32 i = 0; i < Count; i++)
                {
                    ManagedChannel chan = GetChannel(i);
                    if (chan != null)
                    {
                        // Each channel is written as incoming, outgoing and ID, joined by the
                        // delimiter. With ';' and '|' two channels give "5;7;A100|6;8;A101".
                        sValue += Convert.ToString(chan.IncomingGroupID) + ManagedRecord.listItemDelimiter;
                        sValue += Convert.ToString(chan.OutGoingGroupID) + ManagedRecord.listItemDelimiter;
                        sValue += Convert.ToString(chan.LineAppearanceID);
                    }
                    // The separator is added even when GetChannel returns null, so segment
                    // positions stay aligned with channel indexes when the text is parsed back.
                    if ((i + 1) < Count)
                        sValue += Convert.ToString(ManagedRecord.listItemSeparator);
                }
            }
        }
        return sValue;
    }
} // ManagedLineChannels Ends
