/*
 * Loads user-rights settings from an XML node into the unmanaged restriction struct behind
 * _cfgUserRestrictions and into this record's managed fields and properties. FromXml walks a fixed
 * sequence of settings. For each, it turns the current value into text, hands that text and the
 * element name to an XmlNodeConfigReader, parses the result back and writes it.
 * ReadConditionFromXml then parses that setting's Condition attribute, which either drives a
 * template_* flag when it is RCTemplate or is stored in a *_conditions field. Short codes are
 * built by child ManagedCfgShortCode objects loaded with the same merge flag. Voicemail reception
 * numbers pass through TranslateNumber on the way out and LookupNumber on the way back, so names
 * can stand in for extensions in the XML.
 */
using System;
using System.Collections;
using AvailabiltyValidationVisability;
using System.Xml;

public partial class ManagedCfgUserRights : ManagedRecord
{
    /// <summary>
    /// Load a ManagedCfgUserRights object with values from an XML document.
    /// </summary>
    /// <param name="node">The node containing our XML values.</param>
    /// <param name="bMerge">Whether this is a merge or a writable copy.</param>
    /// <remarks>
    /// bMerge is used to determine if this load will take place on a new object (!bMerge)
    /// or against an existing managed object (bMerge).
    /// This has an influence on various elements that would NOT be included
    /// in a write operation.
    /// 
    /// The XML loader also handles template items, and uses these as necessary.
    /// </remarks>
    public override unsafe void FromXml(XmlNode node, bool bMerge)
    {
        // Set convenience variables + objects up
        bool bRec;
        // Every element and attribute read in this method goes through this reader wrapped around
        // the passed node.
        XmlNodeConfigReader cfg;

        // bRec is set once and not changed afterwards; its only use is as the comparison value
        // when the current CallBar is read.
        bRec = true;

        // With a null node the method returns without touching the struct or any field.
        if(node != null)
        {
            cfg = new XmlNodeConfigReader(node);
            // The GUID attribute is read only when building a new object, so a merge keeps the
            // existing identity. The current GUID is turned into text as the first argument to the
            // reader, and the resulting string is copied into the raw GUID bytes.
            if (!bMerge)
            {
                string guid = cfg.SelectXmlAttributeValue(ManagedAssistant.GuidAsString(GetGuidValue()), "GUID");
                ManagedAssistant.CopyGuidFromString(_cfgUserRestrictions->GUID.byteRawData, guid);
            }
            

            // Load our 'core' data
            // `````````````````````````````````
            Name = cfg.SelectXmlElementValue(Name, "Name");

            // Flags are held in the struct as bytes, and only the value 1 counts as true, so any
            // other byte reads as false here. Example: a stored 1 becomes true, then "True", goes
            // to the reader, and is written back as 1 if the reader returns that text.
            var val_bool = Convert.ToBoolean((_cfgUserRestrictions->ApplicationServersGroup == 1));
            var val_string = Convert.ToString(val_bool);
            // Convert.ToBoolean on a string accepts "True" or "False" in any case and throws
            // FormatException for other text. A bad element value therefore stops the whole load
            // part way through, after earlier settings have already been written.
            val_bool = Convert.ToBoolean(cfg.SelectXmlElementValue(val_string, "ApplicationServersGroup"));
            _cfgUserRestrictions->ApplicationServersGroup = (byte)(val_bool ? 1 : 0);

            // Locale is a fixed char buffer in the struct. It is lowercased both before and after
            // the reader, and at most 4 characters are copied back.
            string locale = new string(_cfgUserRestrictions->Locale);
            locale = locale.ToLowerInvariant();
            locale = cfg.SelectXmlElementValue(locale, "Locale");
            ManagedAssistant.CopyManagedString(_cfgUserRestrictions->Locale, locale.ToLowerInvariant(), 4);
            // The condition returned here is only compared, not assigned to locale_conditions.
            // Only the template_locale flag reflects what the XML said.
            if (ReadConditionFromXml(cfg, locale_conditions, "Locale").Native == UserRightConditionType.RCTemplate)
            {
                template_locale = true;
            }
            else
            {
                template_locale = false;
            }

            // Priority is a byte, so Convert.ToByte throws OverflowException for text such as
            // "300" and FormatException for non-numeric text.
            string priority = Convert.ToString(_cfgUserRestrictions->Priority);
            priority = cfg.SelectXmlElementValue(priority, "Priority");
            _cfgUserRestrictions->Priority = Convert.ToByte(priority);
            if (ReadConditionFromXml(cfg, priority_conditions, "Priority").Native == UserRightConditionType.RCTemplate)
            {
                template_priority = true;
            }
            else
            {
                template_priority = false;
            }

            // Same byte-flag round trip as ApplicationServersGroup, followed by the template flag
            // for the VoicemailOn condition; the next several settings repeat this pattern.
            var currentVoicemailOn = _cfgUserRestrictions->VoicemailOn == 1;
            var vmOn = Convert.ToBoolean(cfg.SelectXmlElementValue(currentVoicemailOn.ToString(), "VoicemailOn"));
            _cfgUserRestrictions->VoicemailOn = (byte)(vmOn ? 1 : 0);
            if (ReadConditionFromXml(cfg, voicemail_conditions, "VoicemailOn").Native == UserRightConditionType.RCTemplate)
            {
                template_voicemail = true;
            }
            else
            {
                template_voicemail = false;
            }

            var currentVoicemailRingback = _cfgUserRestrictions->VoicemailRingback == 1;
            var vmRingback = Convert.ToBoolean(cfg.SelectXmlElementValue(currentVoicemailRingback.ToString(), "VoicemailRingback"));
            _cfgUserRestrictions->VoicemailRingback = (byte)(vmRingback ? 1 : 0);
            if (ReadConditionFromXml(cfg, voicemail_ringback_conditions, "VoicemailRingback").Native == UserRightConditionType.RCTemplate)
            {
                template_voicemail_ringback = true;
            }
            else
            {
                template_voicemail_ringback = false;
            }

            var currentDoNotDisturb = _cfgUserRestrictions->DoNotDisturb == 1;
            var doNotDisturb = Convert.ToBoolean(cfg.SelectXmlElementValue(currentDoNotDisturb.ToString(), "DoNotDisturb"));
            _cfgUserRestrictions->DoNotDisturb = (byte)(doNotDisturb ? 1 : 0);
            if (ReadConditionFromXml(cfg, do_not_disturb_conditions, "DoNotDisturb").Native == UserRightConditionType.RCTemplate)
            {
                template_do_not_disturb = true;
            }
            else
            {
                template_do_not_disturb = false;
            }

            // Unlike the neighbouring flags, the current CallBar value is compared against bRec,
            // and the parsed result is written through the CallBar property rather than straight
            // into the struct.
            var currentCallBar = _cfgUserRestrictions->CallBar == bRec;
            CallBar = Convert.ToBoolean(cfg.SelectXmlElementValue(currentCallBar.ToString(), "CallBar"));
            if (ReadConditionFromXml(cfg, outgoing_call_bar_conditions, "CallBar").Native == UserRightConditionType.RCTemplate)
            {
                template_outgoing_call_bar = true;
            }
            else
            {
                template_outgoing_call_bar = false;
            }

            // Create a short code record from each node in the XML.
            var list = new ArrayList();
            // SelectSingleNode returns null when there is no ShortCodes element, in which case an
            // empty node list is used.
            var shortCodesNode = node.SelectSingleNode("ShortCodes");
            // An XmlDocument created on the spot has no children, so when ShortCodes is absent the
            // loop below sees an empty list and builds nothing.
            var shortCodeNodes = shortCodesNode != null ? shortCodesNode.ChildNodes : new XmlDocument().ChildNodes;
            var enumerator = shortCodeNodes.GetEnumerator();
            // The do/while guarded by a first MoveNext visits each child once, like a foreach. A
            // child that is not an element, such as an XML comment, gives null from the as cast
            // and is passed on as is.
            if (enumerator.MoveNext())
            {
                do
                {
                    var shortCodeElement = enumerator.Current as XmlElement;
                    // The same _systemdata object is passed for both constructor arguments.
                    var managedSC = new ManagedCfgShortCode(_systemdata, _systemdata);
                    // Each short code is loaded with this call's bMerge, so a new-object load also
                    // reads the child's own non-merge values.
                    managedSC.FromXml(shortCodeElement, bMerge);
                    list.Add(managedSC);
                } while (enumerator.MoveNext());
            }

            // ShortCodes is replaced by the new list when the element is present, so short codes
            // from the existing object are not kept across such a load.
            if (shortCodesNode != null)
                ShortCodes = list;
            // The ShortCodes condition is read even when the ShortCodes element itself is missing.
            if (ReadConditionFromXml(cfg, short_code_conditions, "ShortCodes").Native == UserRightConditionType.RCTemplate)
            {
                template_short_code = true;
            }
            else
            {
                template_short_code = false;
            }
            if (ShortCodes.Count > 0)
            {
                template_button_programming = true;
            }

            // The default for RecordOutbound comes from the record_calls_outbound field, not from
            // the AR_OUTBOUND slot of the struct. The parsed mAutoRec value is stored as an int in
            // that slot.
            string recordOutboundString = cfg.SelectXmlElementValue(record_calls_outbound.Native.ToString(), "RecordOutbound");
            ManagedAutoRecInfoId recordOutbound = new ManagedAutoRecInfoId();
            recordOutbound.SetValue(GenericEnumClass<mAutoRec>.FromEnumString(recordOutboundString));
            _cfgUserRestrictions->AutoRecRules[AutoRecording.AR_OUTBOUND] = (int)recordOutbound.Native;

            // For inbound, the default is taken from the struct's AR_INBOUND slot, cast to
            // AutoRecording. It is then parsed the same way as outbound and written back to that
            // slot.
            var recordInbound = new ManagedAutoRecInfoId((AutoRecording)_cfgUserRestrictions->AutoRecRules[AutoRecording.AR_INBOUND]);
            var recordInboundString = cfg.SelectXmlElementValue(recordInbound.Native.ToString(), "RecordInbound");
            recordInbound = new ManagedAutoRecInfoId();
            recordInbound.SetValue(GenericEnumClass<mAutoRec>.FromEnumString(recordInboundString));
            _cfgUserRestrictions->AutoRecRules[AutoRecording.AR_INBOUND] = (int)recordInbound.Native;


            // Auto_VRL and Manual_VRL are plain byte flags with no Condition attribute and no
            // template flag.
            var currentAutoVrl = (_cfgUserRestrictions->Auto_VRL == 1);
            var val_boolean = Convert.ToBoolean(cfg.SelectXmlElementValue(currentAutoVrl.ToString(), "Auto_VRL"));
            _cfgUserRestrictions->Auto_VRL = (byte)(val_boolean ? 1 : 0);

            var currentManualVrl = (_cfgUserRestrictions->Manual_VRL == 1);
            val_boolean = Convert.ToBoolean(cfg.SelectXmlElementValue(currentManualVrl.ToString(), "Manual_VRL"));
            _cfgUserRestrictions->Manual_VRL = (byte)(val_boolean ? 1 : 0);

            // no_answer_time and transfer_return_time are handed to the reader and assigned back
            // as strings, with no numeric conversion.
            no_answer_time = cfg.SelectXmlElementValue(no_answer_time, "NoAnswerTime");
            if (ReadConditionFromXml(cfg, no_answer_time_conditions, "NoAnswerTime").Native == UserRightConditionType.RCTemplate)
            {
                template_no_answer_time = true;
            }
            else
            {
                template_no_answer_time = false;
            }

            transfer_return_time = cfg.SelectXmlElementValue(transfer_return_time, "TransferReturnTime");
            if (ReadConditionFromXml(cfg, transfer_return_time_conditions, "TransferReturnTime").Native == UserRightConditionType.RCTemplate)
            {
                template_transfer_return_time = true;
            }
            else
            {
                template_transfer_return_time = false;
            }

            // The struct keeps wrap-up time in milliseconds while the XML carries seconds.
            // Example: 15000 becomes "15", then 15, then is stored as 15000. Integer division
            // drops remainders, so 15500 is written back as 15000 even when the reader returns
            // "15" unchanged.
            var currentWrapUpSeconds = (_cfgUserRestrictions->WrapUpTime / 1000);
            int wrapUpSeconds = Convert.ToInt32(cfg.SelectXmlElementValue(currentWrapUpSeconds.ToString(), "WrapUpTime"));
            _cfgUserRestrictions->WrapUpTime = wrapUpSeconds * 1000;
            if (ReadConditionFromXml(cfg, wrap_up_time_conditions, "WrapUpTime").Native == UserRightConditionType.RCTemplate)
            {
                template_wrap_up_time = true;
            }
            else
            {
                template_wrap_up_time = false;
            }

            // Coverage time uses the same units in the struct and the XML, so it is passed through
            // without scaling.
            var currentCoverageTime = _cfgUserRestrictions->CoverageTime;
            var val_int = Convert.ToInt32(cfg.SelectXmlElementValue(currentCoverageTime.ToString(), "CoverageTime"));
            _cfgUserRestrictions->CoverageTime = val_int;
            if (ReadConditionFromXml(cfg, coverage_conditions, "CoverageTime").Native == UserRightConditionType.RCTemplate)
            {
                template_coverage = true;
            }
            else
            {
                template_coverage = false;
            }

            var currentBusyOnHeld = (_cfgUserRestrictions->BusyOnHeld == 1);
            var val_bol = Convert.ToBoolean(cfg.SelectXmlElementValue(currentBusyOnHeld.ToString(), "BusyOnHeld"));
            _cfgUserRestrictions->BusyOnHeld = (byte)(val_bol ? 1 : 0);
            if (ReadConditionFromXml(cfg, busy_on_held_conditions, "BusyOnHeld").Native == UserRightConditionType.RCTemplate)
            {
                template_busy_on_held = true;
            }
            else
            {
                template_busy_on_held = false;
            }

            var currentCallWaiting = (_cfgUserRestrictions->CallWaitingOn == 1);
            var ccw = Convert.ToBoolean(cfg.SelectXmlElementValue(currentCallWaiting.ToString(), "CallWaitingOn"));
            _cfgUserRestrictions->CallWaitingOn = (byte)(ccw ? 1 : 0);
            if (ReadConditionFromXml(cfg, call_waiting_conditions, "CallWaitingOn").Native == UserRightConditionType.RCTemplate)
            {
                template_call_waiting = true;
            }
            else
            {
                template_call_waiting = false;
            }

            var currentCanIntrude = (_cfgUserRestrictions->CanIntrude == 1);
            var ci = Convert.ToBoolean(cfg.SelectXmlElementValue(currentCanIntrude.ToString(), "CanIntrude"));
            _cfgUserRestrictions->CanIntrude = (byte)(ci ? 1 : 0);
            if (ReadConditionFromXml(cfg, can_intrude_conditions, "CanIntrude").Native == UserRightConditionType.RCTemplate)
            {
                template_can_intrude = true;
            }
            else
            {
                template_can_intrude = false;
            }

            var currentCannotBeIntruded = (_cfgUserRestrictions->CannotBeIntruded == 1);
            var cbi = Convert.ToBoolean(cfg.SelectXmlElementValue(currentCannotBeIntruded.ToString(), "CannotBeIntruded"));
            _cfgUserRestrictions->CannotBeIntruded = (byte)(cbi ? 1 : 0);
            if (ReadConditionFromXml(cfg, cannot_be_intruded_conditions, "CannotBeIntruded").Native == UserRightConditionType.RCTemplate)
            {
                template_cannot_be_intruded = true;
            }
            else
            {
                template_cannot_be_intruded = false;
            }

            var currentForceLogin = (_cfgUserRestrictions->ForceLogin == 1);
            var fl = Convert.ToBoolean(cfg.SelectXmlElementValue(currentForceLogin.ToString(), "ForceLogin"));
            _cfgUserRestrictions->ForceLogin = (byte)(fl ? 1 : 0);
            if (ReadConditionFromXml(cfg, login_conditions, "ForceLogin").Native == UserRightConditionType.RCTemplate)
            {
                template_login = true;
            }
            else
            {
                template_login = false;
            }

            var currentForceAccountCode = (_cfgUserRestrictions->ForceAccountCode == 1);
            var faa = Convert.ToBoolean(cfg.SelectXmlElementValue(currentForceAccountCode.ToString(), "ForceAccountCode"));
            _cfgUserRestrictions->ForceAccountCode = (byte)(faa ? 1 : 0);
            if (ReadConditionFromXml(cfg, force_account_code_conditions, "ForceAccountCode").Native == UserRightConditionType.RCTemplate)
            {
                template_force_account_code = true;
            }
            else
            {
                template_force_account_code = false;
            }

            var currentToExternal = (_cfgUserRestrictions->ToExternal == 1);
            var val_bo = Convert.ToBoolean(cfg.SelectXmlElementValue(currentToExternal.ToString(), "ToExternal"));
            _cfgUserRestrictions->ToExternal = (byte)(val_bo ? 1 : 0);
            if (ReadConditionFromXml(cfg, to_external_conditions, "ToExternal").Native == UserRightConditionType.RCTemplate)
            {
                template_to_external = true;
            }
            else
            {
                template_to_external = false;
            }

            var currentForceAuthcode = (_cfgUserRestrictions->ForceAuthcode == 1);
            var forceAuthcode = Convert.ToBoolean(cfg.SelectXmlElementValue(currentForceAuthcode.ToString(), "ForceAuthcode"));
            _cfgUserRestrictions->ForceAuthcode = (byte)(forceAuthcode ? 1 : 0);
            if (ReadConditionFromXml(cfg, force_auth_code_conditions, "ForceAuthcode").Native == UserRightConditionType.RCTemplate)
            {
                template_force_auth_code = true;
            }
            else
            {
                template_force_auth_code = false;
            }

            // DSSKeys has no value of its own here; only its Condition attribute is read. That
            // condition sets template_button_programming either way.
            if (ReadConditionFromXml(cfg, button_programming_conditions, "DSSKeys").Native == UserRightConditionType.RCTemplate)
            {
                template_button_programming = true;
            }
            else
            {
                template_button_programming = false;
            }

            // Bit 0x40 of PMFlags is tested only to build the default text. The result goes to the
            // phone_manager_can_change field, and PMFlags itself is not written in this method.
            var currentCanChange = ((_cfgUserRestrictions->PMFlags & 0x00000040) > 0);
            phone_manager_can_change = Convert.ToBoolean(cfg.SelectXmlElementValue(currentCanChange.ToString(), "PhoneManager/CanChange"));
            if (ReadConditionFromXml(cfg, phone_manager_can_change_conditions, "PhoneManager/CanChange").Native == UserRightConditionType.RCTemplate)
            {
                template_phone_manager_can_change = true;
            }
            else
            {
                template_phone_manager_can_change = false;
            }

            var currentAgentMode = _cfgUserRestrictions->AgentMode == 1;
            var agentMode = Convert.ToBoolean(cfg.SelectXmlElementValue(currentAgentMode.ToString(), "PhoneManager/AgentMode"));
            _cfgUserRestrictions->AgentMode = (byte)(agentMode ? 1 : 0);
            if (ReadConditionFromXml(cfg, phone_manager_agent_mode_conditions, "PhoneManager/AgentMode").Native == UserRightConditionType.RCTemplate)
            {
                template_phone_manager_agent_mode = true;
            }
            else
            {
                template_phone_manager_agent_mode = false;
            }

            // The stored int is cast to PMType to produce the default enum name. FromEnumString
            // turns the returned name back into a PMTypeInfo, whose Type is stored as an int.
            var pmTypeInfo = new PMTypeInfo((PMType)_cfgUserRestrictions->Type);
            var pmTypeString = cfg.SelectXmlElementValue(pmTypeInfo.Type.ToString(), "PhoneManager/Type");
            pmTypeInfo = new PMTypeInfo((PMType)_cfgUserRestrictions->Type);
            var typeInfo = pmTypeInfo.FromEnumString(pmTypeString);
            _cfgUserRestrictions->Type = (int)typeInfo.Type;
            if (ReadConditionFromXml(cfg, phone_manager_type_conditions, "PhoneManager/Type").Native == UserRightConditionType.RCTemplate)
            {
                template_phone_manager_type = true;
            }
            else
            {
                template_phone_manager_type = false;
            }

            // This condition covers the ConfigurationOptions group as a whole. The individual
            // options below have no condition of their own.
            if (ReadConditionFromXml(cfg, phone_manager_configure_options_conditions, "PhoneManager/ConfigurationOptions").Native == UserRightConditionType.RCTemplate)
            {
                template_phone_manager_configure_options = true;
            }
            else
            {
                template_phone_manager_configure_options = false;
            }

            // Each option tests one bit of Flags for its default and stores the parsed result in
            // its own managed field. Flags is only read here, never written.
            var configureTelephone = ((_cfgUserRestrictions->Flags & 0x00000100) > 0);
            phone_manager_configure_telephone = Convert.ToBoolean(cfg.SelectXmlElementValue(configureTelephone.ToString(), "PhoneManager/ConfigurationOptions/ConfigureTelephone"));
            var configureDoNotDisturb = ((_cfgUserRestrictions->Flags & 0x00000200) > 0);
            phone_manager_configure_do_not_disturb = Convert.ToBoolean(cfg.SelectXmlElementValue(configureDoNotDisturb.ToString(), "PhoneManager/ConfigurationOptions/ConfigureDoNotDisturb"));
            var configureCompactMode = ((_cfgUserRestrictions->Flags & 0x00000400) > 0);
            phone_manager_configure_compact_mode = Convert.ToBoolean(cfg.SelectXmlElementValue(configureCompactMode.ToString(), "PhoneManager/ConfigurationOptions/ConfigureCompactMode"));
            var configureScreenPop = ((_cfgUserRestrictions->Flags & 0x00000800) > 0);
            phone_manager_configure_screen_pop = Convert.ToBoolean(cfg.SelectXmlElementValue(configureScreenPop.ToString(), "PhoneManager/ConfigurationOptions/ConfigureScreenPop"));
            var configureAgentMode = ((_cfgUserRestrictions->Flags & 0x00001000) > 0);
            phone_manager_configure_agent_mode = Convert.ToBoolean(cfg.SelectXmlElementValue(configureAgentMode.ToString(), "PhoneManager/ConfigurationOptions/ConfigureAgentMode"));
            var configureVoicemail = ((_cfgUserRestrictions->Flags & 0x00002000) > 0);
            phone_manager_configure_voicemail = Convert.ToBoolean(cfg.SelectXmlElementValue(configureVoicemail.ToString(), "PhoneManager/ConfigurationOptions/ConfigureVoicemail"));
            var configureMobileTwinning = ((_cfgUserRestrictions->Flags & 0x00008000) > 0);
            phone_manager_configure_mobile_twinning = Convert.ToBoolean(cfg.SelectXmlElementValue(configureMobileTwinning.ToString(), "PhoneManager/ConfigurationOptions/ConfigureMobileTwinning"));

            // StatusOptions has one group condition; the seven Show options below test bits of
            // ScrnPops and store into managed fields.
            if (ReadConditionFromXml(cfg, phone_manager_call_status_options_conditions, "StatusOptions").Native == UserRightConditionType.RCTemplate)
            {
                template_phone_manager_call_status_options = true;
            }
            else
            {
                template_phone_manager_call_status_options = false;
            }

            // The struct order of these bits does not follow the order of the reads. Each line
            // pairs its own mask with its own element path, so reordering lines is harmless, but
            // changing a mask changes which bit is read.
            var showAllCalls = ((_cfgUserRestrictions->ScrnPops & 0x00000020) > 0);
            show_all_calls = Convert.ToBoolean(cfg.SelectXmlElementValue(showAllCalls.ToString(), "StatusOptions/ShowAllCalls"));
            var showCallStatus = ((_cfgUserRestrictions->ScrnPops & 0x00000001) > 0);
            show_call_status = Convert.ToBoolean(cfg.SelectXmlElementValue(showCallStatus.ToString(), "StatusOptions/ShowCallStatus"));
            var showIncoming = ((_cfgUserRestrictions->ScrnPops & 0x00000004) > 0);
            show_incoming = Convert.ToBoolean(cfg.SelectXmlElementValue(showIncoming.ToString(), "StatusOptions/ShowIncoming"));
            var showAccountCodes = ((_cfgUserRestrictions->ScrnPops & 0x00000040) > 0);
            show_account_codes = Convert.ToBoolean(cfg.SelectXmlElementValue(showAccountCodes.ToString(), "StatusOptions/ShowAccountCodes"));
            var showMissed = ((_cfgUserRestrictions->ScrnPops & 0x00000002) > 0);
            show_missed = Convert.ToBoolean(cfg.SelectXmlElementValue(showMissed.ToString(), "StatusOptions/ShowMissed"));
            var showMessages = ((_cfgUserRestrictions->ScrnPops & 0x00000010) > 0);
            show_messages = Convert.ToBoolean(cfg.SelectXmlElementValue(showMessages.ToString(), "StatusOptions/ShowMessages"));
            var showOutgoing = ((_cfgUserRestrictions->ScrnPops & 0x00000008) > 0);
            show_outgoing = Convert.ToBoolean(cfg.SelectXmlElementValue(showOutgoing.ToString(), "StatusOptions/ShowOutgoing"));

            // From here on, the returned condition is assigned back into its *_conditions field
            // instead of setting a template flag.
            phone_manager_popup_options_conditions =  ReadConditionFromXml(cfg, phone_manager_popup_options_conditions, "ScreenPopOptions");
            var popupRinging = ((_cfgUserRestrictions->PopupOptions & 0x00000001) > 0);
            popup_ringing = Convert.ToBoolean(cfg.SelectXmlElementValue(popupRinging.ToString(), "ScreenPopOptions/PopupRinging"));
            var popupInternal = ((_cfgUserRestrictions->PopupOptions & 0x00000004) > 0);
            popup_internal = Convert.ToBoolean(cfg.SelectXmlElementValue(popupInternal.ToString(), "ScreenPopOptions/PopupInternal"));
            var popupExternal = ((_cfgUserRestrictions->PopupOptions & 0x00000008) > 0);
            popup_external = Convert.ToBoolean(cfg.SelectXmlElementValue(popupExternal.ToString(), "ScreenPopOptions/PopupExternal"));
            var popupAnswering = ((_cfgUserRestrictions->PopupOptions & 0x00000002) > 0);
            popup_answering = Convert.ToBoolean(cfg.SelectXmlElementValue(popupAnswering.ToString(), "ScreenPopOptions/PopupAnswering"));
            var popupOutlook = ((_cfgUserRestrictions->PopupOptions & 0x00000010) > 0);
            popup_outlook = Convert.ToBoolean(cfg.SelectXmlElementValue(popupOutlook.ToString(), "ScreenPopOptions/PopupOutlook"));
            phone_manager_hide_options_conditions = ReadConditionFromXml(cfg, phone_manager_hide_options_conditions, "HideOptions");

            // HideOptions uses the two lowest bits of ApplicationOptions for its defaults; the
            // results go only to managed fields.
            var hideOnClose = ((_cfgUserRestrictions->ApplicationOptions & 0x00000001) > 0);
            hide_on_close = Convert.ToBoolean(cfg.SelectXmlElementValue(hideOnClose.ToString(), "HideOptions/HideOnClose"));
            var hideOnNoCalls = ((_cfgUserRestrictions->ApplicationOptions & 0x00000002) > 0);
            hide_on_no_calls = Convert.ToBoolean(cfg.SelectXmlElementValue(hideOnNoCalls.ToString(), "HideOptions/HideOnNoCalls"));

            // Dial delays are ints, so Convert.ToInt32 throws FormatException for non-numeric text
            // and OverflowException for values outside the int range.
            var currentMobileDialDelay = _cfgUserRestrictions->MobileDialDelay;
            string mobileDialDelay = cfg.SelectXmlElementValue(currentMobileDialDelay.ToString(), "MobileDialDelay");
            _cfgUserRestrictions->MobileDialDelay = Convert.ToInt32(mobileDialDelay);

            var currentTwinnedDialDelay = _cfgUserRestrictions->TwinnedDialDelay;
            string twinnedDialDelay = cfg.SelectXmlElementValue(currentTwinnedDialDelay.ToString(), "TwinnedDialDelay");
            _cfgUserRestrictions->TwinnedDialDelay = Convert.ToInt32(twinnedDialDelay);
            
            // The two twinning eligibility flags are byte flags without any Condition attribute.
            var currentEligibleForGroup = (_cfgUserRestrictions->TwinnedEligibleForGroup == 1);
            var twinnedEligibleToggle = Convert.ToBoolean(cfg.SelectXmlElementValue(currentEligibleForGroup.ToString(), "TwinnedEligibleForGroup"));
            _cfgUserRestrictions->TwinnedEligibleForGroup = (byte)(twinnedEligibleToggle ? 1 : 0);

            var currentEligibleForForwarded = (_cfgUserRestrictions->TwinnedEligibleForForwarded == 1);
            val_bool = Convert.ToBoolean(cfg.SelectXmlElementValue(currentEligibleForForwarded.ToString(), "TwinnedEligibleForForwarded"));
            _cfgUserRestrictions->TwinnedEligibleForForwarded = (byte)(val_bool ? 1 : 0);

            var currentCsr = (_cfgUserRestrictions->CustomerServiceRep == 1);
            var csr = Convert.ToBoolean(cfg.SelectXmlElementValue(currentCsr.ToString(), "CustomerServiceRep"));
            _cfgUserRestrictions->CustomerServiceRep = (byte)(csr ? 1 : 0);
            // The CSR condition is read from the same element that holds the value, as an
            // attribute beside it.
            csr_conditions = ReadConditionFromXml(cfg, csr_conditions, "CustomerServiceRep");

            // acw_time lives in a managed field, not in the struct, and is parsed as an int.
            var currentAcwTime = acw_time;
            acw_time = Convert.ToInt32(cfg.SelectXmlElementValue(currentAcwTime.ToString(), "ACWTime"));
            acw_time_conditions = ReadConditionFromXml(cfg, acw_time_conditions, "ACWTime");

            var currentAutoAcw = (_cfgUserRestrictions->AutoACW == 1);
            var val_b1 = Convert.ToBoolean(cfg.SelectXmlElementValue(currentAutoAcw.ToString(), "AutoACW"));
            _cfgUserRestrictions->AutoACW = (byte)(val_b1 ? 1 : 0);
            acw_auto_conditions = ReadConditionFromXml(cfg, acw_auto_conditions, "AutoACW");

            var currentDtmfCallCtrl = (_cfgUserRestrictions->DTMFCallCtrl == 1);
            var val_b2 = Convert.ToBoolean(cfg.SelectXmlElementValue(currentDtmfCallCtrl.ToString(), "DTMFCallCtrl"));
            _cfgUserRestrictions->DTMFCallCtrl = (byte)(val_b2 ? 1 : 0);
            dtmf_call_ctrl_conditions = ReadConditionFromXml(cfg, dtmf_call_ctrl_conditions, "DTMFCallCtrl");


            // The coverage group is a char buffer copied back with a limit of 16 characters. Its
            // condition comes from a separate CoverageGroupCondition element rather than from the
            // CoverageGroup element.
            var currentCoverageGroup = new string(_cfgUserRestrictions->Record13_coverage_group);
            string value = cfg.SelectXmlElementValue(currentCoverageGroup, "CoverageGroup");
            ManagedAssistant.CopyManagedString(_cfgUserRestrictions->Record13_coverage_group, value, 16);
            coverageGroup_conditions = ReadConditionFromXml(cfg, coverageGroup_conditions, "CoverageGroupCondition");

            // The stored extension is shown in the XML as a name where one matches, and
            // LookupNumber maps the returned text back to an extension. Example: a stored "201"
            // that belongs to a user is offered as that user's text form; when the same text comes
            // back, GetUserRecordByString resolves it to "201" again. At most 34 characters are
            // copied.
            var receptionName = TranslateNumber(new string(_cfgUserRestrictions->VoicemailReception));
            value = cfg.SelectXmlElementValue(receptionName, "VoicemailReception");
            ManagedAssistant.CopyManagedString(_cfgUserRestrictions->VoicemailReception, LookupNumber(value), 34);
            VoicemailReception_conditions = ReadConditionFromXml(cfg, VoicemailReception_conditions, "VoicemailReceptionCondition");

            receptionName = TranslateNumber(new string(_cfgUserRestrictions->VoicemailReception2));
            value = cfg.SelectXmlElementValue(receptionName, "VoicemailReception2");
            ManagedAssistant.CopyManagedString(_cfgUserRestrictions->VoicemailReception2, LookupNumber(value), 34);
            VoicemailReception2_conditions = ReadConditionFromXml(cfg, VoicemailReception2_conditions, "VoicemailReception2Condition");

            receptionName = TranslateNumber(new string(_cfgUserRestrictions->VoicemailReception3));
            value = cfg.SelectXmlElementValue(receptionName, "VoicemailReception3");
            ManagedAssistant.CopyManagedString(_cfgUserRestrictions->VoicemailReception3, LookupNumber(value), 34);
            VoicemailReception3_conditions = ReadConditionFromXml(cfg, VoicemailReception3_conditions, "VoicemailReception3Condition");

            // "Not Set" acts as a marker. The struct field is written only when the reader returns
            // some other text, so the existing CallLoggingCentralised value is not used as a
            // default.
            var callLoggingCentralised = cfg.SelectXmlElementValue("Not Set", "CallLoggingCentralised");
            if (callLoggingCentralised != "Not Set")
            {
                var centralisedCallLogging = new ManagedCentralisedCallLogging();
                centralisedCallLogging.SetValue(callLoggingCentralised);
                _cfgUserRestrictions->CallLoggingCentralised = (int)centralisedCallLogging.Native;
            }
            CallLoggingCentralised_conditions = ReadConditionFromXml(cfg, CallLoggingCentralised_conditions, "CallLoggingCentralisedCondition");

            // The hunt group list is replaced only when LogMissedCallsForHG returns text other
            // than the marker, and ManagedCfgUser.ReadHuntGroups parses that text.
            var logMissedCallsForHG = cfg.SelectXmlElementValue("Not Set", "LogMissedCallsForHG");
            if (logMissedCallsForHG != "Not Set")
            {
                LogMissedCallsForHGGuidList = ManagedCfgUser.ReadHuntGroups(logMissedCallsForHG, _systemdata);
            }
            LogMissedCallsForHG_conditions = ReadConditionFromXml(cfg, LogMissedCallsForHG_conditions, "LogMissedCallsForHGCondition");

            // CallLogTimeout is a string property passed through unchanged, with its condition in
            // a separate element.
            CallLogTimeout = cfg.SelectXmlElementValue(CallLogTimeout, "CallLogTimeout");
            CallLogTimeout_conditions = ReadConditionFromXml(cfg, CallLogTimeout_conditions, "CallLogTimeoutCondition");

            var currentAutoIntDeny = (_cfgUserRestrictions->AutoIntDeny == 1);
            var val_b = Convert.ToBoolean(cfg.SelectXmlElementValue(currentAutoIntDeny.ToString(), "AutoIntDeny"));
            _cfgUserRestrictions->AutoIntDeny = (byte)(val_b ? 1 : 0);
            AutoIntDeny_conditions = ReadConditionFromXml(cfg, AutoIntDeny_conditions, "AutoIntDenyCondition");

            // Unlike its neighbours, BlockForwarding reads its condition from the same element
            // name as its value, not from a ...Condition element.
            var currentBlockForwarding = (_cfgUserRestrictions->BlockForwarding == 1);
            var block_b = Convert.ToBoolean(cfg.SelectXmlElementValue(currentBlockForwarding.ToString(), "BlockForwarding"));
            _cfgUserRestrictions->BlockForwarding = (byte)(block_b ? 1 : 0);
            BlockForwarding_conditions = ReadConditionFromXml(cfg, BlockForwarding_conditions, "BlockForwarding");
        }
    }

