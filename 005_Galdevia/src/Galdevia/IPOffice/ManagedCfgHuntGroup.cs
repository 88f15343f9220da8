/*
 * Wraps one native hunt-group configuration record, reached through a raw pointer, as a managed
 * record whose properties mostly read and write the native fields directly. Along the way they
 * convert units and encodings: milliseconds to seconds, byte flags to booleans, and stored
 * extensions to user display strings and back. Validate checks one named property at a time
 * against the current field values, the owning system's version and its voicemail settings, and
 * returns a list of messages. FromXml applies an XML node field by field, using each field's
 * current value as the element default, so later steps see what earlier steps wrote. Disposal
 * removes the record's entry, keyed by the native pointer, from a module-wide hunt-group table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using AvailabiltyValidationVisability;

namespace Galdevia.IPOffice
{
    [RecordTypeAttribute(RecordType.RT_GROUP)]
    [TemplateConfigItem(TemplateType.PIMUser | TemplateType.ABGSystem)]
    public partial class ManagedCfgHuntGroup : ManagedRecord
    {
        #region originally generated data members
        /// <summary>
        /// Each wrapper gets its own validator instances, created once when the object is built and
        /// held read-only for its lifetime.
        /// </summary>
        protected readonly ExtnWarnStrValidator2v1 warnStr21_Extn = new ExtnWarnStrValidator2v1();
        protected readonly NoAnswerTimeErrIntValidator2v1 errInt21_NoAnswerTime = new NoAnswerTimeErrIntValidator2v1();
        protected readonly intOverflowTimeErrIntValidator2v1 errInt21_intOverflowTime = new intOverflowTimeErrIntValidator2v1();
        protected readonly OverflowTimeErrIntValidator2v1 errInt21_OverflowTime = new OverflowTimeErrIntValidator2v1();
        protected readonly NameValidator2v1 null_Name = new NameValidator2v1();
        protected readonly NameErrStrValidator2v1 errStr21_Name = new NameErrStrValidator2v1();
        protected readonly NameWarnStrValidator2v1 warnStr21_Name = new NameWarnStrValidator2v1();
        protected readonly VoicemailTimeValidator2v1 null_VoicemailTime = new VoicemailTimeValidator2v1();
        protected readonly QueuingLimitValidator2v1 null_QueuingLimit = new QueuingLimitValidator2v1();
        protected readonly FirstAnnTimeValidator2v1 null_FirstAnnTime = new FirstAnnTimeValidator2v1();
        protected readonly ExtensionValidator _Extn = new ExtensionValidator();
        protected readonly OverflowTimeValidator3v2 null_OverflowTime = new OverflowTimeValidator3v2();
        protected readonly CSRGroupValidator4v2 null_CSRGroup = new CSRGroupValidator4v2();
        protected readonly UMSWebServicesValidator5v0 null_UMSWebServices = new UMSWebServicesValidator5v0();
        protected readonly SIPNameValidator6v0 null_SIPName = new SIPNameValidator6v0();
        protected readonly SIPDisplayNameValidator6v0 null_SIPDisplayName = new SIPDisplayNameValidator6v0();
        protected readonly SIPContactValidator6v0 null_SIPContact = new SIPContactValidator6v0();
        protected readonly ProfileValidator9v0 null_Profile = new ProfileValidator9v0();
        protected readonly VoicemailCodeValidator9v1 null_VoicemailCode = new VoicemailCodeValidator9v1();
        #endregion

        #region Private attribute data

        /// <summary>
        /// Native record that every property reads and writes through; the constructor stores it
        /// before touching any field, and disposal uses its address as the key for table removal.
        /// </summary>
        private unsafe CfgHuntGroup* _cfgHuntGroup;
        /// <summary>
        /// Set to null in the constructor and released and cleared again during disposal.
        /// </summary>
        private ArrayList _fixedMemberList;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// The base constructor receives the same pointer cast to the generic config type, so base
        /// members such as Name and Extn read from the same native memory as this class.
        /// </summary>
        public unsafe ManagedCfgHuntGroup(ManagedCfgSystem system, CfgHuntGroup* huntGroup)
            : base(system, ManagedRecord.ManagedRecordType.mRecordHuntGroup, (ConfigObj*)huntGroup)
        {

            // Flips to true only after every step below succeeds; if anything throws first, the
            // finally block disposes the base part before the exception leaves the constructor.
            bool setInConstructor = false;

            try
            {
                _cfgHuntGroup = huntGroup;

                // A null pointer skips the SIP defaults entirely, so a wrapper built over no
                // record still constructs, but any later property access on it would dereference
                // null.
                if (huntGroup != null)
                {
                    char* sipName = huntGroup->SIPName;
                    // Reading the first UTF-16 unit as UInt16 treats a field as empty when it
                    // starts with a terminator; only such fields get defaults, so stored SIP
                    // values are never overwritten here.
                    if (*(UInt16*)sipName == 0)
                    {
                        // The name and contact defaults come from the record's extension, so for a
                        // group with extension 201 an empty SIP name becomes "201".
                        this.SetDefaultSIPField(sipName, 80, "SIPNAME");
                    }

                    char* SIPDisplayName = _cfgHuntGroup->SIPDisplayName;
                    if (*(UInt16*)SIPDisplayName == 0)
                    {
                        // The display-name default comes from the group's Name rather than its
                        // extension.
                        this.SetDefaultSIPField(SIPDisplayName, 80, "SIPDISPLAYNAME");
                    }

                    char* SIPContact = _cfgHuntGroup->SIPContact;
                    if (*(UInt16*)SIPContact == 0)
                    {
                        this.SetDefaultSIPField(SIPContact, 80, "CONTACT");
                    }
                }
                _fixedMemberList = null;
                setInConstructor = true;
            }
            finally
            {
                // Runs on both success and failure, but only acts on failure, so a fully built
                // wrapper is not disposed here.
                if (setInConstructor == false)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Both branches release this class's state first and then call the base with the same
        /// flag; the base call sits in finally so it still runs if table removal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The explicit-dispose path currently does the same work as the finalizer
                    // path.
                    unsafeDispose();
                }
                finally
                {
                    base.Dispose(true);
                }

            }
            else
            {
                try
                {
                    unsafeFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }


        /// <summary>
        /// Exists as a separate entry point for explicit disposal; it forwards to the shared
        /// clean-up.
        /// </summary>
        private unsafe void unsafeDispose()
        {
            unsafeFinalize();
        }


        /// <summary>
        /// Shared clean-up for both disposal paths: it drops the member list reference and then
        /// unregisters this record's pointer.
        /// </summary>
        private unsafe void unsafeFinalize()
        {
            ArrayList fixedMemberList = this._fixedMemberList;
            if (fixedMemberList != null)
            {
                IDisposable d;
                if ((d = fixedMemberList as IDisposable) != null)
                {
                    d.Dispose();
                }
                this._fixedMemberList = null;
            }
            // HuntGroups is keyed by the native pointer value, so the removal matches whichever
            // entry was registered for this exact record address.
            Module1.HuntGroups.Remove((IntPtr)_cfgHuntGroup);
        }
        #endregion

        #region Public Get/Set Properties
        /// <summary>
        /// Returns an empty list when the field is skipped. Otherwise it runs the base checks for
        /// the property (except in one Extn case) and then at most one property-specific branch,
        /// picked by an exact string match on propertyName. Every finding is added to the same
        /// list, tagged with the property name and a severity of Critical, Error or Warning.
        /// </summary>
        public override unsafe ArrayList Validate(string propertyName)
        {
            // The comparison below reads as: when SkipFieldValidation returns true, return the
            // still-empty list.
            bool skipValidation = true;
            ArrayList results = new ArrayList();

            // NO VALIDATIONS TO BE DONE ON UPTODATE REMOTE RECORDS.
            if (SkipFieldValidation(propertyName) == skipValidation)
                return results;

            // The SIP character checks further down only apply when the system is below version 5
            // and asks for user SIP fields to be shown; on version 5 and later this flag is always
            // false.
            bool showSIPNames;
            if (!Version5AndHigher && _systemdata.DisplayUserSIPFields())
            {
                showSIPNames = true;
            }
            else
            {
                showSIPNames = false;
            }

            // Base validation runs for every property except one case: property Extn with an empty
            // extension on an XMPP-profile group. There a blank extension is allowed and no base
            // checks are reported.
            if (propertyName != "Extn" || (Extn.Length != 0 || Profile.Native != HuntGroupProfile.XMPPGroup))
            {
                results.AddRange(base.Validate(propertyName));
            }
            // Name gets the hunt-group name helper and also a Critical message when the name is
            // null or empty, so a blank name can produce messages from both sources.
            if (propertyName == "Name")
            {
                results.AddRange(ValidationHelpers.ValidateHuntGroupName((object)this));
                if (string.IsNullOrEmpty(this.Name)) // (length < minLength)
                {
                    LogValidationMessage(results, propertyName, ValidationErrorType.Critical, ValidationException.ErrorMessage("InvalidBlankHGNameMessage"));
                }
            }
            else
            {
                // The extension checks run only when an extension is present; an empty Extn
                // reaches neither helper here.
                if (propertyName == "Extn" && Extn.Length > 0)
                {
                    results.AddRange(ValidationHelpers.ValidateHuntGroupExtn((object)this));
                    results.AddRange(ValidationHelpers.CheckForExtnNumberLengthConformance(this));
                }
                else
                {
                    // The limit is only checked while queuing is on, so an out-of-range limit
                    // stored with queuing off produces no message.
                    if (propertyName == "QueuingLimit")
                    {
                        // Check the queuing is enabled
                        if (_cfgHuntGroup->QueuingOn == 1)
                        {
                            const int minVal = 0;
                            const int maxVal = 99;

                            // Allowed range is 0 to 99 inclusive: a stored limit of 100 or of -1
                            // logs an Error that names both bounds.
                            if (_cfgHuntGroup->QueuingLimit < minVal || _cfgHuntGroup->QueuingLimit > maxVal)
                            {
                                LogValidationMessage(results, propertyName, ValidationErrorType.Error, string.Format(ValidationException.ErrorMessage("RestrictedIntExceptionMsg"), minVal, maxVal));
                            }
                        }
                    }
                    else
                    {
                        if (propertyName == "FirstAnnTime")
                        {
                            // Only systems below version 4.0 are checked; on 4.0 and later any
                            // first-announcement delay passes.
                            if (!this.Version40AndHigher)
                            {
                                const uint maxTime = 3600;

                                // FirstAnnTime is in seconds, converted from the stored
                                // milliseconds; with queuing on, 3601 seconds warns and 3600 does
                                // not.
                                if (_cfgHuntGroup->QueuingOn == 1 && this.FirstAnnTime > maxTime)
                                {
                                    LogValidationMessage(results, propertyName, ValidationErrorType.Warning, string.Format(ValidationException.ErrorMessage("RestrictedIntExceptionMsg"), 0u, maxTime));
                                }
                            }
                        }
                        else
                        {
                            if (propertyName == "VoicemailTime")
                            {
                                const uint maxTime = 3600;

                                // VoicemailTime is compared in seconds: a stored 3,601,000 ms
                                // reads as 3601 and warns.
                                if ((this.VoicemailTime) > maxTime)
                                {
                                    LogValidationMessage(results, propertyName, ValidationErrorType.Warning, ValidationException.ErrorMessage("VoicemailTimeExcessive"));
                                }
                            }
                            else
                            {
                                if (propertyName == "intOverflowTime")
                                {
                                    // OverflowTime is empty exactly when the stored overflow is
                                    // under one second. A non-zero overflow time with no overflow
                                    // groups configured logs a warning under the intOverflowTime
                                    // property name.
                                    if (OverflowTime != string.Empty)
                                    {
                                        if (OverflowGroups.Count == 0)
                                        {
                                            LogValidationMessage(results, propertyName, ValidationErrorType.Warning, ValidationException.ErrorMessage("OverflowTimeNoGroup"));
                                        }
                                    }
                                }
                                else
                                {
                                    if (propertyName == "CSRGroup")
                                    {
                                        // The member check applies only when the group's profile
                                        // is the CSR profile and the host is below version 9.1.
                                        if (Module1.GetHuntGroupProfile(_cfgHuntGroup) == CfgHuntGroup.GroupProfile.HG_CSR_GROUP)
                                        {
                                            // host stays null for a record without a managed
                                            // system, and then the member loop is skipped.
                                            ManagedCfgSystem host = _systemdata;

                                            //Lowered to a warning to solve the existing group cases.

                                            if (host != null && !host.Version9p1AndHigher)
                                            {
                                                // All members must be CSR enabled
                                                foreach (ManagedGroupMember member in GroupMembers)
                                                {
                                                    // A member is checked through its local user if it
                                                    // has one, otherwise through its remote user; a
                                                    // member with neither is passed over without a
                                                    // message.
                                                    if (member.User != null)
                                                    {
                                                        if (member.User.CustomerServiceRep == false)
                                                        {
                                                            LogValidationMessage(results, propertyName, ValidationErrorType.Warning, ValidationException.ErrorMessage("CSRGroupMemberNotCSR"));
                                                            // Only reports the first member that is not CSR enabled
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Reached only when the member has no local user;
                                                        // the same warning and early exit as the local case
                                                        // apply.
                                                        if (member.RemUser != null)
                                                        {
                                                            if (member.RemUser.CustomerServiceRep == false)
                                                            {
                                                                LogValidationMessage(results, propertyName, ValidationErrorType.Warning, ValidationException.ErrorMessage("CSRGroupMemberNotCSR"));
                                                                // Only reports the first member that is not CSR enabled
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (propertyName == "UMSWebServices" || propertyName == "VoicemailCode")
                                        {
                                            // new string(char*) reads up to the first terminator,
                                            // so a PIN field that starts with a terminator counts
                                            // as empty and triggers the warning while UMS web
                                            // services are on.
                                            if (_cfgHuntGroup->UMSWebServicesOn == 1 && String.IsNullOrEmpty(new string(_cfgHuntGroup->VoicemailCode)))
                                            {
                                                // The warning is filed under UMSWebServices even
                                                // when validation was requested for VoicemailCode,
                                                // so both property names surface the same message
                                                // under one key.
                                                LogValidationMessage(results, "UMSWebServices", ValidationErrorType.Warning, ValidationException.ErrorMessage("UMSWEBSERVICESNOPASSWORD"));
                                            }
                                            // The PIN complexity check needs all of these: the
                                            // property is VoicemailCode, the host is not an
                                            // application server, the host is version 9.1 or
                                            // later, and the profile is not XMPP.
                                            if (propertyName == "VoicemailCode" &&!_systemdata.IsApplicationServer && _systemdata.Version9p1AndHigher && Profile.Native != HuntGroupProfile.XMPPGroup)
                                            {
                                                // Only these four voicemail modes enable the check;
                                                // any other mode skips it even when PIN security is
                                                // enforced.
                                                if (_systemdata.Voice.VoicemailModeProLite ||
                                                    _systemdata.Voice.VoicemailModeIntegral ||
                                                    _systemdata.Voice.VoicemailModeIntegralPro ||
                                                    _systemdata.Voice.VoicemailModeLine)
                                                {
                                                    if (_systemdata.Voice.VMPINSecuriyEnforced)
                                                    {
                                                        // The group extension is passed as the login, so the
                                                        // checker can compare the PIN against it; the
                                                        // string.Empty argument that follows fills the next
                                                        // slot.
                                                        string dummyLogin = Extn; // set dummy login here >> Needed for validations
                                                        uint res = 0;

                                                        // Hosts below 10.1 use the older checker and 10.1 or
                                                        // later use the newer one; both take the same
                                                        // arguments and return a bit mask of failed rules.
                                                        if (!_systemdata.Version10p1AndHigher)
                                                        {
                                                            res = ManagedAssistant.PasswordComplexityCheck(VoicemailCode, ValidationLevel.USER, (byte)_systemdata.Voice.MinPasswordLength,
                                                                           _systemdata.Voice.VMPINComplexityEnabled ? 1 : 0,
                                                                           dummyLogin, string.Empty, PinType.PasswordValidationGeneral);
                                                        }
                                                        else
                                                        {
                                                            res = ManagedAssistant.PasswordComplexityCheckVersion10p1AndHigher(VoicemailCode, ValidationLevel.USER, (byte)_systemdata.Voice.MinPasswordLength,
                                                                                            _systemdata.Voice.VMPINComplexityEnabled ? 1 : 0,
                                                                                            dummyLogin, string.Empty, PinType.PasswordValidationGeneral);
                                                        }
                                                        // Zero means every rule passed. Otherwise each
                                                        // recognised bit appends "\n" plus its message and
                                                        // ", ", so two failed rules build "\nA, \nB, "
                                                        // before trimming.
                                                        if (res != 0)
                                                        {
                                                            string failures = null;
                                                            if ((res & (uint)ManagedAssistant.PasswordValidationFailed.VALIDATION_MINLENGTH) != 0)
                                                                failures += "\n" + ValidationException.ErrorMessage("MIN_LENGTH_ERROR") + ", ";
                                                            // The same failure bit gets different wording by
                                                            // version: from 10.1 it reads as "same as or starts
                                                            // with" the extension.
                                                            if ((res & (uint)ManagedAssistant.PasswordValidationFailed.VALIDATION_SAME_AS_NAME) != 0)
                                                            {
                                                                if (_systemdata.Version10p1AndHigher)
                                                                    failures += "\n" + ValidationException.ErrorMessage("SAME_AS_OR_STARTSWITH_EXTN") + ", ";
                                                                else
                                                                    failures += "\n" + ValidationException.ErrorMessage("SAME_AS_EXTN") + ", ";
                                                            }
                                                            if ((res & (uint)ManagedAssistant.PasswordValidationFailed.VALIDATION_REPEATED) != 0)
                                                                failures += "\n" + ValidationException.ErrorMessage("REPEATED_DIGITS") + ", ";
                                                            if ((res & (uint)ManagedAssistant.PasswordValidationFailed.VALIDATION_CONTINUEDSEQ) != 0)
                                                                failures += "\n" + ValidationException.ErrorMessage("SEQUENCED_DIGITS") + ", ";
                                                            if ((res & (uint)ManagedAssistant.PasswordValidationFailed.VALIDATION_REVERSECONTINUEDSEQ) != 0)
                                                                failures += "\n" + ValidationException.ErrorMessage("REVERESE_SEQUENCED_DIGITS") + ", ";
                                                            if ((res & (uint)ManagedAssistant.PasswordValidationFailed.VALIDATION_IN_COMMON_KEY_PADS) != 0)
                                                                failures += "\n" + ValidationException.ErrorMessage("COMMON_KEYPAD_PATTERN") + ", ";

                                                            // failures stays null when res has only bits none of
                                                            // the tests above recognise, and then no Error is
                                                            // logged despite the non-zero result.
                                                            if (failures != null)
                                                            {
                                                                // TrimEnd with an empty array strips trailing white
                                                                // space, and the next call strips trailing commas:
                                                                // "\nA, \nB, " becomes "\nA, \nB," and then "\nA,
                                                                // \nB".
                                                                failures = failures.TrimEnd(new char[] { });
                                                                failures = failures.TrimEnd(new char[] { ',' });
                                                                string msg = string.Format(ValidationException.ErrorMessage("VM_PIN_Security_Req_Message"), failures);
                                                                LogValidationMessage(results, propertyName, ValidationErrorType.Error, msg);
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // An empty SIP name is not checked at all. Otherwise,
                                            // when showSIPNames is set, the whole value must match
                                            // the pattern below.
                                            if (propertyName == "SIPName")
                                            {
                                                if (this.SIPName != string.Empty)
                                                {
                                                    if (showSIPNames)
                                                    {
                                                        // https://tools.ietf.org/html/rfc3261 
                                                        // 25.1 Basic Rules
                                                        // The "user" part of a SIP or SIPS URI MUST NOT contain the reserved
                                                        //    characters
                                                        // unreserved    =  alphanum / mark
                                                        // mark          =  "-" / "_" / "." / "!" / "~" / "*" / "'" / "(" / ")"
                                                        if (!System.Text.RegularExpressions.Regex.IsMatch(this.SIPName, @"^[a-zA-Z0-9\-_.!~*'()+]+$"))
                                                        {
                                                            LogValidationMessage(results, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("InvalidSIPNameErrorMsg"));
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (propertyName == "SIPDisplayName")
                                                {
                                                    // Same rule and the same error text as SIPName,
                                                    // applied to the display name.
                                                    if (this.SIPDisplayName != string.Empty)
                                                    {
                                                        if (showSIPNames)
                                                        {
                                                            // https://tools.ietf.org/html/rfc3261 
                                                            // 25.1 Basic Rules
                                                            // The "user" part of a SIP or SIPS URI MUST NOT contain the reserved
                                                            //    characters
                                                            // unreserved    =  alphanum / mark
                                                            // mark          =  "-" / "_" / "." / "!" / "~" / "*" / "'" / "(" / ")"
                                                            if (!System.Text.RegularExpressions.Regex.IsMatch(this.SIPDisplayName, @"^[a-zA-Z0-9\-_.!~*'()+]+$"))
                                                            {
                                                                LogValidationMessage(results, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("InvalidSIPNameErrorMsg"));
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (propertyName == "SIPContact")
                                                    {
                                                        // Same rule and error text again, applied to the
                                                        // contact value.
                                                        if (this.SIPContact != string.Empty)
                                                        {
                                                            if (showSIPNames)
                                                            {
                                                                // https://tools.ietf.org/html/rfc3261 
                                                                // 25.1 Basic Rules
                                                                // The "user" part of a SIP or SIPS URI MUST NOT contain the reserved
                                                                //    characters
                                                                // unreserved    =  alphanum / mark
                                                                // mark          =  "-" / "_" / "." / "!" / "~" / "*" / "'" / "(" / ")"
                                                                if (!System.Text.RegularExpressions.Regex.IsMatch(this.SIPContact, @"^[a-zA-Z0-9\-_.!~*'()+]+$"))
                                                                {
                                                                    LogValidationMessage(results, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("InvalidSIPNameErrorMsg"));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Only the branch-centralized profile is checked.
                                                        // Both conditions are tested independently, so a
                                                        // system in an SCN with no ASM lines gets two
                                                        // Errors.
                                                        if (propertyName == "Profile")
                                                        {
                                                            if ((HuntGroupProfile)this.Profile.Value == HuntGroupProfile.BranchCentralizedGroup)
                                                            {
                                                                if (this.ObjectsManagedSystem().IspartOfScn())
                                                                {
                                                                    LogValidationMessage(results, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("InvalidProfileInSCN"));
                                                                }
                                                                if (this.ObjectsManagedSystem().ASMLines().Count == 0)
                                                                {
                                                                    LogValidationMessage(results, propertyName, ValidationErrorType.Error, ValidationException.ErrorMessage("CENTRALIZED_HG_PRESENT"));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }
        /// <summary>
        /// Looks a hunt group up by extension across the loaded configuration. The managed string
        /// goes into a temporary native buffer, which is freed before returning. On a match the
        /// result is wrapped with the given system, otherwise null is returned; a null extn throws
        /// when its Length is read.
        /// </summary>
        public static unsafe ManagedCfgHuntGroup FindGloballyByExtn(ManagedCfgSystem system, string extn)
        {
            uint length = (uint)(extn.Length + 1);
            // The size is in bytes for UTF-16 plus a terminator: extension "201" gives length 4
            // and 8 bytes. The guard keeps the shift from overflowing for lengths above
            // int.MaxValue.
            uint bufferSize = length <= int.MaxValue ? length << 1 : uint.MaxValue;
            char* buffer = (char*)Module1.@new(bufferSize);
            ManagedAssistant.CopyManagedString(buffer, extn, extn.Length + 1);
            // Only the buffer is released after the lookup; the returned record pointer is handed
            // to the new wrapper.
            CfgHuntGroup* hg = Module1.FindHuntGroupByExtn(buffer, 0, 0, true, 0);
            Module1.delete((void*)buffer);
            if (hg != null)
            {
                // Each successful call builds a fresh wrapper, so two lookups of the same
                // extension give two distinct objects over one native record.
                return new ManagedCfgHuntGroup(system, hg);
            }
            return null;
        }


        /// <summary>
        /// ManagedGUID as a string
        /// </summary>
        public unsafe string ManagedGUID
        {
            get
            {
                // Passes the address of the embedded GUID so the helper formats the record's own
                // bytes; the setter parses back into the same field.
                return ManagedAssistant.GuidAsString(&(_cfgHuntGroup->guid));
            }
            set
            {
                ManagedAssistant.CopyGuidFromString(&(_cfgHuntGroup->guid), value);
            }
        }


        /// <summary>
        /// Group Mode.
        /// Determines how group reacts to calls.
        /// </summary>
        public unsafe RingModeInfo GroupRingMode
        {
            get
            {
                // Each read builds a new info object from the raw int, so changing the returned
                // object does not change the record; assign the property to write.
                RingModeInfo returnValue = new RingModeInfo();
                returnValue.SetValue(_cfgHuntGroup->RingMode);
                return returnValue;
            }
            set
            {
                _cfgHuntGroup->RingMode = (int)value.Native;
            }

        }

        /// <summary>
        /// Group Mode.
        /// Determines how group reacts to calls.
        /// </summary>
        public unsafe ComboRingModeInfo ComboGroupRingMode
        {
            get
            {
                ComboRingModeInfo returnValue = new ComboRingModeInfo();
                // A combo flag of 1 reports ComboCollectiveCW whatever RingMode holds; any other
                // value reports the stored ring mode.
                if (_cfgHuntGroup->ComboRingMode != 1)
                {
                    returnValue.SetValue(_cfgHuntGroup->RingMode);
                }
                else
                {
                    returnValue.SetValue(ComboRingMode.ComboCollectiveCW);
                }
                return returnValue;
            }
            set
            {
                // ComboCollectiveCW is stored as RingGroup plus the combo flag; every other choice
                // stores its own mode and clears the flag, so the two fields always change
                // together here.
                if (value.Native == ComboRingMode.ComboCollectiveCW)
                {
                    _cfgHuntGroup->RingMode = (int) RingMode.RingGroup;
                    _cfgHuntGroup->ComboRingMode = 1;
                }
                else
                {
                    _cfgHuntGroup->RingMode = (int)value.Native;
                    _cfgHuntGroup->ComboRingMode = 0;
                }
            }
        }


        /// <summary>
        /// Fallback Group
        /// When all the members are unobtainable and the call overflows,
        /// the call will be diverted to this outside (non-member) extension.
        /// </summary>
        public unsafe string FallbackGroup
        {
            get
            {
                // Returns the raw stored text, with no user translation; compare
                // OutOfServiceFallbackGroup, which reads the same field.
                return new string(_cfgHuntGroup->FallbackGroup);
            }

            set
            {
                // At most 16 characters are copied into the field.
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->FallbackGroup, value, 16);
            }
        }


        /// <summary>
        /// Time Profile.
        /// Determines when this group is in service or in night service.
        /// </summary>
        public unsafe string TimeProfile
        {
            get
            {
                return new string(_cfgHuntGroup->TimeProfile);
            }

            set
            {
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->TimeProfile, value, 16);
            }
        }


        /// <summary>
        /// Out Of Service Fallback Group
        /// When the group is determined to be out of service,
        /// the call will be diverted to this outside (non-member) extension.
        /// </summary>
        public unsafe string OutOfServiceFallbackGroup
        {
            get
            {
                // Same field as FallbackGroup, but the stored extension is turned into a user
                // display string through LookupUserExtn, and the setter turns a display string
                // back into an extension.
                return LookupUserExtn(new string(_cfgHuntGroup->FallbackGroup));
            }

            set
            {
                // LookupUserString maps a matching local or remote user to its extension, else
                // leaves the text as given; an empty value stores empty.
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->FallbackGroup, LookupUserString(value), 34);
            }
        }


        /// <summary>
        /// Night Service Fallback Group
        /// When the group is determined to be night service,
        /// the call will be diverted to this outside (non-member) extension.
        /// </summary>
        public unsafe string NightServiceFallbackGroup
        {
            get
            {
                // Same translation pair as the out-of-service fallback, applied to the
                // night-service field.
                return LookupUserExtn(new string(_cfgHuntGroup->NightFallbackGroup));
            }

            set
            {
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->NightFallbackGroup, LookupUserString(value), 34);
            }
        }


        /// <summary>
        /// Voicemail On
        /// Determines whether Voicemail is on for this group.
        /// </summary>
        public unsafe bool EnableAsVoicemailOn
        {
            get
            {
                {
                    bool returnValue = _cfgHuntGroup->VoicemailOn == 1;
                    // Voicemail is reported on only when the flag is 1 and either no PBX address
                    // is set or Module1.IsLocalSource accepts the last secondary source. Otherwise a group
                    // tied to another address reads as off here even with its flag set.
                    if (returnValue && _cfgHuntGroup->IpAddress != 0 && !Module1.IsLocalSource(_systemdata.GodSystem, &(_cfgHuntGroup->LastSecondarySource)))
                    {
                        returnValue = false;
                    }
                    return returnValue;
                }
            }
        }


        /// <summary>
        /// Voicemail On
        /// Determines whether Voicemail is on for this group.
        /// </summary>
        public unsafe bool VoicemailOn
        {
            get
            {
                // Raw flag only; unlike EnableAsVoicemailOn it ignores the PBX address and source.
                return _cfgHuntGroup->VoicemailOn == 1;
            }
            set
            {
                _cfgHuntGroup->VoicemailOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// UMS Web Services
        /// Determines whether UMS web services are on for this group.
        /// </summary>
        public unsafe bool UMSWebServices
        {
            get
            {
                return _cfgHuntGroup->UMSWebServicesOn == 1;
            }
            set
            {
                _cfgHuntGroup->UMSWebServicesOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// Ring Time.
        /// Defines the number of seconds that the voicemail system should wait
        /// before answering the call if the call is not answered by a hunt group member.
        /// </summary>
        public unsafe int RingTime
        {
            get
            {
                // Raw timer with no mapping; ULNoAnswerTime and NoAnswerTime read and write the
                // same field with the 5-second mapping.
                return _cfgHuntGroup->NormalCallTimer;
            }
            set
            {
                _cfgHuntGroup->NormalCallTimer = value;
            }
        }


        /// <summary>
        /// Queuing On
        /// Determines if Queuing is enabled for this hunt group,
        /// calls diverted to the group will be automatically queued.
        /// </summary>
        public unsafe bool QueuingOn
        {
            get
            {
                return _cfgHuntGroup->QueuingOn == 1;
            }
            set
            {
                _cfgHuntGroup->QueuingOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// Queuing Limit
        /// Defines the maximum number of calls that can be queued for the group at any one time.
        /// </summary>
        public unsafe UInt32 QueuingLimit
        {
            get
            {
                // Stored as int and exposed as unsigned, so a stored -1 reads as 4294967295.
                return (UInt32)_cfgHuntGroup->QueuingLimit;
            }
            set
            {
                _cfgHuntGroup->QueuingLimit = (int)value;
            }
        }


        /// <summary>
        /// Normal Queuing
        /// Determines if Normal Queuing is enabled for this hunt group.
        /// </summary>
        public unsafe bool NormQueuingOn
        {
            get
            {
                return _cfgHuntGroup->NormQueuingOn == 1;
            }
            set
            {
                _cfgHuntGroup->NormQueuingOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// Announcements
        /// Determines if Announcements are enabled for this hunt group
        /// while group members are busy.
        /// </summary>
        public unsafe bool AnnouncementsOn
        {
            get
            {
                return _cfgHuntGroup->AnnouncementsOn == 1;
            }
            set
            {
                _cfgHuntGroup->AnnouncementsOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// Follow Announcements
        /// Determines if Follow Announcements are enabled for this hunt group
        /// while group members are busy.
        /// </summary>
        public unsafe bool FollowAnnouncementsOn
        {
            get
            {
                return _cfgHuntGroup->FollowAnnouncementsOn == 1;
            }
            set
            {
                _cfgHuntGroup->FollowAnnouncementsOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// Loop Announcements
        /// Determines if Announcements should be re-played from the start 
        /// after all announcements have finished.
        /// </summary>
        public unsafe bool LoopAnnouncementsOn
        {
            get
            {
                return _cfgHuntGroup->LoopAnnouncementsOn == 1;
            }
            set
            {
                _cfgHuntGroup->LoopAnnouncementsOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// Synch Announcements E
        /// Determines if Synch Announcements are to be used.
        /// </summary>
        public unsafe bool SyncAnnouncementsOn
        {
            get
            {
                return _cfgHuntGroup->SyncAnnouncementsOn == 1;
            }
            set
            {
                _cfgHuntGroup->SyncAnnouncementsOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// AnnCountAsAnswer
        /// Determines whether an overflow timer should expire at the beginning
        /// of an announcement, instead of after the call has been answered.
        /// </summary>
        public unsafe bool AnnCountAsAnswerOn
        {
            get
            {
                return _cfgHuntGroup->AnnCountAsAnswerOn == 1;
            }
            set
            {
                _cfgHuntGroup->AnnCountAsAnswerOn = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// First Ann Time E
        /// Defines the delay, in seconds, before starting the first Announcement.
        /// </summary>
        public unsafe UInt32 FirstAnnTime
        {
            get
            {
                // Stored in milliseconds and exposed in whole seconds, truncating: 2500 ms reads
                // as 2. The setter multiplies, so 30 stores 30000.
                return (UInt32)(_cfgHuntGroup->FirstAnnTime) / 1000;
            }
            set
            {
                _cfgHuntGroup->FirstAnnTime = (Int32)(value * 1000);
            }
        }


        /// <summary>
        /// Second Ann Time E
        /// Defines the supervisory time, in seconds, between the playing of consecutive announcements.
        /// </summary>
        public unsafe UInt32 SecondAnnTime
        {
            get
            {
                // Same milliseconds-to-seconds conversion as FirstAnnTime.
                return (UInt32)(_cfgHuntGroup->SecondAnnTime) / 1000;
            }
            set
            {
                _cfgHuntGroup->SecondAnnTime = (Int32)(value * 1000);
            }
        }


        /// <summary>
        /// Between Ann Time E
        /// Defines how often, in seconds, to repeat the playing of consecutive announcements.
        /// </summary>
        public unsafe UInt32 BetweenAnnTime
        {
            get
            {
                // Same milliseconds-to-seconds conversion as FirstAnnTime.
                return (UInt32)(_cfgHuntGroup->BetweenAnnTime) / 1000;
            }
            set
            {
                _cfgHuntGroup->BetweenAnnTime = (Int32)(value * 1000);
            }
        }


        /// <summary>
        /// Post Ann Tone
        /// Defines the Tone to be played to a caller after all announcements have been played.
        /// </summary>
        public unsafe ManagedPostAnnTone PostAnnTone
        {
            get
            {
                ManagedPostAnnTone returnValue = new ManagedPostAnnTone();
                returnValue.SetValue(_cfgHuntGroup->PostAnnTone);
                return returnValue;
            }
            set
            {
                // The setter takes the integer Value of the wrapper and casts it straight to the
                // native enum.
                _cfgHuntGroup->PostAnnTone = (PostAnnounceTone)value.Value;
            }
        }


        /// <summary>
        /// VoiceMail Help
        /// Sets whether voicemail callers can press * for help 
        /// or allow voice recordings of the group help.
        /// </summary>
        public unsafe bool VoicemailHelp
        {
            get
            {
                // Stored in the DelayTimeOut byte; FromXml reads the same byte under the
                // VoicemailHelp element.
                return _cfgHuntGroup->DelayTimeOut == 1;
            }
            set
            {
                _cfgHuntGroup->DelayTimeOut = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// Call Waiting
        /// Re-purposed in SW release 40. It now controls Normal/Combo Ring,
        /// where
        /// true. = Combo-ring mode, Combo ring repeats by cycling through
        ///         the sequence Ring Mode, Rotary, Collective, (Repeat)
        /// false = Normal-ring mode, the hunt group ring mode 
        ///         only is repeated.
        /// </summary>
        public unsafe bool CallWaitingOn
        {
            get
            {
                // Shares the combo flag with ComboGroupRingMode, so setting this changes what that
                // property reports without touching RingMode.
                return _cfgHuntGroup->ComboRingMode == 1;
            }
            set
            {
                _cfgHuntGroup->ComboRingMode = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// VoiceMail Code.
        /// The PIN to be used for users to access Voicemail.
        /// Note that dependent upon parameter type, this may be either
        /// the Voicemail password or the length of ring.
        /// </summary>
        public unsafe string VoicemailCode
        {
            get
            {
                return new string(_cfgHuntGroup->VoicemailCode);
            }
            set
            {
                // The PIN field takes at most 32 characters.
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->VoicemailCode, value, 32);
            }
        }


        /// <summary>
        /// VoiceMail Email as E-Mail address that recieves message
        /// </summary>
        public unsafe string VoicemailEmail
        {
            get
            {
                return new string(_cfgHuntGroup->EmailAddress);
            }
            set
            {
                // Up to 128 characters are copied.
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->EmailAddress, value, 128);
                // Clearing the address also resets EmailMode to 0, so a mode cannot stay set with
                // no address through this setter.
                if (string.IsNullOrEmpty(value))
                {
                    this._cfgHuntGroup->EmailMode = 0; //fix inconsistent DB because use has changed the GUI value directly without using typed properties GroupVoicemailEmailMode 
                }
            }
        }


        /// <summary>
        /// Voice Mail Time in seconds
        /// </summary>
        public unsafe UInt32 VoicemailTime
        {
            get
            {
                // Milliseconds to seconds as for the announcement times; setting 60 stores 60000.
                return (UInt32)(_cfgHuntGroup->VoicemailTime) / 1000;
            }
            set
            {
                _cfgHuntGroup->VoicemailTime = (int)value * 1000;
            }
        }


        /// <summary>
        /// Unsigned int version of NoAnswerTime
        /// </summary>
        public unsafe UInt32 ULNoAnswerTime
        {
            get
            {
                // The minimum value for noAnswerTime has reduced in M500V2
                // but to keep backward compatibility this is supported at the GUI level by mapping the value of 5 to 0
                // There is some use of the hard coded M400 5 second default - the mapping here provides support for those
                uint rawValue = (uint)(_cfgHuntGroup->NormalCallTimer);
                // Raw 1 to 5 is rewritten to 6 in the record and 6 is returned, raw 0 reads as 5,
                // and other values pass through; so this getter can change the record.
                if ((rawValue <= 5) && (rawValue > 0))
                {
                    _cfgHuntGroup->NormalCallTimer = 6;
                }
                else if (rawValue == 0)
                {
                    return 5;
                }

                return (uint)(_cfgHuntGroup->NormalCallTimer);
            }
            set
            {
                uint val;
                // Only 5 is remapped, to stored 0, which the getter reports back as 5, so 5
                // round-trips; 6 and above are stored as given.
                if (value != 5)
                {
                    val = value;
                }
                else
                {
                    val = 0;
                }
                _cfgHuntGroup->NormalCallTimer = (int)val;
            }
        }

        /// <summary>
        /// NoAnswerTime - NoAnswerTime in seconds (rounded to 1 second intervals)
        /// </summary>
        public unsafe string NoAnswerTime
        {
            get
            {
                // Built from ULNoAnswerTime, so the getter's rewrite of stored 1 to 5 applies here
                // too.
                return ULNoAnswerTime == 0 ? "" : string.Format("{0}", ULNoAnswerTime);
            }
            set
            {
                // An empty or null value stores 0.
                if (string.IsNullOrEmpty(value))
                    this._cfgHuntGroup->NormalCallTimer = 0;
                else
                {
                    // Convert.ToUInt32 throws FormatException on non-numeric text and
                    // OverflowException on negative or oversized numbers, before the record is
                    // touched.
                    uint val = Convert.ToUInt32(value);

                    // The minimum value for noAnswerTime has reduced in M500V2
                    // but to keep backward compatibility this is supported at the GUI level by mapping the value of 5 to 0
                    // There is some use of the hard coded M400 5 second default - the mapping here provides support for those
                    if (val != 5)
                    {
                        // matches anything except 5
                        // don't need to do anything
                    }
                    else
                    {
                        val = 0;
                    }
                    _cfgHuntGroup->NormalCallTimer = (int)val;
                }
            }
        }


        /// <summary>
        /// Overflow Time - Overflow time in seconds - NOT per OverflowTime spec
        /// </summary>
        public unsafe int intOverflowTime
        {
            get
            {
                // Read through uint, divided by 1000 and cast back, so 45000 ms reads as 45. The
                // setter multiplies, so 45 stores 45000.
                return (int)((uint)(_cfgHuntGroup->OverflowTime) / 1000);
            }
            set
            {
                _cfgHuntGroup->OverflowTime = value * 1000;
            }
        }



        /// <summary>
        /// Overflow Time - Overflow time in seconds - NOT per OverflowTime spec
        /// </summary>
        public unsafe string OverflowTime
        {
            get
            {
                // Under one second reads as empty: 999 ms gives "" and 45000 gives "45".
                // Validate's intOverflowTime check depends on this.
                uint val = (uint)(_cfgHuntGroup->OverflowTime) / 1000;
                return val == 0 ? "" : string.Format("{0}", val);
            }
            set
            {
                UInt32 val;
                if (string.IsNullOrEmpty(value))
                {
                    val = 0;
                }
                else
                {
                    val = Convert.ToUInt32(value);
                }
                // An empty or null value stores 0; "45" stores 45000.
                _cfgHuntGroup->OverflowTime = (int)val * 1000;
            }
        }


        /// <summary>
        /// In Service Flag
        /// </summary>
        public unsafe bool IsInService
        {
            get
            {
                // IsInService, IsInNightService and IsOutOfService all read the one InService
                // field, so at most one of them is true at a time.
                return _cfgHuntGroup->InService == (int)HGServiceMode.InService;
            }
            set
            {
                _cfgHuntGroup->InService = (int)HGServiceMode.InService;
            }
        }


        /// <summary>
        /// In Night Service Flag
        /// </summary>
        public unsafe bool IsInNightService
        {
            get
            {
                return _cfgHuntGroup->InService == (int)HGServiceMode.NightService;
            }
            set
            {
                _cfgHuntGroup->InService = (int)HGServiceMode.NightService;
            }
        }


        /// <summary>
        /// In Out Service Flag
        /// </summary>
        public unsafe bool IsOutOfService
        {
            get
            {
                return _cfgHuntGroup->InService == (int)HGServiceMode.OutOfService;
            }
            set
            {
                _cfgHuntGroup->InService = (int)HGServiceMode.OutOfService;
            }
        }



        /// <summary>
        /// In Controlled by Time Profile
        /// </summary>
        public unsafe bool IsControlledByTimeProfile
        {
            get
            {
                // True only when a time profile is named and the service mode is in-service or
                // night-service; out-of-service reads false even with a profile set.
                if (!String.IsNullOrEmpty(new string(_cfgHuntGroup->TimeProfile)))
                {
                    int s = _cfgHuntGroup->InService;
                    if (s == (int)HGServiceMode.InService ||
                        s == (int)HGServiceMode.NightService)
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                // Setting false leaves the service mode unchanged.
                if (value == true)
                {
                    _cfgHuntGroup->InService = (int)HGServiceMode.InService;
                }
            }
        }



        /// <summary>
        ///  extension the call should be directed to if all the members
        /// of the group become busy (the call ins queued) and it
        /// is not answered within CallsInQueueThreshold.
        /// </summary>
        public unsafe string CallsInQueuePotsExtn
        {
            get
            {
                return new string(_cfgHuntGroup->CallsInQueuePotsExtn);
            }

            set
            {
                // The copy limit is the module's extension-number length constant.
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->CallsInQueuePotsExtn, value, (int)Module1.EXTN_NUMBER_LEN);
            }
        }


        /// <summary>
        /// If CallsInQueuePotsExtn is not empty then this
        /// parameter specifies the number of seconds a call
        /// must have been queued before it is to be automatically
        /// forwarded to CallsInQueuePotsExtn
        /// </summary>
        public unsafe int CallsInQueueThreshold
        {
            get
            {
                // Stored as a signed byte and read through byte, so values 0 to 255 round-trip:
                // setting 200 stores -56 in an unchecked context and reads back as 200.
                return (byte)_cfgHuntGroup->CCQueueThreshold;
            }
            set
            {
                _cfgHuntGroup->CCQueueThreshold = (sbyte)value;
            }
        }


        /// <summary>
        /// Service Mode - InService, NightService, OutOfService and IsControlledByTimeProfile
        /// </summary>
        public unsafe HGServiceModeInfo ServiceMode
        {
            get
            {
                HGServiceModeInfo returnValue = new HGServiceModeInfo();
                // Returns a new info object each time; write back through the setter to change the
                // mode.
                returnValue.SetValue(_cfgHuntGroup->InService);
                return returnValue;
            }
            set
            {
                _cfgHuntGroup->InService = (int)value.Native;
            }
        }


        /// <summary>
        /// Ring Group Mode Flag
        /// </summary>
        public unsafe bool IsRingGroup
        {
            get
            {
                // IsRingGroup, IsHuntGroup, IsRotaryGroup and IsIdleGroup test the same RingMode
                // field, so at most one is true; their setters only act when given true.
                return _cfgHuntGroup->RingMode == (int)RingMode.RingGroup;
            }
            set
            {
                if (value == true)
                {
                    _cfgHuntGroup->RingMode = (int)RingMode.RingGroup;
                }
            }
        }


        /// <summary>
        /// Hunt Group Mode Flag
        /// </summary>
        public unsafe bool IsHuntGroup
        {
            get
            {
                return _cfgHuntGroup->RingMode == (int)RingMode.RingHunt;
            }
            set
            {
                if (value == true)
                {
                    _cfgHuntGroup->RingMode = (int)RingMode.RingHunt;
                }
            }
        }


        /// <summary>
        /// Rotary Group Mode Flag
        /// </summary>
        public unsafe bool IsRotaryGroup
        {
            get
            {
                return _cfgHuntGroup->RingMode == (int)RingMode.RingRotary;
            }
            set
            {
                if (value == true)
                {
                    _cfgHuntGroup->RingMode = (int)RingMode.RingRotary;
                }
            }
        }


        /// <summary>
        /// Idle Group Mode Flag
        /// </summary>
        public unsafe bool IsIdleGroup
        {
            get
            {
                return _cfgHuntGroup->RingMode == (int)RingMode.RingIdle;
            }
            set
            {
                if (value == true)
                {
                    _cfgHuntGroup->RingMode = (int)RingMode.RingIdle;
                }
            }
        }


        /// <summary>
        /// Overflow Mode - UseOverflowGroups, Voicemail,
        /// UseFallback or UseOverflowAndFallback
        /// </summary>
        public unsafe ManagedOverflowMode OverflowMode
        {
            get
            {
                ManagedOverflowMode returnValue = new ManagedOverflowMode();
                returnValue.SetValue(_cfgHuntGroup->OverflowMode);
                return returnValue;
            }
            set
            {
                _cfgHuntGroup->OverflowMode = (int)value.Native;
            }
        }


        /// <summary>
        /// Immediate Overflow Mode - NotImmediate, ImmediateToVoicemail, ImmediateToUser, ImmediateToOverflow, ImmediateToOverflowAndFallback and ImmediateWithHoldOverflow
        /// </summary>
        public unsafe ManagedImmediateOverflowMode ImmediateOverflowMode
        {
            get
            {
                ManagedImmediateOverflowMode returnValue = new ManagedImmediateOverflowMode();
                returnValue.SetValue(_cfgHuntGroup->ImmediateOverflowMode);
                return returnValue;
            }
            set
            {
                _cfgHuntGroup->ImmediateOverflowMode = (int)value.Native;
            }
        }


        /// <summary>
        /// Apply PostAlert Mode - NotApplied, Applied
        /// </summary>
        public unsafe ManagedPostAlertStateApplication ApplyPostAlertState
        {
            get
            {
                ManagedPostAlertStateApplication returnValue = new ManagedPostAlertStateApplication();
                returnValue.SetValue(_cfgHuntGroup->ApplyPostAlertState);
                return returnValue;
            }
            set
            {
                _cfgHuntGroup->ApplyPostAlertState = (PostAlertStateApplication)value.Value;
            }
        }


        /// <summary>
        /// Advertise Group
        /// </summary>
        public unsafe bool AdvertiseGroup
        {
            get
            {
                // Bit 0 of GroupFlags holds the advertise setting.
                return ((_cfgHuntGroup->GroupFlags & 1) != 0);
            }
            set
            {
                if (value)
                {
                    _cfgHuntGroup->GroupFlags |= 1;
                }
                else
                {
                    // 0xFE clears only bit 0: flags 3 become 2, so the distributed bit is kept.
                    _cfgHuntGroup->GroupFlags &= 0xFE;
                }
            }
        }


        /// <summary>
        /// Is Group Distributed
        /// </summary>
        public unsafe bool IsGroupDistributed
        {
            get
            {
                // Bit 1 of GroupFlags holds the distributed setting; 0xFD clears only that bit, so
                // flags 3 become 1.
                return (((_cfgHuntGroup->GroupFlags >> 1) & 1) != 0);
            }
            set
            {
                if (value)
                {
                    _cfgHuntGroup->GroupFlags |= 2;
                }
                else
                {
                    _cfgHuntGroup->GroupFlags &= 0xFD;
                }
            }
        }


        /// <summary>
        /// PBX address E
        /// </summary>
        public unsafe string PBXAddress
        {
            get
            {
                // An unset address (0) and a null record both read as an empty string rather than
                // a dotted address.
                if (_cfgHuntGroup != null)
                {
                    UInt32 ipAddr = (UInt32)_cfgHuntGroup->IpAddress;
                    if (ipAddr != 0)
                        return ManagedAssistant.IPOfficeIPAddressToString(ipAddr);
                }
                return string.Empty;
            }
            set
            {
                // The parsed address is cast to int, so addresses with the top bit set are stored
                // as negative values.
                _cfgHuntGroup->IpAddress = (int)ManagedAssistant.StringToIPOfficeIPAddress(value);
            }
        }

        public string SystemName
        {
            get
            {
                // A record on this system's own LAN1 address shows no system name; any other
                // address is looked up through the managed system.
                if (_systemdata.Lan1.IPAddress.ToString() == PBXAddress)
                {
                    return string.Empty;
                }
                return _systemdata.GetSystemNameFromAddress(PBXAddress);
            }
        }

        /// <summary>
        /// Broadcast E
        /// 
        /// TRUE  - This configuration will be distributed to all IPOs linked by
        /// a VCM or SCN network.
        /// 
        /// FALSE - This configuration will not be distributed, but kept local
        /// to the PBX IP address displayed.
        /// </summary>
        public unsafe bool Broadcast
        {
            get
            {
                return _cfgHuntGroup->Broadcast == 1;
            }
            set
            {
                _cfgHuntGroup->Broadcast = (Byte)(value ? 1 : 0);
            }
        }


        /// <summary>
        /// RecordingInfoId E
        /// </summary>
        public unsafe ManagedAutoRecInfoId RecordInbound
        {
            get
            {
                // A new wrapper per read around the stored int cast to the recording enum.
                return new ManagedAutoRecInfoId((AutoRecording)(_cfgHuntGroup->AutoRecord));
            }
            set
            {
                _cfgHuntGroup->AutoRecord = (int)value.Native;
            }
        }


        /// <summary>
        /// AutoVRL E
        /// </summary>
        public unsafe UInt32 AutoVRL
        {
            get
            {
                return _cfgHuntGroup->AutoVRL;
            }
            set
            {
                // The byte cast keeps only the low 8 bits in an unchecked context: 300 stores 44.
                _cfgHuntGroup->AutoVRL = (Byte)value;
            }
        }


        /// <summary>
        /// Auto Record MailBox E
        /// </summary>
        public unsafe string AutoRecMailBox
        {
            get
            {
                // An empty mailbox reads as "". Otherwise the stored key is tried as a hunt-group
                // name, then a local user name, then a remote user, and the first match's string
                // form is returned.
                if (_cfgHuntGroup->AutoRecordGroup[0] != '\0')
                {
                    {
                        ManagedCfgHuntGroup hg = _systemdata.GetHuntGroupRecord(new string(_cfgHuntGroup->AutoRecordGroup));
                        ManagedCfgUser user;
                        ManagedRemoteUser remUser;

                        if (hg != null)
                        {
                            return hg.ToString();
                        }
                        user = _systemdata.GetUserRecordByName(new string(_cfgHuntGroup->AutoRecordGroup));
                        if (user != null)
                        {
                            return user.ToString();
                        }
                        remUser = _systemdata.GetRemoteUserRecord(new string(_cfgHuntGroup->AutoRecordGroup));
                        if (remUser != null)
                        {
                            return remUser.ToString();
                        }
                        // A key that matches nothing reads back as this group's own "extension
                        // name" text.
                        return this.ToString();
                    }
                }
                return "";
            }
            set
            {
                // The display value is turned into a stored key by MailBoxKey and copied with a
                // limit of 34 characters.
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->AutoRecordGroup, MailBoxKey(value), 34);
            }
        }


        /// <summary>
        /// Group Voicemail Email Mode E
        /// </summary>
        public unsafe VoiceMailEmailModeInfo GroupVoicemailEmailMode
        {
            get
            {
                VoiceMailEmailModeInfo returnValue = new VoiceMailEmailModeInfo();
                // A new info object per read; the setter writes the enum value straight into
                // EmailMode.
                returnValue.SetValue(_cfgHuntGroup->EmailMode);
                return returnValue;
            }
            set
            {
                _cfgHuntGroup->EmailMode = (int)value.Native;
            }
        }


        /// <summary>
        /// Voicemail Email Mode Off Flag R
        /// </summary>
        public unsafe bool IsVoicemailEmailModeOff
        {
            get
            {
                // True unless the mode is not Off and an address is present, so a blank address
                // reads as Off whatever mode is stored.
                if (_cfgHuntGroup->EmailMode != (int)mVoiceEmailMode.EmailModeOff && _cfgHuntGroup->EmailAddress[0] != '\0')
                {
                    return false;
                }
                return true;
            }
            set
            {
                _cfgHuntGroup->EmailMode = (int)mVoiceEmailMode.EmailModeOff;
            }
        }


        /// <summary>
        /// Voicemail Email Mode Forward Flag E
        /// </summary>
        public unsafe bool IsVoicemailEmailModeForward
        {
            get
            {
                // Forward, and likewise Alert and Copy below, count only with a non-empty address,
                // so all three read false while the address is blank.
                if (_cfgHuntGroup->EmailMode == (int)mVoiceEmailMode.EmailModeForward && _cfgHuntGroup->EmailAddress[0] != '\0')
                {
                    return true;
                }
                return false;
            }
            set
            {
                _cfgHuntGroup->EmailMode = (int)mVoiceEmailMode.EmailModeForward;
            }
        }


        /// <summary>
        /// Voicemail Email Mode Alert Flag E
        /// </summary>
        public unsafe bool IsVoicemailEmailModeAlert
        {
            get
            {
                if (_cfgHuntGroup->EmailMode == (int)mVoiceEmailMode.EmailModeAlert && _cfgHuntGroup->EmailAddress[0] != '\0')
                {
                    return true;
                }
                return false;
            }
            set
            {
                _cfgHuntGroup->EmailMode = (int)mVoiceEmailMode.EmailModeAlert;
            }
        }


        /// <summary>
        /// Voicemail Email Mode Copy Flag E
        /// </summary>
        public unsafe bool IsVoicemailEmailModeCopy
        {
            get
            {
                if (_cfgHuntGroup->EmailMode == (int)mVoiceEmailMode.EmailModeCopy && _cfgHuntGroup->EmailAddress[0] != '\0')
                {
                    return true;
                }
                return false;
            }
            set
            {
                _cfgHuntGroup->EmailMode = (int)mVoiceEmailMode.EmailModeCopy;
            }
        }


        /// <summary>
        /// Auto Record Time Profile E
        /// </summary>
        public unsafe string AutoRecTimeProfile
        {
            get
            {
                return new string(_cfgHuntGroup->AutoRecordTimeProfile);
            }
            set
            {
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->AutoRecordTimeProfile, value, 16);
            }
        }

        public unsafe string KName
        {
            // Up to 16 characters are copied into KName.
            get
            {
                return new string(_cfgHuntGroup->KName);
            }
            set
            {
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->KName, value, 16);
            }
        }


        /// <summary>
        /// Hands out the raw native pointer; it is only meaningful while this record and its
        /// wrapper are alive.
        /// </summary>
        public unsafe CfgHuntGroup* ConfigObject
        {
            get
            {
                return (_cfgHuntGroup);
            }
        }

        /// <summary>
        /// CSRGroup E
        /// </summary>
        public unsafe bool CSRGroup
        {
            get
            {
                // The CSR state is the group profile, so it shares storage with Profile and
                // IsHuntGrpCentralized.
                return (Module1.GetHuntGroupProfile(_cfgHuntGroup) == CfgHuntGroup.GroupProfile.HG_CSR_GROUP);
            }
            set
            {
                ManagedCfgSystem host = ObjectsManagedSystem();
                // True switches to the CSR profile only on a host that is not an IP1000 server, an
                // IP1000 expansion or a branch edition. Otherwise, and for false, a group
                // currently on CSR drops to group-ring, so setting true on an excluded host clears
                // CSR.
                if (value && host != null && !host.IsIP1000Server && !host.IsIP1000Expansion && !host.IsBranchEdition())
                {
                    Module1.SetHuntGroupProfile(_cfgHuntGroup, (CfgHuntGroup.GroupProfile.HG_CSR_GROUP));
                }
                else if (Module1.GetHuntGroupProfile(_cfgHuntGroup) == CfgHuntGroup.GroupProfile.HG_CSR_GROUP)
                {
                    Module1.SetHuntGroupProfile(_cfgHuntGroup, (CfgHuntGroup.GroupProfile.HG_GROUP_RING));
                }
            }
        }

        /// <summary>
        /// Profile E
        /// </summary>
        public unsafe ManagedHuntGroupProfile Profile
        {
            get
            {
                ManagedHuntGroupProfile retVal = new ManagedHuntGroupProfile();
                // Read through the module accessor rather than a field, then wrapped in a new
                // profile object.
                retVal.SetValue((int)Module1.GetHuntGroupProfile(_cfgHuntGroup));
                return retVal;
            }
            set
            {
                // The integer Value goes through the managed enum to the native profile enum, with
                // no host checks, unlike the CSRGroup setter.
                Module1.SetHuntGroupProfile(_cfgHuntGroup, (CfgHuntGroup.GroupProfile)(HuntGroupProfile)value.Value);
            }
        }

        /// <summary>
        /// ExDir E
        /// </summary>
        public unsafe bool ExDir
        {
            get
            {
                return _cfgHuntGroup->ExDir == 1;
            }
            set
            {
                _cfgHuntGroup->ExDir = (Byte)(value ? 1 : 0);
            }
        }

        /// <summary>
        /// MOH Source E
        /// </summary>
        public unsafe int MOHSource
        {
            get
            {
                // The setter's Convert.ToByte throws OverflowException outside 0 to 255, so the
                // record is not changed for such values.
                return System.Convert.ToInt32(_cfgHuntGroup->MOHType);
            }
            set
            {
                _cfgHuntGroup->MOHType = Convert.ToByte(value);
            }
        }

        /// <summary>
        /// RingTonePlanOverrideSource E
        /// </summary>
        public unsafe int RingTonePlanOverrideSource
        {
            get
            {
                // Read and written through module accessors; the setter throws for values outside
                // 0 to 255 as MOHSource does.
                return System.Convert.ToInt32(Module1.GetHuntGroupRingTonePlanOverrideSource(_cfgHuntGroup));
            }
            set
            {
                Module1.SetHuntGroupRingTonePlanOverrideSource(_cfgHuntGroup, Convert.ToByte(value));
            }
        }

        /// <summary>
        /// QueueType E
        /// </summary>
        public unsafe ManagedQueueType QueueType
        {
            get
            {
                ManagedQueueType returnValue = new ManagedQueueType();
                // A new wrapper per read; the setter stores the Native value as int.
                returnValue.SetValue(_cfgHuntGroup->QType);
                return returnValue;
            }
            set
            {
                _cfgHuntGroup->QType = (int)value.Native;
            }
        }

        /// <summary>
        /// SIPName E
        /// </summary>
        public unsafe string SIPName
        {
            get
            {
                // An empty field is filled with its default before reading, so a get can write to
                // the record: with extension 201 and an empty SIP name the getter stores and
                // returns "201".
                char* ptr = _cfgHuntGroup->SIPName;
                if (*(UInt16*)ptr == 0)
                {
                    SetDefaultSIPField(ptr, 80, "SIPNAME");
                }
                return new string(_cfgHuntGroup->SIPName);
            }
            set
            {
                // The setter copies at most 80 characters and does not fill defaults, so an empty
                // assignment stays empty until the next read.
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->SIPName, value, 80);
            }
        }


        /// <summary>
        /// SIPDisplayName E
        /// </summary>
        public unsafe string SIPDisplayName
        {
            get
            {
                // Empty display names default to the group Name on read.
                char* ptr = _cfgHuntGroup->SIPDisplayName;
                if (*(UInt16*)ptr == 0)
                {
                    SetDefaultSIPField(ptr, 80, "SIPDISPLAYNAME");
                }
                return new string(_cfgHuntGroup->SIPDisplayName);
            }
            set
            {
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->SIPDisplayName, value, 80);
            }
        }


        /// <summary>
        /// SIPContact E
        /// </summary>
        public unsafe string SIPContact
        {
            get
            {
                // Empty contacts default to the extension on read.
                char* ptr = _cfgHuntGroup->SIPContact;
                if (*(UInt16*)ptr == 0)
                {
                    SetDefaultSIPField(ptr, 80, "CONTACT");
                }
                return new string(_cfgHuntGroup->SIPContact);
            }
            set
            {
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->SIPContact, value, 80);
            }
        }


        /// <summary>
        /// SIPAnonymous E
        /// </summary>
        public unsafe bool SIPAnonymous
        {
            get
            {
                return _cfgHuntGroup->SIPAnonymous == 1;
            }
            set
            {
                _cfgHuntGroup->SIPAnonymous = (Byte)(value ? 1 : 0);
            }
        }

        public unsafe UInt32 AutoRecMode
        {
            get
            {
                // The stored byte is widened on read; the setter keeps only the low 8 bits.
                return _cfgHuntGroup->AutoRecordMode;
            }
            set
            {
                _cfgHuntGroup->AutoRecordMode = (Byte)value;
            }
        }

        /// <summary>
        /// Centralized Hunt Group E
        /// </summary>
        public unsafe bool IsHuntGrpCentralized
        {
            get
            {
                // True only for the branch-centralized profile, which shares storage with CSRGroup
                // and Profile.
                return (Module1.GetHuntGroupProfile(_cfgHuntGroup) == CfgHuntGroup.GroupProfile.HG_BRANCH_CENTRALIZED_GROUP);
            }
            set
            {
                // True always sets the centralized profile. False reverts to group-ring only if
                // the group is currently centralized, so other profiles are left alone.
                if (value)
                {
                    Module1.SetHuntGroupProfile(_cfgHuntGroup, (CfgHuntGroup.GroupProfile.HG_BRANCH_CENTRALIZED_GROUP));
                }
                else if (Module1.GetHuntGroupProfile(_cfgHuntGroup) == CfgHuntGroup.GroupProfile.HG_BRANCH_CENTRALIZED_GROUP)
                {
                    Module1.SetHuntGroupProfile(_cfgHuntGroup, (CfgHuntGroup.GroupProfile.HG_GROUP_RING));
                }
            }
        }

        /// <summary>
        /// Centralized DDI Number E
        /// </summary>
        public ArrayList CentralizedDDINumber
        {
            get
            {
                // Starts empty, so missing is 5 and the loop adds five empty strings; every read
                // returns a new list of five "" entries.
                ArrayList returnValue = new ArrayList();
                {
                    int missing;
                    missing = 5;
                    missing -= returnValue.Count;
                    if (0 < missing)
                    {
                        int count = missing;
                        do
                        {
                            returnValue.Add("");
                            count -= 1;
                        }
                        while (count != 0);
                    }
                }
                return returnValue;
            }
            set
            {
            }
        }

        /// <summary>
        /// IsLocal E
        /// </summary>
        public unsafe bool IsLocal
        {
            get
            {
                // Without a managed system or its top-level system object the record reads as not
                // local.
                if (ObjectsManagedSystem() != null)
                {
                    if (ObjectsManagedSystem().GodSystem != null)
                    {
                        // When IsLocalSource rejects the last secondary source, the group is still local
                        // only if the first byte and the 32-bit value at byte offset 20 of that
                        // address are both zero and HasSystemRecord returns true.
                        if (Module1.IsLocalSource(ObjectsManagedSystem().GodSystem, &(_cfgHuntGroup->LastSecondarySource)) == false)
                        {
                            OSSockAddr* address;
                            address = &(_cfgHuntGroup->LastSecondarySource);
                            if ((*((Byte*)address) != 0) || (*((UInt32*)((Byte*)address + 20))) != 0 || Module1.HasSystemRecord(ObjectsManagedSystem().GodSystem) == false)
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion


        #region Public Method

        /// <summary>
        /// Scans the list for a group member equal to the remote user. Non-member entries are
        /// skipped and a null list reads as false.
        /// </summary>
        public bool InList(ArrayList value, ManagedRemoteUser auser)
        {
            if (value != null)
            {
                for (int i = 0; i < value.Count; i++)
                {
                    ManagedGroupMember member = value[i] as ManagedGroupMember;
                    if (member != null)
                    {
                        if (member.Equals(auser))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Same scan as the remote-user overload, using the member's comparison against a local
        /// user.
        /// </summary>
        public bool InList(ArrayList value, ManagedCfgUser auser)
        {
            if (value != null)
            {
                for (int i = 0; i < value.Count; i++)
                {
                    ManagedGroupMember member = value[i] as ManagedGroupMember;
                    if (member != null)
                    {
                        if (member.Equals(auser))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Same scan, matching on an extension string through the member's string comparison.
        /// </summary>
        public bool InList(ArrayList value, string anextension)
        {
            if (value != null)
            {
                ManagedGroupMember member;
                for (int i = 0; i < value.Count; i++)
                {
                    member = value[i] as ManagedGroupMember;
                    if (member != null)
                    {
                        if (member.Equals(anextension))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        #endregion

        #region ApexStructure Members

        public override string ToString()
        {
            // Extension, a space, then the name: "201 Sales". AutoRecMailBox returns this form
            // when a stored key matches nothing.
            return this.Extn + " " + this.Name;
        }

        public override string GetKeyFieldValue()
        {
            // The name is the key field, matching GetKeyFields and IsKeyField below.
            return Name;
        }

        public override int GetDefaultDisplayFieldCount()
        {
            // Must match the length of the array GetDefaultDisplayFields returns.
            return 3;
        }

        public override ManagedFieldInfo[] GetDefaultDisplayFields()
        {
            // Columns in order: system name, name, extension, each labelled through
            // GetDisplayName.
            ManagedFieldInfo[] value = new ManagedFieldInfo[3];
            value[0] = new ManagedFieldInfo("SystemName", this.GetDisplayName("SystemName"));
            value[1] = new ManagedFieldInfo("Name", this.GetDisplayName("Name"));
            value[2] = new ManagedFieldInfo("Extn", this.GetDisplayName("Extn"));
            return value;
        }

        public override ManagedFieldInfo[] GetKeyFields()
        {
            ManagedFieldInfo[] value = new ManagedFieldInfo[1];
            value[0] = new ManagedFieldInfo("Name", this.GetDisplayName("Name"));
            return value;
        }

        public override bool IsKeyField(string fieldName)
        {
            return ((fieldName == "Name"));
        }

        public override ListViewGroup[] GetListViewGroups()
        {
            // Builds one list-view group per RingMode40 value, in enum order, using the display
            // name as both key and header so GetGroupLabel's label can match a group.
            Array values = Enum.GetValues(typeof(RingMode40));
            ListViewGroup[] returnValue = new ListViewGroup[values.Length];

            for (int i = 0; i < values.Length; i++)
            {
                string name = Enum.GetName(typeof(RingMode40), (RingMode40)values.GetValue(i));
                returnValue[i] = new ListViewGroup(this.GetDisplayName(name), this.GetDisplayName(name));
            }

            return returnValue;
        }

        public override unsafe string GetGroupLabel()
        {
            // The raw ring mode is cast to RingMode40; a value with no enum name gives a null name
            // to GetDisplayName.
            return GetDisplayName(Enum.GetName(typeof(RingMode40), (RingMode40)(_cfgHuntGroup->RingMode)));
        }

        public override bool IsForDisplay(string name)             // For multi-select parameter change
        {
            // Only these property names appear in multi-select editing; UMSWebServices is included
            // only on version 5 and later.
            if (
                (name == "SystemName") ||
                (name == "Name") ||
                (name == "Extn") ||
                (name == "GroupRingMode") ||
                (name == "AutoRecMailBox") ||
                (name == "AutoVRL") ||
                (name == "Broadcast") ||
                (name == "AutoRecTimeProfile") ||
                (name == "CallWaitingOn") ||
                (name == "FallbackGroup") ||
                (name == "NightServiceFallbackGroup") ||
                (name == "OutOfServiceFallbackGroup") ||
                (name == "NoAnswerTime") ||
                (name == "OverflowTime") ||
                (name == "QueuingLimit") ||
                (name == "QueuingOn") ||
                (name == "RecordInbound") ||
                (name == "ServiceMode") ||
                (name == "UMSWebServices" && Version5AndHigher) ||
                (name == "TimeProfile") ||
                (name == "VoicemailOn")
            )
            {
                return true;
            }
            return false;
        }


        public override bool MergeRemove(ArrayList records)
        {
            // Passes this record's type and a Removal update to six reference updaters over the
            // supplied records, and always reports success.
            UpdateShortCodes(records, this.Type, UpdateType.Removal);
            UpdateICR(records, this.Type, UpdateType.Removal);
            UpdateUsers(records, this.Type, UpdateType.Removal);
            UpdateUserRights(records, this.Type, UpdateType.Removal);
            UpdateHuntGroups(records, this.Type, UpdateType.Removal);
            UpdateAutoAttendants(records, this.Type, UpdateType.Removal);

            return true;
        }

        public override bool MergeRemove()
        {
            // The current name and extension are captured first and used as the old values that
            // references are cleared from.
            string newName = this.Name;
            
            string newExtn = this.Extn;
            // Copies skip the clean-up, so removing a copy leaves references to the shared name
            // and extension in place.
            if (!IsCopy)
            {
                // The first six calls replace references to the group name with empty text in
                // short codes, incoming call routes, users, user rights, other hunt groups and
                // auto attendants.
                UpdateShortCodes(newName, string.Empty, UpdateType.GroupName, this.Type);
                UpdateICR(newName, string.Empty, this.Type);
                UpdateUsers(newName, string.Empty, UpdateType.GroupName, this.Type);
                UpdateUserRights(newName, string.Empty, UpdateType.GroupName, this.Type);
                UpdateHuntGroups(newName, string.Empty, this.Type);
                UpdateAutoAttendants(newName, string.Empty, this.Type);

                // The next six do the same for the group extension, using the group-number update
                // type where one is taken.
                UpdateShortCodes(newExtn, string.Empty, UpdateType.GroupNumber, this.Type);
                UpdateICR(newExtn, string.Empty, this.Type);
                UpdateUsers(newExtn, string.Empty, UpdateType.GroupNumber, this.Type);
                UpdateUserRights(newExtn, string.Empty, UpdateType.GroupNumber, this.Type);
                UpdateHuntGroups(newExtn, string.Empty, this.Type);
                UpdateAutoAttendants(newExtn, string.Empty, this.Type);
            }

            return true;
        }


        /// <summary>
        /// Appends the user's extension to the native member list. A disabled member is stored with
        /// a leading "*", so extension 201 added disabled becomes "*201". A null user or a null or
        /// empty extension returns false without changing anything.
        /// </summary>
        public unsafe bool AddGroupMember(ManagedCfgUser user, bool enabled)
        {
            bool returnValue = false;
            if ((user != null) && (user.Extn != null) && user.Extn.Length > 0)
            {
                string s = (enabled ? "" : "*") + user.Extn;
                CfgString* member = (CfgString*)Module1.@new(136);
                bool handled = false;
                // If AddStringListEntry throws, the node is freed here. After a normal return it is not freed
                // here.
                try
                {
                    if (member != null)
                    {
                        Module1.AddStringListEntry(member, &(_cfgHuntGroup->GroupMembers), ManagedAssistant.CopyManagedString(s));
                    }
                    handled = true;
                }
                finally
                {
                    if (!handled)
                    {
                        Module1.delete((void*)member);
                    }
                }
                returnValue = true;
            }
            return returnValue;
        }
        public unsafe bool IsMember(ManagedCfgUser user)
        {
            // Passes a native copy of the user's extension to the module search; any non-null
            // result counts as membership.
            return (Module1.FindHuntGroupMember(_cfgHuntGroup, ManagedAssistant.CopyManagedString(user.Extn), 0, 1) != null);
        }


        public unsafe bool EnableMember(ManagedCfgUser user, bool Enabled)
        {
            // true only when EnableHuntGroupMember returns exactly 1.
            return (Module1.EnableHuntGroupMember(_cfgHuntGroup, ManagedAssistant.CopyManagedString(user.Extn), Enabled ? 1 : 0, 0) == 1);
        }



        /// <summary>
        /// Returns the parameters to be used as column headers
        /// </summary>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        public static string PartialParameterNames(string delimiter)
        {
            // Header row for the partial export: 15 names, delimited after each but the last. The
            // order must match ToPartialDelimitedText and the fields CopyPartialData takes.
            string returnValue = string.Empty;

            returnValue += "Name" + delimiter;
            returnValue += "Extn" + delimiter;
            returnValue += "IsRingGroup" + delimiter;
            returnValue += "IsHuntGroup" + delimiter;
            returnValue += "IsRotaryGroup" + delimiter;
            returnValue += "IsIdleGroup" + delimiter;
            returnValue += "QueuingOn" + delimiter;
            returnValue += "VoicemailOn" + delimiter;
            returnValue += "Broadcast" + delimiter;
            returnValue += "VoicemailEmail" + delimiter;
            returnValue += "UMSWeb" + delimiter;
            returnValue += "TimeProfile" + delimiter;
            returnValue += "OutOfServiceFallbackGroup" + delimiter;
            returnValue += "NightServiceFallbackGroup" + delimiter;
            returnValue += "ServiceMode";

            return returnValue;
        }

        public override unsafe string ToPartialDelimitedText(string delimiter)
        {
            // Emits the same 15 columns as PartialParameterNames, in the same order, with booleans
            // as "1" or "0".
            string returnValue = string.Empty;

            returnValue += (this.Name != null ? this.Name : "") + delimiter;
            returnValue += (this.Extn != null ? this.Extn : "") + delimiter;
            // The four ring-mode columns test one field, so at most one is "1"; a mode outside
            // these four gives four "0" columns.
            returnValue += (_cfgHuntGroup->RingMode == (int)RingMode.RingGroup ? "1" : "0") + delimiter;  // IsRingGroup
            returnValue += (_cfgHuntGroup->RingMode == (int)RingMode.RingHunt ? "1" : "0") + delimiter;  // IsHuntGroup
            returnValue += (_cfgHuntGroup->RingMode == (int)RingMode.RingRotary ? "1" : "0") + delimiter;  // IsRotaryGroup
            returnValue += (_cfgHuntGroup->RingMode == (int)RingMode.RingIdle ? "1" : "0") + delimiter;  // IsIdleGroup
            returnValue += (_cfgHuntGroup->QueuingOn == 1 ? "1" : "0") + delimiter;
            returnValue += (_cfgHuntGroup->VoicemailOn == 1 ? "1" : "0") + delimiter;
            returnValue += (_cfgHuntGroup->Broadcast == 1 ? "1" : "0") + delimiter;
            returnValue += (new string(_cfgHuntGroup->EmailAddress) != null ? new string(_cfgHuntGroup->EmailAddress) : "") + delimiter;
            returnValue += (_cfgHuntGroup->UMSWebServicesOn == 1 ? "1" : "0") + delimiter;  // UMSWeb
            returnValue += (new string(_cfgHuntGroup->TimeProfile) != null ? new string(_cfgHuntGroup->TimeProfile) : "") + delimiter;
            // Fallback columns carry the user display form, not the raw extension, so
            // CopyPartialData and OutOfServiceFallbackGroup can translate them back.
            returnValue += (LookupUserExtn(new string(_cfgHuntGroup->FallbackGroup)) != null ? LookupUserExtn(new string(_cfgHuntGroup->FallbackGroup)) : "") + delimiter;
            returnValue += (LookupUserExtn(new string(_cfgHuntGroup->NightFallbackGroup)) != null ? LookupUserExtn(new string(_cfgHuntGroup->NightFallbackGroup)) : "") + delimiter;
            // The service mode is written as the enum name from ToString, not as a number.
            returnValue += (this.ServiceMode != null ? this.ServiceMode.Native.ToString() : "");

            return returnValue;
        }

        public unsafe void CopyPartialData(ManagedCfgHuntGroup src)
        {
            // Name and extension are copied first through the properties, so the base record logic
            // for those fields applies.
            this.Name = src.Name;
            this.Extn = src.Extn;

            // Only the four listed ring modes are copied; any other source mode leaves the
            // destination mode as it was.
            if (src._cfgHuntGroup->RingMode == (int)RingMode.RingGroup)
            {
                this._cfgHuntGroup->RingMode = (int)RingMode.RingGroup;
            }
            else if (src._cfgHuntGroup->RingMode == (int)RingMode.RingHunt)
            {
                this._cfgHuntGroup->RingMode = (int)RingMode.RingHunt;
            }
            else if (src._cfgHuntGroup->RingMode == (int)RingMode.RingRotary)
            {
                this._cfgHuntGroup->RingMode = (int)RingMode.RingRotary;
            }
            else if (src._cfgHuntGroup->RingMode == (int)RingMode.RingIdle)
            {
                this._cfgHuntGroup->RingMode = (int)RingMode.RingIdle;
            }

            // Each flag becomes exactly 1 or 0, so a source byte holding another non-zero value
            // copies as 0.
            this._cfgHuntGroup->VoicemailOn = (Byte)(src._cfgHuntGroup->VoicemailOn == 1 ? 1 : 0);
            this._cfgHuntGroup->Broadcast = (Byte)(src._cfgHuntGroup->Broadcast == 1 ? 1 : 0);
            this._cfgHuntGroup->QueuingOn = (Byte)(src._cfgHuntGroup->QueuingOn == 1 ? 1 : 0);

            // The address and its mode are copied only together and only when the source has an
            // address; an empty source leaves both unchanged here.
            if (src.VoicemailEmail != null && src.VoicemailEmail.Length>0)
            {
                this.VoicemailEmail = new string(src._cfgHuntGroup->EmailAddress);
                this._cfgHuntGroup->EmailMode = (int)src.GroupVoicemailEmailMode.Native;
            }

            if (src.TimeProfile != null && src.TimeProfile.Length > 0)
            {
                // An empty source time profile leaves the destination's profile unchanged.
                ManagedAssistant.CopyManagedString(this._cfgHuntGroup->TimeProfile, new string(src._cfgHuntGroup->TimeProfile), 16);
            }

            // The source extension goes to a display string in the source's system and back to an
            // extension in this record's system, so a user matched by string resolves to its local
            // extension.
            if (src.LookupUserExtn(new string(src._cfgHuntGroup->FallbackGroup)) != null &&  src.LookupUserExtn(new string(src._cfgHuntGroup->FallbackGroup)).Length >0)
            {
                ManagedAssistant.CopyManagedString(this._cfgHuntGroup->FallbackGroup, LookupUserString(src.LookupUserExtn(new string(src._cfgHuntGroup->FallbackGroup))), 34);
            }

            if (src.LookupUserExtn(new string(src._cfgHuntGroup->NightFallbackGroup)) != null && src.LookupUserExtn(new string(src._cfgHuntGroup->NightFallbackGroup)).Length >0)
            {
                ManagedAssistant.CopyManagedString(this._cfgHuntGroup->NightFallbackGroup, LookupUserString(src.LookupUserExtn(new string(src._cfgHuntGroup->NightFallbackGroup))), 34);
            }

            // The mode passes through a fresh info object before the Native value is stored in
            // InService.
            if (src.ServiceMode != null)
            {
                HGServiceModeInfo returnValue = new HGServiceModeInfo();
                returnValue.SetValue(src.ServiceMode.Native);
                this._cfgHuntGroup->InService = (int)returnValue.Native;
            }
        }




        public static string ParameterNames(string delimiter)
        {
            string returnValue = string.Empty;
            // Full export header: 59 names, each followed by the delimiter except the last.
            returnValue += "GR_Name" + delimiter;
            returnValue += "GR_KName" + delimiter;
            returnValue += "GR_Extension" + delimiter;
            returnValue += "GR_NoAnswer" + delimiter;
            returnValue += "GR_Extensions" + delimiter;
            returnValue += "GR_Overflow" + delimiter;
            returnValue += "GR_OverflowTime" + delimiter;
            returnValue += "GR_Queueing" + delimiter;
            returnValue += "GR_QueueingLimit" + delimiter;
            returnValue += "GR_RingMode" + delimiter;
            returnValue += "GR_CallWaiting" + delimiter;
            returnValue += "GR_TimeProfile" + delimiter;
            returnValue += "GR_OutOfService" + delimiter;
            returnValue += "GR_NightService" + delimiter;
            returnValue += "GR_Voicemail" + delimiter;
            returnValue += "GR_VoicemailHelp" + delimiter;
            returnValue += "GR_VoicemailCode" + delimiter;
            returnValue += "GR_VoicemailEmail" + delimiter;
            returnValue += "GR_VoicemailEmailMode" + delimiter;
            returnValue += "GR_ServiceMode" + delimiter;
            returnValue += "GR_RecordInbound" + delimiter;
            returnValue += "GR_RecordTimeProfile" + delimiter;
            returnValue += "GR_AutoVRL" + delimiter;
            returnValue += "GR_Broadcast" + delimiter;
            returnValue += "GR_NormQueueing" + delimiter;
            returnValue += "GR_Announcements" + delimiter;
            returnValue += "GR_FollowAnnouncements" + delimiter;
            returnValue += "GR_LoopAnnouncements" + delimiter;
            returnValue += "GR_SyncAnnouncements" + delimiter;
            returnValue += "GR_AnnCountAsAnswer" + delimiter;
            returnValue += "GR_FirstAnnTime" + delimiter;
            returnValue += "GR_SecondAnnTime" + delimiter;
            returnValue += "GR_BetweenAnnTime" + delimiter;
            returnValue += "GR_PostAnnTone" + delimiter;
            returnValue += "GR_VoicemailTime" + delimiter;
            returnValue += "GR_PostAlertStateApplication" + delimiter;
            returnValue += "GR_AdvertiseGroup" + delimiter;
            returnValue += "GR_Distributed" + delimiter;
            returnValue += "GR_PBXAddress" + delimiter;
            returnValue += "GR_Guid" + delimiter;
            returnValue += "GR_AutoRecMailbox" + delimiter;
            returnValue += "GR_CSRGroup" + delimiter;
            returnValue += "GR_MOHSource" + delimiter;
            returnValue += "GR_QueueType" + delimiter;
            returnValue += "GR_OverflowMode" + delimiter;
            returnValue += "GR_UMSWebServices" + delimiter;
            returnValue += "GR_CallsInQueuePotsExtn" + delimiter;
            returnValue += "GR_CallsInQueueThreshold" + delimiter;
            returnValue += "GR_SIPName" + delimiter;
            returnValue += "GR_SIPDisplayName" + delimiter;
            returnValue += "GR_SIPContact" + delimiter;
            returnValue += "GR_SIPAnonymous" + delimiter;
            returnValue += "GR_AutoRecMode" + delimiter;
            returnValue += "GR_IsHuntGrpCentralized" + delimiter;
            returnValue += "GR_CentralizedDDINumber" + delimiter;
            returnValue += "GR_ImmediateOverflowMode" + delimiter;
            returnValue += "GR_RingTonePlanSource" + delimiter;
            returnValue += "GR_ExDirectory" + delimiter;
            returnValue += "GR_Profile";		// No delimiter for last parameter.

            return returnValue;
        }

        public unsafe bool IsObjCopyCompare(ManagedCfgHuntGroup destination)
        {
            // Compares this record against the destination's underlying data through the base copy
            // comparison.
            return IsCopyCompare(destination.ObjectsData);
        }

        public override unsafe void FromXml(System.Xml.XmlNode node, bool bMerge)
        {
            // A null node changes nothing. Each element read passes the field's current value as
            // its default, so missing elements keep what the record already holds.
            if (node != null)
            {
                XmlNodeConfigReader reader;
                string text;

                reader = new XmlNodeConfigReader(node);

                // GUID is read from an attribute, not an element, and written back into the
                // embedded GUID bytes.
                text = ManagedAssistant.GuidAsString(&(_cfgHuntGroup->guid));
                text = reader.SelectXmlAttributeValue(text, "GUID");
                ManagedAssistant.CopyGuidFromString(&(_cfgHuntGroup->guid), text);
                this.Name = reader.SelectXmlElementValue(this.Name, "Name");

                text = new string(_cfgHuntGroup->KName);
                text = reader.SelectXmlElementValue(text, "KName");
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->KName, text, 16);

                // Extension is applied early: the SIP reads further down fill empty fields from
                // the extension, so they see the imported value.
                this.Extn = reader.SelectXmlElementValue(this.Extn, "Extension");
                // Goes through the NoAnswerTime property, so its 5-to-0 mapping applies: "5"
                // stores 0 and an empty element stores 0.
                this.NoAnswerTime = reader.SelectXmlElementValue(this.NoAnswerTime, "NoAnswerTime");
                {
                    // Members round-trip through a single-bar string list: the current members are
                    // written as the default, read back from MembersList, then parsed and applied.
                    string s = ManagedRecord.WriteSingleBarStringList(this.MembersAsStringList());
                    s = reader.SelectXmlElementValue(s, "MembersList");
                    this.MembersFromStringList(ManagedRecord.ReadSingleBarStringList(s));
                }
                {
                    // Overflow groups use the same single-bar list round trip as the members.
                    this.OverflowGroups = ManagedRecord.ReadSingleBarStringList(reader.SelectXmlElementValue(ManagedRecord.WriteSingleBarStringList(this.OverflowGroups), "OverflowGroups"));
                }
                this.OverflowTime = reader.SelectXmlElementValue(this.OverflowTime, "OverflowTime");

                // Ring mode
                {
                    RingModeInfo ringMode = new RingModeInfo();
                    // The ring mode element is parsed by enum name and written straight into
                    // RingMode, without the combo-flag handling of ComboGroupRingMode.
                    ringMode.SetValue(GenericEnumClass<RingMode>.FromEnumString(reader.SelectXmlElementValue(this.GroupRingMode.Native.ToString(), "GroupRingMode")));
                    this._cfgHuntGroup->RingMode = (int)ringMode.Native;
                }

                // Call Waiting on
                {
                    bool key = this._cfgHuntGroup->ComboRingMode == 1 ? true : false;
                    // CallWaitingOn sets the combo flag, the same byte ComboGroupRingMode and
                    // CallWaitingOn read. Convert.ToBoolean accepts True or False in any case and
                    // throws FormatException for other text.
                    this._cfgHuntGroup->ComboRingMode = System.Convert.ToBoolean(reader.SelectXmlElementValue(key.ToString(), "CallWaitingOn")) == true ? (Byte)1 : (Byte)0;
                }

                // Voicemail on
                {
                    bool flag;
                    flag = _cfgHuntGroup->VoicemailOn == 1 ? true : false;
                    this._cfgHuntGroup->VoicemailOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "VoicemailOn")) == true ? (Byte)1 : (Byte)0;
                }

                // Delay Voicemail Overflow
                {
                    bool flag;
                    flag = _cfgHuntGroup->DelayTimeOut == 1 ? true : false;
                    // The VoicemailHelp element is stored in the DelayTimeOut byte, the same
                    // storage as the VoicemailHelp property.
                    this._cfgHuntGroup->DelayTimeOut = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "VoicemailHelp")) == true ? (Byte)1 : (Byte)0;
                }

                // Broadcast
                {
                    bool flag;
                    flag = _cfgHuntGroup->Broadcast == 1 ? true : false;
                    // The Broadcast field comes from an element named VoicemailBroadcast, not
                    // Broadcast.
                    this._cfgHuntGroup->Broadcast = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "VoicemailBroadcast")) == true ? (Byte)1 : (Byte)0;
                }

                // Password.
                {
                    text = new string(_cfgHuntGroup->VoicemailCode);
                    // The default passed in is the current code. Whatever is selected is copied
                    // into VoicemailCode without further conversion.
                    text = reader.SelectXmlElementValue(text, "VoicemailCode");
                    ManagedAssistant.CopyManagedString(_cfgHuntGroup->VoicemailCode, text, 32);
                }
                // Email
                {
                    text = new string(_cfgHuntGroup->EmailAddress);
                    // Assigned through the property, so an empty address also resets EmailMode;
                    // the mode element just below is read afterwards and takes precedence.
                    this.VoicemailEmail = reader.SelectXmlElementValue(text, "VoicemailEmail");
                }
                {
                    VoiceMailEmailModeInfo emailMode = new VoiceMailEmailModeInfo();
                    // The default is the current mode, which may already have been reset by the
                    // email step above.
                    emailMode.SetValue(GenericEnumClass<mVoiceEmailMode>.FromEnumString(reader.SelectXmlElementValue(this.GroupVoicemailEmailMode.Native.ToString(), "VoicemailEmailMode")));
                    this._cfgHuntGroup->EmailMode = (int)emailMode.Native;
                }

                // Fallback Time Profile
                {
                    text = new string(_cfgHuntGroup->TimeProfile);
                    text = reader.SelectXmlElementValue(text, "FallbackTimeProfile");
                    ManagedAssistant.CopyManagedString(_cfgHuntGroup->TimeProfile, text, 16);
                }
                // Fallback Group - Fallback is done differently because the fallback cannot be a user extension conversion to user extn
                {
                    // The stored extension is turned into display form as the default, read, then
                    // converted back with LookupUserString before storing up to 34 characters.
                    text = this.LookupUserExtn(new string(_cfgHuntGroup->FallbackGroup));
                    text = reader.SelectXmlElementValue(text, "OutOfServiceFallbackGroup");
                    ManagedAssistant.CopyManagedString(_cfgHuntGroup->FallbackGroup, LookupUserString(text), 34);
                }
                // Night Service Fallback Group - Fallback is done differently because the fallback cannot be a user extension conversion to user extn
                {
                    text = this.LookupUserExtn(new string(_cfgHuntGroup->NightFallbackGroup));
                    text = reader.SelectXmlElementValue(text, "NightServiceFallbackGroup");
                    ManagedAssistant.CopyManagedString(_cfgHuntGroup->NightFallbackGroup, LookupUserString(text), 34);
                }
                {
                    HGServiceModeInfo serviceMode = new HGServiceModeInfo();
                    // Written straight into InService, bypassing the IsInService-style setters.
                    serviceMode.SetValue(GenericEnumClass<HGServiceMode>.FromEnumString(reader.SelectXmlElementValue(this.ServiceMode.Native.ToString(), "ServiceMode")));
                    _cfgHuntGroup->InService = (int)serviceMode.Native;
                }

                // Queuing
                {
                    bool flag;
                    flag = _cfgHuntGroup->QueuingOn == 1 ? true : false;
                    this._cfgHuntGroup->QueuingOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "QueuingOn")) == true ? (Byte)1 : (Byte)0;
                }

                {
                    uint limit;
                    limit = (uint)this._cfgHuntGroup->QueuingLimit;
                    // Parsed as a 64-bit unsigned value and cast to int, so a negative element
                    // throws while a very large one wraps.
                    this._cfgHuntGroup->QueuingLimit = (int)System.Convert.ToUInt64(reader.SelectXmlElementValue(limit.ToString(), "QueuingLimit"));
                }

                // Auto Record
                {
                    ManagedAutoRecInfoId autoRec = new ManagedAutoRecInfoId();
                    ManagedAutoRecInfoId current = new ManagedAutoRecInfoId((AutoRecording)_cfgHuntGroup->AutoRecord);
                    // Parsed by name through the mAutoRec enum and stored as the Native int.
                    autoRec.SetValue(GenericEnumClass<mAutoRec>.FromEnumString(reader.SelectXmlElementValue(current.Native.ToString(), "RecordInbound")));
                    this._cfgHuntGroup->AutoRecord = (int)autoRec.Native;
                }
                // Auto Record TimeProfile
                {
                    text = new string(_cfgHuntGroup->AutoRecordTimeProfile);
                    text = reader.SelectXmlElementValue(text, "AutoRecordTimeProfile");
                    ManagedAssistant.CopyManagedString(_cfgHuntGroup->AutoRecordTimeProfile, text, 16);
                }
                // AutoVRL
                {
                    uint autoVrl;
                    autoVrl = _cfgHuntGroup->AutoVRL;
                    text = reader.SelectXmlElementValue(autoVrl.ToString(), "AutoVRL");
                    // Parsed as UInt32 and cast to byte, so "300" stores 44.
                    this._cfgHuntGroup->AutoVRL = (Byte)System.Convert.ToUInt32(text);
                }
                //NormQueuingOn
                {
                    bool flag;
                    flag = _cfgHuntGroup->NormQueuingOn == 1 ? true : false;
                    this._cfgHuntGroup->NormQueuingOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "NormQueuingOn")) == true ? (Byte)1 : (Byte)0;
                }

                //Announcements
                {
                    bool flag;
                    flag = _cfgHuntGroup->AnnouncementsOn == 1 ? true : false;
                    this._cfgHuntGroup->AnnouncementsOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "AnnouncementsOn")) == true ? (Byte)1 : (Byte)0;
                }

                //FollowAnnouncements
                {
                    bool flag;
                    flag = _cfgHuntGroup->FollowAnnouncementsOn == 1 ? true : false;
                    this._cfgHuntGroup->FollowAnnouncementsOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "FollowAnnouncementsOn")) == true ? (Byte)1 : (Byte)0;
                }

                //LoopAnnouncements
                {
                    bool flag;
                    flag = _cfgHuntGroup->LoopAnnouncementsOn == 1 ? true : false;
                    this._cfgHuntGroup->LoopAnnouncementsOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "LoopAnnouncementsOn")) == true ? (Byte)1 : (Byte)0;
                }

                //SyncAnnouncements
                {
                    bool flag;
                    flag = _cfgHuntGroup->SyncAnnouncementsOn == 1 ? true : false;
                    this._cfgHuntGroup->SyncAnnouncementsOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "SyncAnnouncementsOn")) == true ? (Byte)1 : (Byte)0;
                }

                //AnnCountAsAnswer
                {
                    bool flag;
                    flag = _cfgHuntGroup->AnnCountAsAnswerOn == 1 ? true : false;
                    this._cfgHuntGroup->AnnCountAsAnswerOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "AnnCountAsAnswerOn")) == true ? (Byte)1 : (Byte)0;
                }

                //FirstAnnTime
                {
                    uint seconds;
                    seconds = (uint)_cfgHuntGroup->FirstAnnTime / 1000;
                    // Seconds in the XML, milliseconds in the record: "30" stores 30000, and an
                    // absent element keeps the current value truncated to whole seconds.
                    this._cfgHuntGroup->FirstAnnTime = System.Convert.ToInt32(reader.SelectXmlElementValue(seconds.ToString(), "FirstAnnTime")) * 1000;
                }

                //SecondAnnTime
                {
                    uint seconds;
                    seconds = (uint)_cfgHuntGroup->SecondAnnTime / 1000;
                    this._cfgHuntGroup->SecondAnnTime = System.Convert.ToInt32(reader.SelectXmlElementValue(seconds.ToString(), "SecondAnnTime")) * 1000;
                }

                //BetweenAnnTime
                {
                    uint seconds;
                    seconds = (uint)_cfgHuntGroup->BetweenAnnTime / 1000;
                    this._cfgHuntGroup->BetweenAnnTime = System.Convert.ToInt32(reader.SelectXmlElementValue(seconds.ToString(), "BetweenAnnTime")) * 1000;
                }

                //PostAnnTone
                text = reader.SelectXmlElementValue("Not Set", "PostAnnTone");
                if (!(text == "Not Set"))
                {
                    ManagedPostAnnTone tone;
                    tone = new ManagedPostAnnTone();
                    // The wrapper is seeded with the current value and then overwritten with the
                    // parsed name, so only the second SetValue decides what is stored.
                    tone.SetValue(this.PostAnnTone.Value);
                    tone.SetValue(GenericEnumClass<PostAnnounceTone>.FromEnumString(text));
                    this._cfgHuntGroup->PostAnnTone = (PostAnnounceTone)tone.Value;
                }

                //VoicemailTime
                {
                    uint seconds;
                    seconds = (uint)this._cfgHuntGroup->VoicemailTime / 1000;
                    this._cfgHuntGroup->VoicemailTime = System.Convert.ToInt32(reader.SelectXmlElementValue(seconds.ToString(), "VoicemailTime")) * 1000;
                }

                //ApplyPostAlertState
                text = reader.SelectXmlElementValue("Not Set", "ApplyPostAlertState");
                if (!(text == "Not Set"))
                {
                    ManagedPostAlertStateApplication postAlertState;
                    postAlertState = new ManagedPostAlertStateApplication();
                    postAlertState.SetValue(this.ApplyPostAlertState.Value);
                    postAlertState.SetValue(GenericEnumClass<PostAlertStateApplication>.FromEnumString(text));
                    this._cfgHuntGroup->ApplyPostAlertState = (PostAlertStateApplication)postAlertState.Value;
                }

                {
                    bool flag;
                    flag = ((this._cfgHuntGroup->GroupFlags & 1) != 0);
                    // Goes through the property, so only bit 0 of GroupFlags changes.
                    this.AdvertiseGroup = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "AdvertiseGroup")) == true ? true : false;
                }

                {
                    bool flag;
                    flag = ((((this._cfgHuntGroup->GroupFlags) >> 1) & 1) != 0);
                    // Only bit 1 changes, leaving the advertise bit set just above as it is.
                    this.IsGroupDistributed = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "IsGroupDistributed")) == true ? true : false;
                }

                {
                    // First write of the PBX address; the merge-dependent block further down
                    // writes IpAddress again.
                    this._cfgHuntGroup->IpAddress = (int)ManagedAssistant.StringToIPOfficeIPAddress(reader.SelectXmlElementValue(this.PBXAddress, "PBXAddress"));
                }
                // Read in display form and stored back through MailBoxKey by the property setter.
                this.AutoRecMailBox = reader.SelectXmlElementValue(this.AutoRecMailBox, "AutoRecordMailBox");
                {
                    bool flag;
                    flag = (Module1.GetHuntGroupProfile(_cfgHuntGroup) == CfgHuntGroup.GroupProfile.HG_CSR_GROUP);
                    // Goes through the CSRGroup setter, so host restrictions apply and "False" on
                    // a CSR group reverts it to group-ring.
                    this.CSRGroup = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "CSRGroup"));
                }
                // MOH Source
                {
                    int mohSource;
                    mohSource = System.Convert.ToInt32(this._cfgHuntGroup->MOHType);
                    // Convert.ToByte throws for text outside 0 to 255.
                    this._cfgHuntGroup->MOHType = System.Convert.ToByte(reader.SelectXmlElementValue(mohSource.ToString(), "MOHSource"));
                }
                // QType
                text = reader.SelectXmlElementValue("Not Set", "QueueType");
                if (!(text == "Not Set"))
                {
                    ManagedQueueType queueType;
                    queueType = new ManagedQueueType();
                    queueType.SetValue(this.QueueType.Native);
                    queueType.SetValue(GenericEnumClass<HGQueueType>.FromEnumString(text));
                    this._cfgHuntGroup->QType = (int)queueType.Native;
                }
                // Overflow Mode
                text = reader.SelectXmlElementValue("Not Set", "OverflowMode");
                if (!(text == "Not Set"))
                {
                    ManagedOverflowMode overflowMode;
                    overflowMode = new ManagedOverflowMode();
                    overflowMode.SetValue(this.OverflowMode.Native);
                    overflowMode.SetValue(GenericEnumClass<OverflowMode>.FromEnumString(text));
                    this._cfgHuntGroup->OverflowMode = (int)overflowMode.Native;
                }

                {
                    // The second write of IpAddress overrides the first one from PBXAddress. In merge mode
                    // the record is tied to this system's LAN1 address whatever the XML says;
                    // otherwise the PBXAddress element is applied again.
                    if (bMerge == false)
                    {
                        this._cfgHuntGroup->IpAddress = (int)ManagedAssistant.StringToIPOfficeIPAddress(reader.SelectXmlElementValue(this.PBXAddress, "PBXAddress"));
                    }
                    else
                    {
                        text = this._systemdata.Lan1.IPAddress.ToString();
                        this._cfgHuntGroup->IpAddress = (int)ManagedAssistant.StringToIPOfficeIPAddress(text);
                    }
                }

                // UMS Web Services
                {
                    bool flag;
                    flag = _cfgHuntGroup->UMSWebServicesOn == 1 ? true : false;
                    this._cfgHuntGroup->UMSWebServicesOn = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "UMSWebServices")) == true ? (Byte)1 : (Byte)0;
                }

                // Calls In Queue Pots Extn
                {
                    text = new string(_cfgHuntGroup->CallsInQueuePotsExtn);
                    text = reader.SelectXmlElementValue(text, "CallsInQueuePotsExtn");
                    // Copied with the module's extension-length limit, as in the property setter.
                    ManagedAssistant.CopyManagedString(_cfgHuntGroup->CallsInQueuePotsExtn, text, (int)Module1.EXTN_NUMBER_LEN);
                }

                // Calls In Queue Threshold
                {
                    int threshold;
                    threshold = (byte)_cfgHuntGroup->CCQueueThreshold;
                    // Read through byte so the default is 0 to 255, then parsed as int and cast to
                    // signed byte; "200" stores -56, which reads back as 200.
                    this._cfgHuntGroup->CCQueueThreshold = (sbyte)System.Convert.ToInt32(reader.SelectXmlElementValue(System.Convert.ToString(threshold), "CallsInQueueThreshold"));
                }

                // Reading SIPName as the default can itself fill an empty field from the extension
                // imported above, before the element value is copied in.
                text = reader.SelectXmlElementValue(SIPName, "SIPName");
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->SIPName, text, 80);

                text = reader.SelectXmlElementValue(SIPDisplayName, "SIPDisplayName");
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->SIPDisplayName, text, 80);

                text = reader.SelectXmlElementValue(SIPContact, "SIPContact");
                ManagedAssistant.CopyManagedString(_cfgHuntGroup->SIPContact, text, 80);

                {
                    bool flag;
                    flag = (_cfgHuntGroup->SIPAnonymous == 1) ? true : false;
                    // The element must parse as a boolean; the result is stored as 1 or 0.
                    flag = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "SIPAnonymous"));
                    this._cfgHuntGroup->SIPAnonymous = (Byte)(flag ? 1 : 0);
                }


                // Auto Record Mode
                {
                    uint mode;
                    mode = _cfgHuntGroup->AutoRecordMode;
                    // Parsed straight to a byte, so values above 255 throw.
                    this._cfgHuntGroup->AutoRecordMode = System.Convert.ToByte(reader.SelectXmlElementValue(mode.ToString(), "AutoRecMode"));
                }

                // Centralized hunt group
                {
                    bool flag;
                    flag = (Module1.GetHuntGroupProfile(_cfgHuntGroup) == CfgHuntGroup.GroupProfile.HG_BRANCH_CENTRALIZED_GROUP);
                    // bool.Parse accepts True or False in any case; the IsHuntGrpCentralized
                    // setter then switches the profile or, for false, reverts a centralized group
                    // to group-ring.
                    this.IsHuntGrpCentralized = bool.Parse(reader.SelectXmlElementValue(flag.ToString(), "IsHuntGrpCentralized"));
                }

                {
                    this.CentralizedDDINumber = ManagedRecord.ReadSingleBarStringList(reader.SelectXmlElementValue(ManagedRecord.WriteSingleBarStringList(this.CentralizedDDINumber), "CentralizedDDINumber"));
                }
                text = reader.SelectXmlElementValue("Not Set", "ImmediateOverflowMode");
                if (!(text == "Not Set"))
                {
                    ManagedImmediateOverflowMode immediateOverflowMode;
                    immediateOverflowMode = new ManagedImmediateOverflowMode();
                    immediateOverflowMode.SetValue(this.ImmediateOverflowMode.Native);
                    immediateOverflowMode.SetValue(GenericEnumClass<ImmediateOverflowMode>.FromEnumString(text));
                    this._cfgHuntGroup->ImmediateOverflowMode = (int)immediateOverflowMode.Native;
                }
                // RingToneSource
                {
                    int ringToneSource;
                    ringToneSource = System.Convert.ToInt32(Module1.GetHuntGroupRingTonePlanOverrideSource(_cfgHuntGroup));
                    // The current source is the default; the parsed int must fit in a byte or
                    // Convert.ToByte throws.
                    Module1.SetHuntGroupRingTonePlanOverrideSource(_cfgHuntGroup, Convert.ToByte(System.Convert.ToInt32(reader.SelectXmlElementValue(ringToneSource.ToString(), "RingTonePlanOverrideSource"))));
                }
                // Ex Directory
                {
                    bool flag;
                    flag = _cfgHuntGroup->ExDir == 1 ? true : false;
                    this._cfgHuntGroup->ExDir = System.Convert.ToBoolean(reader.SelectXmlElementValue(flag.ToString(), "ExDir")) == true ? (Byte)1 : (Byte)0;
                }
                // Profile
                {
                    ManagedHuntGroupProfile hg = new ManagedHuntGroupProfile();
                    // The current profile is read here, after the CSRGroup and
                    // IsHuntGrpCentralized steps above, so it already reflects both.
                    hg.SetValue(GenericEnumClass<HuntGroupProfile>.FromEnumString(reader.SelectXmlElementValue(this.Profile.Native.ToString(), "Profile")));
                    // Profile is the last of three writers to the same group profile value:
                    // the CSRGroup setter, the IsHuntGrpCentralized setter, then this one. When the
                    // Profile element is present it decides the final profile. When it is absent,
                    // the current profile, already changed by those two steps, is written back.
                    Module1.SetHuntGroupProfile(_cfgHuntGroup, (CfgHuntGroup.GroupProfile)(HuntGroupProfile)hg.Value);
                }
            }
        }

        /// <summary>
        /// SIPNAME and CONTACT take the extension, SIPDISPLAYNAME takes the group name, and any
        /// other tag takes the module's SIP default string. Each copy is limited to size
        /// characters.
        /// </summary>
        public unsafe void SetDefaultSIPField(char* field, int size, string SipParameter)
        {
            if (SipParameter == "SIPNAME" || SipParameter == "CONTACT")
            {
                ManagedAssistant.CopyManagedString(field, this.Extn, size);
            }
            else if (SipParameter == "SIPDISPLAYNAME")
            {
                ManagedAssistant.CopyManagedString(field, this.Name, size);
            }
            else
            {
                ManagedAssistant.CopyManagedString(field, new string(Module1.SIP_DEFAULT1), size);
            }

            // If the chosen source was empty, for example a group with no extension, the field
            // falls back to the module default so it never stays empty after this call.
            if (*(UInt16*)field == 0)
            {
                ManagedAssistant.CopyManagedString(field, new string(Module1.SIP_DEFAULT1), size);
            }
        }

        /// <summary>
        /// Any SIP field still holding exactly the module default is recomputed from the current
        /// extension or name. This lets fields defaulted while those were blank pick up values
        /// assigned later.
        /// </summary>
        public unsafe void UpdateDefaultSIPFields()
        {
            string defaultValue = new string(Module1.SIP_DEFAULT1);

            if (new string(_cfgHuntGroup->SIPName) == defaultValue)
            {
                this.SetDefaultSIPField(_cfgHuntGroup->SIPName, 80, "SIPNAME");
            }

            if (new string(_cfgHuntGroup->SIPDisplayName) == defaultValue)
            {
                this.SetDefaultSIPField(_cfgHuntGroup->SIPDisplayName, 80, "SIPDISPLAYNAME");
            }

            if (new string(_cfgHuntGroup->SIPContact) == defaultValue)
            {
                this.SetDefaultSIPField(_cfgHuntGroup->SIPContact, 80, "CONTACT");
            }
        }

        #endregion


        private string LookupUserString(string userString)
        {
            // An empty string returns "", but a null argument throws on Length.
            if (userString.Length == 0)
            {
                return "";
            }

            ManagedCfgSystem system = ObjectsManagedSystem();

            // A local user matched by string wins over a remote user; unmatched text is returned
            // unchanged and stored as given.
            ManagedCfgUser record = system.GetUserRecordByString(userString);
            if (record != null)
            {
                return record.Extn;
            }

            ManagedRemoteUser rec = system.GetRemoteUserRecordByString(userString);
            if (rec != null)
            {
                return rec.Extn;
            }
            return userString;
        }

        private string LookupUserExtn(string userExtn)
        {
            // An empty extension returns "" without a lookup; null throws on Length.
            if (userExtn.Length == 0)
            {
                return "";
            }

            ManagedCfgSystem system = ObjectsManagedSystem();

            // Local users are checked before remote ones, and each match returns that record's
            // string form. An extension with no user, such as a hunt-group number, is returned
            // unchanged.
            ManagedCfgUser record = system.GetUserRecordByExtn(userExtn);
            if (record != null)
            {
                return record.ToString();
            }

            ManagedRemoteUser rec = system.GetRemoteUserRecordByExtn(userExtn);
            if (rec != null)
            {
                return rec.ToString();
            }
            return userExtn;
        }
    }
}
