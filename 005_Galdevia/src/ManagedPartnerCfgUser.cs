/*
 * Wraps a pointer to a 256-byte native partner user configuration record and exposes its fields as
 * typed properties. It also converts the record to and from XML and to a bar-delimited text row.
 * The explicit-layout struct mirrors the native byte offsets, and the setters write straight
 * through _partnerCfgUser, so each change lands in the native memory rather than in a managed
 * copy. Clone uses the imported native functions to allocate, construct and assign a new record.
 * The six restriction and list masks are 32-bit words whose set bits are turned into 1-based
 * position lists and back, with the second restriction word of each direction numbered 33 to 64.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Collections;

public partial class ManagedPartnerCfgUser : ContainedValidatedRecord
{
    #region DLL EXPORT DECLARATIONS

    /// <summary>
    /// Explicit layout pins each field at its native byte offset, and Size = 256 matches the byte
    /// count Clone passes to m_new. C# char is two bytes, so szTransferReturnExtn[16] spans offsets
    /// 4 to 35 and szHotLine[34] spans 66 to 133, which is why the next fields sit at 36 and 134.
    /// Bytes with no field here, such as 0 and 135 to 219, are still inside the 256 bytes but
    /// cannot be reached through this struct.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 256)]
    public unsafe struct PartnerCfgUser
    {
        // Offset 1
        [FieldOffset(1)]
        public byte bSetContactClosure1;

        // Offset 2
        [FieldOffset(2)]
        public byte bSetContactClosure2;

        // Offset 3
        [FieldOffset(3)]
        public byte bSetVIOBExtn;

        // Offset 4
        [FieldOffset(4)]
        public fixed char szTransferReturnExtn[16];

        // Offset 36
        [FieldOffset(36)]
        public byte bOverrideLineRingPattern;

        // Offset 40
        [FieldOffset(40)]
        public uint dwLineOutBoundRestrictions1;

        // Offset 44
        [FieldOffset(44)]
        public uint dwLineOutBoundRestrictions2;

        // Offset 48
        [FieldOffset(48)]
        public uint dwLineInBoundRestrictions1;

        // Offset 52
        [FieldOffset(52)]
        public uint dwLineInBoundRestrictions2;

        // Offset 56
        [FieldOffset(56)]
        public uint dwAllowedLists;

        // Offset 60
        [FieldOffset(60)]
        public uint dwDisallowedLists;

        // Offset 64
        [FieldOffset(64)]
        public byte bMackineIntercomDialtone;

        // Offset 65
        [FieldOffset(65)]
        public byte bDistinctiveRing;

        // Offset 66
        [FieldOffset(66)]
        public fixed char szHotLine[34];

        //Offset 134
        [FieldOffset(134)]
        public byte bAccessAllCallsLog;

        // Offset 220 hour and minutes
        [FieldOffset(220)]
        public sbyte cWakeUpHour;

        /// <summary>
        /// Minute sits in the byte right after cWakeUpHour. Both are signed here, but WakeUpHour
        /// and WakeUpMinute read them back through a byte cast.
        /// </summary>
        [FieldOffset(221)]
        public sbyte cWakeUpMinute;

        // Offset 254
        [FieldOffset(254)]
        public sbyte cManSwitch;

        // Offset 255
        [FieldOffset(255)]
        public byte bRemoteCallForward;
    } // tag_PartnerCfgUser

    /// <summary>
    /// Native allocator that Clone calls with the record's byte size. The result is cast to
    /// PartnerCfgUser*, so the requested size has to cover the 256-byte layout.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe delegate IntPtr Dgt_new(UInt32 init_size);
    private Dgt_new m_new;

    /// <summary>
    /// Native release routine; Clone calls it only to free the fresh block when m_construct throws.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe delegate void Dgt_delete(void* pPointer);
    private Dgt_delete m_delete;

    /// <summary>
    /// Initialises a record in place and returns the pointer that Clone keeps as the new object.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    unsafe private delegate PartnerCfgUser* Dgt_construct(PartnerCfgUser *pPartnerCfgUser);
    private Dgt_construct m_construct;

    /// <summary>
    /// Copies the source record into the target; Clone uses it to fill the newly constructed record
    /// from this one.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    unsafe private delegate PartnerCfgUser* Dgt_assign(PartnerCfgUser* pTarget, PartnerCfgUser* pSource);
    private Dgt_assign m_assign;

    #endregion DLL EXPORT DECLARATIONS

    /// <summary>
    /// ToXml and FromXml share these element names, so changing one alters both the written format
    /// and what is read back. The row header built by ParameterNames uses its own, partly different
    /// names.
    /// </summary>
    private const string XML_ELEMENT_NODE = "PartnerUser";
    private const string XML_NODE_CONTACT_CLOSURE1 = "ContactClosure1";
    private const string XML_NODE_CONTACT_CLOSURE2 = "ContactClosure2";
    private const string XML_NODE_VIOB_EXTENSION = "ViobExtension";
    private const string XML_NODE_TRANSFER_RETURN_EXTENSION = "TransferReturnExtension";
    private const string XML_NODE_OVERRIDE_LINE_RINGING = "OverrideLineRinging";
    private const string XML_NODE_LINE_OUT_BOUND_RESTRICTIONS1 = "LineOutboundRestrictions1";
    private const string XML_NODE_LINE_OUT_BOUND_RESTRICTIONS2 = "LineOutboundRestrictions2";
    private const string XML_NODE_LINE_IN_BOUND_RESTRICTIONS1 = "LineInboundRestrictions1";
    private const string XML_NODE_LINE_IN_BOUND_RESTRICTIONS2 = "LineInboundRestrictions2";
    private const string XML_NODE_ALLOWED_LIST = "AllowedLists";
    private const string XML_NODE_DIS_ALLOWED_LIST = "DisallowedLists";
    private const string XML_NODE_MACHINE_IC_DIAL_TONE = "MachineIntercomDialtone";
    private const string XML_NODE_DISTINCTIVE_RING = "DistinctiveRing";
    private const string XML_NODE_HOTLINE = "HotLine";


    /// <summary>
    /// Raw pointer to the native record. The field properties, ToXml, FromXml, ToSingleBarString
    /// and the list getters and setters dereference it without a null check, so it must point at a
    /// valid record before any of them runs.
    /// </summary>
    protected unsafe PartnerCfgUser* _partnerCfgUser;
    public unsafe PartnerCfgUser* PartnerUser
    {
        get
        {
            return _partnerCfgUser;
        }
        set
        {
            _partnerCfgUser = value;
        }
    }


    /// <summary>
    /// Flag accessors like this one treat only a stored byte of 1 as true, so a native value of 2
    /// reads as false. Writing true stores exactly 1.
    /// </summary>
    public unsafe bool ContactClosure1
    {
        get
        {
            return _partnerCfgUser->bSetContactClosure1 == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bSetContactClosure1 = (byte)(value ? 1 : 0);
        }
    }

    public unsafe bool ContactClosure2
    {
        get
        {
            return _partnerCfgUser->bSetContactClosure2 == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bSetContactClosure2 = (byte)(value ? 1 : 0);
        }
    }

    public unsafe bool ViobExtension
    {
        get
        {
            return _partnerCfgUser->bSetVIOBExtn == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bSetVIOBExtn = (byte)(value ? 1 : 0);
        }
    }

    /// <summary>
    /// Reading stops at the first null char in the buffer. Writing goes through CopyManagedString
    /// with the buffer length of 16 chars.
    /// </summary>
    public unsafe string TransferReturnExtn
    {
        get
        {
            return new string(_partnerCfgUser->szTransferReturnExtn);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_partnerCfgUser->szTransferReturnExtn, value, 16);
        }
    }

    public unsafe bool OverrideLineRinging
    {
        get
        {
            return _partnerCfgUser->bOverrideLineRingPattern == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bOverrideLineRingPattern = (byte)(value ? 1 : 0);
        }
    }

    /// <summary>
    /// The restriction and list words are exposed raw here; the Get/Set...List methods give the
    /// bit-position view of the same value.
    /// </summary>
    public unsafe UInt32 LineOutboundRestrictions1
    {
        get
        {
            return _partnerCfgUser->dwLineOutBoundRestrictions1;
        }
        set
        {
            _partnerCfgUser->dwLineOutBoundRestrictions1 = value;
        }
    }

    public unsafe UInt32 LineOutboundRestrictions2
    {
        get
        {
            return _partnerCfgUser->dwLineOutBoundRestrictions2;
        }
        set
        {
            _partnerCfgUser->dwLineOutBoundRestrictions2 = value;
        }
    }

    public unsafe UInt32 LineInboundRestrictions1
    {
        get
        {
            return _partnerCfgUser->dwLineInBoundRestrictions1;
        }
        set
        {
            _partnerCfgUser->dwLineInBoundRestrictions1 = value;
        }
    }

    public unsafe UInt32 LineInboundRestrictions2
    {
        get
        {
            return _partnerCfgUser->dwLineInBoundRestrictions2;
        }
        set
        {
            _partnerCfgUser->dwLineInBoundRestrictions2 = value;
        }
    }

    public unsafe UInt32 AllowedLists
    {
        get
        {
            return _partnerCfgUser->dwAllowedLists;
        }
        set
        {
            _partnerCfgUser->dwAllowedLists = value;
        }
    }

    public unsafe UInt32 DisallowedLists
    {
        get
        {
            return _partnerCfgUser->dwDisallowedLists;
        }
        set
        {
            _partnerCfgUser->dwDisallowedLists = value;
        }
    }

    public unsafe bool MachineIntercomDialtone
    {
        get
        {
            return _partnerCfgUser->bMackineIntercomDialtone == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bMackineIntercomDialtone = (byte)(value ? 1 : 0);
        }
    }

    public unsafe bool DistinctiveRing
    {
        get
        {
            return _partnerCfgUser->bDistinctiveRing == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bDistinctiveRing = (byte)(value ? 1 : 0);
        }
    }

    /// <summary>
    /// Same pattern as TransferReturnExtn, but with the 34-char buffer.
    /// </summary>
    public unsafe string HotLine
    {
        get
        {
            return new string(_partnerCfgUser->szHotLine);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_partnerCfgUser->szHotLine, value, 34);
        }
    }

    /// <summary>
    /// This flag, the wake-up time, cManSwitch and bRemoteCallForward are not part of ToXml,
    /// FromXml or ToSingleBarString.
    /// </summary>
    public unsafe bool AccessAllCallsLog
    {
        get
        {
            return _partnerCfgUser->bAccessAllCallsLog == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bAccessAllCallsLog = (byte)(value ? 1 : 0);
        }
    }

    /// <summary>
    /// The getter casts the signed byte to byte, so a stored -56 reads as 200. In an unchecked
    /// context the setter keeps only the low 8 bits, so 200 is stored as -56 and reads back as 200,
    /// while 300 is stored as 44.
    /// </summary>
    public unsafe UInt32 WakeUpHour
    {
        get
        {
            return (byte)_partnerCfgUser->cWakeUpHour;
        }
        set
        {
            _partnerCfgUser->cWakeUpHour = (sbyte)value;
        }
    }

    public unsafe UInt32 WakeUpMinute
    {
        get
        {
            return (byte)_partnerCfgUser->cWakeUpMinute;
        }
        set
        {
            _partnerCfgUser->cWakeUpMinute = (sbyte)value;
        }
    }
    // Offset 255
    public unsafe bool RemoteCallForward
    {
        get
        {
            return _partnerCfgUser->bRemoteCallForward == 1 ? true : false;
        }
        set
        {
            _partnerCfgUser->bRemoteCallForward = (byte)(value ? 1 : 0);
        }
    }


    #region Public Methods
    /// <summary>
    /// Builds a separate native copy in three steps: allocate 256 bytes, construct a record in
    /// them, then assign this record's contents into it. The result is wrapped with the same
    /// _parent.
    /// </summary>
    public virtual unsafe object Clone()
    {
        PartnerCfgUser* pNewPartnerUser = (PartnerCfgUser*)m_new(256).ToPointer();

        PartnerCfgUser* pTmpOne;
        bool bConstructed = false;
        try
        {
            // A null allocation skips construction and leaves pTmpOne null.
            if (null != pNewPartnerUser)
            {
                pTmpOne = m_construct(pNewPartnerUser);
            }
            else
            {
                pTmpOne = null;
            }
            // This flag is set only after construction returns, so the finally block frees the raw
            // allocation only when m_construct throws. On success the block is kept for the clone.
            bConstructed = true;
        }
        finally
        {
            if (!bConstructed)
            {
                m_delete(pNewPartnerUser);
            }
        }

        // Runs after construction, copying the current record's contents into the new one.
        m_assign(pTmpOne, _partnerCfgUser);

        return new ManagedPartnerCfgUser(pTmpOne, _parent);
    }


    /// <summary>
    /// Writes one PartnerUser element with fourteen children in a fixed order. Flags are written as
    /// lowercase true or false, because bool.ToString gives True or False. Restriction and list
    /// words are written as decimal masks, not position lists, and strings are cut at the first
    /// null char.
    /// </summary>
    public virtual unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement(ManagedPartnerCfgUser.XML_ELEMENT_NODE);
        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_CONTACT_CLOSURE1, (_partnerCfgUser->bSetContactClosure1 == 1 ? true : false).ToString().ToLower());


        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_CONTACT_CLOSURE2, (_partnerCfgUser->bSetContactClosure2 == 1 ? true : false).ToString().ToLower());


        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_VIOB_EXTENSION, (_partnerCfgUser->bSetVIOBExtn == 1 ? true : false).ToString().ToLower());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_TRANSFER_RETURN_EXTENSION, new string(_partnerCfgUser->szTransferReturnExtn));

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_OVERRIDE_LINE_RINGING, (_partnerCfgUser->bOverrideLineRingPattern == 1 ? true : false).ToString().ToLower());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_LINE_OUT_BOUND_RESTRICTIONS1, _partnerCfgUser->dwLineOutBoundRestrictions1.ToString());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_LINE_OUT_BOUND_RESTRICTIONS2, _partnerCfgUser->dwLineOutBoundRestrictions2.ToString());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_LINE_IN_BOUND_RESTRICTIONS1, _partnerCfgUser->dwLineInBoundRestrictions1.ToString());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_LINE_IN_BOUND_RESTRICTIONS2, _partnerCfgUser->dwLineInBoundRestrictions2.ToString());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_ALLOWED_LIST, _partnerCfgUser->dwAllowedLists.ToString());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_DIS_ALLOWED_LIST, _partnerCfgUser->dwDisallowedLists.ToString());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_MACHINE_IC_DIAL_TONE, (_partnerCfgUser->bMackineIntercomDialtone == 1 ? true : false).ToString().ToLower());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_DISTINCTIVE_RING, (_partnerCfgUser->bDistinctiveRing == 1 ? true : false).ToString().ToLower());

        writer.WriteElement(ManagedPartnerCfgUser.XML_NODE_HOTLINE, new string(_partnerCfgUser->szHotLine));

        writer.WriteEndElement();
    }
    
    /// <summary>
    /// Updates each field in turn from the child element of the same name. The field's current
    /// value is passed as text along with the name, and the returned string is converted back.
    /// Convert.ToBoolean accepts true or false in any case and throws FormatException otherwise.
    /// Convert.ToUInt32 throws on text that is not a non-negative integer in range. Each field is
    /// written as soon as it is read, so an exception leaves the earlier fields already changed. A
    /// null node leaves the record untouched.
    /// </summary>
    public virtual unsafe void FromXml(XmlNode node, bool bMerge)
    {
        if (node != null)
        {
            XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

            {
                // The current flag is turned into True or False text before the lookup, and the
                // parsed result is stored back as 1 or 0.
                bool bContact1 = _partnerCfgUser->bSetContactClosure1 == 1 ? true : false;
                bContact1 = Convert.ToBoolean(reader.SelectXmlElementValue(bContact1.ToString(), ManagedPartnerCfgUser.XML_NODE_CONTACT_CLOSURE1));
                _partnerCfgUser->bSetContactClosure1 = (byte)(bContact1 ? 1 : 0);


                bool bContact2 = _partnerCfgUser->bSetContactClosure2 == 1 ? true : false;
                bContact2 = Convert.ToBoolean(reader.SelectXmlElementValue(bContact2.ToString(), ManagedPartnerCfgUser.XML_NODE_CONTACT_CLOSURE2));
                _partnerCfgUser->bSetContactClosure2 = (byte)(bContact2 ? 1 : 0);


                bool bSetVIOBExtn = _partnerCfgUser->bSetVIOBExtn == 1 ? true : false;
                bSetVIOBExtn = Convert.ToBoolean(reader.SelectXmlElementValue(bSetVIOBExtn.ToString(), ManagedPartnerCfgUser.XML_NODE_VIOB_EXTENSION));
                _partnerCfgUser->bSetVIOBExtn = (byte)(bSetVIOBExtn ? 1 : 0);

                string szTransferReturnExtn;

                szTransferReturnExtn = new string(_partnerCfgUser->szTransferReturnExtn);
                szTransferReturnExtn = reader.SelectXmlElementValue(szTransferReturnExtn, ManagedPartnerCfgUser.XML_NODE_TRANSFER_RETURN_EXTENSION);
                // The resulting text is copied back with the 16-char buffer length, the same as
                // the property setter.
                ManagedAssistant.CopyManagedString(_partnerCfgUser->szTransferReturnExtn, szTransferReturnExtn, 16);

                bool bOverrideLineRinging = _partnerCfgUser->bOverrideLineRingPattern == 1 ? true : false;
                bOverrideLineRinging = Convert.ToBoolean(reader.SelectXmlElementValue(bOverrideLineRinging.ToString(), ManagedPartnerCfgUser.XML_NODE_OVERRIDE_LINE_RINGING));
                _partnerCfgUser->bOverrideLineRingPattern = (byte)(bOverrideLineRinging ? 1 : 0);

                // Each mask is round-tripped as decimal text, the same format ToXml writes.
                _partnerCfgUser->dwLineOutBoundRestrictions1 = Convert.ToUInt32(reader.SelectXmlElementValue(_partnerCfgUser->dwLineOutBoundRestrictions1.ToString(), ManagedPartnerCfgUser.XML_NODE_LINE_OUT_BOUND_RESTRICTIONS1));

                _partnerCfgUser->dwLineOutBoundRestrictions2 = Convert.ToUInt32(reader.SelectXmlElementValue(_partnerCfgUser->dwLineOutBoundRestrictions2.ToString(), ManagedPartnerCfgUser.XML_NODE_LINE_OUT_BOUND_RESTRICTIONS2));

                _partnerCfgUser->dwLineInBoundRestrictions1 = Convert.ToUInt32(reader.SelectXmlElementValue(_partnerCfgUser->dwLineInBoundRestrictions1.ToString(), ManagedPartnerCfgUser.XML_NODE_LINE_IN_BOUND_RESTRICTIONS1));

                _partnerCfgUser->dwLineInBoundRestrictions2 = Convert.ToUInt32(reader.SelectXmlElementValue(_partnerCfgUser->dwLineInBoundRestrictions2.ToString(), ManagedPartnerCfgUser.XML_NODE_LINE_IN_BOUND_RESTRICTIONS2));

                _partnerCfgUser->dwAllowedLists = Convert.ToUInt32(reader.SelectXmlElementValue(_partnerCfgUser->dwAllowedLists.ToString(), ManagedPartnerCfgUser.XML_NODE_ALLOWED_LIST));

                _partnerCfgUser->dwDisallowedLists = Convert.ToUInt32(reader.SelectXmlElementValue(_partnerCfgUser->dwDisallowedLists.ToString(), ManagedPartnerCfgUser.XML_NODE_DIS_ALLOWED_LIST));

                bool bMackineIntercomDialtone = _partnerCfgUser->bMackineIntercomDialtone == 1 ? true : false;
                bMackineIntercomDialtone = Convert.ToBoolean(reader.SelectXmlElementValue(bMackineIntercomDialtone.ToString(), ManagedPartnerCfgUser.XML_NODE_MACHINE_IC_DIAL_TONE));
                _partnerCfgUser->bMackineIntercomDialtone = (byte)(bMackineIntercomDialtone ? 1 : 0);

                bool bDistinctiveRing = _partnerCfgUser->bDistinctiveRing == 1 ? true : false;
                bDistinctiveRing = Convert.ToBoolean(reader.SelectXmlElementValue(bDistinctiveRing.ToString(), ManagedPartnerCfgUser.XML_NODE_DISTINCTIVE_RING));
                _partnerCfgUser->bDistinctiveRing = (byte)(bDistinctiveRing ? 1 : 0);

                string szHotLine;

                szHotLine = new string(_partnerCfgUser->szHotLine);
                szHotLine = reader.SelectXmlElementValue(szHotLine, ManagedPartnerCfgUser.XML_NODE_HOTLINE);

                // The hotline text goes back with its 34-char buffer length.
                ManagedAssistant.CopyManagedString(_partnerCfgUser->szHotLine, szHotLine, 34);
            }
        }
    }
    #endregion //Public Methods

    #region Public Static Methods

    /// <summary>
    /// Builds the header row for ToSingleBarString: fourteen names in the same column order, joined
    /// by the delimiter with none after the last. With "|" it gives
    /// IsContactClosure1|IsContactClosure2|...|Hotline.
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
        string s = string.Empty;
        s = s + "IsContactClosure1" + delimiter;
        s = s + "IsContactClosure2" + delimiter;
        s = s + "IsViobExtension" + delimiter;
        s = s + "TransferReturnExtension" + delimiter;
        s = s + "OverrideLineRinging"  + delimiter;
        s = s + "LineOutboundRestrictions1" + delimiter;
        s = s + "LineOutboundRestrictions2" + delimiter;
        s = s + "LineInboundRestrictions1" + delimiter;
        s = s + "LineInboundRestrictions2" + delimiter;
        s = s + "AllowedLists" + delimiter;
        s = s + "DisallowedLists"+ delimiter;
        s = s + "MachineIntercomDialtone" + delimiter;
        s = s + "IsDistinctiveRing" + delimiter;
        s = s + "Hotline";

        return s;
    }

    /// <summary>
    /// Produces one row of fourteen bar-separated columns that line up with ParameterNames. Flags
    /// use bool.ToString, so they appear as True or False, unlike the lowercase XML. Each mask is
    /// shown as its colon-separated bit positions: for example, dwAllowedLists of 0x0A becomes 2:4,
    /// and an empty mask gives an empty column.
    /// </summary>
    unsafe public string ToSingleBarString()
    {
        string sRow;
        String cDelimiter;
        cDelimiter = "|";
        //Offset 1
        sRow = string.Empty;
        //read the content of PartnerCfgUser struct and
        //join the tokens with the delimiter.
        sRow+= (_partnerCfgUser->bSetContactClosure1 == 1 ? true : false).ToString() + cDelimiter;
        //Offset 2
        sRow += (_partnerCfgUser->bSetContactClosure2 == 1 ? true : false).ToString() + cDelimiter;
        //Offset 3
        sRow += (_partnerCfgUser->bSetVIOBExtn == 1 ? true : false).ToString() + cDelimiter;

        //Offset 4
        sRow += new string(_partnerCfgUser->szTransferReturnExtn) + cDelimiter;

        //Offset 36
        sRow += (_partnerCfgUser->bOverrideLineRingPattern == 1 ? true : false).ToString() + cDelimiter;

        //Offset 40
        ArrayList list1 = this.IntToBitString(_partnerCfgUser->dwLineOutBoundRestrictions1);
        // The first outbound word is numbered 1 to 32. The second goes through
        // GetLineOutBoundRestrictions2List, so its bits appear as 33 to 64.
        sRow += ConvertArrayToString(list1) + cDelimiter;

        //Offset 44
        sRow += ConvertArrayToString(this.GetLineOutBoundRestrictions2List()) + cDelimiter;

        //Offset 48
        list1 = this.IntToBitString(_partnerCfgUser->dwLineInBoundRestrictions1);
        // Inbound words follow the same split: the first is numbered 1 to 32, and the next column
        // shows the second as 33 to 64.
        sRow += ConvertArrayToString(list1) + cDelimiter;

        //Offset 52
        sRow += ConvertArrayToString(this.GetLineInBoundRestrictions2List()) + cDelimiter;

        //Offset 56
        sRow += ConvertArrayToString(this.IntToBitString(_partnerCfgUser->dwAllowedLists)) + cDelimiter;

        //Offset 60
        sRow += ConvertArrayToString(this.IntToBitString(_partnerCfgUser->dwDisallowedLists)) + cDelimiter;

        //Offset 64
        sRow += (_partnerCfgUser->bMackineIntercomDialtone == 1 ? true : false).ToString()+ cDelimiter;

        //Offset 65
        sRow += (_partnerCfgUser->bDistinctiveRing == 1 ? true : false).ToString()+ cDelimiter;

        //Offset 66
        sRow += new string(_partnerCfgUser->szHotLine);
        // No delimiter follows the last column, matching ParameterNames.
        return sRow;
    }

    /// <summary>
    /// Returns the 1-based positions of the set bits, lowest bit first. For 0x0A (binary 1010) the
    /// loop sees bit 1 clear, bit 2 set, bit 3 clear and bit 4 set, then x reaches 0, giving [2,
    /// 4].
    /// </summary>
    public ArrayList IntToBitString(UInt32 x)
    {
        ArrayList retList;
        Int32 nPos;
        retList = new ArrayList();
        nPos = 0;
        // Zero returns an empty list. The loop stops once no higher bits remain, so at most 32
        // positions come back.
        if (x > 0)
        {
            do
            {
                // The position is advanced before the test, which makes the lowest bit number 1
                // rather than 0.
                nPos++;
                if ((x & 1) != 0)
                {
                    retList.Add(nPos);
                }
                x >>= 1;
            } while (x != 0);
        }
        return retList;
    }

    public unsafe ArrayList GetAllowedListsForUser()
    {
        return IntToBitString(_partnerCfgUser->dwAllowedLists);
    }

    public unsafe ArrayList GetDisallowedListsForUser()
    {
        return IntToBitString(_partnerCfgUser->dwDisallowedLists);
    }

    public unsafe ArrayList GetLineOutBoundRestrictions1List()
    {
        return IntToBitString(_partnerCfgUser->dwLineOutBoundRestrictions1);
    }

    /// <summary>
    /// Shifts each position by 32, so bit 1 of the second outbound word reports as 33 and continues
    /// the numbering of the first word. SetLineOutBoundRestrictions2List undoes this with diff 32.
    /// </summary>
    public unsafe ArrayList GetLineOutBoundRestrictions2List()
    {
        ArrayList listRestrictions = IntToBitString(_partnerCfgUser->dwLineOutBoundRestrictions2);
        ArrayList listRestrictionsModified = new ArrayList();

        foreach (Int32 nVal in listRestrictions)
        {
            listRestrictionsModified.Add(nVal + 32);
        }
        return listRestrictionsModified;
    }

    public unsafe ArrayList GetLineInBoundRestrictions1List()
    {
        return IntToBitString(_partnerCfgUser->dwLineInBoundRestrictions1);
    }

    /// <summary>
    /// Same +32 numbering for the second inbound word.
    /// </summary>
    public unsafe ArrayList GetLineInBoundRestrictions2List()
    {
        ArrayList listRestrictions = IntToBitString(_partnerCfgUser->dwLineInBoundRestrictions2);
        ArrayList listRestrictionsModified = new ArrayList();

        foreach (Int32 nVal in listRestrictions)
        {
            listRestrictionsModified.Add(nVal + 32);
        }

        return listRestrictionsModified;
    }

    /// <summary>
    /// Joins the items with colons, so [2, 4] becomes "2:4". The trailing colon added by the loop
    /// is trimmed, and an empty list gives an empty string. A null list throws on the Count check.
    /// </summary>
    public string ConvertArrayToString(ArrayList strings)
    {
        string result = string.Empty;
        const string sSeparator = ":";
        if (strings.Count > 0)
        {
            for (int i = 0; i < strings.Count; i++)
			{
                result += Convert.ToString(strings[i]) + sSeparator;
			}

            result = result.TrimEnd(new char[] { ':' });
        }
        return result;
    }
    /// <summary>
    /// Inverse of ConvertArrayToString: splits on colons and keeps the non-empty pieces, so "2::4"
    /// gives ["2", "4"] and null or empty input gives an empty list. The items stay strings;
    /// ConvertArrayListToInt parses them.
    /// </summary>
    public ArrayList ConvertStringToArrayList(string value)
    {
        ArrayList strings = new ArrayList();
        const string sSeparator = ":";
        if (value != null && value.Length > 0)
        {
            string[] values = value.Split(Convert.ToChar(sSeparator));
            for (int i = 0; i < values.Length; i++)
            {
                if ((values[i] != null) && (values[i].Length > 0))
                {
                    strings.Add(values[i]);
                }
            }
        }
        return strings;
    }
    /// <summary>
    /// Builds a mask by setting bit (position - 1 - diff) for each entry. For example, ["2", "4"]
    /// with diff 0 gives 2 + 8 = 10, and "33" with diff 32 gives 1. Duplicates set the same bit
    /// once, and an empty list returns 0. An entry below 1 + diff gives a negative exponent, which
    /// makes Convert.ToUInt32 throw OverflowException; an exponent of 32 or more overflows the same
    /// way.
    /// </summary>
    public UInt32 ConvertArrayListToInt(ArrayList strings,int diff)
    {
        UInt32 uiReturn = 0;
        if (strings.Count > 0)
        {
            for (int i = 0; i < strings.Count; i++)
            {
                // Math.Pow works in double and Convert.ToUInt32 rounds the result back. Powers of
                // two up to 2^31 are exact, so each entry ORs in exactly one bit.
                uiReturn |= Convert.ToUInt32(Math.Pow(2, Convert.ToUInt32(Convert.ToUInt32(strings[i]) - 1 - diff)));
            }
        }
        return uiReturn;
    }

    /// <summary>
    /// Each Set...List method replaces the whole word, so positions missing from the list end up
    /// cleared.
    /// </summary>
    public unsafe void SetAllowedListToUser(ArrayList strings)
    {
        _partnerCfgUser->dwAllowedLists = ConvertArrayListToInt(strings, 0);
    }

    public unsafe void SetDisallowedListToUser(ArrayList strings)
    {
        _partnerCfgUser->dwDisallowedLists = ConvertArrayListToInt(strings, 0);
    }

    public unsafe void SetLineOutBoundRestrictions1List(ArrayList strings)
    {
        _partnerCfgUser->dwLineOutBoundRestrictions1 = ConvertArrayListToInt(strings, 0);
    }

    /// <summary>
    /// diff 32 maps positions 33 to 64 onto bits 0 to 31 of the second outbound word, reversing
    /// GetLineOutBoundRestrictions2List.
    /// </summary>
    public unsafe void SetLineOutBoundRestrictions2List(ArrayList strings)
    {
        _partnerCfgUser->dwLineOutBoundRestrictions2 = ConvertArrayListToInt(strings, 32);
    }

    public unsafe void SetLineInBoundRestrictions1List(ArrayList strings)
    {
        _partnerCfgUser->dwLineInBoundRestrictions1 = ConvertArrayListToInt(strings, 0);
    }

    /// <summary>
    /// Same 33-to-64 mapping for the second inbound word.
    /// </summary>
    public unsafe void SetLineInBoundRestrictions2List(ArrayList strings)
    {
        _partnerCfgUser->dwLineInBoundRestrictions2 = ConvertArrayListToInt(strings, 32);
    }

    /// <summary>
    /// Unlike the flag properties, any nonzero cManSwitch counts as active here, not only 1.
    /// </summary>
    public unsafe bool IsMANActive()
    {
        return _partnerCfgUser->cManSwitch == 0 ? false : true;
    }

    /// <summary>
    /// Writes 1, which IsMANActive reports as active; SetMANOff writes 0, the only value it reports
    /// as inactive.
    /// </summary>
    public unsafe void SetMANOn()
    {
        _partnerCfgUser->cManSwitch = 1;
    }
    public unsafe void SetMANOff()
    {
        _partnerCfgUser->cManSwitch = 0;
    }
    #endregion Public Static Methods
}