    /// <summary>
    /// Reads the Condition attribute of the named element, offering the current value's enum name
    /// as the default, and parses the text with
    /// GenericEnumClass&lt;UserRightConditionType&gt;.FromEnumString. A new object is returned and
    /// currentValue is not modified, so callers either compare the result or assign it back.
    /// </summary>
    private ManagedUserRightConditionId ReadConditionFromXml(XmlNodeConfigReader reader, ManagedUserRightConditionId currentValue, string elementName)
    {

        ManagedUserRightConditionId output;
        var condition = reader.SelectXmlAttributeValue(currentValue.Native.ToString(), "Condition", elementName);
        output = new ManagedUserRightConditionId();
        output.SetValue(GenericEnumClass<UserRightConditionType>.FromEnumString(condition));
        return output;
    }

    /// <summary>
    /// Translates an extension number into the appropriate name.
    /// </summary>
    /// <param name="number">String containing the extension number.</param>
    /// <returns> Name or the number passed in, depending on the value we find in
    /// the database.</returns>
    private string TranslateNumber(string number)
    {

        ManagedCfgSystem cfgSystem;
        ManagedCfgUser user;

        // The system object is fetched before the empty check, so it is obtained even for an empty
        // number.
        cfgSystem = ObjectsManagedSystem();

        // An empty number short-circuits to an empty string without any lookup.
        if (number.Length == 0)
            return "";

        // A user with this extension takes priority over hunt groups. Example: if both a user and
        // a hunt group use "300", the user's ToString() is returned.
        user = cfgSystem.GetUserRecordByExtn(number);
        if (user != null)
            return user.ToString();

        // The typed foreach casts each element of the list returned by HuntGroups(). The first
        // group whose Extn equals the number supplies the name.
        foreach (ManagedCfgHuntGroup group in cfgSystem.HuntGroups())
        {
            if (group.Extn == number)
            {
                return group.Name;
            }
        }

        // A number that matches no user or group comes back as it came in. LookupNumber mirrors
        // this, so unmatched values survive the round trip.
        return number;
    }

