/*
 * Wraps one native user-restrictions record, held through a raw pointer, as a managed object whose
 * properties read and write the record's fields directly. Flag bytes become bools, native enums
 * are cast to managed ones, and a few fields are converted between units or clamped to limits. One
 * constructor allocates and constructs a new native record; the other wraps a record that already
 * exists. Both point the short-code list at the record's embedded list. Validate checks a single
 * named property, sometimes by comparing it with every other user-rights record in the owning
 * system.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

[RecordTypeAttribute(49)]
[TemplateConfigItem(TemplateType.PIMUser)]
public unsafe partial class ManagedCfgUserRights : ManagedRecord
{
    /// <summary>
    /// Validator instances that both constructors create, one for each named property.
    /// </summary>
    private readonly ManagedCfgUserRights.coverage_timeValidator3v0
    null_coverage_time;
    private readonly ManagedCfgUserRights.no_answer_timeValidator3v0
    null_no_answer_time;
    private readonly ManagedCfgUserRights.NameValidator3v0 null_Name;
    private readonly ManagedCfgUserRights.ApplicationServersGroupValidator9v0
    null_ApplicationServersGroup;
    private readonly ManagedCfgUserRights.csrValidator10v1 null_csr;

    /// <summary>
    /// Every property goes through this pointer to the native record. Only the Name getter checks
    /// it for null.
    /// </summary>
    private CfgUserRestrictions* _cfgUserRestrictions;

    /// <summary>
    /// Returns an empty list when SkipFieldValidation says the property is skipped. Otherwise the
    /// list holds the base class results, followed by the checks for coverage_time, no_answer_time,
    /// Name and ApplicationServersGroup; any other property name adds nothing here.
    /// </summary>
    public override System.Collections.ArrayList Validate(string propertyName)
    {
        System.Collections.ArrayList vaList = new System.Collections.ArrayList();
        if (SkipFieldValidation(propertyName))
            return vaList;

        // Call the base class validation routine first...
        vaList.AddRange(base.Validate(propertyName));

        if (propertyName == "coverage_time" || propertyName == "no_answer_time")
        {
            // no_answer_time returns an empty string when the stored value is 0, so TryParse
            // fails, this stays 0, and the check below is skipped.
            int no_answer_time = 0;
            int.TryParse(this.no_answer_time, out no_answer_time);
            int value = _cfgUserRestrictions->dwCoverageTime;
            if (value >= 0 && no_answer_time > 0)
            {
                // The warning fires when coverage time is not below the no-answer time. For
                // example, with no-answer 15, a coverage of 15 passes 15 > 14 and warns, while a
                // coverage of 14 does not.
                if (value > (no_answer_time - 1))
                    LogValidationMessage(vaList, propertyName,
                        ValidationErrorType.Warning, ValidationException.ErrorMessage("UserIndividualCoverageTime-ErrorMsg"));
            }
        }
        else if (propertyName == "Name")
        {
            // Every other record with the same name and a different key adds its own error, so two
            // duplicates give two errors. The comparison is case-sensitive, and this record
            // matches itself by key, so it is skipped.
            foreach (ManagedCfgUserRights model in ObjectsManagedSystem().UserRights())
            {
                if (model.Name == this.Name)
                {
                    bool valueEqual = model.GetKey() == this.GetKey();
                    if (false == valueEqual)
                    {
                        LogValidationMessage(vaList, propertyName,
                            ValidationErrorType.Error, ValidationException.ErrorMessage("UserRightsDuplicateName"));
                    }
                }
            }

            // The Name getter trims its result, so a name of only spaces counts as empty here.
            if (this.Name == string.Empty)
                LogValidationMessage(vaList, "Name", ValidationErrorType.Error,
                    ValidationException.ErrorMessage("UserRightsEmptyName"));
        }
        else if (propertyName == "ApplicationServersGroup")
        {
            // The check runs only when this record has the flag set. It then logs one error for
            // each other record whose raw flag byte is 1.
            if ((true == this.ApplicationServersGroup))
            {
                foreach (ManagedCfgUserRights right in ObjectsManagedSystem().UserRights())
                {
                    if (((1 == right._cfgUserRestrictions->bApplicationServersGroup)
                        && (right.GetKey() != this.GetKey())))
                    {
                        LogValidationMessage(vaList, propertyName,
                            ValidationErrorType.Error, ValidationException.ErrorMessage("UserRightsMultipleApplicationServersGroups"));
                    }
                }
            }
        }

        return vaList;
    }

    /// <summary>
    /// Runs all field checks from the base class, then appends the results of validating this
    /// record's embedded short codes.
    /// </summary>
    public override System.Collections.ArrayList ValidateAllFields()
    {
        System.Collections.ArrayList va = base.ValidateAllFields();
        va.AddRange(ValidationHelpers.ValidateEmbeddedShortCodes(this.ShortCodes));
        return va;
    }

    /// <summary>
    /// This property and the enum properties that follow cast between the managed and native enum
    /// types by numeric value, with no range check in either direction.
    /// </summary>
    public ManagedPhoneManagerOptionsId phonemanager_options
    {
        get { return (ManagedPhoneManagerOptionsId)_cfgUserRestrictions->eOptions; }
        set { _cfgUserRestrictions->eOptions = (CfgPhoneManagerOptions)value; }
    }

    public ManagedPhoneManagerOptionsId PhoneManagerConfigureOptions
    {
        get { return (ManagedPhoneManagerOptionsId)_cfgUserRestrictions->ePhoneManagerConfigureOptions; }
        set { _cfgUserRestrictions->ePhoneManagerConfigureOptions = (CfgPhoneManagerOptions)value; }
    }

    public ManagedOptionsId template_options
    {
        get { return (ManagedOptionsId)(_cfgUserRestrictions->eTemplateOptions); }
        set { _cfgUserRestrictions->eTemplateOptions = (UInt32)value; }
    }

    public ManagedAdvancedOptions2Id template_advanced_options2
    {
        get { return (ManagedAdvancedOptions2Id)_cfgUserRestrictions->eTemplateAdvancedOptions2; }
        set { _cfgUserRestrictions->eTemplateAdvancedOptions2 = (CfgUserAdvancedOptions2)value; }
    }

    public ManagedPhoneManagerOptionsId phonemanager_template_options
    {
        get { return (ManagedPhoneManagerOptionsId)_cfgUserRestrictions->eTemplatePhoneManagerOptions; }
        set { _cfgUserRestrictions->eTemplatePhoneManagerOptions = (CfgPhoneManagerOptions)value; }
    }

    public ManagedPhoneManagerPopupId phonemanager_popup_options
    {
        get { return (ManagedPhoneManagerPopupId)_cfgUserRestrictions->ePMPopupOptions; }
        set { _cfgUserRestrictions->ePMPopupOptions = (CfgPMPopupOptions)value; }

    }

    public ManagedPhoneManagerCallStatusId phonemanager_call_status_options
    {
        get { return (ManagedPhoneManagerCallStatusId)_cfgUserRestrictions->eCallStatus; }
        set { _cfgUserRestrictions->eCallStatus = (CfgPhoneManagerCallStatus)(value); }

    }

    public ManagedPhoneManagerHideId phonemanager_hide_options
    {
        get
        {
            return (ManagedPhoneManagerHideId)_cfgUserRestrictions->eHide;
        }
        set
        {
            _cfgUserRestrictions->eHide = (CfgPhoneManagerHide)value;
        }
    }

    /// <summary>
    /// Allocates and constructs a fresh native record. Because the base class is handed null here,
    /// ObjectsData is set below, after the record exists.
    /// </summary>
    public unsafe ManagedCfgUserRights(ManagedCfgSystem mSystem) :
        base(mSystem, ManagedRecordType.mRecordUserRestrictions, null)
    {
        null_coverage_time = new ManagedCfgUserRights.coverage_timeValidator3v0();
        null_no_answer_time = new ManagedCfgUserRights.no_answer_timeValidator3v0();
        null_Name = new ManagedCfgUserRights.NameValidator3v0();
        null_ApplicationServersGroup = new ManagedCfgUserRights.ApplicationServersGroupValidator9v0();
        null_csr = new ManagedCfgUserRights.csrValidator10v1();

        CfgUserRestrictions* memory = (CfgUserRestrictions*)NativeMethods.@new(1036u);
        // If the allocation returns null, the record pointer is left null.
        if (memory != null)
            _cfgUserRestrictions = NativeMethods.ConstructUserRestrictions(memory, 0, false, 0, 0);
        else
            _cfgUserRestrictions = null;
        ObjectsData = (ConfigObj*)_cfgUserRestrictions;
        pShortCodeList = &_cfgUserRestrictions->ShortCodes;
    }

    /// <summary>
    /// Wraps a record owned by the caller without allocating anything. The same pointer goes to the
    /// base class and to this class's field.
    /// </summary>
    public unsafe ManagedCfgUserRights(ManagedCfgSystem mSystem,CfgUserRestrictions* cfgUserRestrictions) :
        base(mSystem, ManagedRecordType.mRecordUserRestrictions,(ConfigObj*)cfgUserRestrictions)
    {
        null_coverage_time = new ManagedCfgUserRights.coverage_timeValidator3v0();
        null_no_answer_time = new ManagedCfgUserRights.no_answer_timeValidator3v0();
        null_Name = new ManagedCfgUserRights.NameValidator3v0();
        null_ApplicationServersGroup = new ManagedCfgUserRights.ApplicationServersGroupValidator9v0();
        null_csr = new ManagedCfgUserRights.csrValidator10v1();
        _cfgUserRestrictions = cfgUserRestrictions;
        pShortCodeList = &cfgUserRestrictions->ShortCodes;
    }

    /// <summary>
    /// This bool property and the similar ones below treat only a byte value of 1 as true. Any
    /// other nonzero byte reads as false. Setters write exactly 1 or 0.
    /// </summary>
    public bool advanced_user_rights
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bAdvancedUserRights); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bAdvancedUserRights = (byte)(value ? 1 : 0); }
    }

    public int user_rights_version
    {
        get { return _cfgUserRestrictions->dwUserRightsVersion; }
        set { _cfgUserRestrictions->dwUserRightsVersion = value; }
    }

    /// <summary>
    /// Recomputed by a native call on every read. The setter discards whatever it is given.
    /// </summary>
    public ManagedUserRightChangeId
    allowed_changes
    {
        get
        {
            ManagedUserRightChangeId
            id = new ManagedUserRightChangeId();
            id.SetValue((int)NativeMethods.GetAllowedChanges(_cfgUserRestrictions));
            return id;
        }
        set
        {
        }
    }

    public string Name
    {
        get
        {
            // With no native record, the getter returns the record type's text in place of a name.
            if (_cfgUserRestrictions == null)
                return Type.ToString();
            // The native buffer holds 16 characters. Writing a terminator at index 15 keeps the
            // string constructor inside the buffer, at the cost of changing the native buffer
            // during a read.
            _cfgUserRestrictions->szName[15] = '\0';
            return (new string(_cfgUserRestrictions->szName)).Trim();
        }
        set
        {
            // Trims first, so stored names never carry leading or trailing spaces. The terminator
            // forced at index 15 means at most 15 characters survive. A null value throws at Trim.
            string srcStr = value;
            srcStr = srcStr.Trim();

            ManagedAssistant.CopyManagedString(_cfgUserRestrictions->szName, srcStr, 16);
            _cfgUserRestrictions->szName[15] = '\0';
        }
    }

    public bool ApplicationServersGroup
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bApplicationServersGroup); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bApplicationServersGroup = (byte)(value ? 1 : 0); }
    }

    /// <summary>
    /// Reads and changes the call-bar state only through native calls, not through a field of the
    /// record.
    /// </summary>
    public bool CallBar
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (true == NativeMethods.IsCallBarred(_cfgUserRestrictions)); }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (value)
            {
                NativeMethods.SetCallBar(_cfgUserRestrictions);
            }
            else
            {
                NativeMethods.ClearCallBar(_cfgUserRestrictions);
            }
        }
    }

    /// <summary>
    /// Each read builds a new wrapper over the same native short-code list. The setter does
    /// nothing.
    /// </summary>
    public ManagedShortCodeList ManagedShortCodes
    {
        get { return new
            ManagedShortCodeList(ObjectsManagedSystem(), &_cfgUserRestrictions->ShortCodes); }
        set { }
    }

    public ArrayList DSSMenus
    {
        get
        {
			int				i;
			CfgShortCode*	pShortCode;
            ArrayList menu = new ArrayList();
			// Looks up the short codes *SK1 through *SK12 in turn. Missing ones are skipped, so
			// the list holds between 0 and 12 menus, and a menu's position in the list need not
			// match its key number. For example, if only *SK3 exists, the single entry carries
			// index 3.
			for(i = 1; i <= 12; i++)
			{
                string kMenuKeyStr = String.Format("*SK{0}", i);
				pShortCode = NativeMethods.FindShortCode(&_cfgUserRestrictions->ShortCodes,
					ManagedAssistant.CopyManagedString(kMenuKeyStr), false);
				if( pShortCode != null)
				{
                    bool enabled = 1 == pShortCode->bShortCodeEnabled;
                    ManagedDSSMenu dssmenu = new ManagedDSSMenu(this, i,
						new string(pShortCode->szShortCodeCategory), enabled);
					menu.Add(dssmenu);
				}
			}
			return menu;
		}
    }

    public string no_answer_time
    {
        // A stored 0 means unset and reads as an empty string. Stored values from 1 to 5 are
        // replaced by the system telephony no-answer time, and larger values are returned as they
        // are.
        get
        {
            uint value = (uint)_cfgUserRestrictions->dwNoAnswerTime;
            if (value == 0)
                return string.Empty;
            if (value < 6)
                value = ObjectsManagedSystem().Telephony.NoAnswerTime;
            return string.Format("{0}", value);
        }
        set
        {
            // A null or empty value stores 0. Convert.ToUInt32 throws on non-numeric or negative
            // text. Values from 1 to 5 are raised to 6, so "3" is stored as 6.
            uint time = 0;
            if (false == String.IsNullOrEmpty(value))
            {
                time = Convert.ToUInt32(value);
                if (time > 0 && time < 6)
                    time = 6;
            }
            _cfgUserRestrictions->dwNoAnswerTime = (int)time;
        }
    }

    public bool busy_on_held
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bBusyOnHeld); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bBusyOnHeld = (byte)(value ? 1 : 0); }
    }

    public bool call_waiting_on
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bCallWaitingOn); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bCallWaitingOn = (byte)(value ? 1 : 0); }
    }

    public bool voicemail_on
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bVoicemail_on); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bVoicemail_on = (byte)(value ? 1 : 0); }
    }

    public bool voicemail_ringback
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bVoicemail_ringback); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bVoicemail_ringback = (byte)(value ? 1 : 0); }
    }

    public int login_idle_period
    {
        get { return _cfgUserRestrictions->dwIdlePeriod; }
        set { _cfgUserRestrictions->dwIdlePeriod = value; }
    }

    /// <summary>
    /// Stored in milliseconds and exposed in seconds. The getter's division truncates, so 2500 ms
    /// reads as 2. The setter multiplies by 1000, so 2 is stored as 2000.
    /// </summary>
    public int wrap_up_time
    {
        get { return (int)(_cfgUserRestrictions->dwWrapUpTime / 1000); }
        set
        {
            int wrapValue = value * 1000;
            _cfgUserRestrictions->dwWrapUpTime = (UInt32)wrapValue;
        }
    }

    public bool can_intrude
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bCanIntrude); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bCanIntrude = (byte)(value ? 1 : 0); }
    }

    public bool cannot_be_intruded
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bCannotBeIntruded); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bCannotBeIntruded = (byte)(value ? 1 : 0); }
    }

    public bool xdirectory
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bEnableXDirectory); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bEnableXDirectory = (byte)(value ? 1 : 0); }
    }

    public bool forcelogin
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bForceLogin); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bForceLogin = (byte)(value ? 1 : 0); }
    }

    public bool forceaccountcode
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bForceAccountCode); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bForceAccountCode = (byte)(value ? 1 : 0); }
    }

    public bool forceauthcode
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bForceAuthorizationCode); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bForceAuthorizationCode = (byte)(value ? 1 : 0); }
    }

    public bool csr
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bCSR); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bCSR = (byte)(value ? 1 : 0); }
    }

    /// <summary>
    /// On systems at version 10.1 or higher, a stored -1 reads as 9 and any other stored value
    /// below 10 reads as 10. For example, a stored 4 reads as 10. On older systems, or when there
    /// is no system, the raw value is returned.
    /// </summary>
    public int acw_time
    {
        get
        {
            int result;
            ManagedCfgSystem pSystem = this.ObjectsManagedSystem();
            result = _cfgUserRestrictions->nAfterCallWorkTimeSec;
            if ((pSystem != null) && pSystem.Version10p1AndHigher)
            {
                if (result == -1)
                    result = 9;
                else
                {
                    if (result < 10)
                        result = 10;
                }
            }
            return result;
        }
        // On version 10.1 and higher, 9 is stored as the -1 marker, so it reads back as 9. The
        // uint cast limits the clamp to 0 through 8, which are stored as 10. Negative values wrap
        // to large unsigned numbers, skip the clamp, and are stored unchanged. For example, -3 is
        // stored as -3 and then reads as 10.
        set
        {
            ManagedCfgSystem pSystem = this.ObjectsManagedSystem();
            if ((pSystem != null) && pSystem.Version10p1AndHigher)
            {
                if (value == 9)
                    value = -1;
                else
                {
                    if ((uint)value <= 9)
                        value = 10;
                }
            }
            _cfgUserRestrictions->nAfterCallWorkTimeSec = value;
        }
    }
    
    public bool acw_auto
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bAutomationAfterCallWork); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bAutomationAfterCallWork = (byte)(value ? 1 : 0); }
    }
    
    public bool acw_control
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bUserControlledAfterCallWork); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bUserControlledAfterCallWork = (byte)(value ? 1 : 0); }
    }

    public bool dtmf_call_ctrl
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bDTMFCallControl); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bDTMFCallControl = (byte)(value ? 1 : 0); }
    }

    /// <summary>
    /// Inbound converts through int between the native and managed recording enums, while outbound
    /// sets the value through SetValue. Both setters store the numeric value of Native.
    /// </summary>
    public ManagedAutoRecInfoId
    record_calls_inbound
    {
        get { return new
            ManagedAutoRecInfoId((AutoRecording)((int)_cfgUserRestrictions->eAIAutoRecInbound)); }
        set { _cfgUserRestrictions->eAIAutoRecInbound = (AutoRecOutput)((int)value.Native); }
    }

    public ManagedAutoRecInfoId
    record_calls_outbound
    {
        get
        {
            ManagedAutoRecInfoId
            id = new ManagedAutoRecInfoId();
            id.SetValue((int)_cfgUserRestrictions->eAIAutoRecOutbound);
            return id;
        }
        set 
        { 
            _cfgUserRestrictions->eAIAutoRecOutbound = (AutoRecOutput)((int)value.Native); 
        }
    }

    public bool can_accept_collect_calls
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bCanAcceptColectCalls); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bCanAcceptColectCalls = (byte)(value ? 1 : 0); }
    }

    public bool can_do_pm_conferencing
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bCanDoPMConferencing); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bCanDoPMConferencing = (byte)(value ? 1 : 0); }
    }

    public PMTypeInfo phone_manager_type
    {
        get { return new PMTypeInfo(_cfgUserRestrictions->ePMType); }
        set { _cfgUserRestrictions->ePMType = value.Type; }
    }
           
    /// <summary>
    /// Like no_answer_time, 0 means unset and maps to an empty string. Unlike it, nonzero values
    /// are neither clamped nor replaced by a system default.
    /// </summary>
    public string transfer_return_time
    {
        get
        {
            uint value = (uint)_cfgUserRestrictions->dwTransferReturnTime;
            if (value == 0)
                return string.Empty;
            return string.Format("{0}", value);
        }
        set
        {
            uint time = 0;
            if (false == String.IsNullOrEmpty(value))
            {
                time = Convert.ToUInt32(value);
            }
            _cfgUserRestrictions->dwTransferReturnTime = (int)time;
        }
    }

    /// <summary>
    /// Validate compares this raw value with no_answer_time and warns when it is not smaller.
    /// </summary>
    public int coverage_time
    {
        get { return _cfgUserRestrictions->dwCoverageTime; }
        set { _cfgUserRestrictions->dwCoverageTime = value; }
    }

    public bool auto_VRL
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bEnableAutoVRL); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bEnableAutoVRL = (byte)(value ? 1 : 0); }
    }

    public bool manual_VRL
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bManualVRLEnabled); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bManualVRLEnabled = (byte)(value ? 1 : 0); }
    }

    public bool operator_recording
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bOperatorRecording); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bOperatorRecording = (byte)(value ? 1 : 0); }
    }

    public bool do_not_disturb
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bDoNotDisturb); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bDoNotDisturb = (byte)(value ? 1 : 0); }
    }

    public bool AutoIntDeny
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bAutoIntDeny); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bAutoIntDeny = (byte)(value ? 1 : 0); }
    }

    public bool BlockForwarding
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bBlockForwarding); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bBlockForwarding = (byte)(value ? 1 : 0); }
    }

    public bool to_external
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bCallsToExternal); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bCallsToExternal = (byte)(value ? 1 : 0); }
    }

    public ManagedUserRightConditionId
    to_external_conditions
    {
        get
        {
            // Tests bit 9 (value 512) of eTemplateOptions. The getter only ever returns RCTemplate
            // or RCNone.
            bool FlagIsOn = (0 <
                (_cfgUserRestrictions->eTemplateOptions >> 9 & 1));
            if (FlagIsOn)
            {
                return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
            }
            return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
        }
        set
        {
            // Any condition other than RCTemplate, including RCLocked, sets template_to_external
            // to false.
            if (value.Native == UserRightConditionType.RCTemplate)
            {
                template_to_external = true;
            }
            else
            {
                template_to_external = false;
            }
        }
    }

    /// <summary>
    /// The native field is unsigned, so a negative value wraps when stored and reads back negative
    /// after the int cast.
    /// </summary>
    public int TwinnedDialDelay
    {
        get { return (int)(_cfgUserRestrictions->dwTwinnedDialDelay); }
        set { _cfgUserRestrictions->dwTwinnedDialDelay = (UInt32)(value); }
    }

    public bool TwinnedEligibleForForwarded
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bTWEligibleForForwarded); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bTWEligibleForForwarded = (byte)(value ? 1 : 0); }
    }

    public bool TwinnedEligibleForGroup
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return (1 == _cfgUserRestrictions->bTWEligibleForGroup); }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _cfgUserRestrictions->bTWEligibleForGroup = (byte)(value ? 1 : 0); }
    }
    
    public string VoicemailReception
    {
        get
        {
            // Reads the raw native string and passes it through TranslateNumber. The setter passes
            // the value through LookupNumber and copies it into the native buffer with a limit of
            // 34.
            return TranslateNumber(new string(_cfgUserRestrictions->szVoicemailReception));
        }
        set
        {
            ManagedAssistant.CopyManagedString(_cfgUserRestrictions->szVoicemailReception, 
                this.LookupNumber(value), 34);
        }
    }

    public bool unlocked_VoicemailReception
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // True exactly when bit 2 (value 4) of eTemplateAdvancedOptions2 is clear. This makes
            // it the inverse of the template_VoicemailReception getter. It has no setter.
            return ((0 ==
                (((UInt32)_cfgUserRestrictions->eTemplateAdvancedOptions2 >> 2) & 1)));
        }
    }

    public bool template_VoicemailReception
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return (0 <
                (((UInt32)_cfgUserRestrictions->eTemplateAdvancedOptions2 >> 2) & 1));
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            // Sets or clears only bit 2. The mask 0xfffffffb keeps every other bit, so other
            // template options are untouched.
            if (value)
            {
                _cfgUserRestrictions->eTemplateAdvancedOptions2 = (CfgUserAdvancedOptions2)((uint)_cfgUserRestrictions->eTemplateAdvancedOptions2 | 4);
            }
            else
            {
                _cfgUserRestrictions->eTemplateAdvancedOptions2 = (CfgUserAdvancedOptions2)((uint)_cfgUserRestrictions->eTemplateAdvancedOptions2 & 0xfffffffb);
            }
        }
    }

    public ManagedUserRightConditionId
    VoicemailReception_conditions
    {
        get
        {
            // Returns RCTemplate when bit 2 is set. When it is clear, unlocked_VoicemailReception
            // is true, so the result is RCNone.
            bool FlagIsOn = (0 <
                ((UInt32)_cfgUserRestrictions->eTemplateAdvancedOptions2 >> 2 & 1));
            if (FlagIsOn)
            {
                return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
            }
            if (unlocked_VoicemailReception)
            {
                return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }
            return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
        }
        set
        {
            // Any condition other than RCTemplate, including RCLocked, clears bit 2 through
            // template_VoicemailReception.
            if (value.Native == UserRightConditionType.RCTemplate)
            {
                template_VoicemailReception = true;
            }
            else
            {
                template_VoicemailReception = false;
            }
        }
    }
}
