/*
 * Exposes the phone manager options of a native user-restrictions record as managed properties,
 * reading and writing bits through the _cfgUserRestrictions pointer. Each configurable option
 * comes in a group of three properties. A read/write template flag and a read-only unlocked flag
 * (the inverse of a NoUpdate bit) sit in m_BitField1, and a conditions property folds them into
 * one ManagedUserRightConditionId. Popup, show and hide flags map one-to-one onto bits in
 * m_BitField2, m_BitField3 and m_BitField4. The remaining properties either return constants and
 * drop writes, or pass an integer straight through. Every bit-backed accessor dereferences the
 * pointer, so it must reference a live record whenever one is called.
 */
using System;
using System.Runtime.InteropServices.ComTypes;


    public unsafe partial class ManagedCfgUserRights : ManagedRecord
    {
        /// <summary>
        /// The template bit is checked first, so it outranks the lock. If the template bit and the
        /// lock are both set, the result is RCTemplate. If the template bit is clear and the option
        /// is not unlocked, the result is RCLocked. Otherwise it is RCNone.
        /// </summary>
        public ManagedUserRightConditionId phone_manager_configure_do_not_disturb_conditions
        {
            get
            {
                if (_cfgUserRestrictions->m_BitField1.Bmp.ConfigureDoNotDisturb_UseTemplate == true)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_configure_do_not_disturb == false)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }

            // The setter writes only the template bit, and the lock state is left untouched. Both
            // RCLocked and RCNone clear the template bit. Writing RCLocked therefore reads back as
            // RCLocked only if the record already marks the option as not updatable, and as RCNone
            // otherwise.
            set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_configure_do_not_disturb = true;
                else
                    template_phone_manager_configure_do_not_disturb = false;
            }
        }

        // phone_manager_configure_compact_mode

        public bool template_phone_manager_configure_compact_mode
        {
            // The getter and setter touch the same single bit, so a value written here reads
            // straight back and also feeds phone_manager_configure_compact_mode_conditions.
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureCompactMode_UseTemplate;  }
            set { _cfgUserRestrictions->m_BitField1.Bmp.ConfigureCompactMode_UseTemplate = value; }
        }

        /// <summary>
        /// This property has no setter. It is true exactly when ConfigureCompactMode_NoUpdate is
        /// false, so the lock can only change through whatever writes the native record.
        /// </summary>
        public bool unlocked_phone_manager_configure_compact_mode
        {
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureCompactMode_NoUpdate == false; }
        }

        public ManagedUserRightConditionId phone_manager_configure_compact_mode_conditions
        {
            get
            {
                // The precedence is template first, then lock, then none. For example, UseTemplate
                // false with NoUpdate true gives RCLocked.
                if (_cfgUserRestrictions->m_BitField1.Bmp.ConfigureCompactMode_UseTemplate == true)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_configure_compact_mode == false)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }

            set
            {
                // Any condition other than RCTemplate clears ConfigureCompactMode_UseTemplate.
                // ConfigureCompactMode_NoUpdate is never written, so a later read can still report
                // RCLocked.
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_configure_compact_mode = true;
                else
                    template_phone_manager_configure_compact_mode = false;
            }
        }

        // template_phone_manager_configure_screen_pop

        public bool template_phone_manager_configure_screen_pop
        {
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureScreenPops_UseTemplate; }
            set { _cfgUserRestrictions->m_BitField1.Bmp.ConfigureScreenPops_UseTemplate = value; }
        }

        /// <summary>
        /// Like the other unlocked flags, this negates a NoUpdate bit and is read-only.
        /// </summary>
        public bool unlocked_phone_manager_configure_screen_pop
        {
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureScreenPops_NoUpdate == false; }
        }

        public ManagedUserRightConditionId phone_manager_configure_screen_pop_conditions
        {
            get
            {
                // The screen pop conditions use the same three-way mapping as compact mode, driven
                // by the ConfigureScreenPops bits.
                if (_cfgUserRestrictions->m_BitField1.Bmp.ConfigureScreenPops_UseTemplate == true)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_configure_screen_pop == false)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }

            set
            {
                // Only ConfigureScreenPops_UseTemplate changes here. Passing RCNone while the
                // NoUpdate bit is set reads back as RCLocked.
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_configure_screen_pop = true;
                else
                    template_phone_manager_configure_screen_pop = false;
            }
        }

		// template_phone_manager_configure_agent_mode

		public bool template_phone_manager_configure_agent_mode
		{
			get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureAgentMode_UseTemplate; }
			set { _cfgUserRestrictions->m_BitField1.Bmp.ConfigureAgentMode_UseTemplate = value; }
		}

		/// <summary>
		/// Agent mode's lock is the negation of ConfigureAgentMode_NoUpdate and has no setter.
		/// </summary>
		public bool unlocked_phone_manager_configure_agent_mode
		{
			get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureAgentMode_NoUpdate == false; }
		}

		public ManagedUserRightConditionId phone_manager_configure_agent_mode_conditions
		{
			get
			{
				if (_cfgUserRestrictions->m_BitField1.Bmp.ConfigureAgentMode_UseTemplate == true)
					return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
				else if (unlocked_phone_manager_configure_agent_mode == false)
					return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
				else
					return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
			}

			set
			{
				// The rule from the other option groups holds here: RCTemplate sets the template
				// bit, and every other value clears it.
				if (value.Native == UserRightConditionType.RCTemplate)
					template_phone_manager_configure_agent_mode = true;
				else
					template_phone_manager_configure_agent_mode = false;
			}
		}

		// phone_manager_configure_voicemail

		public bool template_phone_manager_configure_voicemail
        {
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureVoicemail_UseTemplate; }
            set { _cfgUserRestrictions->m_BitField1.Bmp.ConfigureVoicemail_UseTemplate = value; }
        }


        /// <summary>
        /// The voicemail lock state comes only from the native ConfigureVoicemail_NoUpdate bit,
        /// since there is no setter.
        /// </summary>
        public bool unlocked_phone_manager_configure_voicemail
        {
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureVoicemail_NoUpdate == false; }
        }

        public ManagedUserRightConditionId phone_manager_configure_voicemail_conditions
        {
            get 
            {
                // Like the DND, compact mode, screen pop and agent mode conditions, this one
                // reports RCLocked when the voicemail NoUpdate bit is set and the template flag
                // is clear.
                if (_cfgUserRestrictions->m_BitField1.Bmp.ConfigureVoicemail_UseTemplate == true)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_configure_voicemail == false)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }

            set
            {
                // Writing a condition never changes the lock state. Only the template bit follows
                // the value.
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_configure_voicemail = true;
                else
                    template_phone_manager_configure_voicemail = false;
            }
        }

        // phone_manager_configure_options

        public bool template_phone_manager_configure_options
        {
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureOptions_UseTemplate; }
            set { _cfgUserRestrictions->m_BitField1.Bmp.ConfigureOptions_UseTemplate = value; }
        }


        /// <summary>
        /// This is read-only. It is true when ConfigureOptions_NoUpdate is clear.
        /// </summary>
        public bool unlocked_phone_manager_configure_options
        {
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ConfigureOptions_NoUpdate == false; }
        }

        public ManagedUserRightConditionId phone_manager_configure_options_conditions
        {
            get
            {
                // As with voicemail, the options NoUpdate bit yields RCLocked when the template
                // flag is clear.
                if (_cfgUserRestrictions->m_BitField1.Bmp.ConfigureOptions_UseTemplate == true)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_configure_options == false)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }

            set
            {
                // RCTemplate sets ConfigureOptions_UseTemplate, and RCLocked or RCNone clear it.
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_configure_options = true;
                else
                    template_phone_manager_configure_options = false;
            }
        }

        /// <summary>
        /// The popup flags live in m_BitField2, apart from the template and NoUpdate bits in
        /// m_BitField1. No condition or lock check guards them, so each write lands directly.
        /// </summary>
        public bool popup_ringing
        {
            get { return _cfgUserRestrictions->m_BitField2.Bmp.PopupForRinging; }
            set { _cfgUserRestrictions->m_BitField2.Bmp.PopupForRinging = value; }
        }


        /// <summary>
        /// This is a direct bit mapping. Setting it does not affect the other popup bits.
        /// </summary>
        public bool popup_answering
        {
            get { return _cfgUserRestrictions->m_BitField2.Bmp.PopupForAnswering; }
            set { _cfgUserRestrictions->m_BitField2.Bmp.PopupForAnswering = value; }
        }


        public bool popup_internal
        {
            get { return _cfgUserRestrictions->m_BitField2.Bmp.PopupForInternal; }
            set { _cfgUserRestrictions->m_BitField2.Bmp.PopupForInternal = value; }
        }


        public bool popup_external
        {
            get { return _cfgUserRestrictions->m_BitField2.Bmp.PopupForExternal; }
            set { _cfgUserRestrictions->m_BitField2.Bmp.PopupForExternal = value; }
        }


        /// <summary>
        /// Like the other popup flags, this has no template or lock counterpart in this code.
        /// </summary>
        public bool popup_outlook
        {
            get { return _cfgUserRestrictions->m_BitField2.Bmp.PopupForOutlook; }
            set { _cfgUserRestrictions->m_BitField2.Bmp.PopupForOutlook = value; }
        }


        /// <summary>
        /// The show flags are independent bits of m_BitField3, and each setter changes exactly one
        /// bit.
        /// </summary>
        public bool show_call_status
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowCallStatus; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowCallStatus = value; }
        }


        public bool show_missed
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowMissed; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowMissed = value; }
        }


        public bool show_incoming
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowIncomingCalls; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowIncomingCalls = value; }
        }


        public bool show_outgoing
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowOutgoingCalls; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowOutgoingCalls = value; }
        }


        public bool show_messages
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowMessages; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowMessages = value; }
        }


        /// <summary>
        /// show_all_calls is its own bit. Setting it to true does not set the incoming, outgoing,
        /// missed or messages bits shown above, and reading it says nothing about them.
        /// </summary>
        public bool show_all_calls
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowAllCalls; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowAllCalls = value; }
        }


        public bool show_account_codes
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowAccountCodes; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowAccountCodes = value; }
        }


        public bool show_speed_dials
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowSpeedDials; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowSpeedDials = value; }
        }


        /// <summary>
        /// This is a direct read and write of ShowCostOfCalls, with no dependency on the other show
        /// bits.
        /// </summary>
        public bool show_cost_of_calls
        {
            get { return _cfgUserRestrictions->m_BitField3.Bmp.ShowCostOfCalls; }
            set { _cfgUserRestrictions->m_BitField3.Bmp.ShowCostOfCalls = value; }
        }


		/// <summary>
		/// The hide flags occupy m_BitField4 and are stored independently of each other.
		/// </summary>
		public bool hide_on_close
		{
			get { return _cfgUserRestrictions->m_BitField4.Bmp.HideOnClose; }
			set { _cfgUserRestrictions->m_BitField4.Bmp.HideOnClose = value; }
		}


		/// <summary>
		/// This is a plain bit accessor. No check ties it to hide_on_close.
		/// </summary>
		public bool hide_on_no_calls
		{
			get { return _cfgUserRestrictions->m_BitField4.Bmp.HideOnNoCalls; }
			set { _cfgUserRestrictions->m_BitField4.Bmp.HideOnNoCalls = value; }
		}

		// Obsolete

		public bool start_in_compact_mode
        {
            // Nothing is stored here: reads always return false and the setter discards the value,
            // so a written true reads back as false.
            get { return false; }
            set { }
        }

        public bool stay_in_compact_mode_on_incoming_call
        {
            // This is the same constant-false pattern as start_in_compact_mode. No native bit is
            // involved.
            get { return false; }
            set { }
        }

        public bool stay_in_compact_mode_on_outgoing_call
        {
            // This is constant false, and writes are dropped.
            get { return false; }
            set { }
        }


        // External Call Control
        public bool template_to_external
        {
            // The template bit for external call control sits in m_BitField1 beside the phone
            // manager template bits. No conditions property combining it with the lock is defined
            // here.
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ToExternal_UseTemplate; }
            set { _cfgUserRestrictions->m_BitField1.Bmp.ToExternal_UseTemplate = value;  }
        }


        public bool unlocked_inhibit_off_switch_calls
        {
            // This is the inverse of ToExternal_NoUpdate and is read-only, so it pairs with
            // template_to_external as the lock half of external call control.
            get { return _cfgUserRestrictions->m_BitField1.Bmp.ToExternal_NoUpdate == false; }
        }


        // Twinning Manager
        public bool template_twinned_dial_delay
        {
            // This always reports true, and the setter body is empty, so assignments have no
            // effect on the native record.
            get { return true; }
            set { ; }
        }


        public bool template_twinned_hunt_group_calls
        {
            // This is constant true and ignores writes.
            get { return true; }
            set { ; }
        }


        public bool template_twinned_forward
        {
            // This is constant true with no backing field. Setting false reads back as true.
            get { return true; }
            set { ; }
        }

        
        public unsafe int MobileDialDelay
        {
            // The integer is copied to and from the native record unchanged. No range check is
            // applied, so negative or very large values are stored as given.
            get { return _cfgUserRestrictions->m_MobileDialDelay; }
            set { _cfgUserRestrictions->m_MobileDialDelay = value; }
        }


        public bool TwinnedHuntGroupCalls
        {
            // This always returns true regardless of writes, matching
            // template_twinned_hunt_group_calls.
            get { return true; }
            set { ; }
        }


        public bool TwinnedForwardCalls
        {
            // This is constant true. The empty setter means forward-call twinning cannot be turned
            // off through this property.
            get { return true; }
            set { ; }
        }


	}
