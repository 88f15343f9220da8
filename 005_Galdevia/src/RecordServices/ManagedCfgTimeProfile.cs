/*
 * Wraps one native time-profile record reached through a raw pointer, reading and writing its
 * fields at fixed byte offsets: a GUID at 68, the name at 104 (copied with a limit argument of
 * 16), a partner-profile handle at 168 and a manual-override state at 180. The name is the
 * record's key, so Merge and MergeRemove call PropagateTimeProfileNameChange and the shared Update
 * helpers to rename or blank every record that refers to this profile by name. Delimited text and
 * XML can both fill the record. ReadDelimitedText takes its columns by position in the order
 * ParameterNames lists them, and both import paths build time entries the way ReadTimeEntries
 * does.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;

namespace RecordServices
{
    [RecordType((int)ManagedRecord.ManagedRecordType.mRecordTimeProfile)]
    [TemplateConfigItem((TemplateType.PIMUser | TemplateType.PIMGeneral | TemplateType.PIMAutoAttendant | TemplateType.ABGSystem))]
    public partial class ManagedCfgTimeProfile : ManagedRecord
    {
        /// <summary>
        /// Takes the native record as an IntPtr and treats it as a CfgTimeProfile. The base
        /// constructor runs first with the same pointer. If any later step throws, including
        /// partner initialisation, the finally block calls base.Dispose(true) so a half-built
        /// wrapper does not keep the base's resources.
        /// </summary>
        public unsafe ManagedCfgTimeProfile(ManagedCfgSystem system, IntPtr ptr) : base(system, ManagedRecord.ManagedRecordType.mRecordTimeProfile, (ConfigObj*) ptr.ToPointer())
        {
            bool constructed = false;
            try
            {
                this._cfgTimeProfile = (CfgTimeProfile*) ptr.ToPointer();
                this.null_Name = new NameValidator2v1();
                this.errStr21_Name = new NameErrStrValidator2v1();
                // Partner data is set up only when the static PartnerSystem flag and this system's
                // Version61AndHigher flag are both true; otherwise the handle at offset 168 is
                // left as the native record holds it.
                if (ManagedCfgSystem.PartnerSystem && system.Version61AndHigher)
                {
                    this.InitializePartnerTimeProfile();
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Same steps as the IntPtr constructor, for callers that already hold a typed pointer; the
        /// two bodies must be kept in step.
        /// </summary>
        public unsafe ManagedCfgTimeProfile(ManagedCfgSystem system, CfgTimeProfile* cfgTimeProfile) : base(system, ManagedRecord.ManagedRecordType.mRecordTimeProfile, (ConfigObj*) cfgTimeProfile)
        {
            bool constructed = false;
            try
            {
                this._cfgTimeProfile = cfgTimeProfile;
                this.null_Name = new NameValidator2v1();
                this.errStr21_Name = new NameErrStrValidator2v1();
                if (ManagedCfgSystem.PartnerSystem && system.Version61AndHigher)
                {
                    this.InitializePartnerTimeProfile();
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Empties the list that Dates copies from, so the next Dates call returns an array of
        /// length zero.
        /// </summary>
        public void ClearDates()
        {
            this.dates.Clear();
        }
        
        /// <summary>
        /// The GUID is kept as raw bytes at offset 68 and converted to and from text on each
        /// access, so every get builds a new string.
        /// </summary>
        public unsafe string ManagedGUID
        {
            get
            {
                return ManagedAssistant.GuidAsString((byte*) ((IntPtr) this._cfgTimeProfile + 68));
            }
            set
            {
                ManagedAssistant.CopyGuidFromString((byte*) ((IntPtr) this._cfgTimeProfile + 68), value);
            }
        }
        
        /// <summary>
        /// The getter reads a NUL-terminated wide string at offset 104. The setter copies into that
        /// fixed buffer with a limit of 16, so very long names are not written as given.
        /// </summary>
        public unsafe string Name
        {
            get
            {
                return new string((char*) ((IntPtr) this._cfgTimeProfile + 104));
            }
            set
            {
                ManagedAssistant.CopyManagedString((char*) ((IntPtr) this._cfgTimeProfile + 104), value, 16);
            }
        }
        
        /// <summary>
        /// Each get builds a fresh ManagedTimeProfileStatesInfo from the int at offset 180, so
        /// changing the returned object does not change the record until it is assigned back
        /// through the setter.
        /// </summary>
        public unsafe ManagedTimeProfileStatesInfo TPState
        {
            get
            {
                ManagedTimeProfileStatesInfo state = new ManagedTimeProfileStatesInfo();
                state.SetValue(*(int*) ((IntPtr) this._cfgTimeProfile + 180));
                return state;
            }
            set
            {
                *(int*) ((IntPtr) this._cfgTimeProfile + 180) = (int) (TimeProfileStates) value.Value;
            }
        }
        
        /// <summary>
        /// Value 0, no manual override, is the state tested here; setting true clears any override.
        /// </summary>
        public unsafe bool IsTimedOperation
        {
            // Getter and setter are marshalled as one-byte booleans for interop callers. Assigning
            // false is a no-op and never clears the state; to leave this state, set another flag
            // or TPState.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *(int*) ((IntPtr) this._cfgTimeProfile + 180) == (int) TimeProfileStates.IsTimedOperation;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    *(int*) ((IntPtr) this._cfgTimeProfile + 180) = (int) TimeProfileStates.IsTimedOperation;
                }
            }
        }
        
        /// <summary>
        /// Like the other Is* flags, this tests the single int at offset 180 for one value, so at
        /// most one flag reads true at a time. Setting true overwrites whichever state was stored
        /// before.
        /// </summary>
        public unsafe bool IsActiveTillNextInactive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *(int*) ((IntPtr) this._cfgTimeProfile + 180) == (int) TimeProfileStates.IsActiveTillNextInactive;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    *(int*) ((IntPtr) this._cfgTimeProfile + 180) = (int) TimeProfileStates.IsActiveTillNextInactive;
                }
            }
        }
        
        /// <summary>
        /// Setting false is ignored; the stored state changes only when true is assigned.
        /// </summary>
        public unsafe bool IsInActiveTillNextActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *(int*) ((IntPtr) this._cfgTimeProfile + 180) == (int) TimeProfileStates.IsInActiveTillNextActive;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    *(int*) ((IntPtr) this._cfgTimeProfile + 180) = (int) TimeProfileStates.IsInActiveTillNextActive;
                }
            }
        }
        
        /// <summary>
        /// Shares the offset-180 field with the other state flags, so setting this true clears
        /// whatever state was there.
        /// </summary>
        public unsafe bool IsLatchActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *(int*) ((IntPtr) this._cfgTimeProfile + 180) == (int) TimeProfileStates.IsLatchActive;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    *(int*) ((IntPtr) this._cfgTimeProfile + 180) = (int) TimeProfileStates.IsLatchActive;
                }
            }
        }
        
        /// <summary>
        /// Setting true replaces any earlier state at offset 180; setting false leaves it as is.
        /// </summary>
        public unsafe bool IsLatchInActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return *(int*) ((IntPtr) this._cfgTimeProfile + 180) == (int) TimeProfileStates.IsLatchInActive;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    *(int*) ((IntPtr) this._cfgTimeProfile + 180) = (int) TimeProfileStates.IsLatchInActive;
                }
            }
        }
        
        /// <summary>
        /// Returns the system's whole list of time profiles, this one included. Nothing is filtered
        /// here.
        /// </summary>
        public ArrayList ParentTimeProfileList
        {
            get
            {
                return ObjectsManagedSystem().TimeProfiles();
            }
        }
        
        /// <summary>
        /// The getter wraps the int handle at offset 168 in a new ManagedCfgPartnerTimeProfile on
        /// every call. The setter hands the same handle and the value's PartnerTimeProfileProp to
        /// NativeMethods, so the stored handle itself never changes.
        /// </summary>
        public unsafe ManagedCfgPartnerTimeProfile PartnerTimeProfile
        {
            get
            {
                return new ManagedCfgPartnerTimeProfile(*(int*) ((IntPtr) this._cfgTimeProfile + 168), this);
            }
            set
            {
                NativeMethods.SetPartnerTimeProfile(*(int*) ((IntPtr) this._cfgTimeProfile + 168), value.PartnerTimeProfileProp);
            }
        }
        
        /// <summary>
        /// Copies the backing list into a new array, so callers can't change the list through the
        /// result. Each element is cast to DateTime, so a non-DateTime entry would throw
        /// InvalidCastException.
        /// </summary>
        public DateTime[] Dates
        {
            get
            {
                DateTime[] result = new DateTime[this.dates.Count];
                for (int i = 0; i < this.dates.Count; i = i + 1)
                {
                    result[i] = (DateTime) this.dates[i];
                }
                return result;
            }
        }
        
        public int ThisYear
        {
            get
            {
                // Read from the local clock on each access, so the value changes when the year
                // changes.
                return DateTime.Now.Year;
            }
        }
        
        /// <summary>
        /// Scans each record type that names a time profile. Each original is cloned, the clone's
        /// fields are compared with old_name, and matches are replaced with new_name. For a changed
        /// record, UpdateByOther runs on the clone and the original is tagged with this record's
        /// Type. The using block disposes each clone, also when continue skips an unchanged record.
        /// Passing string.Empty as new_name blanks the references, which is how MergeRemove uses
        /// it.
        /// </summary>
        public void PropagateTimeProfileNameChange(string old_name, string new_name)
        {
            foreach (ManagedCfgHuntGroup group in ObjectsManagedSystem().HuntGroups())
            {
                using (ManagedCfgHuntGroup tempGroup = (ManagedCfgHuntGroup) group.Clone())
                {
                    bool changed = false;
                    // Equals is case-sensitive and ordinal, so a reference that differs only in
                    // case is not renamed.
                    if (tempGroup.TimeProfile.Equals(old_name))
                    {
                        tempGroup.TimeProfile = new_name;
                        changed = true;
                    }
                    // The else-if binds only to this last test. If it matches, the record is
                    // committed. If it doesn't and no earlier test matched, continue skips the
                    // record. If an earlier test matched, control falls through to the commit.
                    // Example: TimeProfile matches and AutoRecTimeProfile doesn't, so changed is
                    // true, the else-if is false and the group is updated.
                    if (tempGroup.AutoRecTimeProfile.Equals(old_name))
                    {
                        tempGroup.AutoRecTimeProfile = new_name;
                        changed = true;
                    }
                    else if (!changed)
                    {
                        continue;
                    }
                    tempGroup.UpdateByOther();
                    group.AddModifyingType(this.Type);
                }
            }
            foreach (ManagedCfgUser user in ObjectsManagedSystem().Users())
            {
                // Four user fields are checked, and the same fall-through pattern means a match on
                // any of them leads to one commit and one tag.
                bool changed2 = false;
                using (ManagedCfgUser tempUser = (ManagedCfgUser) user.Clone())
                {
                    if (tempUser.UserRightsTimeProfile.Equals(old_name))
                    {
                        tempUser.UserRightsTimeProfile = new_name;
                        changed2 = true;
                    }
                    if (tempUser.DialInTimeProfile.Equals(old_name))
                    {
                        tempUser.DialInTimeProfile = new_name;
                        changed2 = true;
                    }
                    if (tempUser.AutoRecTimeProfile.Equals(old_name))
                    {
                        tempUser.AutoRecTimeProfile = new_name;
                        changed2 = true;
                    }
                    // The else-if only decides whether to skip. A user with no matches on these
                    // four fields reaches continue, and no update is made.
                    if (tempUser.TwinnedTimeProfile.Equals(old_name))
                    {
                        tempUser.TwinnedTimeProfile = new_name;
                        changed2 = true;
                    }
                    else if (!changed2)
                    {
                        continue;
                    }
                    tempUser.UpdateByOther();
                    user.AddModifyingType(this.Type);
                }
            }
            ArrayList autoAttendants = ObjectsManagedSystem().AutoAttendants();
            foreach (ManagedCfgAutoAttendant autoAttendant in autoAttendants)
            {
                // Auto-attendants carry three time-profile references, one for each part of the
                // day the property names give, and are handled the same way as users.
                bool changed3 = false;
                using (ManagedCfgAutoAttendant tempAA = (ManagedCfgAutoAttendant) autoAttendant.Clone())
                {
                    if (tempAA.AMTimeProfile.Equals(old_name))
                    {
                        tempAA.AMTimeProfile = new_name;
                        changed3 = true;
                    }
                    if (tempAA.PMTimeProfile.Equals(old_name))
                    {
                        tempAA.PMTimeProfile = new_name;
                        changed3 = true;
                    }
                    if (tempAA.EVTimeProfile.Equals(old_name))
                    {
                        tempAA.EVTimeProfile = new_name;
                        changed3 = true;
                    }
                    else if (!changed3)
                    {
                        continue;
                    }
                    tempAA.UpdateByOther();
                    autoAttendant.AddModifyingType(this.Type);
                }
            }
            autoAttendants.Clear();
            ArrayList alternateRoutes = ObjectsManagedSystem().AlternateRoutes();
            // Alternate routes have a single reference, so the commit and tag sit inside the match
            // and a route that doesn't match is left alone.
            foreach (ManagedCfgARS alternateRoute in alternateRoutes)
            {
                using (ManagedCfgARS tempAR = (ManagedCfgARS) alternateRoute.Clone())
                {
                    if (tempAR.TimeProfile.Equals(old_name))
                    {
                        tempAR.TimeProfile = new_name;
                        tempAR.UpdateByOther();
                        alternateRoute.AddModifyingType(this.Type);
                    }
                }
            }
            alternateRoutes.Clear();
            ArrayList accountCodes = ObjectsManagedSystem().AccountCodes();
            // Account codes follow the alternate-route pattern: one field, committed only on a
            // match.
            foreach (ManagedCfgAccountCode tempAccountCode in accountCodes)
            {
                using (ManagedCfgAccountCode tempAC = (ManagedCfgAccountCode) tempAccountCode.Clone())
                {
                    if (tempAC.TimeProfile.Equals(old_name))
                    {
                        tempAC.TimeProfile = new_name;
                        tempAC.UpdateByOther();
                        tempAccountCode.AddModifyingType(this.Type);
                    }
                }
            }
            accountCodes.Clear();
            foreach (ManagedCfgInCallRoute allTarget in ObjectsManagedSystem().InCallRoutes())
            {
                using (ManagedCfgInCallRoute tempICR = (ManagedCfgInCallRoute) allTarget.Clone())
                {
                    bool changed6 = false;
                    // Per-target time profiles are checked only on systems with
                    // VersionBranchOfficeAndHigher set. Names are compared on the clone's targets
                    // but written into a second clone's target array, matched by the same index i,
                    // and that array is assigned to the clone only if some target matched.
                    if (this.ObjectsManagedSystem().VersionBranchOfficeAndHigher)
                    {
                        ManagedICRTarget[] oldtargets = tempICR.ManagedICRTargets;
                        ManagedICRTarget[] newtargets = ((ManagedCfgInCallRoute) allTarget.Clone()).ManagedICRTargets;
                        for (int i = 0; i < oldtargets.Length; i++)
                        {
                            if (oldtargets[i].TimeProfile.Equals(old_name))
                            {
                                newtargets[i].TimeProfile = new_name;
                                changed6 = true;
                            }
                        }
                        if (changed6)
                        {
                            tempICR.ManagedICRTargets = newtargets;
                        }
                    }
                    // changed6 may already be true from the target scan, so a route whose only
                    // match was a target is still committed by the fall-through below.
                    if (tempICR.NightServiceTimeProfile.Equals(old_name))
                    {
                        tempICR.NightServiceTimeProfile = new_name;
                        changed6 = true;
                    }
                    if (tempICR.AutoRecTimeProfile.Equals(old_name))
                    {
                        tempICR.AutoRecTimeProfile = new_name;
                        changed6 = true;
                    }
                    else if (!changed6)
                    {
                        continue;
                    }
                    tempICR.UpdateByOther();
                    allTarget.AddModifyingType(this.Type);
                }
            }
            ArrayList allTargets = ObjectsManagedSystem().Services();
            foreach (ManagedCfgService tempService in allTargets)
            {
                // Unlike the other loops, services have no changed flag. UpdateByOther and
                // AddModifyingType run for every service, whether or not either field matched
                // old_name.
                using (ManagedCfgService tempSrv = (ManagedCfgService) tempService.Clone())
                {
                    if (tempSrv.TimeProfile.Equals(old_name))
                    {
                        tempSrv.TimeProfile = new_name;
                    }
                    if (tempSrv.AutoConnectTimeProfile.Equals(old_name))
                    {
                        tempSrv.AutoConnectTimeProfile = new_name;
                    }
                    tempSrv.UpdateByOther();
                    tempService.AddModifyingType(this.Type);
                }
            }
            allTargets.Clear();
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Merge(CfgGUIDListObj* destination, uint* differences)
        {
            // When the lowest bit of *differences is set, the name at offset 104 of destination is
            // taken as the old name, and this record's current name is the new one.
            if ((*differences & 1) != 0)
            {
                string old_name = new string((char*) ((IntPtr) destination + 104));
                // An empty old name means there was nothing to rename from, so no references are
                // searched. base.Merge still runs in every case.
                if (!string.IsNullOrEmpty(old_name))
                {
                    // Hunt groups, users, routes and the other records are renamed first. Then
                    // short codes, user settings and user rights are rewritten through the shared
                    // helpers with UpdateType.TimeProfile.
                    this.PropagateTimeProfileNameChange(old_name, new string((char*) ((IntPtr) this._cfgTimeProfile + 104)));
                    UpdateShortCodes(old_name, new string((char*) ((IntPtr) this._cfgTimeProfile + 104)), UpdateType.TimeProfile, this.Type);
                    UpdateUsers(old_name, new string((char*) ((IntPtr) this._cfgTimeProfile + 104)), UpdateType.TimeProfile, this.Type);
                    UpdateUserRights(old_name, new string((char*) ((IntPtr) this._cfgTimeProfile + 104)), UpdateType.TimeProfile, this.Type);
                }
            }
            return base.Merge(destination, differences);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool MergeRemove()
        {
            // A copy does not clear references on removal; only the real record blanks every
            // reference to its name. The method returns true in both cases.
            if (!this.IsCopy)
            {
                this.PropagateTimeProfileNameChange(new string((char*) ((IntPtr) this._cfgTimeProfile + 104)), string.Empty);
                UpdateShortCodes(new string((char*) ((IntPtr) this._cfgTimeProfile + 104)), string.Empty, UpdateType.TimeProfile, this.Type);
                UpdateUsers(new string((char*) ((IntPtr) this._cfgTimeProfile + 104)), string.Empty, UpdateType.TimeProfile, this.Type);
                UpdateUserRights(new string((char*) ((IntPtr) this._cfgTimeProfile + 104)), string.Empty, UpdateType.TimeProfile, this.Type);
            }
            return (true);
        }
        
        /// <summary>
        /// When SkipFieldValidation is true, an empty list is returned and base checks are skipped
        /// too. Otherwise base errors come first, and time-profile checks are added only when the
        /// property is Name.
        /// </summary>
        public override ArrayList Validate(String propertyName)
        {
            if (this.SkipFieldValidation(propertyName))
            {
                return new ArrayList();
            }
            ArrayList errs = new ArrayList();
            errs.AddRange(base.Validate(propertyName));
            if (propertyName == "Name")
            {
                errs.AddRange(ValidationHelpers.ValidateTimeProfile(this));
            }
            return errs;
        }
        
        /// <summary>
        /// The name doubles as the display text and the key value, so ToString and GetKeyFieldValue
        /// match.
        /// </summary>
        public override unsafe string ToString()
        {
            return (new string((char*) ((IntPtr) this._cfgTimeProfile + 104)));
        }
        
        public override unsafe string GetKeyFieldValue()
        {
            return (new string((char*) ((IntPtr) this._cfgTimeProfile + 104)));
        }
        
        /// <summary>
        /// Must agree with the length of the array GetDefaultDisplayFields returns, which is one.
        /// </summary>
        public override Int32 GetDefaultDisplayFieldCount()
        {
            return 1;
        }
        
        public override ManagedFieldInfo[] GetDefaultDisplayFields()
        {
            ManagedFieldInfo[] keys = new ManagedFieldInfo[1];
            keys[0] = new ManagedFieldInfo("Name", this.GetDisplayName("Name"));
            return keys;
        }
        
        /// <summary>
        /// Name is the only key field. GetKeyFields, IsKeyField and GetKeyFieldValue all rely on
        /// this and must change together.
        /// </summary>
        public override ManagedFieldInfo[] GetKeyFields()
        {
            ManagedFieldInfo[] keys = new ManagedFieldInfo[1];
            keys[0] = new ManagedFieldInfo("Name", this.GetDisplayName("Name"));
            return keys;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsKeyField(string fieldName)
        {
            return (fieldName == "Name");
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsForDisplay(string name)
        {
            // The listed properties are hidden from display lists whatever the base decides. Any
            // other name is left to base.IsForDisplay.
            return ((name != "TimeEntries") && ((name != "Dates") && ((name != "ThisYear") && ((name != "Today") && ((name != "ParentTimeProfileList") && ((name != "PartnerTimeProfile") && base.IsForDisplay(name)))))));
        }
        
        /// <summary>
        /// Column order here is the order ReadDelimitedText reads by index: name 0, entries 1, GUID
        /// 2, partner data 3, manual override 4. TP_Profiles embeds the time entries' own header
        /// list using listItemDelimiter.
        /// </summary>
        public static String ParameterNames(string delimiter)
        {
            string parms = string.Empty;
            parms = (parms + "TP_Name" + delimiter);
            parms = (parms + "TP_Profiles:" + ManagedCfgTimeEntry.ParameterNames(ManagedRecord.listItemDelimiter) + delimiter);
            parms = (parms + "TP_Guid" + delimiter);
            if (ManagedCfgSystem.PartnerSystem)
            {
                parms = (parms + "TP_PartnerTimeProfile: " + ManagedCfgPartnerTimeProfile.ParameterNames(ManagedRecord.listItemDelimiter));
            }
            // The delimiter is appended even when the partner header is left out, so column 3
            // stays as an empty slot and TP_ManualOverride remains at index 4 on every system.
            parms = (parms + delimiter);
            return (parms + "TP_ManualOverride");
        }
        
        public override unsafe void ReadDelimitedText(string header, string value, string delimiter)
        {
            char[] delim;
            string[] split;
            int i;
            ManagedCfgPartnerTimeProfile ppSupp = null;
            // ppSupp stays null when the system is not a partner system, and column 3 is then
            // skipped.
            if (ManagedCfgSystem.PartnerSystem)
            {
                // The wrapper is built from the handle at offset 168 before any column is read, so
                // column 3 updates that existing partner profile.
                ppSupp = new ManagedCfgPartnerTimeProfile(*(((Int32*) ((IntPtr) this._cfgTimeProfile + 168))), this);
            }
            delim = new Char[1];
            // Convert.ToChar throws unless the delimiter string is exactly one character long.
            delim[0] = Convert.ToChar(delimiter);
            split = value.Split(delim);
            for (i = 0; i < split.Length; i = i + 1)
            {
                string data = split[i];
                // Empty columns are skipped, so existing values stay in place. Columns past index
                // 4 are ignored. Example with a comma delimiter: "Main,,,,X" sets the name to Main
                // and reads the override from X, leaving the time entries, GUID and partner data
                // unchanged.
                if ((data != null) && (data.Length != 0))
                {
                    switch (i)
                    {
                    case 0:
                        ManagedAssistant.CopyManagedString((char*) ((IntPtr) this._cfgTimeProfile + 104), data, 16);
                        break;
                    
                    case 1:
                        // Column 1 replaces the whole entry list with what ReadTimeEntries parses
                        // from it.
                        this.TimeEntries = this.ReadTimeEntries(data);
                        break;
                    
                    case 2:
                        ManagedAssistant.CopyGuidFromString((byte*) ((IntPtr) this._cfgTimeProfile + 68), data);
                        break;
                    
                    case 3:
                        ppSupp?.FromSingleBarString(data);
                        break;
                    
                    case 4:
                        ManagedTimeProfileStatesInfo statesInfo = new ManagedTimeProfileStatesInfo();
                        // The override text is turned into a TimeProfileStates value and written
                        // as an int at offset 180, the same field the Is* flags test.
                        statesInfo.SetValue((object) GenericEnumClass<TimeProfileStates>.FromEnumString(data));
                        *(Int32*) ((IntPtr) this._cfgTimeProfile + 180) = ((Int32) ((TimeProfileStates) statesInfo.Value));
                        break;
                    }
                }
            }
        }
        
        public override unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
        {
            string tempGuid;
            IEnumerator it;
            ArrayList timeEntries;
            XmlNodeConfigReader tempReader = new XmlNodeConfigReader(node);
            // "Not Set" is used as a marker for a missing GUID attribute, which leaves the stored
            // GUID unchanged.
            tempGuid = tempReader.SelectXmlAttributeValue("Not Set", "GUID");
            if (tempGuid != "Not Set")
            {
                ManagedAssistant.CopyGuidFromString((byte*) ((IntPtr) this._cfgTimeProfile + 68), tempGuid);
            }
            string old_name = new string((char*) ((IntPtr) this._cfgTimeProfile + 104));
            // The current name is the default, so XML with no Name element keeps the existing name
            // while the same copy still rewrites it.
            string name = tempReader.SelectXmlElementValue(old_name, "Name");
            ManagedAssistant.CopyManagedString((char*) ((IntPtr) this._cfgTimeProfile + 104), name, 16);
            XmlNodeList entries = node.SelectNodes("TimeProfileEntries/TimeProfileEntry");
            timeEntries = new ArrayList();
            it = entries.GetEnumerator();
            // The MoveNext check before the do loop makes zero matching nodes safe; otherwise
            // every TimeProfileEntry node becomes one entry, in document order.
            if (it.MoveNext())
            {
                do
                {
                    XmlNode entry = it.Current as XmlNode;
                    ManagedCfgTimeEntry tempEntry = new ManagedCfgTimeEntry(this);
                    tempEntry.FromXml(entry, bMerge);
                    timeEntries.Add(tempEntry);
                } while (it.MoveNext());
            }
            // Entries are replaced only if at least one was found, so XML without entries keeps
            // the record's existing ones.
            if (timeEntries.Count > 0)
            {
                this.TimeEntries = timeEntries;
            }
            if (ManagedCfgSystem.PartnerSystem)
            {
                XmlNode ppSupp = node.SelectSingleNode("PartnerTimeProfile");
                if (ppSupp != null)
                {
                    // The partner profile is initialised before the wrapper is built from the
                    // handle at offset 168, so that handle is set before the wrapper reads the
                    // XML.
                    this.InitializePartnerTimeProfile();
                    new ManagedCfgPartnerTimeProfile(*(((Int32*) ((IntPtr) this._cfgTimeProfile + 168))), this).FromXml(ppSupp, bMerge);
                }
            }
            // A missing ManualOverride element leaves the state at offset 180 unchanged.
            string manualOverride = tempReader.SelectXmlElementValue("Not Set", "ManualOverride");
            if (manualOverride != "Not Set")
            {
                ManagedTimeProfileStatesInfo statesInfo = new ManagedTimeProfileStatesInfo();
                statesInfo.SetValue((object) GenericEnumClass<TimeProfileStates>.FromEnumString(manualOverride));
                *(Int32*) ((IntPtr) this._cfgTimeProfile + 180) = ((Int32) ((TimeProfileStates) statesInfo.Value));
            }
        }
        
        /// <summary>
        /// Each entry is written with listItemDelimiter between its own fields, and entries are
        /// joined with listItemSeparator, with no trailing separator. Example: three entries give
        /// e1, separator, e2, separator, e3. An empty list gives an empty string, and any element
        /// that isn't a ManagedCfgTimeEntry throws on the cast.
        /// </summary>
        public string WriteTimeEntries(ArrayList value)
        {
            string retStr = string.Empty;
            if (value.Count > 0)
            {
                for (int i = 0; i < value.Count; i = i + 1)
                {
                    ManagedCfgTimeEntry entry = (ManagedCfgTimeEntry) value[i];
                    retStr = (retStr + entry.WriteDelimitedText(ManagedRecord.listItemDelimiter));
                    if ((i + 1) < value.Count)
                    {
                        retStr = (retStr + ManagedRecord.listItemSeparator);
                    }
                }
            }
            return (retStr);
        }
        
        /// <summary>
        /// Reverse of WriteTimeEntries: the text is split on listItemSeparator and each non-empty
        /// piece becomes one entry parsed with listItemDelimiter. Null input returns an empty list.
        /// Empty pieces, as between two adjacent separators, are dropped, so "a", separator,
        /// separator, "b" yields two entries.
        /// </summary>
        public ArrayList ReadTimeEntries(string value)
        {
            char[] delim;
            string[] split;
            int i;
            ManagedCfgTimeEntry tempEntry;
            ArrayList tempArrayList = new ArrayList();
            if (value != null)
            {
                delim = new Char[1];
                delim[0] = Convert.ToChar(ManagedRecord.listItemSeparator);
                split = value.Split(delim);
                for (i = 0; i < split.Length; i = i + 1)
                {
                    if ((split[i] != null) && (split[i].Length > 0))
                    {
                        tempEntry = new ManagedCfgTimeEntry(this);
                        tempEntry.ReadDelimitedText(split[i], ManagedRecord.listItemDelimiter);
                        tempArrayList.Add(tempEntry);
                    }
                }
            }
            return (tempArrayList);
        }
        
        /// <summary>
        /// Built in both constructors.
        /// </summary>
        private readonly ManagedCfgTimeProfile.NameValidator2v1 null_Name;
        
        private readonly ManagedCfgTimeProfile.NameErrStrValidator2v1 errStr21_Name;
        
        /// <summary>
        /// Backing list for Dates; ClearDates empties it.
        /// </summary>
        private readonly ArrayList dates = new ArrayList();
        
        /// <summary>
        /// Native record behind every offset-based property. It is set once in the constructor and
        /// used for the life of the wrapper.
        /// </summary>
        private unsafe CfgTimeProfile* _cfgTimeProfile;
    }
}
