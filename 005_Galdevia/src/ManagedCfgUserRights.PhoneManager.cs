    public partial class ManagedCfgUserRights : ManagedRecord
    {
        #region Properties
        #region Template lockable properties
        /// <summary>
        /// Template marker for the "can change" right, kept at bit 6 (0x40) of
        /// phone_manager_template_flags. Like every property in this class, it reads and writes the
        /// native restrictions struct through _cfgUserRestrictions on each access, with no managed
        /// copy, so that pointer must be valid whenever the property is used.
        /// </summary>
        public unsafe bool template_phone_manager_can_change
        {
            get
            {
                // Shift binds tighter than &, so this is (flags >> 6) & 1. For example, flags 0x44
                // gives 0x44 >> 6 = 1, then 1 & 1 = 1, so the result is true. Flags 0x3F gives 0,
                // so the result is false.
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 6 & 1);
            }

            // Besides bit 6 of phone_manager_template_flags, this setter also keeps bit 24
            // (0x1000000) of the separate template_flags field in step. The getter reads only the
            // phone_manager bit, so a change made directly to template_flags is not seen here.
            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x40;
                    // Setting the matching bit in template_flags is done only here and in the
                    // clear branch below. The other template markers in this file touch
                    // phone_manager_template_flags alone.
                    _cfgUserRestrictions->template_flags |= 0x1000000;
                }
                else
                {
                    // Clearing removes only bit 6 and bit 24. All other bits in both fields are
                    // left as they were.
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x40;
                    _cfgUserRestrictions->template_flags &= ~0x1000000;
                }
            }
        }

        /// <summary>
        /// This is the plain negation of template_phone_manager_can_change, since both read bit 6.
        /// It is true exactly when the template marker is clear.
        /// </summary>
        public unsafe bool unlocked_phone_manager_can_change
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 6 & 1);
            }
        }

        /// <summary>
        /// Maps bit 6 to a condition id. The bit set yields RCTemplate and the bit clear yields
        /// RCNone. The setter reverses this through template_phone_manager_can_change, so
        /// template_flags bit 24 changes too.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_can_change_conditions
        {
            get
            {
                // Reads the same bit 6 as the bool properties above, so the condition id and the
                // bool view always agree.
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 6 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }

             // Only RCTemplate sets the marker. Any other condition value, RCLocked included,
             // clears it, so RCLocked cannot be stored through this property.
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_can_change = true;
                else
                    template_phone_manager_can_change = false;
            }
        }

        #endregion

        #region Template likable properties
        /// <summary>
        /// Template marker for the phone manager type at bit 0 (0x01). Unlike can_change, it leaves
        /// template_flags untouched.
        /// </summary>
        public unsafe bool template_phone_manager_type
        {
            get
            {
                // Masking with 0x01 is the same test as (flags >> 0 & 1), which the unlocked and
                // conditions getters below use.
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags & 0x01);
            }
            set
            {
                if(value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x01;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x01;
            }
        }

        /// <summary>
        /// True when bit 0 is clear. For example, flags 0x02 gives 0x02 &amp; 1 = 0, so the result
        /// is true.
        /// </summary>
        public unsafe bool unlocked_phone_manager_type
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 0 & 1);
            }
        }

        /// <summary>
        /// Bit 0 set gives RCTemplate and clear gives RCNone. The setter stores RCTemplate as set
        /// and anything else as clear.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_type_conditions
        {
            get
            {
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 0 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_type = true;
                else
                    template_phone_manager_type = false;
            }
        }

        /// <summary>
        /// Template marker for agent mode at bit 1. 0x01 &lt;&lt; 1 is 0x2, so setting turns 0x01
        /// into 0x03 and clearing turns 0x03 back into 0x01.
        /// </summary>
        public unsafe bool template_phone_manager_agent_mode
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 1 & 1);
            }
            set
            {
                if(value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x01 << 1;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~(0x01 << 1);
            }
        }

        /// <summary>
        /// Negation of bit 1. It is true when the agent mode template marker is clear.
        /// </summary>
        public unsafe bool unlocked_phone_manager_agent_mode
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 1 & 1);
            }
        }

        /// <summary>
        /// Bit 1 set gives RCTemplate, and any other stored state gives RCNone. Assigning any value
        /// other than RCTemplate clears bit 1.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_agent_mode_conditions
        {
            get
            {
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 1 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_agent_mode = true;
                else
                    template_phone_manager_agent_mode = false;
            }
        }

        #endregion

        #region Template lockable options
        /// <summary>
        /// Template marker for popup options at bit 2 (0x4). Only this one bit changes. For
        /// example, 0x01 becomes 0x05 on set.
        /// </summary>
        public unsafe bool template_phone_manager_popup_options
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 2 & 1);
            }
            set
            {
                if(value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x4;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x4;
            }
        }

        /// <summary>
        /// True when bit 2 is clear, the inverse of template_phone_manager_popup_options.
        /// </summary>
        public unsafe bool unlocked_phone_manager_popup_options
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 2 & 1);
            }
        }

        /// <summary>
        /// Popup options conditions. Unlike the properties above, the getter has a three-way form,
        /// but the first two tests read the same bit 2.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_popup_options_conditions
        {
            get
            {
                // Bit 2 set returns RCTemplate. When it is clear, the unlocked property reads the
                // same bit as zero and yields RCNone.
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 2 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_popup_options)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
            }
             // Writes through template_phone_manager_popup_options. RCTemplate sets bit 2, and
             // RCNone or RCLocked both clear it.
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_popup_options = true;
                else
                    template_phone_manager_popup_options = false;
            }
        }

        /// <summary>
        /// True when bit 3 (0x8) of phone_manager_template_flags is clear.
        /// </summary>
        public unsafe bool unlocked_phone_manager_call_status_options
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 3 & 1);
            }
        }

        /// <summary>
        /// Template marker for call status options at bit 3. Setting it on 0x07 gives 0x0F.
        /// </summary>
        public unsafe bool template_phone_manager_call_status_options
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 3 & 1);
            }
            set
            {
                if(value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x8;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x8;
            }
        }

        /// <summary>
        /// Bit 3 set gives RCTemplate. When it is clear, the unlocked check on the same bit gives
        /// RCNone. Only RCTemplate sets the bit on assignment.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_call_status_options_conditions
        {
            get
            {
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 3 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_call_status_options)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
            }
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_call_status_options = true;
                else
                    template_phone_manager_call_status_options = false;
            }
        }

        /// <summary>
        /// Template marker for hide options at bit 4 (0x10). The set and clear operations leave the
        /// other template bits unchanged.
        /// </summary>
        public unsafe bool template_phone_manager_hide_options
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 4 & 1);
            }
            set
            {
                if(value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x10;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x10;
            }
        }

        /// <summary>
        /// True when bit 4 is clear.
        /// </summary>
        public unsafe bool unlocked_phone_manager_hide_options
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 4 & 1);
            }
        }

        /// <summary>
        /// Condition view of bit 4, following the same three-way pattern as popup and call status.
        /// The setter accepts only RCTemplate as "set".
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_hide_options_conditions
        {
            get
            {
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 4 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_hide_options)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
            }
            set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_hide_options = true;
                else
                    template_phone_manager_hide_options = false;
            }
        }

        /// <summary>
        /// True when bit 5 (0x20) is clear.
        /// </summary>
        public unsafe bool unlocked_phone_manager_compact_mode_options
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 5 & 1);
            }
        }

        /// <summary>
        /// Template marker for compact mode options at bit 5. For example, flags 0x20 reads true,
        /// and flags 0x1F reads false.
        /// </summary>
        public unsafe bool template_phone_manager_compact_mode_options
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 5 & 1);
            }
            set
            {
                if (value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x20;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x20;
            }
        }

        /// <summary>
        /// Bit 5 set gives RCTemplate and clear gives RCNone. Assigning anything but RCTemplate
        /// clears bit 5.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_compact_mode_options_conditions
        {
            get
            {
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 5 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_compact_mode_options)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
            }
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_compact_mode_options = true;
                else
                    template_phone_manager_compact_mode_options = false;
            }
        }

        /// <summary>
        /// Reads bit 16 (0x10000), which is well above the low group of template bits 0 to 9 used
        /// elsewhere in this file.
        /// </summary>
        public unsafe bool unlocked_phone_manager_configuration_options
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 16 & 1);
            }
        }

        /// <summary>
        /// Template marker for configuration options at bit 16. Setting it on 0x1FF gives 0x101FF,
        /// and clearing it returns 0x1FF.
        /// </summary>
        public unsafe bool template_phone_manager_configuration_options
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 16 & 1);
            }
            set
            {
                if (value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x10000;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x10000;
            }
        }

        /// <summary>
        /// Two-way mapping like can_change and type: bit 16 set gives RCTemplate, and clear gives
        /// RCNone.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_configuration_options_conditions
        {
            get
            {
                // Uses the same bit-16 test as the getters above, so this condition and
                // template_phone_manager_configuration_options stay consistent.
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 16 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
            }
            // RCTemplate sets bit 16, and every other value clears it.
            set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_configuration_options = true;
                else
                    template_phone_manager_configuration_options = false;
            }
        }

        #endregion

        #region Not lockable properties
        /// <summary>
        /// Stored as a byte in phone_manager_mode, not as a flag bit. The getter is true only for
        /// exactly 1, so a stored 2 reads as false.
        /// </summary>
        public unsafe bool phone_manager_agent_mode
        {
            get
            {
                // Compares to 1 rather than testing for nonzero. Any byte other than 1 therefore
                // reads false.
                return _cfgUserRestrictions->phone_manager_mode == 1;
            }
            set
            {
                // Writes only 0 or 1, which keeps the value within what the getter recognises.
                _cfgUserRestrictions->phone_manager_mode = value ? (byte)1 : (byte)0;
            }
        }

        /// <summary>
        /// The getter and setter use different storage. Reading tests bit 6 of template_mask, while
        /// writing updates phone_manager_flags bit 6, template_mask bits 6 and 16, and the
        /// phone_manager_can_change field.
        /// </summary>
        public unsafe bool phone_manager_can_change
        {
            get
            {
                // Only template_mask bit 6 decides the result. For example, template_mask 0x40
                // reads true even if the phone_manager_can_change field is false.
                return 0 != (_cfgUserRestrictions->template_mask >> 6 & 1);
            }
            // Writes four places in a fixed pattern. phone_manager_flags bit 6, template_mask bit
            // 6, template_mask bit 16, and the bool field all follow the new value.
            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 64;
                    // Bit 16 of template_mask (65536 = 0x10000) is also written by
                    // phone_manager_configure_user_options. Clearing either property therefore
                    // clears that shared bit for both.
                    _cfgUserRestrictions->template_mask |= 65536;
                    _cfgUserRestrictions->template_mask |= 64;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~64;
                    _cfgUserRestrictions->template_mask &= ~65536;
                    _cfgUserRestrictions->template_mask &= ~64;
                }
                // The dedicated bool field is assigned after the flags, in both branches, so it
                // always ends up equal to value.
                _cfgUserRestrictions->phone_manager_can_change = value;
            }
        }

        /// <summary>
        /// Byte-backed like phone_manager_agent_mode. Only 1 reads true, and the setter stores 0 or
        /// 1.
        /// </summary>
        public unsafe bool phone_manager_voip_mode
        {
            get
            {
                return _cfgUserRestrictions->phone_manager_voip_mode == 1;
            }
            set
            {
                _cfgUserRestrictions->phone_manager_voip_mode = value ? (byte)1 : (byte)0;
            }
        }
        #endregion

        #region NoLocked Templatelizable properties

        /// <summary>
        /// True when bit 7 (128 = 0x80) of phone_manager_template_flags is clear.
        /// </summary>
        public unsafe bool unlocked_phone_manager_voip_mode
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 7 & 1);
            }
        }

        /// <summary>
        /// Template marker for VoIP mode at bit 7. It is written with decimal 128, which is the
        /// same mask as 0x80.
        /// </summary>
        public unsafe bool template_phone_manager_voip_mode
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 7 & 1);
            }
            set
            {
                if (value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 128;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~128;
            }
        }

        /// <summary>
        /// Bit 7 set returns RCTemplate. When it is clear, the unlocked check on bit 7 returns
        /// RCNone. The setter treats only RCTemplate as set.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_voip_mode_conditions
        {
            get
            {
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 7 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_voip_mode)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
            }
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_voip_mode = true;
                else
                    template_phone_manager_voip_mode = false;
            }
        }

        #endregion

        #region Templateblizable properties
        /// <summary>
        /// Configure rights live in phone_manager_flags. Each setter mirrors its bit into
        /// template_mask at the same position, and the getter reads only phone_manager_flags. Here
        /// that bit is 8 (0x100).
        /// </summary>
        public unsafe bool phone_manager_configure_telephone
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 8 & 1);
            }
            set
            {
                // Both fields change together in each branch. A bit set in phone_manager_flags is
                // matched by the same bit in template_mask, and clearing removes both.
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 0x100;
                    // template_mask is a separate field from phone_manager_template_flags. The
                    // latter holds the template_phone_manager_configure_* markers, not this
                    // mirror.
                    _cfgUserRestrictions->template_mask |= 0x100;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x100;
                    _cfgUserRestrictions->template_mask &= ~0x100;
                }
            }
        }

        /// <summary>
        /// Bit 9 (0x200) in phone_manager_flags, mirrored into template_mask bit 9.
        /// </summary>
        public unsafe bool phone_manager_configure_do_not_disturb
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 9 & 1);
            }
            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 0x200;
                    _cfgUserRestrictions->template_mask |= 0x200;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x200;
                    _cfgUserRestrictions->template_mask &= ~0x200;
                }
            }
        }

        /// <summary>
        /// Bit 10 (0x400) in phone_manager_flags, mirrored into template_mask bit 10.
        /// </summary>
        public unsafe bool phone_manager_configure_compact_mode
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 10 & 1);
            }
            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 0x400;
                    _cfgUserRestrictions->template_mask |= 0x400;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x400;
                    _cfgUserRestrictions->template_mask &= ~0x400;
                }
            }
        }

        /// <summary>
        /// Bit 11 (0x800) in phone_manager_flags, mirrored into template_mask bit 11.
        /// </summary>
        public unsafe bool phone_manager_configure_screen_pop
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 11 & 1);
            }
            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 0x800;
                    _cfgUserRestrictions->template_mask |= 0x800;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x800;
                    _cfgUserRestrictions->template_mask &= ~0x800;
                }
            }
        }

        /// <summary>
        /// Bit 12 (0x1000) in phone_manager_flags, mirrored into template_mask bit 12. It is
        /// independent of the byte-backed phone_manager_agent_mode.
        /// </summary>
        public unsafe bool phone_manager_configure_agent_mode
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 12 & 1);
            }

            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 0x1000;
                    _cfgUserRestrictions->template_mask |= 0x1000;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x1000;
                    _cfgUserRestrictions->template_mask &= ~0x1000;
                }
            }
        }

        /// <summary>
        /// The getter reads only bit 13, but the setter writes both bits 13 and 14 in both fields.
        /// A record with bit 14 set and bit 13 clear (0x4000) therefore reads false.
        /// </summary>
        public unsafe bool phone_manager_configure_voicemail
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 13 & 1);
            }
            set
            {
                if (value)
                {
                    // Bit 13 (0x2000) is set first in both fields, then bit 14 (0x4000) below, so
                    // one assignment moves both bits together.
                    _cfgUserRestrictions->phone_manager_flags |= 0x2000;
                    _cfgUserRestrictions->template_mask |= 0x2000;
                    // Bit 14 has no getter of its own in this file and follows bit 13 through this
                    // setter only.
                    _cfgUserRestrictions->phone_manager_flags |= 0x4000;
                    _cfgUserRestrictions->template_mask |= 0x4000;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x2000;
                    _cfgUserRestrictions->template_mask &= ~0x2000;
                    _cfgUserRestrictions->phone_manager_flags &= ~0x4000;
                    _cfgUserRestrictions->template_mask &= ~0x4000;
                }
            }
        }

        /// <summary>
        /// Bit 15 (0x8000) in phone_manager_flags, mirrored into template_mask bit 15.
        /// </summary>
        public unsafe bool phone_manager_configure_mobile_twinning
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 15 & 1);
            }
            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 0x8000;
                    _cfgUserRestrictions->template_mask |= 0x8000;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x8000;
                    _cfgUserRestrictions->template_mask &= ~0x8000;
                }
            }
        }

        /// <summary>
        /// Bit 16 (0x10000) in phone_manager_flags. Its template_mask mirror is shared with
        /// phone_manager_can_change.
        /// </summary>
        public unsafe bool phone_manager_configure_user_options
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_flags >> 16 & 1);
            }
            set
            {
                if (value)
                {
                    _cfgUserRestrictions->phone_manager_flags |= 0x10000;
                    // Sets template_mask bit 16, which the phone_manager_can_change setter also
                    // sets and clears. The last writer decides its value.
                    _cfgUserRestrictions->template_mask |= 0x10000;
                }
                else
                {
                    _cfgUserRestrictions->phone_manager_flags &= ~0x10000;
                    _cfgUserRestrictions->template_mask &= ~0x10000;
                }
            }
        }

        /// <summary>
        /// Template marker for configure telephone at bit 8 of phone_manager_template_flags. It is
        /// separate from the bit-8 configure right in phone_manager_flags and template_mask.
        /// </summary>
        public unsafe bool template_phone_manager_configure_telephone
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 8 & 1);
            }
            set
            {
                if (value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x100;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x100;
            }
        }

        /// <summary>
        /// True when template bit 8 is clear.
        /// </summary>
        public unsafe bool unlocked_phone_manager_configure_telephone
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 8 & 1);
            }
        }

        /// <summary>
        /// Template bit 8 set gives RCTemplate, and clear gives RCNone via the unlocked check on
        /// the same bit. Only RCTemplate sets it on assignment.
        /// </summary>
        public unsafe ManagedUserRightConditionId phone_manager_configure_telephone_conditions
        {
            get
            {
                if (0 != (_cfgUserRestrictions->phone_manager_template_flags >> 8 & 1))
                    return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate);
                else if (unlocked_phone_manager_configure_telephone)
                    return new ManagedUserRightConditionId(UserRightConditionType.RCNone);
                else
                    return new ManagedUserRightConditionId(UserRightConditionType.RCLocked);
            }
             set
            {
                if (value.Native == UserRightConditionType.RCTemplate)
                    template_phone_manager_configure_telephone = true;
                else
                    template_phone_manager_configure_telephone = false;
            }
        }

        /// <summary>
        /// Template marker for do-not-disturb at bit 9 (0x200) of phone_manager_template_flags. It
        /// leaves the configure right in phone_manager_flags unchanged.
        /// </summary>
        public unsafe bool template_phone_manager_configure_do_not_disturb
        {
            get
            {
                return 0 != (_cfgUserRestrictions->phone_manager_template_flags >> 9 & 1);
            }
            set
            {
                if (value)
                    _cfgUserRestrictions->phone_manager_template_flags |= 0x200;
                else
                    _cfgUserRestrictions->phone_manager_template_flags &= ~0x200;
            }
        }

        /// <summary>
        /// True when template bit 9 is clear, the inverse of
        /// template_phone_manager_configure_do_not_disturb.
        /// </summary>
        public unsafe bool unlocked_phone_manager_configure_do_not_disturb
        {
            get
            {
                return 0 == (_cfgUserRestrictions->phone_manager_template_flags >> 9 & 1);
            }
        }
        #endregion

        #endregion
    }
