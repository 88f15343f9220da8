/*
 * Serialises one user-rights record into a UserRight XML element. Most settings are read straight
 * from the native restrictions structure behind _cfgUserRestrictions, and a few come from managed
 * fields and lists. Nearly every setting is written as an element whose value is paired with a
 * condition attribute taken from a matching *_conditions field. Flag-like integers become
 * true/false text, packed option words are split bit by bit, and the short-code and DSS-key lists
 * hand each item to its own ToXml. The writer is bound to this record before anything is written
 * and unbound as the last step.
 */
using System;

	public partial class ManagedCfgUserRights : ManagedRecord {
        /// <summary>
        /// Unsafe because every native field is read through the _cfgUserRestrictions pointer,
        /// which must point at a live structure for the whole call; the order of elements in the
        /// output follows the order of the calls below.
        /// </summary>
        public override unsafe void ToXml(ManagedXMLWriter writer)
		{
			// Scratch locals reused for every field: valBool holds a converted flag, and value
			// holds the text of a number or string field.
			bool		valBool;
			string		value;

			// Binding the writer to this record comes before any output and is undone at the end
			// of the method.
			writer.SetObject(this);

			writer.WriteStartElement("UserRight");
			// The GUID attribute comes from the native system attributes, not a managed property,
			// and is formatted by ManagedAssistant.GuidAsString.
			writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString(_cfgUserRestrictions->rwSysAttributes.guid));
			writer.WriteElement("Name", Name);

			// Convert.ToBoolean on a number gives true for any non-zero value, so a stored 2
			// prints as true; bool.ToString gives True or False, and ToLower turns that into the
			// true/false text used by every flag element below.
			valBool = Convert.ToBoolean(_cfgUserRestrictions->fApplicationServersGroup);
			writer.WriteElement("ApplicationServersGroup", valBool.ToString().ToLower());

			// The native locale characters are read up to the first null character, then
			// lower-cased with invariant culture so the output does not depend on the current
			// culture.
			value = new string(_cfgUserRestrictions->locale).ToLowerInvariant();
			writer.WriteElementAndAttribute("locale", "Locale", value, "Condition", locale_conditions.Native.ToString());

			value = Convert.ToString(_cfgUserRestrictions->dwPriority);
			writer.WriteElementAndAttribute("PriorityAsString", "Priority", value, "Condition", priority_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->voicemail_on);
			writer.WriteElementAndAttribute("voicemail_on", "VoicemailOn", valBool.ToString().ToLower(), "Condition", voicemail_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->voicemail_ringback);
			writer.WriteElementAndAttribute("voicemail_ringback", "VoicemailRingback", valBool.ToString().ToLower(), "Condition", voicemail_ringback_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->DoNotDisturb);
			writer.WriteElementAndAttribute("do_not_disturb", "DoNotDisturb", valBool.ToString().ToLower(), "Condition", do_not_disturb_conditions.Native.ToString());

			// CallBar is not a stored flag: it is true only when UserStatus equals the UserCallBar
			// status, and false for any other status.
			valBool = Convert.ToBoolean(_cfgUserRestrictions->UserStatus == (int)CfgUser.PhoneUserStatus.UserCallBar);
			writer.WriteElementAndAttribute("CallBar", valBool.ToString().ToLower(), "Condition", outgoing_call_bar_conditions.Native.ToString());
			// ShortCodes is a container element carrying its own Condition attribute; with an
			// empty list it is written with just that attribute and no children.
			writer.WriteStartElement("ShortCodes");
			writer.WriteAttribute("Condition", short_code_conditions.Native.ToString());
			// Every entry must be a ManagedCfgShortCode for the cast to succeed; each one writes
			// its own child element, in list order.
			for (int i = 0; i < ShortCodes.Count; i++)
				((ManagedCfgShortCode)ShortCodes[i]).ToXml(writer);
			writer.WriteEndElement();

			// Outbound recording comes from the managed record_calls_outbound field, while inbound
			// is rebuilt from the native fAutoRecording value cast to AutoRecording.
			writer.WriteElement("record_calls_outbound", "RecordOutbound", record_calls_outbound.Native.ToString());
			writer.WriteElement("record_calls_inbound", "RecordInbound", new ManagedAutoRecInfoId((AutoRecording)_cfgUserRestrictions->fAutoRecording).Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->fAuto_VRL);
			writer.WriteElement("auto_VRL", "Auto_VRL", valBool.ToString().ToLower());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->fManual_VRL);
			writer.WriteElement("manual_VRL", "Manual_VRL", valBool.ToString().ToLower());

			// These two values come from managed fields and are passed through as they stand,
			// without numeric conversion.
			writer.WriteElementAndAttribute("no_answer_time", "NoAnswerTime", no_answer_time, "Condition", no_answer_time_conditions.Native.ToString());
			writer.WriteElementAndAttribute("transfer_return_time", "TransferReturnTime", transfer_return_time, "Condition", transfer_return_time_conditions.Native.ToString());

			// The stored wrap-up value is divided by 1000 with integer division, so 5500 becomes 5
			// and anything under 1000 becomes 0.
			value = Convert.ToString(_cfgUserRestrictions->wrap_up_time / 1000);
			writer.WriteElementAndAttribute("wrap_up_time", "WrapUpTime", value, "Condition", wrap_up_time_conditions.Native.ToString());

			value = Convert.ToString(_cfgUserRestrictions->dwCoverageTime);
			writer.WriteElementAndAttribute("coverage_time", "CoverageTime", value, "Condition", coverage_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->busy_on_held);
			writer.WriteElementAndAttribute("busy_on_held", "BusyOnHeld", valBool.ToString().ToLower(), "Condition", busy_on_held_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->call_waiting_on);
			writer.WriteElementAndAttribute("call_waiting_on", "CallWaitingOn", valBool.ToString().ToLower(), "Condition", call_waiting_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->can_intrude);
			writer.WriteElementAndAttribute("can_intrude", "CanIntrude", valBool.ToString().ToLower(), "Condition", can_intrude_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->cannot_be_intruded);
			writer.WriteElementAndAttribute("cannot_be_intruded", "CannotBeIntruded", valBool.ToString().ToLower(), "Condition", cannot_be_intruded_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->forcelogin);
			writer.WriteElementAndAttribute("forcelogin", "ForceLogin", valBool.ToString().ToLower(), "Condition", login_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->forceaccjountcoder);
			writer.WriteElementAndAttribute("forceaccountcode", "ForceAccountCode", valBool.ToString().ToLower(), "Condition", force_account_code_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->to_external);
			writer.WriteElementAndAttribute("to_external", "ToExternal", valBool.ToString().ToLower(), "Condition", to_external_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->forceauthcoder);
			writer.WriteElementAndAttribute("forceauthcode", "ForceAuthcode", valBool.ToString().ToLower(), "Condition", force_auth_code_conditions.Native.ToString());

			writer.WriteStartElement("DSSKeys");
			writer.WriteAttribute("Condition", button_programming_conditions.Native.ToString());			
			// Same pattern as the short codes: each entry must be a ManagedDSSKey and writes its
			// own element inside DSSKeys.
			for (int i = 0; i < DSSKeys.Count; i++)
				((ManagedDSSKey)DSSKeys[i]).ToXml(writer);
			writer.WriteEndElement();

			// PhoneManager stays open until the WriteEndElement after ConfigurationOptions, so
			// CanChange, AgentMode, Type and ConfigurationOptions nest inside it, while the later
			// option groups do not.
			writer.WriteStartElement("PhoneManager");
            // Shift binds tighter than &, so this is (options >> 6) & 1, isolating bit 6; an
            // options value of 64 gives 1 and prints true, while 63 gives 0.
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerOptions >> 6 & 1);
            writer.WriteElementAndAttribute("phone_manager_can_change", "CanChange", valBool.ToString().ToLower(), "Condition", phone_manager_can_change_conditions.Native.ToString());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerAgentMode);
			writer.WriteElementAndAttribute("phone_manager_agent_mode", "AgentMode", valBool.ToString().ToLower(), "Condition", phone_manager_agent_mode_conditions.Native.ToString());

            // The raw type value is cast to PMType and wrapped in PMTypeInfo, whose Type gives its
            // name. An undefined value prints as its number rather than a name.
            writer.WriteElementAndAttribute("phone_manager_type", "Type", new PMTypeInfo((PMType)_cfgUserRestrictions->IBPhoneManagerType).Type.ToString(), "Condition", phone_manager_type_conditions.Native.ToString());

			// ConfigurationOptions groups seven flags from one packed word, and its Condition
			// attribute covers the whole group rather than each flag.
			writer.WriteStartElement("ConfigurationOptions");
			writer.WriteAttribute("Condition", phone_manager_configure_options_conditions.Native.ToString());

            // Bits 8 through 13 and bit 15 of PhoneManagerConfigurationOptions map one-to-one onto
            // the child elements below; no other bits of the word are read.
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerConfigurationOptions >> 8 & 1);
            writer.WriteElement("phone_manager_configure_telephone", "ConfigureTelephone", valBool.ToString().ToLower());
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerConfigurationOptions >> 9 & 1);
            writer.WriteElement("phone_manager_configure_do_not_disturb", "ConfigureDoNotDisturb", valBool.ToString().ToLower());
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerConfigurationOptions >> 10 & 1);
            writer.WriteElement("phone_manager_configure_compact_mode", "ConfigureCompactMode", valBool.ToString().ToLower());
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerConfigurationOptions >> 11 & 1);
            writer.WriteElement("phone_manager_configure_screen_pop", "ConfigureScreenPop", valBool.ToString().ToLower());
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerConfigurationOptions >> 12 & 1);
            writer.WriteElement("phone_manager_configure_agent_mode", "ConfigureAgentMode", valBool.ToString().ToLower());
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerConfigurationOptions >> 13 & 1);
            writer.WriteElement("phone_manager_configure_voicemail", "ConfigureVoicemail", valBool.ToString().ToLower());
            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerConfigurationOptions >> 15 & 1);
            writer.WriteElement("phone_manager_configure_mobile_twinning", "ConfigureMobileTwinning", valBool.ToString().ToLower());
            // Closes ConfigurationOptions; the next WriteEndElement closes PhoneManager.
            writer.WriteEndElement();

			// Closes PhoneManager; removing or moving this call would change the nesting of every
			// element after it.
			writer.WriteEndElement();

			// StatusOptions reads bits 0 to 6 of PhoneManagerStatusOptions but writes them in a
			// different order from the bits, so element order is not bit order; bit 0 is
			// ShowCallStatus and bit 5 is ShowAllCalls.
			writer.WriteStartElement("StatusOptions");
            writer.WriteAttribute("Condition", phone_manager_call_status_options_conditions.Native.ToString());

            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerStatusOptions >> 5 & 1);
            writer.WriteElement("show_all_calls", "ShowAllCalls", valBool.ToString().ToLower());
			// No shift is needed for bit 0, because masking with 1 keeps just the lowest bit.
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerStatusOptions & 1);
			writer.WriteElement("show_call_status", "ShowCallStatus", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerStatusOptions >> 2 & 1);
			writer.WriteElement("show_incoming", "ShowIncoming", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerStatusOptions >> 6 & 1);
			writer.WriteElement("show_account_codes", "ShowAccountCodes", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerStatusOptions >> 1 & 1);
			writer.WriteElement("show_missed", "ShowMissed", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerStatusOptions >> 4 & 1);
			writer.WriteElement("show_messages", "ShowMessages", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerStatusOptions >> 3 & 1);
			writer.WriteElement("show_outgoing", "ShowOutgoing", valBool.ToString().ToLower());
			writer.WriteEndElement();

			// Screen-pop flags occupy bits 0 to 4 of PhoneManagerPopupOptions, again written in an
			// order that differs from the bits.
			writer.WriteStartElement("ScreenPopOptions");
            writer.WriteAttribute("Condition", phone_manager_popup_options_conditions.Native.ToString());

            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerPopupOptions & 1);
			writer.WriteElement("popup_ringing", "PopupRinging", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerPopupOptions >> 2 & 1);
			writer.WriteElement("popup_internal", "PopupInternal", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerPopupOptions >> 3 & 1);
			writer.WriteElement("popup_external", "PopupExternal", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerPopupOptions >> 1 & 1);
			writer.WriteElement("popup_answering", "PopupAnswering", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerPopupOptions >> 4 & 1);
			writer.WriteElement("popup_outlook", "PopupOutlook", valBool.ToString().ToLower());
			writer.WriteEndElement();

			// Only the two lowest bits of PhoneManagerHideOptions are read: bit 0 for HideOnClose
			// and bit 1 for HideOnNoCalls.
			writer.WriteStartElement("HideOptions");
            writer.WriteAttribute("Condition", phone_manager_hide_options_conditions.Native.ToString());

            valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerHideOptions & 1);
			writer.WriteElement("hide_on_close", "HideOnClose", valBool.ToString().ToLower());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->PhoneManagerHideOptions >> 1 & 1);
			writer.WriteElement("hide_on_no_calls", "HideOnNoCalls", valBool.ToString().ToLower());
			writer.WriteEndElement();

            // The dial delays are written as plain numbers with no condition attribute, unlike
            // most settings in this element.
            value = Convert.ToString((_cfgUserRestrictions->MobileDialDelay));
            writer.WriteElement("MobileDialDelay", value);

            value = Convert.ToString((_cfgUserRestrictions->TwinnedDialDelay));
			writer.WriteElement("TwinnedDialDelay", value);

			valBool = Convert.ToBoolean(_cfgUserRestrictions->TwinnedEligibleForGroup);
			writer.WriteElement("TwinnedEligibleForGroup", valBool.ToString().ToLower());

			// The element name TwinnedEligibleForForwarded differs from the native field name, so
			// anything reading the XML must use the element name.
			valBool = Convert.ToBoolean(_cfgUserRestrictions->TwinnedEligibleForForward);
			writer.WriteElement("TwinnedEligibleForForwarded", valBool.ToString().ToLower());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->fCsr);
			writer.WriteElementAndAttribute("csr", "CustomerServiceRep", valBool.ToString().ToLower(), "Condition", csr_conditions.Native.ToString());

			// ACWTime is written as the decimal text of dwAcwTime with no scaling, unlike the
			// wrap-up time above.
			value = Convert.ToString(_cfgUserRestrictions->dwAcwTime);
			writer.WriteElementAndAttribute("acw_time", "ACWTime", value.ToLower(), "Condition", acw_time_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->dwAutoAcw);
			writer.WriteElementAndAttribute("acw_auto", "AutoACW", valBool.ToString().ToLower(), "Condition", acw_auto_conditions.Native.ToString());

			valBool = Convert.ToBoolean(_cfgUserRestrictions->DtmfCallCtrl);
            writer.WriteElementAndAttribute("dtmf_call_ctrl", "DTMFCallCtrl", valBool.ToString().ToLower(), "Condition", dtmf_call_ctrl_conditions.Native.ToString());
			
			// From here on, each element uses its own condition attribute name, such as
			// CoverageGroupCondition, instead of the plain Condition used above; the coverage
			// group text is written without lower-casing.
			value = new string(_cfgUserRestrictions->szCoverageGrp);
			writer.WriteElementAndAttribute("CoverageGroup", "CoverageGroup", value, "CoverageGroupCondition", coverageGroup_conditions.Native.ToString());
			
			// The three voicemail reception strings are read up to their first null character and
			// passed through TranslateNumber before being written.
			value = TranslateNumber(new string(_cfgUserRestrictions->vector_msg_reception));
            writer.WriteElementAndAttribute("VoicemailReception", value, "VoicemailReceptionCondition", VoicemailReception_conditions.Native.ToString());
			
			value = TranslateNumber(new string(_cfgUserRestrictions->vector_msg2));
            writer.WriteElementAndAttribute("VoicemailReception2", value, "VoicemailReception2Condition", VoicemailReception2_conditions.Native.ToString());
			
			value = TranslateNumber(new string(_cfgUserRestrictions->vector_msg3));
            writer.WriteElementAndAttribute("VoicemailReception3", value, "VoicemailReception3Condition", VoicemailReception3_conditions.Native.ToString());
			// The stored value is cast to CentralisedCallLogEnum and printed by name; a value with
			// no matching member prints as its number.
			writer.WriteElementAndAttribute("CallLoggingCentralised", ((CentralisedCallLogEnum)CallLoggingCentralised).ToString(), "CallLoggingCentralisedCondition", CallLoggingCentralised_conditions.Native.ToString());
			// The hunt-group list is turned into text by ManagedCfgUser.WriteHuntGroups, while
			// CallLogTimeout below is a managed value written as it stands.
			writer.WriteElementAndAttribute("LogMissedCallsForHG", ManagedCfgUser.WriteHuntGroups(LogMissedCallsForHG), "LogMissedCallsForHGCondition", LogMissedCallsForHG_conditions.Native.ToString());
			writer.WriteElementAndAttribute("CallLogTimeout", CallLogTimeout, "CallLogTimeoutCondition", CallLogTimeout_conditions.Native.ToString());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->AutoIntDeny);
            writer.WriteElementAndAttribute("AutoIntDeny", valBool.ToString().ToLower(), "AutoIntDenyCondition", AutoIntDeny_conditions.Native.ToString());
			valBool = Convert.ToBoolean(_cfgUserRestrictions->BlockForwarding);
            writer.WriteElementAndAttribute("BlockForwarding", valBool.ToString().ToLower(), "BlockForwardingCondition", BlockForwarding_conditions.Native.ToString());
			// Closes UserRight, the element opened at the start; every nested start element has
			// been matched by this point.
			writer.WriteEndElement();

            // Unbinds the record from the writer once its whole element has been written.
            writer.SetObject(null);
		}
	}
