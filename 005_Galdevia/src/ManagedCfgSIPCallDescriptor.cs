/*
 * Wraps a CfgSIPCallDescriptor record held in unmanaged memory so it can be edited and saved as
 * XML. Plain properties read and write the native struct through _cfgSIPCallDescriptor. LocalUri,
 * Contact and the optional Pai, Ppi, Diversion and Rpid fields are handed out as
 * ManagedSIPFieldDescriptor wrappers over the struct's own field storage. Each wrapper carries the
 * record's line-appearance flag as it stood when the wrapper was fetched. ToXml writes one element
 * named by the caller's mode, and FromXml reads that layout back, updating the struct in place.
 * Assigning a field descriptor copies its native data into the record instead of adopting the
 * object.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

[System.ComponentModel.DesignerCategory("Code")]
[System.Xml.Serialization.XmlRoot("SipCallDescriptorInfo", IsNullable = false)]
public class ManagedCfgSIPCallDescriptor : ManagedRecord
{
   #region Members
    /// <summary>
    /// Native struct that every property reads and writes; the constructors also assign the same
    /// pointer to the base class's ObjectsData, so both views refer to one allocation.
    /// </summary>
    protected unsafe CfgSIPCallDescriptor *_cfgSIPCallDescriptor;

    #endregion

    #region Constructors

    // Constructor
    public unsafe ManagedCfgSIPCallDescriptor(ManagedCfgSystem mSystem, bool isLA)
    : base(mSystem,ManagedRecord.ManagedRecordType.mRecordSIPCallDescriptor,null)
    {
        // Allocates and constructs the native record; if anything throws, the outer catch disposes
        // this partly built object before rethrowing.
        try
        {
            bool success = false;
            CfgSIPCallDescriptor *callDescriptor = null;
        
            try
            {
                // Unmanaged block sized to the native struct; the native constructor then runs on
                // it in place, with isLA passed through.
                callDescriptor = (CfgSIPCallDescriptor *)Marshal.AllocHGlobal(sizeof(CfgSIPCallDescriptor));

                if (callDescriptor != null)
                {
                    callDescriptor->CfgSIPCallDescriptor_ctor(isLA);
                }
                else
                {
                    callDescriptor = null;     
                }
            
                // Reached only when allocation and construction both returned; if the native
                // constructor throws, the finally block frees the block before the exception
                // leaves.
                success = true;
            }
            finally
            {
                if (!success)
                {
                    Marshal.FreeHGlobal((IntPtr)callDescriptor);
                }
            }

            _cfgSIPCallDescriptor = callDescriptor;
            // Hands the same pointer to the base class as its ConfigObj view of this record.
            ObjectsData = (ConfigObj *)callDescriptor;
        }
        catch
        {
            this.Dispose(true);      // Clean up on failure
            throw;                    // Propagate the exception
        }
    }

    // Constructor
    public unsafe ManagedCfgSIPCallDescriptor(ManagedCfgSystem mSystem, CfgSIPCallDescriptor *callDescriptor)
    : base(mSystem,ManagedRecord.ManagedRecordType.mRecordSIPCallDescriptor,(ConfigObj *)callDescriptor)
    {
        // Wraps an existing native record, such as the one Clone builds, without allocating; the
        // base constructor has already received the pointer.
        try
        {
            _cfgSIPCallDescriptor = callDescriptor;
        }
        catch
        {
            this.Dispose(true);		// Clean up on failure
            throw;					// Propagate the exception
        }
    }
    #endregion
    
    #region Methods

    /// <summary>
    /// Builds an independent native copy: a new struct is allocated, default-constructed,
    /// overwritten from this record by the copy constructor and wrapped by the pointer constructor,
    /// then flagged Cloned.
    /// </summary>
    public override unsafe object Clone()
    {
        CfgSIPCallDescriptor *callDescriptor;

		    {   
            CfgSIPCallDescriptor *_gen_obj = (CfgSIPCallDescriptor *)Marshal.AllocHGlobal(sizeof(CfgSIPCallDescriptor));
            bool success = false;
            try
            {
                if (_gen_obj != null)
                {
                    // Constructing first means the copy constructor below runs on an initialised
                    // struct rather than raw memory.
                    callDescriptor = _gen_obj->CfgSIPCallDescriptor_ctor(false);
                    success = true;
                }
                else
                {
                    callDescriptor = null;     
                    success = true;
                }
            }
            finally
            {
                if (!success)
                {
                    // Frees the raw block only when the native constructor threw, because both
                    // other branches set success.
                    Marshal.FreeHGlobal((IntPtr)_gen_obj);
                }
            }
        }
        
        // copy the contents of the original to the clone
        callDescriptor->CfgSIPCallDescriptor_copy_ctor(this._cfgSIPCallDescriptor);

        // create a new managed clone
        ManagedCfgSIPCallDescriptor cloneAgentName = new ManagedCfgSIPCallDescriptor(_systemdata, callDescriptor);
        // The clone wraps its own allocation, so edits to it do not reach this record's struct.
        cloneAgentName.Cloned = true;

        return cloneAgentName;
    }    

    /// <summary>
    /// Writes the whole record, nested field descriptors included, inside one element named by
    /// mode; the last WriteEndElement closes it.
    /// </summary>
    public unsafe void ToXml(ManagedXMLWriter writer, string mode)
    {
        writer.WriteStartElement(mode);
        {
            int lineNumber = _cfgSIPCallDescriptor->lineNumber;
            writer.WriteElement("LineNumber", Convert.ToString(lineNumber));

            string isLA;
            // IsLineAppearance is taken from mode, not from the stored flag: mode "LineAppearance"
            // writes "true", and any other string, including a different casing such as
            // "lineappearance", writes "false".
            if (mode == "LineAppearance")  
                isLA = "true"; 
            else 
                isLA = "false";
            writer.WriteElement("IsLineAppearance", isLA);
        }

        // LocalUri and Contact are embedded structs that are always present, so they are written
        // unconditionally, each inside its own wrapper element.
        writer.WriteStartElement("LocalUri");

        LocalUri.ToXml(writer);

        writer.WriteEndElement();

        writer.WriteStartElement("Contact");

        Contact.ToXml(writer);

        writer.WriteEndElement();

        // Each optional field always gets its element, left empty when the native pointer is null;
        // FromXml reads an element with no children as "nothing to load".
        writer.WriteStartElement("Pai");

        if (Pai != null)
        {
          Pai.ToXml(writer);
        }

        writer.WriteEndElement();

        writer.WriteStartElement("Ppi");

        if (Ppi != null)
        {
          Ppi.ToXml(writer);
        }

        writer.WriteEndElement();

        writer.WriteStartElement("Diversion");

        if (Diversion != null)
        {
          Diversion.ToXml(writer);
        }

        writer.WriteEndElement();

        writer.WriteStartElement("Rpid");

        if (Rpid != null)
        {
          Rpid.ToXml(writer);
        }

        writer.WriteEndElement();

        {
            int incomingGroupId = _cfgSIPCallDescriptor->incomingGroupId;
            writer.WriteElement("IncomingGroupId", Convert.ToString(incomingGroupId));
        }

        {
            int outgoingGroupId = _cfgSIPCallDescriptor->outgoingGroupId;
            writer.WriteElement("OutgoingGroupId", Convert.ToString(outgoingGroupId));
        }

        {
            int numberOfChannels = _cfgSIPCallDescriptor->numberOfChannels;
            writer.WriteElement("NumberOfChannels", Convert.ToString(numberOfChannels));
        }

        {
            int numberOfIncoming = _cfgSIPCallDescriptor->numberOfIncoming;
            writer.WriteElement("NumberOfIncoming", Convert.ToString(numberOfIncoming));
        }

        {
            int numberOfOutgoing = _cfgSIPCallDescriptor->numberOfOutgoing;
            writer.WriteElement("NumberOfOutgoing", Convert.ToString(numberOfOutgoing));
        }

        {
            bool outgoingFromLowerToHigherId = _cfgSIPCallDescriptor->outgoingFromLowerToHigherId ? true : false;
            // Booleans are lowercased to "true"/"false"; Convert.ToBoolean on the reading side
            // accepts either case.
            writer.WriteElement("OutgoingFromLowerToHigherId", outgoingFromLowerToHigherId.ToString().ToLower());

            // AppearanceId is always written as an empty element, whatever the native buffer
            // holds, and FromXml has no matching read.
            writer.WriteElement("AppearanceId", "");
        }

        {
            int credentialIndex = _cfgSIPCallDescriptor->credentialIndex;
            writer.WriteElement("CredentialIndex", Convert.ToString(credentialIndex));
        }
  
        int activeCallCounter = _cfgSIPCallDescriptor->activeCallCounter;
        writer.WriteElement("ActiveCallCounter", Convert.ToString(activeCallCounter));

        bool valid = _cfgSIPCallDescriptor->valid ? true : false;
        writer.WriteElement("Valid", valid.ToString().ToLower());     

        writer.WriteEndElement();
            }

    /// <summary>
    /// Reads the layout that ToXml writes and updates the native struct in place. Each scalar read
    /// passes the field's current value, as a string, as the reader's default. The _systemdata
    /// parameter hides the inherited field of the same name and is used to build new optional-field
    /// wrappers. bMerge is only forwarded to the nested descriptors.
    /// </summary>
    public unsafe void FromXml(XmlNode node, bool bMerge, ManagedCfgSystem _systemdata)
    {
        bool bIsClear = true;
        XmlNodeConfigReader xmlReader = new XmlNodeConfigReader(node);

        // Text node reader for lineNumber
        int lineNumber_temp = _cfgSIPCallDescriptor->lineNumber;
        // Convert.ToInt32 throws on non-numeric text or values outside the int range; fields
        // assigned before that point keep their new values.
        int IntValue_lineNumber = Convert.ToInt32(xmlReader.SelectXmlElementValue(lineNumber_temp.ToString(), "LineNumber"));
        _cfgSIPCallDescriptor->lineNumber = IntValue_lineNumber;

        // The flag is read before LocalUri and Contact because their getters pass isLineAppearance
        // to the wrappers, so the nested descriptors read their meanings under the newly loaded
        // flag.
        bool isLineAppearance_temp = _cfgSIPCallDescriptor->isLineAppearance == 1;
        // Maps the parsed boolean to the 1/0 byte that the getter tests: "True" stores 1 and
        // "false" stores 0.
        int boolValue_isLineAppearance = Convert.ToBoolean(xmlReader.SelectXmlElementValue(isLineAppearance_temp.ToString(), "IsLineAppearance")) == bIsClear ? 1: 0;
        _cfgSIPCallDescriptor->isLineAppearance = (sbyte)boolValue_isLineAppearance;

        XmlNode n_LocalUri = node.SelectSingleNode("LocalUri");
        // LocalUri returns a wrapper over the embedded struct, so this fills the record's own
        // storage directly.
        LocalUri.FromXml(n_LocalUri, bMerge);

        XmlNode n_Contact = node.SelectSingleNode("Contact");
        Contact.FromXml(n_Contact, bMerge);

        XmlNode n_Pai = node.SelectSingleNode("Pai");

        // An empty Pai element, as ToXml writes for a null field, leaves the existing native
        // pointer untouched rather than clearing it.
        if(n_Pai.HasChildNodes)
        {
          // The setter copies the new descriptor into the record's own, which FromXml then fills.
          Pai = new ManagedSIPFieldDescriptor(_systemdata);
          Pai.FromXml(n_Pai, bMerge);
        }

        // Ppi, Diversion and Rpid follow the same check, assign and fill sequence as Pai.
        XmlNode n_Ppi = node.SelectSingleNode("Ppi");

        if(n_Ppi.HasChildNodes)
        {
          Ppi = new ManagedSIPFieldDescriptor(_systemdata);
          Ppi.FromXml(n_Ppi, bMerge);
        }

        XmlNode n_Diversion = node.SelectSingleNode("Diversion");

        if(n_Diversion.HasChildNodes)
        {
          Diversion = new ManagedSIPFieldDescriptor(_systemdata);
          Diversion.FromXml(n_Diversion, bMerge);
        }

        XmlNode n_Rpid = node.SelectSingleNode("Rpid");

        if(n_Rpid.HasChildNodes)
        {
          Rpid = new ManagedSIPFieldDescriptor(_systemdata);
          Rpid.FromXml(n_Rpid, bMerge);
        }

        // Long values
        int incomingGroupId_temp = _cfgSIPCallDescriptor->incomingGroupId;
        int IntValue_incomingGroupId = Convert.ToInt32(xmlReader.SelectXmlElementValue(incomingGroupId_temp.ToString(), "IncomingGroupId"));
        _cfgSIPCallDescriptor->incomingGroupId = IntValue_incomingGroupId;

        int outgoingGroupId_temp = _cfgSIPCallDescriptor->outgoingGroupId;
        int IntValue_outgoingGroupId = Convert.ToInt32(xmlReader.SelectXmlElementValue(outgoingGroupId_temp.ToString(), "OutgoingGroupId"));
        _cfgSIPCallDescriptor->outgoingGroupId = IntValue_outgoingGroupId;

        int numberOfChannels_temp = _cfgSIPCallDescriptor->numberOfChannels;
        int IntValue_numberOfChannels = Convert.ToInt32(xmlReader.SelectXmlElementValue(numberOfChannels_temp.ToString(), "NumberOfChannels"));
        _cfgSIPCallDescriptor->numberOfChannels = IntValue_numberOfChannels;

        int numberOfIncoming_temp = _cfgSIPCallDescriptor->numberOfIncoming;
        int IntValue_numberOfIncoming = Convert.ToInt32(xmlReader.SelectXmlElementValue(numberOfIncoming_temp.ToString(), "NumberOfIncoming"));
        _cfgSIPCallDescriptor->numberOfIncoming = IntValue_numberOfIncoming;

        int numberOfOutgoing_temp = _cfgSIPCallDescriptor->numberOfOutgoing;
        int IntValue_numberOfOutgoing = Convert.ToInt32(xmlReader.SelectXmlElementValue(numberOfOutgoing_temp.ToString(), "NumberOfOutgoing"));
        _cfgSIPCallDescriptor->numberOfOutgoing = IntValue_numberOfOutgoing;

        bool outgoingFromLowerToHigherId_temp = _cfgSIPCallDescriptor->outgoingFromLowerToHigherId ? true : false;
        bool boolValue_outgoingFromLowerToHigherId = Convert.ToBoolean(xmlReader.SelectXmlElementValue(outgoingFromLowerToHigherId_temp.ToString(), "OutgoingFromLowerToHigherId"));
        _cfgSIPCallDescriptor->outgoingFromLowerToHigherId = boolValue_outgoingFromLowerToHigherId ;

        int credentialIndex_temp = _cfgSIPCallDescriptor->credentialIndex;
        int IntValue_credentialIndex = Convert.ToInt32(xmlReader.SelectXmlElementValue(credentialIndex_temp.ToString(), "CredentialIndex"));
        // credentialIndex is an sbyte, so the parsed int is narrowed: 5 stays 5, while 200 wraps
        // to -56.
        _cfgSIPCallDescriptor->credentialIndex = (sbyte)IntValue_credentialIndex;

        int activeCallCounter_temp = _cfgSIPCallDescriptor->activeCallCounter;
        int IntValue_activeCallCounter = Convert.ToInt32(xmlReader.SelectXmlElementValue(activeCallCounter_temp.ToString(), "ActiveCallCounter"));
        _cfgSIPCallDescriptor->activeCallCounter = IntValue_activeCallCounter;

        bool valid_temp = _cfgSIPCallDescriptor->valid ? true : false;
        bool boolValue_valid = Convert.ToBoolean(xmlReader.SelectXmlElementValue(valid_temp.ToString(), "Valid"));
        _cfgSIPCallDescriptor->valid = boolValue_valid ;     
     }
     
    #endregion
    
    /// <summary>
    /// Copies the given descriptor into the optional field, which gets a descriptor of this
    /// record's own when it has none.
    /// </summary>
    private static unsafe void SetOptionalField(SIPFieldDescriptor **field, ManagedSIPFieldDescriptor value)
    {
        // A null field first gets a freshly constructed descriptor from NativeHeap, so the field
        // is non-null after the call. An existing descriptor is overwritten in place, so its
        // address does not change and wrappers already handed out still see the new contents.
        if (*field == null)
            *field = ((SIPFieldDescriptor *)NativeHeap.New((uint)sizeof(SIPFieldDescriptor)))->SIPFieldDescriptor_ctor();
        (*field)->SIPFieldDescriptor_copy_ctor(value.Operator);
    }

    #region Properties

    // LineNumber
    [XmlElement(ElementName = "LineNumber")]
    [DefaultValue(0)] 
    [Description("LineNumber of a Ac-User object.")]
    [Category("SIPCallDescriptor")]
    public unsafe int LineNumber
    {
        get { return _cfgSIPCallDescriptor->lineNumber; }
        set { _cfgSIPCallDescriptor->lineNumber = value; }
    }

    // IsLineAppearance
    [XmlElement(ElementName = "IsLineAppearance")]
    [DefaultValue(false)] 
    [Description("IsLineAppearance")]
    [Category("SIPCallDescriptor")]
    public unsafe bool IsLineAppearance
    {
        // Only the byte value 1 reads as true; any other nonzero byte, such as 2, reads as false.
        get { return _cfgSIPCallDescriptor->isLineAppearance == 1; }
        // bIsClear is just true, so true stores 1 and false stores 0.
        set { bool bIsClear = true;
        int newValue = value == bIsClear ? 1: 0;
        _cfgSIPCallDescriptor->isLineAppearance = (sbyte)newValue; }
    }

    // LocalUri
    [Description("LocalUri for the call descriptor.")]
    [Category("SIPCallDescriptor")]
    public unsafe ManagedSIPFieldDescriptor LocalUri
    {
        get 
        { 
              {   
                  // Every get builds a new wrapper around the embedded struct. Edits through the
                  // wrapper reach the record, but the line-appearance flag is fixed when the
                  // wrapper is fetched, so a wrapper kept across a change to IsLineAppearance
                  // still uses the old flag.
                  return new ManagedSIPFieldDescriptor(_systemdata, &_cfgSIPCallDescriptor->localUri, (_cfgSIPCallDescriptor->isLineAppearance == 1));
              }
          }
        // Assignment copies the given descriptor's native data into the embedded struct;
        // afterwards the assigned object and the record do not share storage.
        set
        {
          {   
            (&_cfgSIPCallDescriptor->localUri)->SIPFieldDescriptor_copy_ctor(value.Operator);
        }
        }
    }

    // Contact
    [Description("Contact for the call descriptor.")]
    [Category("SIPCallDescriptor")]
    public unsafe ManagedSIPFieldDescriptor Contact
    {
        get 
        { 
              {   
                  // Same wrapping as LocalUri, over the embedded contact struct.
                  return new ManagedSIPFieldDescriptor(_systemdata, &_cfgSIPCallDescriptor->contact, (_cfgSIPCallDescriptor->isLineAppearance == 1));
              }
          }
        set
        {
          {   
            (&_cfgSIPCallDescriptor->contact)->SIPFieldDescriptor_copy_ctor(value.Operator);
        }
        }
    }

    // Pai
    [Description("Pai for the call descriptor.")]
    [Category("SIP Optional Field")]
    public unsafe ManagedSIPFieldDescriptor Pai
    {
        // Returns null while the native pointer is unset; otherwise it returns a wrapper over the
        // record's own Pai storage, carrying the current line-appearance flag.
        get 
        { 
            SIPFieldDescriptor *pai_value;
		  
		        {   
		            pai_value = _cfgSIPCallDescriptor->pai;
		        }

            if (pai_value != null)
            {
              {   
                  return new ManagedSIPFieldDescriptor(_systemdata, pai_value, (_cfgSIPCallDescriptor->isLineAppearance == 1));
              }
            }
          	return (null);
        }
        set
        {
            // Copies into the record's own storage, allocating that storage on the first
            // assignment.
            SetOptionalField(&_cfgSIPCallDescriptor->pai, value);
        }
    }

    // Ppi
    [Description("Ppi for the call descriptor.")]
    [Category("SIP Optional Field")]
    public unsafe ManagedSIPFieldDescriptor Ppi
    {
        // Same null-or-wrapper rule as Pai, applied to the ppi pointer.
        get 
        { 
            SIPFieldDescriptor *ppi_value;
		  
		        {   
		            ppi_value = _cfgSIPCallDescriptor->ppi;
		        }

            if (ppi_value != null)
            {
              {   
                  return new ManagedSIPFieldDescriptor(_systemdata, ppi_value, (_cfgSIPCallDescriptor->isLineAppearance == 1));
              }
            }
          	return (null);
        }
        set
        {
            SetOptionalField(&_cfgSIPCallDescriptor->ppi, value);
        }
    }

    // Diversion
    [Description("Diversion for the call descriptor.")]
    [Category("SIP Optional Field")]
    public unsafe ManagedSIPFieldDescriptor Diversion
    {
        // Same null-or-wrapper rule as Pai, applied to the diversion pointer.
        get 
        { 
            SIPFieldDescriptor *diversion_value;
		  
		        {   
		            diversion_value = _cfgSIPCallDescriptor->diversion;
		        }

            if (diversion_value != null)
            {
              {   
                  return new ManagedSIPFieldDescriptor(_systemdata, diversion_value, (_cfgSIPCallDescriptor->isLineAppearance == 1));
              }
            }
          	return (null);
        }
        set
        {
            SetOptionalField(&_cfgSIPCallDescriptor->diversion, value);
        }
    }

    // Rpid
    [Description("Rpid for the call descriptor.")]
    [Category("SIP Optional Field")]
    public unsafe ManagedSIPFieldDescriptor Rpid
    {
        // Same null-or-wrapper rule as Pai, applied to the rpid pointer.
        get 
        { 
            SIPFieldDescriptor *rpid_value;
		  
		        {   
		            rpid_value = _cfgSIPCallDescriptor->rpid;
		        }

            if (rpid_value != null)
            {
              {   
                  return new ManagedSIPFieldDescriptor(_systemdata, rpid_value, (_cfgSIPCallDescriptor->isLineAppearance == 1));
              }
            }
          	return (null);
        }
        set
        {
            SetOptionalField(&_cfgSIPCallDescriptor->rpid, value);
        }
    }

    // IncomingGroupId
    [XmlElement(ElementName = "IncomingGroupId")]
    [DefaultValue(1)] 
    [Description("IncomingGroupId")]
    [Category("SIPCallDescriptor")]
    public unsafe int IncomingGroupId
    {
        get { return _cfgSIPCallDescriptor->incomingGroupId; }
        set { _cfgSIPCallDescriptor->incomingGroupId = value; }
    }

    // OutgoingGroupId
    [XmlElement(ElementName = "OutgoingGroupId")]
    [DefaultValue(1)] 
    [Description("OutgoingGroupId")]
    [Category("SIPCallDescriptor")]
    public unsafe int OutgoingGroupId
    {
        get { return _cfgSIPCallDescriptor->outgoingGroupId; }
        set { _cfgSIPCallDescriptor->outgoingGroupId = value; }
    }

    // NumberOfChannels
    [XmlElement(ElementName = "NumberOfChannels")]
    [DefaultValue(1)] 
    [Description("NumberOfChannels")]
    [Category("SIPCallDescriptor")]
    public unsafe int NumberOfChannels
    {
        get { return _cfgSIPCallDescriptor->numberOfChannels; }
        set { _cfgSIPCallDescriptor->numberOfChannels = value; }
    }

    // NumberOfIncoming
    [XmlElement(ElementName = "NumberOfIncoming")]
    [DefaultValue(1)] 
    [Description("NumberOfIncoming")]
    [Category("SIPCallDescriptor")]
    public unsafe int NumberOfIncoming
    {
        get { return _cfgSIPCallDescriptor->numberOfIncoming; }
        set { _cfgSIPCallDescriptor->numberOfIncoming = value; }
    }

    // NumberOfOutgoing
    [XmlElement(ElementName = "NumberOfOutgoing")]
    [DefaultValue(1)] 
    [Description("NumberOfOutgoing")]
    [Category("SIPCallDescriptor")]
    public unsafe int NumberOfOutgoing
    {
        get { return _cfgSIPCallDescriptor->numberOfOutgoing; }
        set { _cfgSIPCallDescriptor->numberOfOutgoing = value; }
    }

    // OutgoingFromLowerToHigherId
    [XmlElement(ElementName = "OutgoingFromLowerToHigherId")]
    [DefaultValue(false)] 
    [Description("OutgoingFromLowerToHigherId")]
    [Category("SIPCallDescriptor")]
    public unsafe bool OutgoingFromLowerToHigherId
    {
        get { return _cfgSIPCallDescriptor->outgoingFromLowerToHigherId ? true : false; }
        set { _cfgSIPCallDescriptor->outgoingFromLowerToHigherId = value; }
    }

    // AppearanceId
    [XmlElement(ElementName = "AppearanceId")]
    [Description("AppearanceId")]
    [Category("SIPCallDescriptor")]
    public unsafe string AppearanceId
    {
        // Builds a string from the native buffer, stopping at its terminator.
        get { return new string(_cfgSIPCallDescriptor->appearanceId); }
        // 16 is the limit handed to the copy into the native buffer, in the same way Content and
        // Display pass 80.
        set { ManagedAssistant.CopyManagedString(_cfgSIPCallDescriptor->appearanceId, value, 16); }
    }

    // CredentialIndex
    [XmlElement(ElementName = "CredentialIndex")]
    [DefaultValue(-1)] 
    [Description("CredentialIndex")]
    [Category("SIPCallDescriptor")]
    public unsafe int CredentialIndex
    {
        get { return _cfgSIPCallDescriptor->credentialIndex; }
        // Narrowed to sbyte as in FromXml, so only values from -128 to 127 are kept unchanged.
        set { _cfgSIPCallDescriptor->credentialIndex = (sbyte)value; }
    }

    // ActiveCallCounter
    [XmlElement(ElementName = "ActiveCallCounter")]
    [DefaultValue(-1)] 
    [Description("ActiveCallCounter")]
    [Category("SIPCallDescriptor")]
    public unsafe int ActiveCallCounter
    {
        get { return _cfgSIPCallDescriptor->activeCallCounter; }
        set { _cfgSIPCallDescriptor->activeCallCounter = value; }
    }

    // Valid
    [XmlElement(ElementName = "Valid")]
    [DefaultValue(false)] 
    [Description("Valid")]
    [Category("SIPCallDescriptor")]
    public unsafe bool Valid
    {
        get { return _cfgSIPCallDescriptor->valid ? true : false; }
        set { _cfgSIPCallDescriptor->valid = value; }
    }

    // ConfigObject
    [Browsable(false)]
    [Category("SIPCallDescriptor")]
    public unsafe CfgSIPCallDescriptor *ConfigObject
    {
        // Raw pointer to the native struct; Browsable(false) hides it from the property grid.
        get { return _cfgSIPCallDescriptor; }
    }
    #endregion
}