    /// <summary>
    /// Looks up the name and returns the associated number.
    /// </summary>
    /// <param name="number">String containing the number of the extension.</param>
    /// <returns> Number of the extension or whatever string was passed in.</returns>
    private string LookupNumber(string number)
    {

        int i;
        ManagedCfgHuntGroup managedCfgHuntGroup;
        ManagedCfgSystem cfgSystem;
        ArrayList huntGroups;
        ManagedCfgUser user;

        cfgSystem = ObjectsManagedSystem();

        // An empty name returns an empty string without looking anything up.
        if (number.Length == 0)
            return "";

        // A user found by this string wins, and its extension is returned. Otherwise hunt groups
        // are searched by exact name.
        user = cfgSystem.GetUserRecordByString(number);
        if (user != null)
            return user.Extn;

        huntGroups = cfgSystem.HuntGroups();
        for (i = 0; i < huntGroups.Count; i++)
        {
            // The as cast skips list entries that are not hunt groups instead of throwing, unlike
            // the typed foreach in TranslateNumber.
            managedCfgHuntGroup = huntGroups[i] as ManagedCfgHuntGroup;
            if (managedCfgHuntGroup != null && managedCfgHuntGroup.Name == number)
                return managedCfgHuntGroup.Extn;
        }

        // Text that names no user or group is returned unchanged, so a raw extension written in
        // the XML is stored as given.
        return number;
    }

}
