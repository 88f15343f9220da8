/*
 * Adds a hunt group's text fields, overflow list, members and XML output over the native hunt
 * group record, together with nested validator classes that each tie a rule to the version string
 * it applies from. The string validators take a pattern, a message key, a version and a severity;
 * the plain ValidatorBase classes carry only a version and an Information severity. Members are
 * stored as a native linked list of strings where a leading "*" marks a disabled member.
 * MembersAsStringList and MembersFromStringList convert that list to and from an ArrayList, and
 * ManagedGroupMember turns each entry into its extension, its enabled flag and the user or remote
 * user it resolves to. ToXml writes every field as an element, turning booleans into lower-case
 * text and list fields into bar-joined strings.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Galdevia.IPOffice
{
    /// <summary>
    /// The name, extension, members and overflow groups of a hunt group, its XML form, and the
    /// validators its fields are checked by.
    /// </summary>
    public partial class ManagedCfgHuntGroup
    {
        #region Validators

        /// <summary>
        /// Each version and message key is copied once into unmanaged memory as a UTF-16 string and
        /// kept as a static pointer, so every validator instance shares the same text.
        /// </summary>
        private static readonly unsafe char* Version00 = (char*)Marshal.StringToHGlobalUni("0.0");
        private static readonly unsafe char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");
        private static readonly unsafe char* Version32 = (char*)Marshal.StringToHGlobalUni("3.2");
        private static readonly unsafe char* Version42 = (char*)Marshal.StringToHGlobalUni("4.2");
        private static readonly unsafe char* Version50 = (char*)Marshal.StringToHGlobalUni("5.0");
        private static readonly unsafe char* Version60 = (char*)Marshal.StringToHGlobalUni("6.0");
        private static readonly unsafe char* Version90 = (char*)Marshal.StringToHGlobalUni("9.0");
        private static readonly unsafe char* Version91 = (char*)Marshal.StringToHGlobalUni("9.1");
        private static readonly unsafe char* ExtnNotNumeric = (char*)Marshal.StringToHGlobalUni("ExtnNotNumericMessage");
        private static readonly unsafe char* InvalidNameCharacter = (char*)Marshal.StringToHGlobalUni("InvalidNameCharacterMessage");
        private static readonly unsafe char* NameSpaces = (char*)Marshal.StringToHGlobalUni("NameLeadingTrailingSpacesMessage");

        /// <summary>
        /// From 2.1 an extension of digits only; anything else is a warning.
        /// </summary>
        public class ExtnWarnStrValidator2v1 : StringValidatorBase
        {
            /// <summary>
            /// The pattern also matches an empty string: "201" and "" pass, while "20a" raises the
            /// warning.
            /// </summary>
            public unsafe ExtnWarnStrValidator2v1() : base(@"^[0-9]*$", ExtnNotNumeric, Version21, ValidationErrorType.Warning) { }
        }

        /// <summary>
        /// From 2.1 the no answer time lies from 5 to 99999 seconds.
        /// </summary>
        public class NoAnswerTimeErrIntValidator2v1 : IntValidatorBase
        {
            public unsafe NoAnswerTimeErrIntValidator2v1() : base(Version21, ValidationErrorType.Error, 5, 99999) { }
        }

        /// <summary>
        /// From 2.1 the overflow time lies from 0 to 3600 seconds.
        /// </summary>
        public class intOverflowTimeErrIntValidator2v1 : IntValidatorBase
        {
            public unsafe intOverflowTimeErrIntValidator2v1() : base(Version21, ValidationErrorType.Error, 0, 3600) { }
        }

        /// <summary>
        /// The overflow time as text: empty (no timer) or 0 to 3600 seconds.
        /// </summary>
        public class OverflowTimeErrIntValidator2v1 : IntValidatorBase
        {
            /// <summary>
            /// The range is the same as intOverflowTimeErrIntValidator2v1's; only Validate differs.
            /// </summary>
            public unsafe OverflowTimeErrIntValidator2v1() : base(Version21, ValidationErrorType.Error, 0, 3600) { }

            public override void Validate(string propertyName)
            {
                // A single item that converts to an empty string skips the range check.
                // Convert.ToString gives an empty string for null too, so a null item also passes,
                // while "4000" still goes on to the base range check.
                if (content.Count == 1 && Convert.ToString(content[0]) == string.Empty)
                    return;
                base.Validate(propertyName);
            }
        }

        /// <summary>
        /// From 2.1 a name holds neither of the list separators "|" and ";".
        /// </summary>
        public class NameErrStrValidator2v1 : StringValidatorBase
        {
            /// <summary>
            /// Any "|" or ";" fails the pattern. Lists such as the overflow groups are joined with
            /// these separators when written, so a name containing one would split into two names
            /// when read back.
            /// </summary>
            public unsafe NameErrStrValidator2v1() : base(@"^[^|;]*$", InvalidNameCharacter, Version21, ValidationErrorType.Error) { }
        }

        /// <summary>
        /// From 2.1 a name that starts or ends with a space is a warning.
        /// </summary>
        public class NameWarnStrValidator2v1 : StringValidatorBase
        {
            /// <summary>
            /// The text must be empty, or begin and end with a non-whitespace character. "Sales",
            /// "A" and "" pass; " Sales" and "Sales " warn, and a leading or trailing tab warns as
            /// well because \S excludes it.
            /// </summary>
            public unsafe NameWarnStrValidator2v1() : base(@"^(\S(.*\S)?)?$", NameSpaces, Version21, ValidationErrorType.Warning) { }
        }

        // The fields below are checked by Validate itself from the version their validator names;
        // the validator only lets the field through SkipFieldValidation.

        public class NameValidator2v1 : ValidatorBase
        {
            public unsafe NameValidator2v1() : base(Version21, ValidationErrorType.Information) { }
        }

        public class VoicemailTimeValidator2v1 : ValidatorBase
        {
            public unsafe VoicemailTimeValidator2v1() : base(Version21, ValidationErrorType.Information) { }
        }

        public class QueuingLimitValidator2v1 : ValidatorBase
        {
            public unsafe QueuingLimitValidator2v1() : base(Version21, ValidationErrorType.Information) { }
        }

        public class FirstAnnTimeValidator2v1 : ValidatorBase
        {
            public unsafe FirstAnnTimeValidator2v1() : base(Version21, ValidationErrorType.Information) { }
        }

        public class ExtensionValidator : ValidatorBase
        {
            public unsafe ExtensionValidator() : base(Version00, ValidationErrorType.Information) { }
        }

        public class OverflowTimeValidator3v2 : ValidatorBase
        {
            public unsafe OverflowTimeValidator3v2() : base(Version32, ValidationErrorType.Information) { }
        }

        public class CSRGroupValidator4v2 : ValidatorBase
        {
            public unsafe CSRGroupValidator4v2() : base(Version42, ValidationErrorType.Information) { }
        }

        public class UMSWebServicesValidator5v0 : ValidatorBase
        {
            public unsafe UMSWebServicesValidator5v0() : base(Version50, ValidationErrorType.Information) { }
        }

        public class SIPNameValidator6v0 : ValidatorBase
        {
            public unsafe SIPNameValidator6v0() : base(Version60, ValidationErrorType.Information) { }
        }

        public class SIPDisplayNameValidator6v0 : ValidatorBase
        {
            public unsafe SIPDisplayNameValidator6v0() : base(Version60, ValidationErrorType.Information) { }
        }

        public class SIPContactValidator6v0 : ValidatorBase
        {
            public unsafe SIPContactValidator6v0() : base(Version60, ValidationErrorType.Information) { }
        }

        public class ProfileValidator9v0 : ValidatorBase
        {
            public unsafe ProfileValidator9v0() : base(Version90, ValidationErrorType.Information) { }
        }

        public class VoicemailCodeValidator9v1 : ValidatorBase
        {
            public unsafe VoicemailCodeValidator9v1() : base(Version91, ValidationErrorType.Information) { }
        }

        #endregion

        public unsafe string Name
        {
            get { return new string(_cfgHuntGroup->Name); }
            // 16 is the character length passed for the native name buffer; Extn below passes
            // EXTN_NUMBER_LEN in the same way.
            set { ManagedAssistant.CopyManagedString(_cfgHuntGroup->Name, value, 16); }
        }

        public unsafe string Extn
        {
            get { return new string(_cfgHuntGroup->Extn); }
            set { ManagedAssistant.CopyManagedString(_cfgHuntGroup->Extn, value, (int)Module1.EXTN_NUMBER_LEN); }
        }

        /// <summary>
        /// The names of the groups a call overflows to, in order; at most 10 are kept.
        /// </summary>
        public unsafe ArrayList OverflowGroups
        {
            get
            {
                // The names sit in the memory directly after the hunt group record, as 10 slots of
                // 16 characters each. Reading stops at the first slot that starts with a null
                // character, so a name in a later slot is not returned.
                char* names = ((CfgHuntGroupOverflow*)(_cfgHuntGroup + 1))->Names;
                ArrayList groups = new ArrayList();
                for (int i = 0; i < 10 && names[i * 16] != '\0'; i++)
                {
                    groups.Add(new string(names + i * 16));
                }
                return groups;
            }
            set
            {
                char* names = ((CfgHuntGroupOverflow*)(_cfgHuntGroup + 1))->Names;
                for (int i = 0; i < 10; i++)
                {
                    // Every one of the 10 slots is written, and slots past the list's end get "".
                    // For example, 3 names fill slots 0 to 2 and empty slots 3 to 9, so the getter
                    // returns exactly those 3. Names past the tenth are dropped.
                    ManagedAssistant.CopyManagedString(names + i * 16, i < value.Count ? (string)value[i] : "", 16);
                }
            }
        }

        /// <summary>
        /// The members in list order, each with the user or remote user of its extension.
        /// </summary>
        public ArrayList GroupMembers
        {
            get
            {
                ArrayList members = new ArrayList();
                // Each get builds new member objects and looks up their users afresh, so the
                // result reflects the system's users at the moment of the call.
                foreach (string member in MembersAsStringList())
                {
                    members.Add(new ManagedGroupMember(_systemdata, member));
                }
                return members;
            }
        }

        /// <summary>
        /// The member entries as stored: the extension, with a leading "*" when disabled.
        /// </summary>
        public unsafe ArrayList MembersAsStringList()
        {
            ArrayList members = new ArrayList();
            // The list is walked from first through each next pointer until null, so entries come
            // out in their stored order, "*" prefixes included.
            for (CfgString* member = _cfgHuntGroup->GroupMembers.first; member != null; member = member->next)
            {
                members.Add(new string(member->text));
            }
            return members;
        }

        /// <summary>
        /// Replaces the members with the entries, as MembersAsStringList gives them.
        /// </summary>
        public unsafe void MembersFromStringList(ArrayList members)
        {
            // The head and count are cleared before the new entries are added, so the call
            // replaces the existing members rather than adding to them.
            _cfgHuntGroup->GroupMembers.first = null;
            _cfgHuntGroup->GroupMembers.count = 0;
            foreach (string text in members)
            {
                // Each text gets a new native node, which AddStringListEntry links into the
                // group's member list together with a native copy of the text.
                CfgString* member = (CfgString*)Module1.@new(136);
                Module1.AddStringListEntry(member, &(_cfgHuntGroup->GroupMembers), ManagedAssistant.CopyManagedString(text));
            }
        }

        /// <summary>
        /// The mailbox a display text names, the reverse of the AutoRecMailBox getter: the name of
        /// the hunt group, user or remote user shown so, else the text itself.
        /// </summary>
        private string MailBoxKey(string text)
        {
            // An empty text maps to an empty key without any lookup.
            if (text.Length == 0)
                return "";
            // Hunt groups are matched by their display string before users and remote users are
            // tried, and the first match wins. Text that matches nothing is returned unchanged.
            foreach (ManagedCfgHuntGroup hg in _systemdata.HuntGroups())
            {
                if (hg.ToString() == text)
                    return hg.Name;
            }
            ManagedCfgUser user = _systemdata.GetUserRecordByString(text);
            if (user != null)
                return user.Name;
            ManagedRemoteUser remUser = _systemdata.GetRemoteUserRecordByString(text);
            if (remUser != null)
                return remUser.Name;
            return text;
        }

        private static string XmlBool(bool value)
        {
            // bool.ToString gives "True" or "False", and lowering it gives the "true" and "false"
            // this XML uses.
            return value.ToString().ToLower();
        }

        /// <summary>
        /// Writes the group as FromXml reads it back.
        /// </summary>
        public override unsafe void ToXml(ManagedXMLWriter writer)
        {
            writer.WriteStartElement("HuntGroup");
            // The GUID is written as an attribute of the HuntGroup element rather than as a child
            // element.
            writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString(&(_cfgHuntGroup->guid)));
            writer.WriteElement("Name", Name);
            writer.WriteElement("KName", KName);
            writer.WriteElement("Extension", Extn);
            writer.WriteElement("NoAnswerTime", NoAnswerTime);
            // Members are written as stored, so a disabled member keeps its leading "*" in the
            // bar-joined text.
            writer.WriteElement("MembersList", WriteSingleBarStringList(MembersAsStringList()));
            writer.WriteElement("OverflowGroups", WriteSingleBarStringList(OverflowGroups));
            writer.WriteElement("OverflowTime", OverflowTime);
            writer.WriteElement("GroupRingMode", GroupRingMode.Native.ToString());
            writer.WriteElement("CallWaitingOn", XmlBool(CallWaitingOn));
            writer.WriteElement("VoicemailOn", XmlBool(VoicemailOn));
            writer.WriteElement("VoicemailHelp", XmlBool(VoicemailHelp));
            writer.WriteElement("VoicemailBroadcast", XmlBool(Broadcast));
            writer.WriteElement("VoicemailCode", VoicemailCode);
            writer.WriteElement("VoicemailEmail", VoicemailEmail);
            writer.WriteElement("VoicemailEmailMode", GroupVoicemailEmailMode.Native.ToString());
            writer.WriteElement("FallbackTimeProfile", TimeProfile);
            writer.WriteElement("OutOfServiceFallbackGroup", OutOfServiceFallbackGroup);
            writer.WriteElement("NightServiceFallbackGroup", NightServiceFallbackGroup);
            writer.WriteElement("ServiceMode", ServiceMode.Native.ToString());
            writer.WriteElement("QueuingOn", XmlBool(QueuingOn));
            writer.WriteElement("QueuingLimit", QueuingLimit.ToString());
            writer.WriteElement("RecordInbound", RecordInbound.Native.ToString());
            writer.WriteElement("AutoRecordTimeProfile", AutoRecTimeProfile);
            writer.WriteElement("AutoVRL", AutoVRL.ToString());
            writer.WriteElement("NormQueuingOn", XmlBool(NormQueuingOn));
            writer.WriteElement("AnnouncementsOn", XmlBool(AnnouncementsOn));
            writer.WriteElement("FollowAnnouncementsOn", XmlBool(FollowAnnouncementsOn));
            writer.WriteElement("LoopAnnouncementsOn", XmlBool(LoopAnnouncementsOn));
            writer.WriteElement("SyncAnnouncementsOn", XmlBool(SyncAnnouncementsOn));
            writer.WriteElement("AnnCountAsAnswerOn", XmlBool(AnnCountAsAnswerOn));
            writer.WriteElement("FirstAnnTime", FirstAnnTime.ToString());
            writer.WriteElement("SecondAnnTime", SecondAnnTime.ToString());
            writer.WriteElement("BetweenAnnTime", BetweenAnnTime.ToString());
            // Casting Value to the enum writes the member's name instead of its number; a value
            // with no matching member is written as its number by Enum.ToString.
            writer.WriteElement("PostAnnTone", ((PostAnnounceTone)PostAnnTone.Value).ToString());
            writer.WriteElement("VoicemailTime", VoicemailTime.ToString());
            writer.WriteElement("ApplyPostAlertState", ((PostAlertStateApplication)ApplyPostAlertState.Value).ToString());
            writer.WriteElement("AdvertiseGroup", XmlBool(AdvertiseGroup));
            writer.WriteElement("IsGroupDistributed", XmlBool(IsGroupDistributed));
            writer.WriteElement("PBXAddress", PBXAddress);
            writer.WriteElement("AutoRecordMailBox", AutoRecMailBox);
            writer.WriteElement("CSRGroup", XmlBool(CSRGroup));
            writer.WriteElement("MOHSource", MOHSource.ToString());
            writer.WriteElement("QueueType", QueueType.Native.ToString());
            writer.WriteElement("OverflowMode", OverflowMode.Native.ToString());
            writer.WriteElement("UMSWebServices", XmlBool(UMSWebServices));
            writer.WriteElement("CallsInQueuePotsExtn", CallsInQueuePotsExtn);
            writer.WriteElement("CallsInQueueThreshold", CallsInQueueThreshold.ToString());
            writer.WriteElement("SIPName", SIPName);
            writer.WriteElement("SIPDisplayName", SIPDisplayName);
            writer.WriteElement("SIPContact", SIPContact);
            writer.WriteElement("SIPAnonymous", XmlBool(SIPAnonymous));
            writer.WriteElement("AutoRecMode", AutoRecMode.ToString());
            writer.WriteElement("IsHuntGrpCentralized", XmlBool(IsHuntGrpCentralized));
            // The DDI numbers are joined into one bar-separated string, like the member and
            // overflow lists above.
            writer.WriteElement("CentralizedDDINumber", WriteSingleBarStringList(CentralizedDDINumber));
            writer.WriteElement("ImmediateOverflowMode", ImmediateOverflowMode.Native.ToString());
            writer.WriteElement("RingTonePlanOverrideSource", RingTonePlanOverrideSource.ToString());
            writer.WriteElement("ExDir", XmlBool(ExDir));
            writer.WriteElement("Profile", Profile.Native.ToString());
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// One member of a hunt group: its extension, whether it is enabled, and the user or remote
    /// user with that extension.
    /// </summary>
    public class ManagedGroupMember
    {
        private string _extn;
        private bool _enabled;
        private ManagedCfgUser _user;
        private ManagedRemoteUser _remUser;

        /// <summary>
        /// member is the stored entry: the extension, with a leading "*" when disabled.
        /// </summary>
        public ManagedGroupMember(ManagedCfgSystem system, string member)
        {
            // "*1234" gives disabled with extension "1234". TrimStart removes every leading star,
            // so "**1234" also gives "1234".
            _enabled = !member.StartsWith("*");
            _extn = member.TrimStart('*');
            // A remote user is looked up only when no local user has the extension, so at most one
            // of _user and _remUser is set.
            _user = system.GetUserRecordByExtn(_extn);
            if (_user == null)
                _remUser = system.GetRemoteUserRecordByExtn(_extn);
        }

        public bool Enabled
        {
            get { return _enabled; }
        }

        public ManagedCfgUser User
        {
            get { return _user; }
        }

        public ManagedRemoteUser RemUser
        {
            get { return _remUser; }
        }

        /// <summary>
        /// A member equals its extension, its user and its remote user.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A string is compared with the extension without its "*", a user or remote user is
            // compared with the one this member resolved to, and any other object falls back to
            // reference equality.
            if (obj is string)
                return (string)obj == _extn;
            if (obj is ManagedCfgUser)
                return _user != null && _user.Equals(obj);
            if (obj is ManagedRemoteUser)
                return _remUser != null && _remUser.Equals(obj);
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The hash comes from the extension alone, so two members with the same extension
            // share a hash whatever their enabled state.
            return _extn.GetHashCode();
        }
    }
}
