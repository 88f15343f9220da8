/*
 * Wraps one native SIPFieldDescriptor, which holds content text, display text, a numeric content
 * meaning and three per-direction meanings. The meanings are read and written through native
 * Get/Set calls that take a line-appearance flag. An instance either allocates its own struct
 * through the one-argument constructor, which call-descriptor FromXml uses for new optional
 * fields, or wraps storage inside another record and takes the flag from it. The struct can be
 * written to XML or a caret-separated string, read back from XML and cloned into a new allocation.
 * ManagedCfgSIPCallDescriptor reads Operator to copy one descriptor into another.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

public class ManagedSIPFieldDescriptor : ManagedRecord
{
    #region Members
    /// <summary>
    /// Native struct that all accessors use; the same pointer is also given to the base class as
    /// ObjectsData.
    /// </summary>
    protected unsafe SIPFieldDescriptor *_sipFieldDescriptor;
    /// <summary>
    /// Line-appearance flag passed to every native meaning getter and setter; the allocating
    /// constructor leaves it false.
    /// </summary>
    protected bool _isLA;
    #endregion
    
    #region Constructors

    // Constructor
    public unsafe ManagedSIPFieldDescriptor(ManagedCfgSystem mSystem)
    : base(mSystem,ManagedRecord.ManagedRecordType.mRecordSIPFieldDescriptor,null)
    {
        // Allocates and default-constructs a standalone descriptor. If the native constructor
        // throws, the finally block frees the block, and any failure disposes this object before
        // rethrowing.
        try
        {
            bool success = false;
            SIPFieldDescriptor *callDescriptor = null;
        
            try
            {
                callDescriptor = (SIPFieldDescriptor *)Marshal.AllocHGlobal(sizeof(SIPFieldDescriptor));

                if (callDescriptor != null)
                {
                    // Runs the native default constructor in place on the raw block.
                    callDescriptor->SIPFieldDescriptor_ctor();
                }
                else
                {
                    callDescriptor = null;     
                }
            
                success = true;
            }
            finally
            {
                if (!success)
                {
                    Marshal.FreeHGlobal((IntPtr)callDescriptor);
                }
            }

            _sipFieldDescriptor = callDescriptor;
            // The same pointer goes to the base class, so its view matches this one.
            ObjectsData = (ConfigObj *)(void *)callDescriptor;
        }
        catch
        {
            this.Dispose(true);      // Clean up on failure
            throw;                    // Propagate the exception
        }
    }

    // Constructor
    public unsafe ManagedSIPFieldDescriptor(ManagedCfgSystem mSystem, SIPFieldDescriptor *fieldDescriptor, bool isLA)
    : base(mSystem,ManagedRecord.ManagedRecordType.mRecordSIPFieldDescriptor, (ConfigObj *)(void *)fieldDescriptor)
    {
        try
        {
            // Wraps existing storage without copying, so changes made through this object land in
            // the owning record's struct.
            _sipFieldDescriptor = fieldDescriptor;
            _isLA = isLA;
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
    /// Allocates a new struct, default-constructs it, copies this descriptor's contents over it and
    /// wraps it with the same _isLA, so the clone reads its meanings with the same flag; the result
    /// is flagged Cloned.
    /// </summary>
    public override unsafe object Clone()
    {
        SIPFieldDescriptor *callDescriptor;

        {
            SIPFieldDescriptor *_gen_obj = (SIPFieldDescriptor *)Marshal.AllocHGlobal(sizeof(SIPFieldDescriptor));
            bool success = false;
            try
            {
                if (_gen_obj != null)
                {
                    // Default-constructing first gives the copy constructor an initialised struct
                    // to overwrite.
                    callDescriptor = _gen_obj->SIPFieldDescriptor_ctor();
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
                    // Freed only when the native constructor threw, because both other branches
                    // set success.
                    Marshal.FreeHGlobal((IntPtr)_gen_obj);
                }
            }
        }

        // copy the contents of the original to the clone
        callDescriptor->SIPFieldDescriptor_copy_ctor(this._sipFieldDescriptor);

        // create a new managed clone
        ManagedSIPFieldDescriptor cloneAgentName = new ManagedSIPFieldDescriptor(_systemdata, callDescriptor, _isLA);
        cloneAgentName.Cloned = true;

        return cloneAgentName;
    }    

    /// <summary>
    /// Joins six values with "^" in this order: content, display, content meaning, then the
    /// outgoing, forward-twinning and incoming meanings. For example, content "100", display "Desk"
    /// and meaning 0 give "100^Desk^0^" followed by the three meaning names, also separated by "^".
    /// </summary>
    public unsafe string ToSingleBarString()
    {
        string singleBarString = string.Empty;
        string delimiter = "^";
        singleBarString = string.Empty;

        singleBarString += Convert.ToString(new string(_sipFieldDescriptor->content)) + delimiter;

        singleBarString += Convert.ToString(new string(_sipFieldDescriptor->display)) + delimiter;

        singleBarString += _sipFieldDescriptor->contentMeaning.ToString() + delimiter;

        // The meaning values come from the mapping getters below, so an unmapped native value is
        // written as whatever a new ManagedSipFieldContentInfo holds by default.
        singleBarString += Convert.ToString(OutGoingCallMeaning.Native.ToString()) + delimiter;
        singleBarString += Convert.ToString(ForwardTwinningMeaning.Native.ToString()) + delimiter;
        singleBarString += Convert.ToString(IncomingCallMeaning.Native.ToString());

        return singleBarString;
    }

    /// <summary>
    /// Writes bare elements into whatever element the caller has opened; the call descriptor wraps
    /// each field in its own element, such as LocalUri or Pai.
    /// </summary>
    public override unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteElement("Content", Convert.ToString(new string(_sipFieldDescriptor->content)));
     
        writer.WriteElement("Display", Convert.ToString(new string(_sipFieldDescriptor->display)));

        writer.WriteElement("ContentMeaning", _sipFieldDescriptor->contentMeaning.ToString());

        // Meanings are written by enum name, the form that FromXml parses back with
        // FromEnumString.
        writer.WriteElement("OutGoingCallMeaning", Convert.ToString(OutGoingCallMeaning.Native));
        writer.WriteElement("ForwardTwinningMeaning", Convert.ToString(ForwardTwinningMeaning.Native));
        writer.WriteElement("IncomingCallMeaning", Convert.ToString(IncomingCallMeaning.Native));
    }

    /// <summary>
    /// Each read uses the current native value as the reader's default and writes the result back.
    /// Content and display are copied with the same 80 limit as the property setters.
    /// </summary>
    public override unsafe void FromXml(XmlNode node, bool bMerge)
    {
        XmlNodeConfigReader xmlReader = new XmlNodeConfigReader(node);
       
        // Get the Content attributes
        string content_str = Convert.ToString(xmlReader.SelectXmlElementValue(new string(_sipFieldDescriptor->content).ToString(), "Content"));
        ManagedAssistant.CopyManagedString(_sipFieldDescriptor->content, content_str, 80);

        string display_str = Convert.ToString(xmlReader.SelectXmlElementValue(new string(_sipFieldDescriptor->display).ToString(), "Display"));
        ManagedAssistant.CopyManagedString(_sipFieldDescriptor->display, display_str, 80);

        // Parsed as 64-bit and then narrowed to uint, so 4294967296 becomes 0; negative text makes
        // Convert.ToUInt64 throw.
        _sipFieldDescriptor->contentMeaning = (uint)Convert.ToUInt64(xmlReader.SelectXmlElementValue(_sipFieldDescriptor->contentMeaning.ToString(), "ContentMeaning"));

        ManagedSipFieldContentInfo OutGoingCallMeaning_ref;
        // Each meaning is stored through its property setter, so it is written under this
        // descriptor's _isLA flag; the XML carries no flag of its own.
        string OutGoingCallMeaning_str = xmlReader.SelectXmlElementValue(OutGoingCallMeaning.Native.ToString(), "OutGoingCallMeaning");
        OutGoingCallMeaning_ref = new ManagedSipFieldContentInfo();
        OutGoingCallMeaning_ref.SetValue(GenericEnumClass<SipFieldContent>.FromEnumString(OutGoingCallMeaning_str));
        OutGoingCallMeaning = OutGoingCallMeaning_ref;

        ManagedSipFieldContentInfo ForwardTwinningMeaning_ref;
        string ForwardTwinningMeaning_str = xmlReader.SelectXmlElementValue(ForwardTwinningMeaning.Native.ToString(), "ForwardTwinningMeaning");
        ForwardTwinningMeaning_ref = new ManagedSipFieldContentInfo();
        ForwardTwinningMeaning_ref.SetValue(GenericEnumClass<SipFieldContent>.FromEnumString(ForwardTwinningMeaning_str));
        ForwardTwinningMeaning = ForwardTwinningMeaning_ref;

        ManagedSipFieldContentInfo IncomingCallMeaning_ref;
        string IncomingCallMeaning_str = xmlReader.SelectXmlElementValue(IncomingCallMeaning.Native.ToString(), "IncomingCallMeaning");
        IncomingCallMeaning_ref = new ManagedSipFieldContentInfo();
        IncomingCallMeaning_ref.SetValue(GenericEnumClass<SipFieldContent>.FromEnumString(IncomingCallMeaning_str));
        IncomingCallMeaning = IncomingCallMeaning_ref;
    }
    #endregion

    #region External
    
    // Content of the field
    [Description("Content of the field.  (SIP Fields support macros in the form of %PrimaryDN). Maximum length is 80 characters. The default is Empty.")]
    [Category("Field")]
    public unsafe string Content    
    {
        // Builds a string from the native buffer, stopping at its terminator.
        get { return new string(_sipFieldDescriptor->content); }
        // 80 is the copy limit into the content buffer, matching the maximum stated in the
        // description; Display uses the same limit.
        set { ManagedAssistant.CopyManagedString(_sipFieldDescriptor->content, value, 80); }
    }

    // Display for the field
    [Description("Display for the field.  (SIP Fields support macros in the form of %PrimaryDN). Maximum length is 80 characters. The default is Empty.")]
    [Category("Field")]
    public unsafe string Display    
    {
        get { return new string(_sipFieldDescriptor->display); }
        set { ManagedAssistant.CopyManagedString(_sipFieldDescriptor->display, value, 80); }
    }

    // Content meaning for the field
    [Description("Content meaning for the field.")]
    [Category("Field")]
    public unsafe uint ContentMeaning    
    {
        get { return _sipFieldDescriptor->contentMeaning; }
        set { _sipFieldDescriptor->contentMeaning = value; }
    }

    // Access to the natice field descriptor
    [Browsable(false)]
    [Category("Field")]
    public unsafe SIPFieldDescriptor *Operator
    {
        // Raw pointer that ManagedCfgSIPCallDescriptor uses as the copy source when it stores this
        // descriptor in a record.
        get { return _sipFieldDescriptor; }
    }

    #endregion
    
    #region Properties

    // Out-Going Call Meaning Information
    [Description("Out-Going Call Meaning Information")]
    [Category("Meaning")]    
    public unsafe ManagedSipFieldContentInfo OutGoingCallMeaning
    {
        get
        {
            ManagedSipFieldContentInfo OutGoingCallMeaning_value = new ManagedSipFieldContentInfo();
            // Only Native, MyExtension, MyNextRollOverDn, PPIHeader and Reason are copied into the
            // result. Every other listed case, and any value that matches no case, returns the
            // info object without a SetValue call.
            switch((SipFieldContent)_sipFieldDescriptor->GetOutGoingCallMeaning(_isLA))
            {
                case SipFieldContent.Native:
                    OutGoingCallMeaning_value.SetValue(SipFieldContent.Native);
                    break;
                case SipFieldContent.MyExtension:
                    OutGoingCallMeaning_value.SetValue(SipFieldContent.MyExtension);
                    break;
                case SipFieldContent.MyName:
                    break;
                case SipFieldContent.MyNextRollOverDn:
                    OutGoingCallMeaning_value.SetValue(SipFieldContent.MyNextRollOverDn);
                    break;
                case SipFieldContent.TargetNumber:
                    break;
                case SipFieldContent.TargetName:
                    break;
                case SipFieldContent.PAIHeader:
                    break;
                case SipFieldContent.PPIHeader:
                    OutGoingCallMeaning_value.SetValue(SipFieldContent.PPIHeader);
                    break;
                case SipFieldContent.DiversionHeader:
                    break;
                case SipFieldContent.RemotePartyIDHeader:
                    break;
                case SipFieldContent.MyDevice:
                    break;
                case SipFieldContent.TenantName:
                    break;
                case SipFieldContent.HeaderReferenceTarget:
                    break;
                case SipFieldContent.SessionExpire:
                    break;
                case SipFieldContent.Privacy:
                    break;
                case SipFieldContent.Reason:
                    OutGoingCallMeaning_value.SetValue(SipFieldContent.Reason);
                    break;
            }
            return OutGoingCallMeaning_value;
        }
        set
        {
            // A null value is ignored, so the native meaning stays unchanged.
            if (value != null)
            {
                // The native setter receives the enum's numeric value together with the
                // line-appearance flag.
                _sipFieldDescriptor->SetOutGoingCallMeaning(_isLA, (uint)value.Native);
            }
        }
    }

    // Forward Twinning Meaning Information
    [Description("Forward Twinning Meaning Information")]
    [Category("Meaning")]    
    public unsafe ManagedSipFieldContentInfo ForwardTwinningMeaning
    {
        get
        {
            ManagedSipFieldContentInfo ForwardTwinningMeaning_value = new ManagedSipFieldContentInfo();
            // Same five-value mapping as OutGoingCallMeaning, applied to the forward-twinning
            // meaning read with _isLA.
            switch((SipFieldContent)_sipFieldDescriptor->GetForwardTwinningMeaning(_isLA))
            {
                case SipFieldContent.Native:
                    ForwardTwinningMeaning_value.SetValue(SipFieldContent.Native);
                    break;
                case SipFieldContent.MyExtension:
                    ForwardTwinningMeaning_value.SetValue(SipFieldContent.MyExtension);
                    break;
                case SipFieldContent.MyName:
                    break;
                case SipFieldContent.MyNextRollOverDn:
                    ForwardTwinningMeaning_value.SetValue(SipFieldContent.MyNextRollOverDn);
                    break;
                case SipFieldContent.TargetNumber:
                    break;
                case SipFieldContent.TargetName:
                    break;
                case SipFieldContent.PAIHeader:
                    break;
                case SipFieldContent.PPIHeader:
                    ForwardTwinningMeaning_value.SetValue(SipFieldContent.PPIHeader);
                    break;
                case SipFieldContent.DiversionHeader:
                    break;
                case SipFieldContent.RemotePartyIDHeader:
                    break;
                case SipFieldContent.MyDevice:
                    break;
                case SipFieldContent.TenantName:
                    break;
                case SipFieldContent.HeaderReferenceTarget:
                    break;
                case SipFieldContent.SessionExpire:
                    break;
                case SipFieldContent.Privacy:
                    break;
                case SipFieldContent.Reason:
                    ForwardTwinningMeaning_value.SetValue(SipFieldContent.Reason);
                    break;
            }
            return ForwardTwinningMeaning_value;
        }
        set
        {
            if (value != null)
            {
                // As with the outgoing meaning, the numeric value is stored under this
                // descriptor's _isLA flag.
                _sipFieldDescriptor->SetForwardTwinningMeaning(_isLA, (uint)value.Native);
            }
        }
    }

    // Incoming Call Meaning Information
    [Description("Incoming Call Meaning Information")]
    [Category("Meaning")]    
    public unsafe ManagedSipFieldContentInfo IncomingCallMeaning
    {
        get
        {
            ManagedSipFieldContentInfo IncomingCallMeaning_value = new ManagedSipFieldContentInfo();
            // Same five-value mapping as OutGoingCallMeaning, applied to the incoming meaning read
            // with _isLA.
            switch((SipFieldContent)_sipFieldDescriptor->GetIncomingCallMeaning(_isLA))
            {
                case SipFieldContent.Native:
                    IncomingCallMeaning_value.SetValue(SipFieldContent.Native);
                    break;
                case SipFieldContent.MyExtension:
                    IncomingCallMeaning_value.SetValue(SipFieldContent.MyExtension);
                    break;
                case SipFieldContent.MyName:
                    break;
                case SipFieldContent.MyNextRollOverDn:
                    IncomingCallMeaning_value.SetValue(SipFieldContent.MyNextRollOverDn);
                    break;
                case SipFieldContent.TargetNumber:
                    break;
                case SipFieldContent.TargetName:
                    break;
                case SipFieldContent.PAIHeader:
                    break;
                case SipFieldContent.PPIHeader:
                    IncomingCallMeaning_value.SetValue(SipFieldContent.PPIHeader);
                    break;
                case SipFieldContent.DiversionHeader:
                    break;
                case SipFieldContent.RemotePartyIDHeader:
                    break;
                case SipFieldContent.MyDevice:
                    break;
                case SipFieldContent.TenantName:
                    break;
                case SipFieldContent.HeaderReferenceTarget:
                    break;
                case SipFieldContent.SessionExpire:
                    break;
                case SipFieldContent.Privacy:
                    break;
                case SipFieldContent.Reason:
                    IncomingCallMeaning_value.SetValue(SipFieldContent.Reason);
                    break;
            }
            return IncomingCallMeaning_value;
        }
        set
        {
            if (value != null)
            {
                // As with the outgoing meaning, the numeric value is stored under this
                // descriptor's _isLA flag.
                _sipFieldDescriptor->SetIncomingCallMeaning(_isLA, (uint)value.Native);
            }
        }
    }
    #endregion
}
