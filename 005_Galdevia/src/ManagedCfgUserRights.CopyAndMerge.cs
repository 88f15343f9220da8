/*
 * Copies a user's settings into this rights record's native restrictions struct, merges the record
 * back while keeping references to its name consistent, and supplies display metadata, a
 * short-code list view and bulk template or lock switches. CopyFromUser pairs most copied values
 * with a template flag that is set to true. Merge first handles a rename, then zeroes call-bar
 * fields on every user before delegating to the base merge. TemplateAll/TemplateNone and
 * LockAll/LockNone overwrite whole native words rather than individual flags. ParameterNames
 * yields a fixed, ordered list of parameter names.
 */
using System;

	public partial class ManagedCfgUserRights : ManagedRecord
	{
        /// <summary>
        /// Returns false and changes nothing when user is null, otherwise true after copying. Most
        /// settings are written as a pair: the matching template flag is set to true, then the
        /// value goes either into the native struct through the pointer or through a property of
        /// this class.
        /// </summary>
        public unsafe bool CopyFromUser(ManagedCfgUser user)
		{
			if ( user != null )
			{
				// An empty locale is skipped, leaving both to_locale and template_locale as they
				// were. A non-empty locale is lowercased with invariant rules before the copy.
				if ( user.Locale.Length > 0 )
							{
					ManagedAssistant.CopyManagedString( _cfgUserRestrictions->cfgRestriction.to_locale, user.Locale.ToLowerInvariant(), 4 );
					template_locale = true;
						}

				template_priority = true;
                // The priority is narrowed to sbyte, so the stored value must fit that range.
                _cfgUserRestrictions->priority = (sbyte)user.Priority;

                template_voicemail = true;
                _cfgUserRestrictions->voicemail = user.VoicemailOn;

				template_voicemail_ringback = true;
                _cfgUserRestrictions->voicemail_ringback = user.VoicemailRingback;

				template_do_not_disturb = true;
                _cfgUserRestrictions->do_not_disturb = user.DoNotDisturb;

				template_outgoing_call_bar = true;
				CallBar = user.OutgoingCallBar;
                
				// Short codes, like the locale, are copied and marked only when the user has at
				// least one, so an empty list leaves the record's existing short codes and flag
				// untouched.
				if (user.ShortCodes.Count > 0 )
				{
					template_short_code 			= true ;
										
					// Copy short code list
					_cfgUserRestrictions->short_codes.CopyList(ManagedShortCodeList.FromIndirectListObj(user._user) );
				}

				// If this user has already defined it's buttonboard, mark that button
				// programming has been defined. This has to be after the copy from user above.
				if (user.DSSKeys.Count > 0 )
				{
					// Only the flag is set here. No DSS key data is copied into this record.
					template_button_programming = true; // the information is inside the user record. Not used by set.
				}
				
				// these flags aren't set by PD create and must have this executed
				_cfgUserRestrictions->SetDefaultFlags(); 

				template_no_answer_time = true;
				no_answer_time					 = user.NoAnswerTime;

				template_transfer_return_time = true;
				transfer_return_time				= user.TransferReturnTime;

				template_wrap_up_time = true;
                // The user's wrap-up time is scaled by 1000 before it is stored, so a user value
                // of 5 is written as 5000.
                _cfgUserRestrictions->wrap_up_time = user.WrapUpTime * 1000;

				template_coverage = true;
               _cfgUserRestrictions->coveragetime = user.CoverageTime;
                
				template_can_intrude = true; 
                _cfgUserRestrictions->can_intrude = user.CanIntrude;
                
				template_cannot_be_intruded = true;
                _cfgUserRestrictions->cannot_be_intruded = user.CannotBeIntruded;

                template_AutoIntDeny = true;
                _cfgUserRestrictions->cfgFeatureFlags.AutoIntDeny = user.AutoIntDeny;

                template_BlockForwarding = true;
                _cfgUserRestrictions->BlockForwarding = user.BlockForwarding;

                template_call_waiting = true;
                _cfgUserRestrictions->call_waiting = user.CallWaitingOn;

                template_busy_on_held = true;
                _cfgUserRestrictions->busy_on_held = user.BusyOnHeld;

				template_login = true;
                _cfgUserRestrictions->login = user.ForceLogin;

                template_force_account_code = true;
                _cfgUserRestrictions->force_account_code = user.ForceAccountCode;

                template_force_auth_code = true;
                _cfgUserRestrictions->force_auth_code = user.ForceAuthCode;

				template_csr = true;
                _cfgUserRestrictions->csr = user.CustomerServiceRep;

                template_acw_time = true;
				acw_time = user.ACWTime;
                
				template_acw_auto = true;
                _cfgUserRestrictions->acw_auto = user.AutoACW;

                template_acw_control = true;
                _cfgUserRestrictions->acw_control = user.CanControlACW;

                template_phone_manager_can_change = true;
				phone_manager_can_change = user.PhoneManagerCanChange;
				
				template_phone_manager_type = true;
                _cfgUserRestrictions->phone_manager_type = (int)user.PMType.Type;

				template_phone_manager_agent_mode = true;
                _cfgUserRestrictions->phone_manager_agent_mode = user.phone_manager_agent_mode;

				template_phone_manager_popup_options = true;
                _cfgUserRestrictions->phone_manager_popup_options = (int)user.PopupOptions;

				// This one flag covers two native fields: phone_manager_options on the next line
				// and phone_manager_configuration_options just after it.
				template_phone_manager_configuration_options = true;
                _cfgUserRestrictions->phone_manager_options = (int)user.PhoneManagerOptions;

                _cfgUserRestrictions->phone_manager_configuration_options = (int)user.PhoneManagerConfigureOptions;

                template_phone_manager_call_status_options = true;
                _cfgUserRestrictions->phone_manager_call_status_options = (int) user.PhoneManagerCallStatusOptions;

                template_phone_manager_hide_options = true;
                _cfgUserRestrictions->phone_manager_hide_options = (int) user.PhoneManagerCloseOptions;

                // The three twinned settings are copied without setting any template flag, unlike
                // the fields around them.
                _cfgUserRestrictions->nTwinnedDialDelay = user.TwinnedDialDelay;

                _cfgUserRestrictions->fTwinnedEligibleForHg = user.TwinnedEligibleForGroup;

                _cfgUserRestrictions->fTwinnedEligibleForFwd = user.TwinnedEligibleForForwarded;

                template_to_external = true;
                _cfgUserRestrictions->inhibit_off_switch_forward = user.InhibitOffSwitchForwarding;
                
                template_CallLogTimeout = true;
                CallLogTimeout = user.CallLogTimeout;

                template_VoicemailReception = true;
                // Each of the three voicemail reception values is run through LookupNumber, and
                // the result is copied into its native buffer with 34 as the size argument.
                ManagedAssistant.CopyManagedString(_cfgUserRestrictions->vm_reception, LookupNumber(user.VoicemailReception), 34);

                template_VoicemailReception2 = true;
                ManagedAssistant.CopyManagedString(_cfgUserRestrictions->vm_reception2, LookupNumber(user.VoicemailReception2), 34);

                template_VoicemailReception3 = true;
                ManagedAssistant.CopyManagedString(_cfgUserRestrictions->vm_reception3, LookupNumber(user.VoicemailReception3), 34);

                // The rights record gets its own clones of the three park-and-page objects instead
                // of holding the user's instances.
                ParkAndPage1 = (ManagedCfgParkAndPage)user.ParkAndPage1.Clone();
                ParkAndPage2 = (ManagedCfgParkAndPage)user.ParkAndPage2.Clone();
                ParkAndPage3 = (ManagedCfgParkAndPage)user.ParkAndPage3.Clone();

				return true;
			}
			return false;
		}

        /// <summary>
        /// Runs the local fix-ups first and returns the base merge's result.
        /// </summary>
        public override unsafe bool Merge(CfgGUIDListObj* destination, uint* differences)
		{
            // Bit value 2 of the differences mask gates the rename handling. The old name is read
            // from the destination's native mName buffer up to its terminating null. An empty old
            // name skips propagation.
            if ((*differences & 2u) != 0)
			{
                string oldName = new string(&destination->mName[0]);
                if (!string.IsNullOrEmpty(oldName))
                {
                    // Check any config objects for references to the old name and update.
                    PropagateNameChange(oldName, Name);
                }
            }

			// Every user returned by the system has its callBarMangement and possibleCallBar
			// cleared to 0 before the base merge runs.
			foreach (ManagedCfgUser user in ObjectsManagedSystem().Users())
			{
				unsafe
				{
					user._user->poorOne_cfgUserRights.cfgRestriction.callBarMangement = 0;
					user._user->possibleCallBar = 0;
				}
			}
			return base.Merge(destination, differences);
		}

		public override bool MergeRemove()
		{
			// On removal, every reference to this record's name is rewritten to an empty string.
			// The method always reports success.
			PropagateNameChange(Name, string.Empty);
			return true;
		}

		public override unsafe string ToString()
		{
			// The name is shown only while the native restrictions pointer is set. Otherwise the
			// record's type name is returned.
			if (_cfgUserRestrictions != null)
				return Name;

			return this.Type.ToString();
		}

		public override string GetKeyFieldValue()
		{
			return Name;
		}

		public override int GetDefaultDisplayFieldCount()
		{
			// This count must match the three entries built in GetDefaultDisplayFields and the
			// three names accepted by IsForDisplay.
			return 3;
		}

		public override ManagedFieldInfo[] GetDefaultDisplayFields()
		{
			// The field order here is Name, Priority, CallBar. The same three names appear in
			// IsForDisplay.
			ManagedFieldInfo[] result = new ManagedFieldInfo[3];
			result[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
			result[1] = new ManagedFieldInfo("Priority", GetDisplayName("Priority"));
			result[2] = new ManagedFieldInfo("CallBar", GetDisplayName("CallBar"));
			return result;
		}

		public override ManagedFieldInfo[] GetKeyFields()
		{
			// Name is the single key field, consistent with GetKeyFieldValue and IsKeyField.
			ManagedFieldInfo[] result = new ManagedFieldInfo[1];
			result[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
			return result;
		}

		public override bool IsKeyField(string fieldName)
		{
			// The comparison is ordinal and case-sensitive, so "name" is not treated as a key
			// field.
			return (fieldName == "Name");
		}

		public override bool IsForDisplay(string name)
		{
			return (name == "Name" || name == "Priority" || name == "CallBar");
		}

		/// <summary>
		/// Rebuilds the list view from scratch, one row per short code. Each row holds the code,
		/// then sub-items for the telephone number, the feature text and the line group id, so the
		/// control's columns must follow that order. Layout is suspended during the rebuild and
		/// resumed afterwards.
		/// </summary>
		public void PopulateControlWithShortCodes(System.Windows.Forms.ListView lv)
		{
			lv.SuspendLayout();
			lv.Items.Clear();

			ManagedShortCodeList shortCodeList = GetShortCodeList();
			for (int i = 0; i < shortCodeList.Count; i++)
			{
                ManagedCfgShortCode cfgShortCode = shortCodeList.GetShortCode(i);
                System.Windows.Forms.ListViewItem item = lv.Items.Add(cfgShortCode.Code);
                item.SubItems.Add(cfgShortCode.TelephoneNumber);
                item.SubItems.Add(ManagedCfgShortCode.FeatureAsString(cfgShortCode.Feature.featureId));
                item.SubItems.Add(System.Convert.ToString(cfgShortCode.LineGroupId));
            }

			lv.ResumeLayout();
		}

		/// <summary>
		/// Virtual, so a subclass can extend what a rename touches. The base version updates user
		/// administration fields first, then auth code records. Merge and MergeRemove both call it.
		/// </summary>
		public virtual void PropagateNameChange( string oldValue, string newValue )
		{
			// Update the user administration fields
			UpdateUsers( oldValue, newValue, UpdateType.UserRights, this.Type);

			// Update the AuthCode records
			UpdateAuthCodes( oldValue, newValue, this.Type);
		}

        public unsafe ManagedShortCodeList GetShortCodeList()
		{
			// Each call creates a new wrapper built on the address of the native short code list
			// inside the restrictions struct. The list's contents are not copied out.
			return new ManagedShortCodeList(ObjectsManagedSystem(), &(_cfgUserRestrictions->short_codes.shortCodeList) );
		}

         public virtual unsafe bool TemplateAll()
        {
            // Setting both raw template words to -1 sets every bit in them. TemplateNone does the
            // reverse by setting them to 0. Each of these methods always returns true.
            _cfgUserRestrictions->cfgTemplateFlags.rawWord1 = -1;
            _cfgUserRestrictions->cfgTemplateFlags.rawWord2 = -1;
            return true;
        }

        /// <summary>
        /// LockAll zeroes the whole phone_manager_options word. LockNone sets it to -1, turning
        /// every bit on.
        /// </summary>
        public virtual unsafe bool LockAll() 
        {
		    // Inactivate all phone mgr manager options.
		    _cfgUserRestrictions->phone_manager_options = 0;
		    return true;
        }

        public virtual unsafe bool TemplateNone()
        {
            _cfgUserRestrictions->cfgTemplateFlags.rawWord1 = 0;
		    _cfgUserRestrictions->cfgTemplateFlags.rawWord2 = 0;
		    return true;
        }

        public virtual unsafe bool LockNone()
        {
		    // Activate all phone mgr manager options.
		    _cfgUserRestrictions->phone_manager_options = -1;
		    return true;
        }

        /// <summary>
        /// Builds the names in a fixed order and puts the delimiter after every name except the
        /// last. With "," the result reads
        /// "USR_Name,USR_Priority,…,USR_BlockForwarding,USR_ApplicationServersGroup", with no
        /// trailing delimiter. An empty delimiter runs the names together.
        /// </summary>
        public static string ParameterNames(string delimiter)
        {
            string names = string.Empty;
            names = names + "USR_Name" + delimiter;
            names = names + "USR_Priority" + delimiter;
            names	= names + "USR_OutGointCallBar" + delimiter;
            names	= names + "USR_ShortCodes" + delimiter;
            names	= names + "USR_NoAnswerTime" + delimiter;
            names	= names + "USR_BusyOnHeld" + delimiter;
            names	= names + "USR_CallWaitingOn" + delimiter;
            names	= names + "USR_VoicemailOn" + delimiter;
            names	= names + "USR_VoicemailRingback" + delimiter;
            names	= names + "USR_WrapUpTime" + delimiter;
            names	= names + "USR_CanIntrude" + delimiter;
            names	= names + "USR_CannotBeIntruded" + delimiter;
            names	= names + "USR_Forcelogin" + delimiter;
            names	= names + "USR_ForceaAccountCode" + delimiter;
            names	= names + "USR_ForceAuthCode" + delimiter; 	
            names	= names + "USR_InhibitOffSwitchCalls" + delimiter;
            names	= names + "USR_Locale" + delimiter;
            names	= names + "USR_PhoneManagerType" + delimiter;
            names	= names + "USR_TransferReturnTime" + delimiter;
            names	= names + "USR_CoverageTime" + delimiter;
            names	= names + "USR_DoNotDisturb" + delimiter;
            names	= names + "USR_ForwardOnBusy" + delimiter;
            names	= names + "USR_ForwardOnNoAnswer" + delimiter;
            names	= names + "USR_ForwardUnconditional" + delimiter;
            names	= names + "USR_ForwardHuntGroup" + delimiter;
            names	= names + "USR_ForwardOnInternal" + delimiter;
            names	= names + "USR_LoginIdlePeriod" + delimiter;
            names	= names + "USR_AutoVRL" + delimiter;
            names	= names + "USR_ManualVRL" + delimiter;
            names	= names + "USR_OperatorRecording" + delimiter;
            names	= names + "USR_CanAcceptCollectCalls" + delimiter;
            names	= names + "USR_CanDoPmConferencing" + delimiter;
            names	= names + "USR_Xdirectory" + delimiter;
            names	= names + "USR_RecordCallsInbound" + delimiter;
            names	= names + "USR_RecordCallsOutbound" + delimiter;
            names	= names + "USR_DefaultUserRight" + delimiter;
            names	= names + "USR_AdvancedUserRights" + delimiter;
            names	= names + "USR_UserRightsVersion" + delimiter;
            names	= names + "USR_MergeProgramming" + delimiter;
            names	= names + "USR_TemplateAdvancedChanges" + delimiter; 
            names	= names + "USR_TemplatePhoneManagerChanges" + delimiter;
            names	= names + "USR_AllowedPhoneManagerTypes" + delimiter; 
            names	= names + "USR_AgentMode" + delimiter;
            names	= names + "USR_PhoneManagerCanChange" + delimiter; 
            names	= names + "USR_PhoneManagerVoipMode" + delimiter;
            names	= names + "USR_PopupOptions" + delimiter;
            names	= names + "USR_PhoneManagerCallStatusOptions" + delimiter;
            names	= names + "USR_PhoneManagerOptions" + delimiter;
            names	= names + "USR_PhoneManagerConfigureOptions" + delimiter;
            names	= names + "USR_HideOptions" + delimiter;
            names	= names + "USR_CompactOptions" + delimiter;
            names	= names + "USR_MobileDialDelay" + delimiter;
            names	= names + "USR_MobileEligibleForGroupCalls" + delimiter;
            names	= names + "USR_MobileEligibleForForwardedCalls" + delimiter; 
            names	= names + "USR_ActiveKeys" + delimiter;
            names	= names + "USR_Guid" + delimiter;
            names	= names + "USR_CustomerServiceRep" + delimiter;
            names	= names + "USR_ACWTime" + delimiter;
            names	= names + "USR_AutoACW" + delimiter;
            names	= names + "USR_dtmf_call_ctrl" + delimiter;
            names	= names + "USR_CoverageGroup" + delimiter;
            names	= names + "USR_template_advanced_changes2" + delimiter;
            names	= names + "USR_VoicemailReception" + delimiter;
            names	= names + "USR_VoicemailReception2" + delimiter;
            names	= names + "USR_VoicemailReception3" + delimiter;
            names	= names + "USR_CallLoggingCentralised" + delimiter;
            names	= names + "USR_LogMissedCallsFromTheseHgs" + delimiter;
            names	= names + "USR_CallLogTimeout" + delimiter;
			names = names + "USR_AutoIntDeny" + delimiter;
			names = names + "USR_BlockForwarding" + delimiter;
			// Because this last name carries no delimiter, any name added after it must also add
			// the delimiter before itself, or the entries will run together.
			names = names + "USR_ApplicationServersGroup";
            return names;
        }
    }
