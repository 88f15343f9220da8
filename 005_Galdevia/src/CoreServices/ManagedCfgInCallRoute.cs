/*
 * Wraps one native incoming-call-route record, held through the _cfgInCallRoute pointer, so
 * configuration code can read and edit it as managed properties. Every property getter and setter
 * reads or writes the native memory directly. Fixed-size character buffers are copied in with
 * fixed limits, and the same limits are reused when records are compared. The target list has two
 * uses: target 0 carries the main destination and its fallback, and target 1 carries the
 * night-service time profile and destination. ToXml and FromXml walk the fields in the same order,
 * and the comparison, display and validation overrides give the record's identity and checks to
 * the wider record framework.
 */
using System;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using System.Security.Permissions;

#pragma warning disable 0168 // Disable warning CS0168: variable declared but not used
#pragma warning disable 0169
#pragma warning disable 1591
#pragma warning disable 0105 // Duplicate using statements

namespace CoreServices
{
    using System.Globalization;

    [TemplateConfigItem(TemplateType.PIMUser | TemplateType.PIMAutoAttendant | TemplateType.ABGSystem)]
    [RecordTypeAttribute((int)ManagedRecord.ManagedRecordType.mRecordInCallRoute)]
    public partial class ManagedCfgInCallRoute
        : ManagedRecord
    {
        #region Constructor
        /// <summary>
        /// Creates a new native record through CfgInCallRoute.@new, passing the system's
        /// IncomingRoutes list. The base constructor is given null for the record pointer, so
        /// ObjectsData has to be assigned afterwards. Without that, HasMatchingKeyFields and
        /// CommonObjectDiffers would read a null ObjectsData when another record compares against
        /// this one.
        /// </summary>
        public unsafe ManagedCfgInCallRoute(ManagedCfgSystem system) : base(system, ManagedRecord.ManagedRecordType.mRecordInCallRoute, null)
        {
            // Both constructors build the same six validators, so a record has them whether it was
            // newly created or wraps existing native data.
            errInt21_LineGroupId = new LineGroupIdErrIntValidator2v1();
            null_Destination = new DestinationValidator2v0();
            null_NightServiceDestination = new NightServiceDestinationValidator2v0();
            null_FallbackExtn = new FallbackExtnValidator2v0();
            null_DisplayLocale = new DisplayLocaleValidator8v0();
            null_CLI = new CLIValidator2v0();

            unsafe
            {
                _cfgInCallRoute = CfgInCallRoute.@new(&system.GodSystem->IncomingRoutes, 1);
                ObjectsData = (ConfigObj*)_cfgInCallRoute;
                // The uniqueness flag lives only in this managed wrapper and always starts false.
                // Only the IsUnique setter changes it.
                _isUnique = false;
            }
        }

        /// <summary>
        /// Wraps a native record that already exists. The same pointer goes to the base
        /// constructor, so ObjectsData is already set and only the typed pointer needs storing
        /// here.
        /// </summary>
        public unsafe ManagedCfgInCallRoute(ManagedCfgSystem system, CfgInCallRoute* inCallRoute) : base(system, ManagedRecord.ManagedRecordType.mRecordInCallRoute, (ConfigObj*)inCallRoute)
        {
            unsafe
            {
                _cfgInCallRoute = inCallRoute;
                _isUnique = false;
                errInt21_LineGroupId = new LineGroupIdErrIntValidator2v1();
                null_Destination = new DestinationValidator2v0();
                null_NightServiceDestination = new NightServiceDestinationValidator2v0();
                null_FallbackExtn = new FallbackExtnValidator2v0();
                null_DisplayLocale = new DisplayLocaleValidator8v0();
                null_CLI = new CLIValidator2v0();
            }
        }
        #endregion



        #region Property Setters/Getters

        /// <summary>
        /// Returns the owning system's full route list rather than anything stored in this record.
        /// IsForDisplay hides it from display.
        /// </summary>
        public ArrayList ParentInCallRouteList
        {
            get
            {
                return ObjectsManagedSystem().InCallRoutes();
            }
        }

        /// <summary>
        /// Converts between the native GUID bytes and their string form on each access. Nothing is
        /// cached, so the value read always reflects the native record.
        /// </summary>
        public string ManagedGUID
        {
            get
            {
                unsafe
                {
                    return ManagedAssistant.GuidAsString(&_cfgInCallRoute->GUID);
                }
            }
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyGuidFromString(&_cfgInCallRoute->GUID, value);
                }
            }
        }

        /// <summary>
        /// The getter builds a fresh BearerCapabilityInfo from the native enum value converted to
        /// int. Changing the returned object does not touch the record until it is assigned back
        /// through the setter, which casts Value back to BearerCap.
        /// </summary>
        public BearerCapabilityInfo BearerCapability
        {
            get
            {
                unsafe
                {
                    BearerCapabilityInfo bci = new BearerCapabilityInfo();
                    bci.SetValue(((int)(_cfgInCallRoute->BearerCap)));
                    return bci;
                }
            }
            set
            {
                unsafe
                {
                    _cfgInCallRoute->BearerCap = (BearerCap)value.Value;
                }
            }
        }

        /// <summary>
        /// LineGroupID is the only field GetKeyFields and IsKeyField report as a key.
        /// GetKeyFieldValue returns it, and ToString puts it first.
        /// </summary>
        public int LineGroupId
        {
            get
            {
                unsafe
                {
                    return _cfgInCallRoute->LineGroupID;
                }
            }
            set
            {
                unsafe
                {
                    _cfgInCallRoute->LineGroupID = value;
                }
            }
        }

        /// <summary>
        /// The getter reads the buffer up to its terminating character. The setter passes 34 as the
        /// buffer limit, the same length HasMatchingKeyFields and CommonObjectDiffers use when
        /// comparing incoming numbers.
        /// </summary>
        public string IncomingNumber
        {
            get
            {
                unsafe
                {
                    return new string(_cfgInCallRoute->InComingNumber.asCharPointer);
                }
            }
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->InComingNumber.asCharPointer, value, 34);
                }
            }
        }

        /// <summary>
        /// Reads the extension of target 0. It returns an empty string both when the record has no
        /// targets and when the first entry is null, so callers cannot tell those two cases apart.
        /// Writes go through SetTargetDestination with index 0.
        /// </summary>
        public string Destination
        {
            get
            {
                unsafe
                {
                    if (_cfgInCallRoute->NoOfTargets > 0)
                    {
                        ICRTarget* icrt = (ICRTarget*)_cfgInCallRoute->Targets.AtIndex(0);
                        if (icrt != null)
                        {
                            return new string(icrt->ExtensionNumber.asCharPointer);
                        }
                    }

                    return "";
                }
            }
            set
            {
                SetTargetDestination(0, value);
            }
        }

        /// <summary>
        /// Decorates the raw destination for display by looking it up first as a user extension and
        /// then as a hunt group. For example, a destination "201" that matches a user named "Sales"
        /// gives "201 Sales". With no system, or no match, the raw destination comes back
        /// unchanged.
        /// </summary>
        public string Destination2
        {
            get
            {
                string str = Destination;

                // check wether this is an huntgroup or a user
                ManagedCfgSystem mCfgSys = ObjectsManagedSystem();
                if (mCfgSys != null)
                {
                    ManagedCfgUser managedCfgUser = mCfgSys.GetUserRecordByExtn(str);
                    if (managedCfgUser != null)
                    {
                        str = managedCfgUser.Extn + " " + managedCfgUser.Name;
                    }
                    else
                    {
                        ManagedCfgHuntGroup managedCfgHuntGroup = mCfgSys.GetHuntGroupRecord(str);
                        if (managedCfgHuntGroup != null)
                        {
                            str = managedCfgHuntGroup.Extn + " " + managedCfgHuntGroup.Name;
                        }
                    }
                }

                return str;
            }
        }

        /// <summary>
        /// Stored as a single byte. Convert.ToByte throws OverflowException for values below 0 or
        /// above 255, so the setter rejects those rather than wrapping them.
        /// </summary>
        public int Priority
        {
            get
            {
                unsafe
                {
                    return Convert.ToInt32(_cfgInCallRoute->PriorityLevel);
                }
            }
            set
            {
                unsafe
                {
                    _cfgInCallRoute->PriorityLevel = Convert.ToByte(value);
                }
            }
        }

        /// <summary>
        /// The setter checks for the digits 1, 2 and 3 in that order, and the first one found wins.
        /// "12" sets 1, "Level 3" sets 3, and text with none of these digits leaves the stored
        /// priority unchanged.
        /// </summary>
        public string PriorityAsString
        {
            get
            {
                unsafe
                {
                    return Convert.ToString(_cfgInCallRoute->PriorityLevel);
                }
            }
            set
            {
                unsafe
                {
                    if (value.Contains("1"))
                    {
                        _cfgInCallRoute->PriorityLevel = 1;
                    }
                    else if (value.Contains("2"))
                    {
                        _cfgInCallRoute->PriorityLevel = 2;
                    }
                    else if (value.Contains("3"))
                    {
                        _cfgInCallRoute->PriorityLevel = 3;
                    }
                }
            }
        }

        /// <summary>
        /// Fallback of target 0, with the same empty-string result as Destination when no usable
        /// first target exists. Writes go through SetTargetFallback with index 0.
        /// </summary>
        public string FallbackExtn
        {
            get
            {
                unsafe
                {
                    if (_cfgInCallRoute->NoOfTargets > 0)
                    {
                        ICRTarget* icrt = (ICRTarget*)_cfgInCallRoute->Targets.AtIndex(0);
                        if (icrt != null)
                        {
                            return new string(icrt->Fallback.asCharPointer);
                        }
                    }

                    return "";
                }
            }
            set
            {
                SetTargetFallback(0, value);
            }
        }

        /// <summary>
        /// Night service lives in the second target, so at least two targets must exist before a
        /// value is returned. Otherwise the result is an empty string.
        /// </summary>
        public string NightServiceTimeProfile
        {
            get
            {
                unsafe
                {
                    if (_cfgInCallRoute->NoOfTargets > 1)
                    {
                        ICRTarget* icrt = (ICRTarget*)_cfgInCallRoute->Targets.AtIndex(1);
                        if (icrt != null)
                        {
                            return new string(icrt->TimeProfile.asCharPointer);
                        }
                    }

                    return "";
                }
            }
            set
            {
                SetTargetTimeProfile(1, value);
            }
        }

        /// <summary>
        /// Extension of target 1, the night-service counterpart of Destination. It is empty unless
        /// NoOfTargets is at least 2 and entry 1 is not null.
        /// </summary>
        public string NightServiceDestination
        {
            get
            {
                unsafe
                {
                    if (_cfgInCallRoute->NoOfTargets > 1)
                    {
                        ICRTarget* icrt = (ICRTarget*)_cfgInCallRoute->Targets.AtIndex(1);
                        if (icrt != null)
                        {
                            return new string(icrt->ExtensionNumber.asCharPointer);
                        }
                    }

                    return "";
                }
            }
            set
            {
                SetTargetDestination(1, value);
            }
        }

        /// <summary>
        /// Read-only presentation of Locale. An empty locale gives three spaces rather than an
        /// empty string; Validate trims the value, so it still treats that case as having no
        /// locale. Any other code is passed through GetLocalisedString.
        /// </summary>
        public string DisplayLocale
        {
            get
            {
                unsafe
                {
                    string displayLocale = new string(_cfgInCallRoute->Locale.asCharPointer);
                    if (String.IsNullOrEmpty(displayLocale))
                    {
                        return "   ";
                    }

                    return ValidationHelpers.GetLocalisedString(displayLocale);
                }
            }
        }

        /// <summary>
        /// Raw locale code, limited to 4 on write. Validate works from DisplayLocale and converts
        /// it back with DisplayLocaleToIPOLocale before checking it against the downloaded
        /// languages.
        /// </summary>
        public string Locale
        {
            get
            {
                unsafe
                {

                    return new string(_cfgInCallRoute->Locale.asCharPointer);
                }
            }
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->Locale.asCharPointer, value, 4);
                }
            }
        }

        /// <summary>
        /// Limited to 20 on write. This length matches the comparison in HasMatchingKeyFields and
        /// CommonObjectDiffers.
        /// </summary>
        public string SubAddress
        {
            get
            {
                unsafe
                {
                    return new string(_cfgInCallRoute->Subaddress.asCharPointer);
                }
            }
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->Subaddress.asCharPointer, value, 20);
                }
            }
        }

        /// <summary>
        /// CLI is one of the five fields HasMatchingKeyFields uses to decide that two routes
        /// collide. Writes are limited to 34.
        /// </summary>
        public string CLI
        {
            get
            {
                unsafe
                {
                    return new string(_cfgInCallRoute->CLI.asCharPointer);
                }
            }
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->CLI.asCharPointer, value, 34);
                }
            }
        }

        /// <summary>
        /// The property is a uint but the native field is a byte. The (byte) cast keeps only the
        /// low 8 bits in an unchecked context, so 300 is stored as 44.
        /// </summary>
        public uint AutoVRL
        {
            get
            {
                unsafe
                {
                    return _cfgInCallRoute->AutoVRL;
                }
            }
            set
            {
                unsafe
                {
                    _cfgInCallRoute->AutoVRL = (byte)value;
                }
            }
        }

        /// <summary>
        /// Limited to 16 on write. That length is also used for the time-profile comparison in
        /// CommonObjectDiffers.
        /// </summary>
        public string AutoRecTimeProfile
        {
            get
            {
                unsafe
                {
                    return new string(_cfgInCallRoute->AutoRecordTimeProfile.asCharPointer);
                }
            }
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->AutoRecordTimeProfile.asCharPointer, value, 16);
                }
            }
        }

        public string AutoRecMailBox
        {
            get
            {
                unsafe
                {
                    // The loop only locates the first terminating character. The pointer
                    // difference is therefore the stored length, and a zero length means the first
                    // character was already the terminator.
                    char* autoRecordMailbox = _cfgInCallRoute->AutoRecordMailbox.asCharPointer;
                    char* firstEmptyElement;
                    // find the first empty element
                    for (firstEmptyElement = autoRecordMailbox; *firstEmptyElement != 0; firstEmptyElement++) ;

                    // An empty mailbox returns an empty string before any lookup. Otherwise the
                    // name is tried as a user, then as a hunt group, then as a remote user, and an
                    // unknown name is returned as it is stored.
                    if (firstEmptyElement - autoRecordMailbox == 0)
                        return string.Empty;

                    // Each lookup returns that record's own ToString form, so the getter can give
                    // a different text from the raw stored name. ToXml writes this resolved text,
                    // and FromXml feeds it back through SetAutoRecMailBox.
                    ManagedCfgSystem system = _systemdata;
                    ManagedCfgUser user = system.GetUserRecordByName(new string(autoRecordMailbox));
                    if (user != null)
                    {
                        return user.ToString();
                    }
                    else
                    {
                        ManagedCfgHuntGroup huntgroup = system.GetHuntGroupRecord(new string(_cfgInCallRoute->AutoRecordMailbox.asCharPointer));
                        if (huntgroup != null)
                        {
                            return huntgroup.ToString();
                        }
                        else
                        {
                            ManagedRemoteUser remoteUser = system.GetRemoteUserRecord(new string(_cfgInCallRoute->AutoRecordMailbox.asCharPointer));

                            if (remoteUser != null)
                            {
                                return remoteUser.ToString();
                            }
                        }
                    }

                    return new string(autoRecordMailbox);
                }
            }
            set
            {
                SetAutoRecMailBox(value);
            }
        }

        /// <summary>
        /// The native int is interpreted as AutoRecording on read. The setter stores the Native
        /// value of whatever ManagedAutoRecInfoId it is given.
        /// </summary>
        public ManagedAutoRecInfoId InboundAutoRecord
        {
            get
            {
                unsafe
                {
                    return (new ManagedAutoRecInfoId((AutoRecording)(_cfgInCallRoute->InboundAutoRecord)));
                }
            }
            set
            {
                unsafe
                {
                    _cfgInCallRoute->InboundAutoRecord = (int)value.Native;
                }
            }
        }

        /// <summary>
        /// Limited to 128 on write. IsForDisplay shows this field only on systems that report
        /// Version41AndHigher.
        /// </summary>
        public string RouteTag
        {
            get
            {
                unsafe
                {
                    return new string(_cfgInCallRoute->RouteTag.asCharPointer);
                }
            }
            set
            {
                unsafe
                {
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->RouteTag.asCharPointer, value, 128);
                }
            }
        }

        /// <summary>
        /// Stored as a byte through Convert.ToByte, so values outside 0 to 255 throw instead of
        /// wrapping. IsForDisplay hides it.
        /// </summary>
        public int MOHSource
        {
            get
            {
                unsafe
                {
                    return Convert.ToInt32(_cfgInCallRoute->MohSource);
                }
            }
            set
            {
                unsafe
                {
                    _cfgInCallRoute->MohSource = Convert.ToByte(value);
                }
            }
        }

        /// <summary>
        /// Same byte storage and range rule as MOHSource, applied to the ring-tone override plan
        /// index. It is also hidden from display.
        /// </summary>
        public int RingTonePlanOverrideSource
        {
            get
            {
                unsafe
                {
                    return Convert.ToInt32(_cfgInCallRoute->ICRRingToneOverridePlanIndex);
                }
            }
            set
            {
                unsafe
                {
                    _cfgInCallRoute->ICRRingToneOverridePlanIndex = Convert.ToByte(value);
                }
            }
        }

        public ManagedICRTarget[] ManagedICRTargets
        {
            get
            {
                unsafe
                {
                    // Returns null rather than an empty array when the record has no targets.
                    // Callers must check for null before reading Length.
                    ManagedICRTarget[] icrt = null;
                    int count = _cfgInCallRoute->NoOfTargets;
                    if (count > 0)
                    {
                        // work out the number of entries that have a time profile
                        int originalcount = 0;
                        for (int i = 0; i < count; i++)
                        {
                            if ((i == 0) || (((ICRTarget*)_cfgInCallRoute->Targets.AtIndex(i))->TimeProfile.asChar(0) != '\0'))
                            {
                                originalcount++;
                            }
                        }

                        icrt = new ManagedICRTarget[originalcount];
                        int index = 0;
                        // This pass must use exactly the same condition as the counting pass
                        // above. Otherwise index would run past the array or leave null slots.
                        for (int i = 0; i < _cfgInCallRoute->NoOfTargets; i++)
                        {
                            if ((i == 0) || (((ICRTarget*)_cfgInCallRoute->Targets.AtIndex(i))->TimeProfile.asChar(0) != '\0'))
                            {
                                icrt[index] = new ManagedICRTarget((ICRTarget*)_cfgInCallRoute->Targets.AtIndex(i));
                                index++;
                            }
                        }
                    }
                    return icrt;
                }
            }
            set
            {
                SetTargets(value);
            }
        }

        /// <summary>
        /// The getter hands out a new ManagedPartnerICR built on the address of the embedded
        /// partner block, with this record as its owner. The setter copies the given value's
        /// PartnerICRProp into that embedded block through copyPartnerICR.
        /// </summary>
        public ManagedPartnerICR PartnerConfig
        {
            get
            {
                unsafe
                {
                    return new ManagedPartnerICR(&(_cfgInCallRoute->PartnerConfig), this);
                }

            }
            set
            {
                unsafe
                {
                    PartnerICR.copyPartnerICR(&(_cfgInCallRoute->PartnerConfig), value.PartnerICRProp);
                }
            }
        }

        /// <summary>
        /// Purely a managed flag. It is not stored in the native record, written by ToXml, or
        /// checked by either comparison method.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                return _isUnique;
            }
            set
            {
                _isUnique = value;
            }
        }
        #endregion


        #region Public Methods and Internal Methods
        /// <summary>
        /// Two routes match only when bearer capability, line group, incoming number (34),
        /// subaddress (20) and CLI (34) are all equal. That is wider than GetKeyFields, which
        /// reports only LineGroupId. The other record is read through ObjectsData, which both
        /// constructors make sure is set.
        /// </summary>
        public bool HasMatchingKeyFields(ManagedCfgInCallRoute other)
        {
            unsafe
            {
                CfgInCallRoute* ownObject = _cfgInCallRoute;
                CfgInCallRoute* cmpObject = (CfgInCallRoute*)other.ObjectsData;
                if (ownObject->BearerCap == cmpObject->BearerCap)
                {
                    if (ownObject->LineGroupID == cmpObject->LineGroupID)
                    {
                        if (ManagedAssistant.CompareCharPtr(&(ownObject->InComingNumber.asCharPointer), &(cmpObject->InComingNumber.asCharPointer), 34) == 0)
                        {
                            if (ManagedAssistant.CompareCharPtr(&(ownObject->Subaddress.asCharPointer), &(cmpObject->Subaddress.asCharPointer), 20) == 0)
                            {
                                if (ManagedAssistant.CompareCharPtr(&(ownObject->CLI.asCharPointer), &(cmpObject->CLI.asCharPointer), 34) == 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Adds nothing of its own; merging is left entirely to ManagedRecord.
        /// </summary>
        public override unsafe bool Merge(CfgGUIDListObj* destination, uint* differences)
        {
            return base.Merge(destination, differences);
        }

        /// <summary>
        /// Gives the line group followed by the incoming number, for example 0 and "01234" giving
        /// "0 01234". The number is formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            unsafe
            {
                return Convert.ToString(_cfgInCallRoute->LineGroupID, CultureInfo.CurrentCulture) + " " + new System.String(_cfgInCallRoute->InComingNumber.asCharPointer);
            }
        }

        /// <summary>
        /// Returns only the line group. Routes on the same line group with different numbers
        /// therefore share a key value, even though HasMatchingKeyFields tells them apart.
        /// </summary>
        public override string GetKeyFieldValue()
        {
            unsafe
            {
                return Convert.ToString(_cfgInCallRoute->LineGroupID, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// This count must stay equal to the length of the array built by GetDefaultDisplayFields.
        /// </summary>
        public override int GetDefaultDisplayFieldCount()
        {
            return 3;
        }

        public override ManagedFieldInfo[] GetDefaultDisplayFields()
        {
            ManagedFieldInfo[] info = new ManagedFieldInfo[3];

            info[0] = new ManagedFieldInfo("LineGroupId", GetDisplayName("LineGroupId"));
            info[1] = new ManagedFieldInfo("IncomingNumber", GetDisplayName("IncomingNumber"));
            info[2] = new ManagedFieldInfo("Destination", GetDisplayName("Destination"));

            return info;
        }

        public override ManagedFieldInfo[] GetKeyFields()
        {
            ManagedFieldInfo[] info = new ManagedFieldInfo[1];

            info[0] = new ManagedFieldInfo("LineGroupId", GetDisplayName("LineGroupId"));

            return info;
        }

        /// <summary>
        /// The comparison is an exact, case-sensitive match on "LineGroupId", so only that spelling
        /// counts as a key field.
        /// </summary>
        public override bool IsKeyField(string fieldName)
        {
            return (fieldName == "LineGroupId") ? true : false;
        }

        /// <summary>
        /// Computed or internal members are always hidden. RouteTag depends on the system version
        /// and is hidden when there is no system. Every other name is decided by the base class.
        /// </summary>
        public override bool IsForDisplay(string name)
        {
            if ((name == "Destination2") || (name == "ParentInCallRouteList") || (name == "ManagedICRTargets")
                || (name == "MOHSource") || (name == "RingTonePlanOverrideSource"))
            {
                return false;
            }

            if (name == "RouteTag")
            {
                ManagedCfgSystem systemData = ObjectsManagedSystem();
                if (systemData != null)
                {
                    return(systemData.Version41AndHigher);
                }

                return false;
            }

            return base.IsForDisplay(name);
        }

        /// <summary>
        /// When SkipFieldValidation says to skip, an empty list is returned without even running
        /// base validation. Otherwise base results come first, then any property-specific results
        /// are appended.
        /// </summary>
        public override ArrayList Validate(string prop)
        {
            ArrayList list = new ArrayList();
            if (SkipFieldValidation(prop))
            {
                return list;
            }

            list.AddRange(base.Validate(prop));

            // The main destination is validated even when empty. The night-service and fallback
            // destinations below are checked only when they have a value, so leaving them blank is
            // allowed.
            if (prop == "Destination")
            {
                list.AddRange(ValidationHelpers.ValidateIncomingCallRouteDestination(this, prop, this.Destination));
            }
            else if (prop == "NightServiceDestination")
            {
                if (String.IsNullOrEmpty(NightServiceDestination) == false)
                {
                    list.AddRange(ValidationHelpers.ValidateIncomingCallRouteDestination(this, prop, this.NightServiceDestination));
                }
            }
            else if (prop == "FallbackExtn")
            {
                if (String.IsNullOrEmpty(this.FallbackExtn) == false)
                {
                    // This is only relevant if the user has selected a fallback destination
                    list.AddRange(ValidationHelpers.ValidateIncomingCallRouteDestination(this, prop, this.FallbackExtn));
                }
            }
            else if (prop == "DisplayLocale")
            {
                // The locale warning applies only on version 8 or later non-branch systems. It
                // also needs the destination to be the literal "VoiceMail" or an auto attendant. A
                // blank locale, after trimming, never produces the warning.
                if (ObjectsManagedSystem().Version8AndHigher && !ObjectsManagedSystem().IsBranchEdition())
                {
                    // Only validate the locale if responding to a LVM mailbox or an AA is being used
                    if ((this.Destination == "VoiceMail") || (IsDestinationAutoAttendant() == true))
                    {
                        ArrayList downloadedLangs = ObjectsManagedSystem().Voice.LVMDownloadedLangs;

                        if (this.DisplayLocale.Trim() != string.Empty && !downloadedLangs.Contains(ObjectsManagedSystem().DisplayLocaleToIPOLocale(this.DisplayLocale).ToUpper()))
                        {
                            LogValidationMessage(list, "DisplayLocale",
                                ValidationErrorType.Warning,
                                ValidationException.ErrorMessage("LVMAIL_LOCALE_WARNING"));
                        }
                    }
                }
            }
            else if (prop == "CLI")
            {
                // CLI does not get a field-level check of its own. It triggers ValidateInCallRoute
                // on the whole record instead.
                list.AddRange(ValidationHelpers.ValidateInCallRoute(this));
            }
            return list;
        }


        /// <summary>
        /// Builds a header line of parameter names, each followed by the delimiter, and ends with
        /// the ring-tone name with no trailing delimiter. The delimiter after the partner section
        /// is added whether or not it is a partner system. With "," and no partner system, this
        /// gives "...|Fallback,,ICR_RNGTPLAN_OVERRIDE", so the partner column stays as an empty
        /// slot and the last column keeps its position.
        /// </summary>
        public static string ParameterNames(string delimiter)
        {
            string returnstring = string.Empty;
            returnstring += "ICR_ID" + delimiter;
            returnstring += "ICR_Bearer" + delimiter;
            returnstring += "ICR_Number" + delimiter;
            returnstring += "ICR_SubAdress" + delimiter;
            returnstring += "ICR_CLI" + delimiter;
            returnstring += "ICR_Destination" + delimiter;
            returnstring += "ICR_Locale" + delimiter;
            returnstring += "ICR_Priority" + delimiter;
            returnstring += "ICR_FallbackExtension" + delimiter;
            returnstring += "ICR_NightServiceProfile" + delimiter;
            returnstring += "ICR_NightServiceDestination" + delimiter;
            returnstring += "ICR_AutoVRL" + delimiter;
            returnstring += "ICR_RecordTimeProfile" + delimiter;
            returnstring += "ICR_RecordMailbox" + delimiter;
            returnstring += "ICR_RecordInbound" + delimiter;
            returnstring += "ICR_Guid" + delimiter;
            returnstring += "ICR_RouteTag" + delimiter;
            returnstring += "ICR_MOHSource" + delimiter;
            returnstring += "ICR_TargetList: Timeprofile |Destination|Fallback" + delimiter;

            if (ManagedCfgSystem.PartnerSystem)
                returnstring += "ICR_PartnerConfiguration: " + ManagedPartnerICR.ParameterNames(ManagedRecord.listItemDelimiter);
            returnstring += delimiter;

            returnstring += "ICR_RNGTPLAN_OVERRIDE";

            return returnstring;
        }

        /// <summary>
        /// Get an XML text for the object
        /// </summary>
        public override void ToXml(ManagedXMLWriter writer)
        {
            // write out the start tag with guid attribute
            writer.SetObject(this);
            // Elements are written in the same order FromXml reads them. Target details beyond
            // target 0's destination and fallback and target 1's night-service fields are not
            // written separately.
            writer.WriteStartElement("IncomingCallRoute");
            unsafe
            {
                // write out attributes of the class
                writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString(&_cfgInCallRoute->GUID));

                // write out the data items
                writer.WriteElement("LineGroupId", _cfgInCallRoute->LineGroupID.ToString());

                // BearerCapability goes out as the Native value's text, and FromXml reads it back
                // with GenericEnumClass<BearerCap>.FromEnumString.
                writer.WriteElement("BearerCapability", BearerCapability.Native.ToString());

                writer.WriteElement("IncomingNumber", new string(_cfgInCallRoute->InComingNumber.asCharPointer));

                writer.WriteElement("SubAddress", new string(_cfgInCallRoute->Subaddress.asCharPointer));

                writer.WriteElement("CLI", new string(_cfgInCallRoute->CLI.asCharPointer));

                writer.WriteElement("Destination", Destination);

                writer.WriteElement("Locale", new string(_cfgInCallRoute->Locale.asCharPointer));

                writer.WriteElement("Priority", Convert.ToInt32(_cfgInCallRoute->PriorityLevel).ToString());

                // FromXml reads this value back from the element named FallbackExtension.
                writer.WriteElement("FallbackExtn", "FallbackExtension", FallbackExtn);
                writer.WriteElement("NightServiceTimeProfile", NightServiceTimeProfile);
                writer.WriteElement("NightServiceDestination", NightServiceDestination);

                UInt32 autoVRL = _cfgInCallRoute->AutoVRL;
                writer.WriteElement("AutoVRL", autoVRL.ToString());

                writer.WriteElement("AutoRecTimeProfile", new string(_cfgInCallRoute->AutoRecordTimeProfile.asCharPointer));
                // Uses the AutoRecMailBox getter, so a resolved user, hunt group or remote user
                // string is written rather than the raw stored mailbox text.
                writer.WriteElement("AutoRecMailBox", this.AutoRecMailBox);

                writer.WriteElement("InboundAutoRecord", new ManagedAutoRecInfoId((AutoRecording)_cfgInCallRoute->InboundAutoRecord).Native.ToString());

                writer.WriteElement("RouteTag", new string(_cfgInCallRoute->RouteTag.asCharPointer));

                writer.WriteElement("MOHSource", Convert.ToInt32(_cfgInCallRoute->MohSource).ToString());

                //Partner Fields
                if (ManagedCfgSystem.PartnerSystem)
                {
                    // The partner block is nested under PartnerConfig and only on partner systems.
                    // FromXml looks for PartnerConfig/PartnerICR, so ManagedPartnerICR.ToXml has
                    // to supply the inner element.
                    writer.WriteStartElement("PartnerConfig");
                    new ManagedPartnerICR(&(_cfgInCallRoute->PartnerConfig), this).ToXml(writer);
                    writer.WriteEndElement();
                }

                // Written after the optional partner block, so its position does not depend on the
                // system type.
                writer.WriteElement("RingTonePlanOverrideSource", Convert.ToInt32(_cfgInCallRoute->ICRRingToneOverridePlanIndex).ToString());
            }

            // close the start tag
            writer.WriteEndElement();
        }


        /// <summary>
        /// A null node leaves the record untouched. Each element read passes the field's current
        /// value first, and the InboundAutoRecord sentinel check below depends on that first
        /// argument coming back when the element is absent. So a partial document only changes the
        /// fields it contains.
        /// </summary>
        public override void FromXml(XmlNode node, bool bMerge)
        {
            if (null != node)
            {
                unsafe
                {
                    XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
                    // guid
                    string oldGuid = ManagedAssistant.GuidAsString(&_cfgInCallRoute->GUID);
                    // The existing GUID is the default, so a node without a GUID attribute keeps
                    // the record's identity.
                    ManagedAssistant.CopyGuidFromString(&_cfgInCallRoute->GUID, reader.SelectXmlAttributeValue(oldGuid, "GUID"));

                    // Note: The elements are read in the same order as the are written in ToXML method.
                    // Convert.ToInt32 returns 0 for a null string and throws FormatException for
                    // non-numeric text.
                    _cfgInCallRoute->LineGroupID = Convert.ToInt32(reader.SelectXmlElementValue(_cfgInCallRoute->LineGroupID.ToString(),  "LineGroupId"));

                    BearerCapabilityInfo bearerCapability = new BearerCapabilityInfo();
                    // The bearer text goes through the enum parser and BearerCapabilityInfo before
                    // being cast back to the native enum, mirroring how ToXml wrote it.
                    bearerCapability.SetValue(GenericEnumClass<BearerCap>.FromEnumString(reader.SelectXmlElementValue(BearerCapability.Native.ToString(), "BearerCapability")));
                    _cfgInCallRoute->BearerCap = (BearerCap)bearerCapability.Value;

                    string strVal = reader.SelectXmlElementValue(new string(_cfgInCallRoute->InComingNumber.asCharPointer), "IncomingNumber");
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->InComingNumber.asCharPointer, strVal, 34);

                    strVal = reader.SelectXmlElementValue(new string(_cfgInCallRoute->Subaddress.asCharPointer), "SubAddress");
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->Subaddress.asCharPointer, strVal, 20);

                    strVal = reader.SelectXmlElementValue(new string(_cfgInCallRoute->CLI.asCharPointer), "CLI");
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->CLI.asCharPointer, strVal, 34);

                    // Destination, fallback, night-service and mailbox values are assigned through
                    // their property setters. The target-list and mailbox helpers therefore handle
                    // the writes instead of the buffers being copied here.
                    Destination = reader.SelectXmlElementValue(Destination, "Destination");

                    strVal = reader.SelectXmlElementValue(new string(_cfgInCallRoute->Locale.asCharPointer), "Locale");
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->Locale.asCharPointer, strVal, 4);

                    int priority = Convert.ToInt32(reader.SelectXmlElementValue(Convert.ToInt32(_cfgInCallRoute->PriorityLevel).ToString(), "Priority"));
                    // Convert.ToByte throws OverflowException if the file holds a priority below 0
                    // or above 255.
                    _cfgInCallRoute->PriorityLevel = Convert.ToByte(priority);

                    FallbackExtn = reader.SelectXmlElementValue(FallbackExtn, "FallbackExtension");
                    NightServiceTimeProfile = reader.SelectXmlElementValue(NightServiceTimeProfile, "NightServiceTimeProfile");
                    NightServiceDestination = reader.SelectXmlElementValue(NightServiceDestination, "NightServiceDestination");

                    UInt32 autoVRL =  _cfgInCallRoute->AutoVRL;
                    // Convert.ToUInt32 rejects negative text, but the (byte) cast then keeps only
                    // the low 8 bits. A value of 300 in the file is stored as 44.
                    _cfgInCallRoute->AutoVRL = (byte)Convert.ToUInt32(reader.SelectXmlElementValue(autoVRL.ToString(), "AutoVRL"));

                    strVal                       = reader.SelectXmlElementValue(new string(_cfgInCallRoute->AutoRecordTimeProfile.asCharPointer), "AutoRecTimeProfile");
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->AutoRecordTimeProfile.asCharPointer, strVal, 16);
                    AutoRecMailBox = reader.SelectXmlElementValue(AutoRecMailBox, "AutoRecMailBox");

                    // "Not Set" works as a sentinel, so a missing element leaves the stored
                    // auto-record value unchanged instead of being parsed.
                    string inboundAutoRecord = reader.SelectXmlElementValue("Not Set", "InboundAutoRecord");
                    if (inboundAutoRecord != "Not Set")
                    {
                        ManagedAutoRecInfoId ic = new ManagedAutoRecInfoId();

                        ic.SetValue(GenericEnumClass<mAutoRec>.FromEnumString(inboundAutoRecord));
                        _cfgInCallRoute->InboundAutoRecord = (int)ic.Native;
                    }

                    strVal = reader.SelectXmlElementValue(new string(_cfgInCallRoute->RouteTag.asCharPointer), "RouteTag");
                    ManagedAssistant.CopyManagedString(_cfgInCallRoute->RouteTag.asCharPointer, strVal, 128);

                    int mohSource = Convert.ToInt32(reader.SelectXmlElementValue(Convert.ToInt32(_cfgInCallRoute->MohSource).ToString(), "MOHSource"));
                    // Same byte range rule as Priority. Values outside 0 to 255 throw, and the
                    // record is left partly updated.
                    _cfgInCallRoute->MohSource = Convert.ToByte(mohSource);

                    // Partner Fields
                    if (ManagedCfgSystem.PartnerSystem)
                    {
                        // Partner data is read only on partner systems and only when the nested
                        // node exists. Otherwise the embedded partner block keeps its current
                        // contents.
                        XmlNode partnerICRNodeObj = node.SelectSingleNode("PartnerConfig/PartnerICR");
                        if (null != partnerICRNodeObj)
                        {
                            new ManagedPartnerICR(&(_cfgInCallRoute->PartnerConfig), this).FromXml(partnerICRNodeObj, bMerge);
                        }
                    }

                    int planIndex = Convert.ToInt32(reader.SelectXmlElementValue(Convert.ToInt32(_cfgInCallRoute->ICRRingToneOverridePlanIndex).ToString(), "RingTonePlanOverrideSource"));
                    _cfgInCallRoute->ICRRingToneOverridePlanIndex = Convert.ToByte(planIndex);

                }
            }
        }

        /// <summary>
        /// myObject is the record passed in and thisObject is this one. The method returns true
        /// when any compared scalar or buffer differs, when the target counts differ, when either
        /// side has a null target entry, or when any target string differs. It returns false only
        /// when everything compared is equal. GUID, partner data and the ring-tone plan index are
        /// not compared.
        /// </summary>
        public override bool CommonObjectDiffers(ManagedRecord record)
        {
            unsafe
            {
                CfgInCallRoute* myObject  = (CfgInCallRoute*)record.ObjectsData;
                CfgInCallRoute* thisObject = _cfgInCallRoute;

                if ((thisObject->BearerCap               == myObject->BearerCap)
                 && (thisObject->LineGroupID             == myObject->LineGroupID)
                 && (thisObject->AutoVRL                 == myObject->AutoVRL)
                 && (thisObject->InboundAutoRecord       == myObject->InboundAutoRecord)
                 && (thisObject->MohSource               == myObject->MohSource)
                 && (thisObject->PriorityLevel           == myObject->PriorityLevel)
                 && (ManagedAssistant.CompareCharPtr(&(thisObject->InComingNumber.asCharPointer), &(myObject->InComingNumber.asCharPointer), 34) == 0)
                 && (ManagedAssistant.CompareCharPtr(&(thisObject->Subaddress.asCharPointer),    &(myObject->Subaddress.asCharPointer),    20) == 0)
                 && (ManagedAssistant.CompareCharPtr(&(thisObject->CLI.asCharPointer),           &(myObject->CLI.asCharPointer),           34) == 0)
                 && (ManagedAssistant.CompareCharPtr(&(thisObject->Locale.asCharPointer),        &(myObject->Locale.asCharPointer),        4) == 0)
                 && (ManagedAssistant.CompareCharPtr(&(thisObject->AutoRecordTimeProfile.asCharPointer), &(myObject->AutoRecordTimeProfile.asCharPointer), 16) == 0)
                 && (ManagedAssistant.CompareCharPtr(&(thisObject->AutoRecordMailbox.asCharPointer), &(myObject->AutoRecordMailbox.asCharPointer), 16) == 0)
                 && (ManagedAssistant.CompareCharPtr(&(thisObject->RouteTag.asCharPointer), &(myObject->RouteTag.asCharPointer), 128) == 0))
                {
                    // Counts are compared before walking the targets, so the loop can index both
                    // lists with the same i.
                    int myObjectNoOfTargets = myObject->NoOfTargets;
                    if (myObjectNoOfTargets != thisObject->NoOfTargets)
                    {
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < myObjectNoOfTargets; ++i)
                        {
                            OSListObj* otherobj = thisObject->Targets.AtIndex(i);
                            OSListObj* myobj    = myObject->Targets.AtIndex(i);

                            // A null entry on either side, even on both sides at once, counts as a
                            // difference.
                            if ((null != otherobj) && (null != myobj))
                            {
                                ICRTarget* othericrtargetobj = (ICRTarget*)otherobj;
                                ICRTarget* myicrtargetobj = (ICRTarget*)myobj;

                                char* tmpa = myicrtargetobj->Fallback.asCharPointer;
                                char* tmpb = othericrtargetobj->Fallback.asCharPointer;

                                // The walk stops at the first mismatch or at the end of the first
                                // string. The characters at the stopping point are equal only when
                                // both strings end together. For "201" against "2010" it stops at
                                // the terminator against '0', so the targets differ.
                                while ((*tmpa != 0) && (*tmpa == *tmpb))
                                {
                                    tmpb++;
                                    tmpa++;
                                }
                                if (*tmpa != *tmpb)
                                {
                                    return true;
                                }
                                // The extension is compared with the same walk, after the
                                // fallback.
                                tmpa = myicrtargetobj->ExtensionNumber.asCharPointer;
                                tmpb = othericrtargetobj->ExtensionNumber.asCharPointer;

                                while ((*tmpa != 0) && (*tmpa == *tmpb))
                                {
                                    tmpb++;
                                    tmpa++;
                                }
                                if (*tmpa != *tmpb)
                                {
                                    return true;
                                }

                                // The time profile is compared last. A mismatch in any of the
                                // three strings ends the comparison with true.
                                tmpa = myicrtargetobj->TimeProfile.asCharPointer;
                                tmpb = othericrtargetobj->TimeProfile.asCharPointer;
                                while ((*tmpa != 0) && (*tmpa == *tmpb))
                                {
                                    tmpb++;
                                    tmpa++;
                                }
                                if (*tmpa != *tmpb)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Checks whether the destination contains ":" followed by an auto attendant's ToString
        /// text. For example, an attendant shown as "Main" matches a destination "AA:Main". Because
        /// this is a substring test, "AA:Main2" also matches "Main".
        /// </summary>
        private System.Boolean IsDestinationAutoAttendant()
        {
            foreach (ManagedCfgAutoAttendant autoAttendant in ObjectsManagedSystem().AutoAttendants())
            {
                string extension = ":" + autoAttendant.ToString();
                if (Destination.Contains(extension))
                {
                    return true;
                }
            }

            return false;
        }

        #region Private Member Data
        private readonly LineGroupIdErrIntValidator2v1 errInt21_LineGroupId;

        private readonly DestinationValidator2v0 null_Destination;

        private readonly NightServiceDestinationValidator2v0 null_NightServiceDestination;

        private readonly FallbackExtnValidator2v0 null_FallbackExtn;

        private readonly DisplayLocaleValidator8v0 null_DisplayLocale;

        private readonly CLIValidator2v0 null_CLI;

        /// <summary>
        /// Every property reads and writes through this pointer, so the wrapper keeps no managed
        /// copy of the field values. It is set once by a constructor and never reassigned in this
        /// class.
        /// </summary>
        unsafe CfgInCallRoute* _cfgInCallRoute;

        bool _isUnique;
        #endregion
    }
}
