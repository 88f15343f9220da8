/*
 * Wraps a native CfgAuthorizationCode record so that configuration screens, validation and XML
 * import/export can read and edit it as managed properties. Getters copy the record's fixed-size
 * native character fields into new strings. Setters write them back through
 * ManagedAssistant.CopyManagedString, with a length of 13 for the code, 16 for the user, group and
 * time profile, and 34 for the mailboxes. Unless RapidResponseForCala is set, a non-empty user
 * name clears the user restrictions group and vice versa. ToXml and FromXml handle the same set of
 * elements. FromXml routes the user, group and mailbox fields through their property setters, so
 * these rules also apply on import.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

public partial class ManagedCfgAuthorizationCode : ManagedRecord
{
    /// <summary>
    /// The native pointer is handed to the base as a ConfigObj* and also kept typed in _auth for
    /// the property accessors.
    /// </summary>
    public unsafe ManagedCfgAuthorizationCode(ManagedCfgSystem mSystem, CfgAuthorizationCode* auth) : base(mSystem, ManagedRecordType.mRecordAuthorizationCode, (ConfigObj*) auth)
    {
        bool _isnew = false;
        try
        {
            _auth =	auth;
            _displayNames = null;
            // _isnew becomes true only after both assignments complete; if either throws first,
            // the finally block disposes the base record rather than leaving it half built.
            _isnew = true;
        } finally
        {
            if (!_isnew)
            {
                base.Dispose(true);
            }
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsForDisplay(string fieldName)
    {
        // IntAuthorizationCode is hidden from display; every other field name defers to the base
        // rule.
        if (fieldName == "IntAuthorizationCode")
        {
            return false;
        }
        return base.IsForDisplay(fieldName);
    }
    public override unsafe ArrayList Validate(string propertyName)
    {
        bool skip = true;
        ArrayList messages = new ArrayList();
        // When SkipFieldValidation reports the field as skipped, an empty list is returned and no
        // base or local checks run.
        if (SkipFieldValidation(propertyName) == skip)
        {
            return messages;
        }
        // Base messages come first, so local errors are appended after them in the returned list.
        messages.AddRange(base.Validate(propertyName));
        // The code field has its own helper; otherwise an error is raised only when
        // RapidResponseForCala is off and both the native user name and group are empty, and only
        // while validating one of those two properties.
        if (propertyName == "AuthorizationCode")
        {
            messages.AddRange(ValidationHelpers.ValidateAuthorizationCode(this));
        } else if (!RapidResponseForCala && new string(_auth->user_name) == string.Empty && new string(_auth->user_restrictions_group) == string.Empty)
        {
            if ((propertyName == "user_restrictions_group") || (propertyName == "user_name"))
            {
                // The message key differs by system version, but the condition that triggers it is
                // the same.
                if (ObjectsManagedSystem().Version91AndHigher)
                {
                    LogValidationMessage(messages, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("AuthCodeNoUser"));
                } else
                {
                    LogValidationMessage(messages, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("AuthCodeNoUserOrURG"));
                }
            }
        }
        return messages;
    }
    public unsafe string AuthorizationCode
    {
        get
        {
            return new string(_auth->AuthorizationCode);
        }
        set
        {
            // Text is copied into the native buffer using 13 as the length for this field.
            ManagedAssistant.CopyManagedString(_auth->AuthorizationCode, value, 13);
        }
    }
    public unsafe string user_restrictions_group
    {
        get
        {
            return new string(_auth->user_restrictions_group);
        }
        set
        {
            // A non-empty group clears user_name first, unless RapidResponseForCala is set; an
            // empty value leaves the user name alone.
            if (!(RapidResponseForCala || value.Length == 0))
            {
                // This goes through the user_name setter with an empty value, which does not clear
                // the group again, so the two setters never recurse into each other.
                user_name = "";
            }
            ManagedAssistant.CopyManagedString(_auth->user_restrictions_group, value, 16);
        }
    }
    public unsafe string user_name
    {
        get
        {
            return new string(_auth->user_name);
        }
        set
        {
            // Same rule as the group setter: setting a name such as "X" empties the restrictions
            // group unless RapidResponseForCala is set.
            if (!(RapidResponseForCala || value.Length == 0))
            {
                user_restrictions_group = "";
            }
            ManagedAssistant.CopyManagedString(_auth->user_name, value, 16);
        }
    }
    public unsafe bool AutoVRL
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Only a stored byte of 1 reads as true; the setter writes 0 or 1 only.
            return _auth->AutoVRL == 1;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            _auth->AutoVRL = (byte)(value ? 1 : 0);
        }
    }
    public unsafe bool ManualVRL
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return _auth->ManualVRL == 1;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            _auth->ManualVRL = (byte)(value ? 1 : 0);
        }
    }
    public unsafe ManagedAutoRecInfoId RecordOutbound
    {
        get
        {
            // The native int is cast to AutoRecording and wrapped; the setter stores the wrapper's
            // Native value back as an int.
            return new ManagedAutoRecInfoId((AutoRecording) _auth->AutoRecordOutBound);
        }
        set
        {
            _auth->AutoRecordOutBound = (int) value.Native;
        }
    }
    public unsafe ManagedAutoRecInfoId RecordInbound
    {
        get
        {
            return new ManagedAutoRecInfoId((AutoRecording) _auth->AutoRecordInBound);
        }
        set
        {
            _auth->AutoRecordInBound = (int) value.Native;
        }
    }
    public unsafe string TimeProfile
    {
        get
        {
            return new string(_auth->TimeProfile);
        }
        set
        {
            ManagedAssistant.CopyManagedString(_auth->TimeProfile, value, 16);
        }
    }
    public unsafe string AutoRecMailBox
    {
        get
        {
            // The stored key is resolved for display in this order: empty gives "", the record's
            // own code gives this record's text, then a user by name, a hunt group and a remote
            // user; if none match, this record's code is returned.
            string mailBox = new string(_auth->autoRecVMb);
            if (mailBox.Length == 0)
            {
                return "";
            }
            if (mailBox == new string(_auth->AuthorizationCode))
            {
                return ToString();
            }
            ManagedCfgUser userRecordByName = _systemdata.GetUserRecordByName(mailBox);
            if (userRecordByName != null)
            {
                return userRecordByName.ToString();
            }
            ManagedCfgHuntGroup huntGroupRecord = _systemdata.GetHuntGroupRecord(mailBox);
            if (huntGroupRecord != null)
            {
                return huntGroupRecord.ToString();
            }
            ManagedRemoteUser remoteUserRecord = _systemdata.GetRemoteUserRecord(mailBox);
            if (remoteUserRecord != null)
            {
                return remoteUserRecord.ToString();
            }
            else
            {
                return ToString();
            }
        }
        set
        {
            // MailBoxKey turns the displayed value into the key that is stored, so the getter and
            // setter work with different forms of the same value.
            ManagedAssistant.CopyManagedString(_auth->autoRecVMb, MailBoxKey(value), 34);
        }
    }
    public unsafe string ManualRecMailBox
    {
        get {
            // Uses the same resolution order as AutoRecMailBox, applied to the manual recording
            // key.
            string mailBox = new string(_auth->manualRecVMb);
            if (mailBox.Length == 0)
            {
                return "";
            }
            if (mailBox == new string(_auth->AuthorizationCode))
            {
                return ToString();
            }
            ManagedCfgUser userRecordByName = _systemdata.GetUserRecordByName(mailBox);
            if (userRecordByName != null)
            {
                return userRecordByName.ToString();
            }
            ManagedCfgHuntGroup huntGroupRecord = _systemdata.GetHuntGroupRecord(mailBox);
            if (huntGroupRecord != null)
            {
                return huntGroupRecord.ToString();
            }
            ManagedRemoteUser remoteUserRecord = _systemdata.GetRemoteUserRecord(mailBox);
            if (remoteUserRecord != null)
            {
                return remoteUserRecord.ToString();
            }
            else
            {
                return ToString();
            }
        }
        set
        {
            ManagedAssistant.CopyManagedString(_auth->manualRecVMb, MailBoxKey(value), 34);
        }
    }
    public unsafe CfgAuthorizationCode* ConfigObject
    {
        get
        {
            // Exposes the raw native record; writes through this pointer bypass the user and group
            // exclusion rule in the setters.
            return _auth;
        }
    }
    public override unsafe string ToString()
    {
        // The record's text form and its key value are both the authorization code, so the mailbox
        // getters can return ToString() when a key names this record.
        return new string(_auth->AuthorizationCode);
    }
    public override unsafe string GetKeyFieldValue()
    {
        return new string(_auth->AuthorizationCode);
    }
    public override int GetDefaultDisplayFieldCount()
    {
        return 1;
    }
    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        return new ManagedFieldInfo[] {
            new ManagedFieldInfo("AuthorizationCode", GetDisplayName("AuthorizationCode"))
        };
    }
    public override ManagedFieldInfo[] GetKeyFields()
    {
        return new ManagedFieldInfo[] {
            new ManagedFieldInfo("AuthorizationCode", GetDisplayName("AuthorizationCode"))
        };
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsKeyField(string fieldName)
    {
        int result;
        // Matching is an exact, case-sensitive comparison with "AuthorizationCode"; any other name
        // is not a key field.
        if (!(fieldName == "AuthorizationCode"))
        {
            result = 0;
        } else
        {
            result = 1;
        }
        return result != 0;
    }
    public static string ParameterNames(string delimiter)
    {
        // Builds eleven column names with the delimiter between them and none after the last; with
        // "," the result begins "AU_AccountCode,AU_URG,".
        string names = string.Empty;
        names = names + "AU_AccountCode" + delimiter;
        names = names + "AU_URG" + delimiter;
        names = names + "AU_User_name" + delimiter;
        names = names + "AU_GUID" + delimiter;
        names = names + "AU_RecordInbound" + delimiter;
        names = names + "AU_RecordOutbound" + delimiter;
        names = names + "AU_TimeProfile" + delimiter;
        names = names + "AU_AutoVRL" + delimiter;
        names = names + "AU_ManualVRL" + delimiter;
        names = names + "AU_AutoRecMailBox" + delimiter;
        return names + "AU_ManualRecMailBox";
    }
    public static string PartialParameterNames(string delimiter)
    {
        // The single column name is followed by a trailing delimiter, which matches
        // ToPartialDelimitedText; with "," this gives "AuthorizationCode,".
        return string.Empty + "AuthorizationCode" + delimiter;
    }
    public override unsafe string ToPartialDelimitedText(string delimiter)
    {
        string text = string.Empty;
        string code;
        if (!(new string(_auth->AuthorizationCode) == (string)null))
        {
            code = new string(_auth->AuthorizationCode);
        } else
        {
            code = "";
        }
        // The code is followed by the delimiter, so code "1234" with ";" yields "1234;".
        text = text + code;
        return text + delimiter;
    }
    public override unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("AuthorizationCode");
        // The GUID is written as a hex string attribute on the element rather than as a child
        // element.
        writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
        string code = new string(_auth->AuthorizationCode);
        writer.WriteElement("AuthorizationCode", code);
        string restrictionsGroup = new string(_auth->user_restrictions_group);
        writer.WriteElement("UserRestrictionsGroup", restrictionsGroup);
        string userName = new string(_auth->user_name);
        writer.WriteElement("UserName", userName);
        ManagedAutoRecInfoId inboundRec = new ManagedAutoRecInfoId((AutoRecording) _auth->AutoRecordInBound);
        ManagedAutoRecInfoId outboundRec = new ManagedAutoRecInfoId((AutoRecording) _auth->AutoRecordOutBound);
        string timeProfile = new string(_auth->TimeProfile);
        // Recording modes are written from the wrapper's Native value; FromXml parses this text
        // back with GenericEnumClass<mAutoRec>.FromEnumString.
        writer.WriteElement("RecordInbound", inboundRec.Native.ToString());
        writer.WriteElement("RecordOutbound", outboundRec.Native.ToString());
        writer.WriteElement("TimeProfile", timeProfile);
        bool autoVrl = _auth->AutoVRL == 1;
        bool manualVrl = _auth->ManualVRL == 1;
        bool autoVrlValue = Convert.ToBoolean(autoVrl);
        // Booleans are written as lower-case "true" or "false"; Convert.ToBoolean in FromXml
        // parses either case.
        writer.WriteElement("AutoVRL", autoVrlValue.ToString().ToLower());
        bool manualVrlValue = Convert.ToBoolean(manualVrl);
        writer.WriteElement("ManualVRL", manualVrlValue.ToString().ToLower());
        // The mailboxes are written through their getters, so the XML holds the resolved display
        // form and not the stored key.
        writer.WriteElement("AutoRecMailBox", AutoRecMailBox);
        writer.WriteElement("ManualRecMailBox", ManualRecMailBox);
        writer.WriteEndElement();
    }
    public override unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
    {
        XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);
        string currentCode = new string(_auth->AuthorizationCode);
        string code = xmlNodeConfigReader.SelectXmlElementValue(currentCode, "AuthorizationCode");
        // The code is copied straight into the native buffer, bypassing the property and any
        // validation.
        ManagedAssistant.CopyManagedString(_auth->AuthorizationCode, code, 13);
        string currentGroup = new string(_auth->user_restrictions_group);
        // Assigning through the properties applies the exclusion rule in this order: if the XML
        // has both a group and a user name and RapidResponseForCala is off, setting user_name then
        // clears the group, so the user name wins.
        user_restrictions_group = xmlNodeConfigReader.SelectXmlElementValue(currentGroup, "UserRestrictionsGroup");
        string currentUserName = new string(_auth->user_name);
        user_name = xmlNodeConfigReader.SelectXmlElementValue(currentUserName, "UserName");
        // "Not Set" is a sentinel default, so a missing element leaves the native recording mode
        // as it was.
        string inboundText = xmlNodeConfigReader.SelectXmlElementValue("Not Set", "RecordInbound");
        if (!(inboundText == "Not Set"))
        {
            ManagedAutoRecInfoId inboundRec = new ManagedAutoRecInfoId();
            inboundRec.SetValue(GenericEnumClass<mAutoRec>.FromEnumString(inboundText));
            _auth->AutoRecordInBound = (int) inboundRec.Native;
        }
        string outboundText = xmlNodeConfigReader.SelectXmlElementValue("Not Set", "RecordOutbound");
        if (!(outboundText == "Not Set"))
        {
            ManagedAutoRecInfoId outboundRec = new ManagedAutoRecInfoId();
            outboundRec.SetValue(GenericEnumClass<mAutoRec>.FromEnumString(outboundText));
            _auth->AutoRecordOutBound = (int) outboundRec.Native;
        }
        string currentTimeProfile = new string(_auth->TimeProfile);
        string timeProfile = xmlNodeConfigReader.SelectXmlElementValue(currentTimeProfile, "TimeProfile");
        ManagedAssistant.CopyManagedString(_auth->TimeProfile, timeProfile, 16);
        string autoVrlText = xmlNodeConfigReader.SelectXmlElementValue("Not Set", "AutoVRL");
        if (!(autoVrlText == "Not Set"))
        {
            // Text other than true or false makes Convert.ToBoolean throw a FormatException, which
            // ends the import part way through with earlier fields already changed.
            bool autoVrl = Convert.ToBoolean(autoVrlText);
            _auth->AutoVRL = (byte)(autoVrl ? 1 : 0);
        }
        string manualVrlText = xmlNodeConfigReader.SelectXmlElementValue("Not Set", "ManualVRL");
        if (!(manualVrlText == "Not Set"))
        {
            bool manualVrl = Convert.ToBoolean(manualVrlText);
            _auth->ManualVRL = (byte)(manualVrl ? 1 : 0);
        }
        string autoMailBox = xmlNodeConfigReader.SelectXmlElementValue("Not Set", "AutoRecMailBox");
        if (!(autoMailBox == "Not Set"))
        {
            // Going through the setter passes the value through MailBoxKey, the same conversion
            // that is applied when the mailbox is edited directly.
            AutoRecMailBox = autoMailBox;
        }
        string manualMailBox = xmlNodeConfigReader.SelectXmlElementValue("Not Set", "ManualRecMailBox");
        if (!(manualMailBox == "Not Set"))
        {
            ManualRecMailBox = manualMailBox;
        }
    }
    private readonly ManagedCfgAuthorizationCode.AuthorizationCodeErrStrValidator3v2 errStr32_AuthorizationCode = new ManagedCfgAuthorizationCode.AuthorizationCodeErrStrValidator3v2();
    private readonly ManagedCfgAuthorizationCode.AuthorizationCodeValidator3v2 null_AuthorizationCode = new ManagedCfgAuthorizationCode.AuthorizationCodeValidator3v2();
    private readonly ManagedCfgAuthorizationCode.user_restrictions_groupValidator3v2 null_user_restrictions_group = new ManagedCfgAuthorizationCode.user_restrictions_groupValidator3v2();
    private readonly ManagedCfgAuthorizationCode.user_nameValidator3v2 null_user_name = new ManagedCfgAuthorizationCode.user_nameValidator3v2();
    /// <summary>
    /// Set to null by the constructor.
    /// </summary>
    public string[,] _displayNames;
    /// <summary>
    /// Every property, ToString and the XML methods read and write the native record through this
    /// pointer.
    /// </summary>
    protected unsafe CfgAuthorizationCode* _auth;
}
