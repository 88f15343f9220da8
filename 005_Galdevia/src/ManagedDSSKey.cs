/*
 * Models one programmable key of a user or user-rights configuration. Each key holds a key number,
 * a label, an action, a data string and an idle position. The action is a ManagedFeatureId, a
 * ManagedEmulationFunction, a raw string or null, and nearly every property branches on which one
 * it holds. ToXml and FromXml convert the key to and from a DSSKey element; in template mode the
 * typed action becomes an integer code, and KeyType records which type it was. The Data getter
 * builds a display form for coverage and bridged appearances by looking up the user named in the
 * raw data through ManagedCfgUser and adding the ring delay; the setter strips the quotes the
 * getter adds. DataType sorts the action into flag groups, and the Selects* properties read those
 * groups.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Each constructor sets one of _user or _userrights and nulls the other; Clone checks which one is
/// non-null to pick the matching constructor.
/// </summary>
public class ManagedDSSKey : ICloneable
{
    /// <summary>
    /// Rights-based key: _user stays null, and _keyType and _idlePos start at their default of 0.
    /// </summary>
    public ManagedDSSKey(ManagedCfgSystem system, ManagedCfgUserRights userrights,
                         int KeyNo, string label, object action,
                         string data, bool userright)
        : base()
    {
        _user = null;
        _userrights = userrights;
        _keyNo = KeyNo;
        _label = label;
        _actionObject = action;
        _data = data;
        _userrightkey = false;
        _system = system;
    }
    /// <summary>
    /// User-based key: _userrights is null and the userright argument is stored as the user-right
    /// flag.
    /// </summary>
    public ManagedDSSKey(ManagedCfgSystem system, ManagedCfgUser user,
                                     int KeyNo,
                                     string label,
                                     object action,
                                     string data,
                                     bool userright)
    {
        _user = user;
        _userrights = null;
        _keyNo = KeyNo;
        _label = label;
        _actionObject = action;
        _data = data;
        _userrightkey = userright;
        _system = system;
    }

    /// <summary>
    /// Writes the Key attribute, then KeyType, Label, ActionObject, Data, RingDelay and IdlePos in
    /// that order. Data and RingDelay come from their computed getters, so a coverage appearance
    /// writes the resolved form, such as a user name and delay, rather than the raw _data.
    /// </summary>
    public void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("DSSKey");
        writer.WriteAttribute("Key", _keyNo.ToString());
        // For template-type systems the typed action object is written as its integer code; the
        // key itself keeps its typed action.
        object actionValue = _actionObject;
        // Serializing in template mode also updates _keyType to match the action type. FromXml
        // depends on that value to rebuild the right wrapper, e.g. a ManagedFeatureId with code 5
        // is written as KeyType 1 and ActionObject 5.
        if (_actionObject != null && ManagedCfgSystem.IsTemplateTypeQUABERENUser)
        {
            ManagedFeatureId featureId = _actionObject as ManagedFeatureId;
            ManagedEmulationFunction emulationFunction = _actionObject as ManagedEmulationFunction;

            if (featureId != null)
            {
                _keyType = 1; // 0 is emulation function, 1 is Feature Button
                actionValue = (int)featureId.featureId;
            }
            else if (emulationFunction != null)
            {
                _keyType = 0; // 0 is emulation function, 1 is Feature Button
                actionValue = (int)emulationFunction.eFunction;
            }
        }

        // Outside template mode _keyType is written exactly as stored.
        writer.WriteElement("KeyType", _keyType.ToString());
        writer.WriteElement("Label", Label);
        // A null action object is written as an empty string, like the Action property returns.
        writer.WriteElement("ActionObject", actionValue != null ? actionValue.ToString() : string.Empty);
        writer.WriteElement("Data", Data);
        writer.WriteElement("RingDelay", RingDelay.ToString());
        // Zero or negative positions are written as an empty element. FromXml reads an empty
        // element back as 0, so a value of -2 returns as 0 after a round trip.
        string Idle_pos_string = "";
        if (_idlePos > 0)
        {
            Idle_pos_string = _idlePos.ToString();
        }
        writer.WriteElement("IdlePos", Idle_pos_string);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Each read passes the field's current value as the fallback. KeyType is read before the
    /// action because, in template mode, it decides which wrapper type the integer code becomes.
    /// </summary>
    public void FromXml(XmlNode node, bool bMerge)
    {
        XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
        _keyNo = Convert.ToInt32(reader.SelectXmlElementValue(_keyNo.ToString(), "Key"));
        _keyType = Convert.ToInt32(reader.SelectXmlElementValue(_keyType.ToString(), "KeyType"));
        _label = reader.SelectXmlElementValue(Label, "Label");

        if (ManagedCfgSystem.IsTemplateTypeQUABERENUser)
        {
            // If ActionObject is missing, the fallback text "Not Set" reaches Convert.ToInt32,
            // which throws FormatException.
            int i = Convert.ToInt32(reader.SelectXmlElementValue("Not Set", "ActionObject"));
            if (_keyType == 1)
            {
                _actionObject = new ManagedFeatureId((ShortCodeFeature)i);
            }
            else
            {
                _actionObject = new ManagedEmulationFunction((EmulationFunction)i);
            }
        }
        else
        {
            // This reads Action as the fallback, so a null action object falls back to an empty
            // string; the action is kept as the raw string, not as a typed object.
            _actionObject = reader.SelectXmlElementValue(Action, "ActionObject");
        }
        // Assigned through the Data setter, so quote stripping applies; this depends on
        // _actionObject having been set just above.
        Data = reader.SelectXmlElementValue(Data, "Data");
        Convert.ToInt32(reader.SelectXmlElementValue(RingDelay.ToString(), "RingDelay"));
        // The "Not Set" sentinel tells a missing element apart from an empty one.
        String Idle_Pos_String = reader.SelectXmlElementValue("Not Set", "IdlePos");
        // An absent IdlePos element leaves _idlePos unchanged. An empty element, as ToXml writes
        // for zero, sets it to 0.
        if (Idle_Pos_String != "Not Set")
        {
            // Convert.ToInt16 throws for text that is not a number or is outside the Int16 range.
            _idlePos = string.IsNullOrEmpty(Idle_Pos_String) ? 0 : Convert.ToInt16(Idle_Pos_String);
        }
    }
    public int KeyNumber { get { return _keyNo; } set { _keyNo = value; } }
    public int KeyType { get { return _keyType; } set { _keyType = value; } }
    /// <summary>
    /// Never returns null; an unset label reads as an empty string.
    /// </summary>
    public string Label { get { return _label != null ? _label : string.Empty; } set { _label = value; } }
    /// <summary>
    /// Text form of the action, which is the integer name or value ToString gives for typed actions
    /// and the string itself after a non-template load.
    /// </summary>
    public string Action { get { return _actionObject != null ? _actionObject.ToString() : string.Empty; } }
    /// <summary>
    /// Display form of the data, which depends on the appearance kind. Example: for a coverage
    /// appearance whose user is named Sales with ring delay 150, the result is Sales:99; with delay
    /// 0 it is just Sales. If no user is found, the raw _data is returned.
    /// </summary>
    public string Data
    {
        get
        {
            if (IsCoverageAppearance || IsMADNMultipleCallAppearance)
            {
                ManagedCfgUser us = ManagedCfgUser.GetCoverageUser(_system, _data);
                if (us != null)
                {
                    int nl = RingDelay;
                    // The delay is capped at 99, and any delay below 1 is left out of the text.
                    if (nl > 99)
                        nl = 99;
                    else if (nl < 1)
                        return string.Format("{0}", us.Name);
                    return string.Format("{0}:{1}", us.Name, nl.ToString());
                }
            }
            else if (IsAppearance(EmulationFunction.DefinityCallAppearance) || IsLineAppearance)
            {
            }
            else if (IsBridgedAppearance || IsMADNSingleCallAppearance)
            {
                // Bridged and single-call MADN keys take the form name;button:delay, e.g.
                // Sales;3:10, or Sales;3 when the delay is below 1.
                ManagedCfgUser us = ManagedCfgUser.GetBridgedAppearanceUserInfo(_system, _data);
                int id = ManagedCfgUser.GetBridgedAppearanceUserButton(_data);
                int nl = RingDelay;
                if (us != null)
                {
                    if (nl > 99)
                        nl = 99;
                    else if (nl < 1)
                        return string.Format("{0};{1}", us.Name, id.ToString());
                    return string.Format("{0};{1}:{2}", us.Name, id.ToString(), nl.ToString());
                }
            }
            else if (_actionObject != null
                    && _actionObject.GetType() == typeof(ManagedEmulationFunction))
            {
                ManagedEmulationFunction efunc = _actionObject as ManagedEmulationFunction;
                if (efunc != null)
                {
                    switch (efunc.eFunction)
                    {
                        case EmulationFunction.DefinityVVoice:
                        case EmulationFunction.DefinitySAC:
                            {
                                // This needs to be added if it's not there
                                if (!string.IsNullOrEmpty(_data) && !_data.StartsWith("\""))
                                {
                                    // Example: a stored value of abc is returned as "abc" with the
                                    // quotes added; a value that already starts with a quote is
                                    // returned as is.
                                    return "\"" + _data + "\"";
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            return _data;
        }
        // Reverses the getter's quoting for VVoice and SAC keys by removing one leading and one
        // trailing quote. The value must both start and end with a quote, so "abc" becomes abc,
        // while a value like "abc with no closing quote is stored unchanged.
        set
        {
            if (_actionObject != null
                    && _actionObject.GetType() == typeof(ManagedEmulationFunction))
            {
                ManagedEmulationFunction efunc = _actionObject as ManagedEmulationFunction;
                if (efunc != null)
                {
                    // Because checkFormat is true, the comparisons below mean the same as plain
                    // StartsWith and EndsWith tests.
                    const bool checkFormat = true;
                    switch (efunc.eFunction)
                    {
                        case EmulationFunction.DefinityVVoice:
                        case EmulationFunction.DefinitySAC:
                            {
                                if (!string.IsNullOrEmpty(value) &&
                                    value.StartsWith("\"") == checkFormat && value.EndsWith("\"") == checkFormat)
                                {
                                    // This needs to be removed if it's there
                                    if (value.Length > 0)
                                    {
                                        // A value made of a single quote character passes both
                                        // checks. Removing the first character leaves an empty
                                        // string, and the second removal is then skipped.
                                        value = value.Remove(0, 1);
                                    }
                                    if (value.Length > 0)
                                    {
                                        value = value.Remove(value.Length - 1, 1);
                                    }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            _data = value;
        }
    }
    /// <summary>
    /// Unformatted stored data, with no user lookup or quoting.
    /// </summary>
    public string RawData { get { return _data; } }
    public object ActionObject { get { return _actionObject; } set { _actionObject = value; } }
    public ManagedCfgUser User { get { return _user; } set { _user = value; } }
    public ManagedCfgUserRights UserRights { get { return _userrights; } set { _userrights = value; } }
    /// <summary>
    /// Checks emulation functions only, unlike IsLineAppearance, which also accepts the
    /// SetLineAppearance feature id.
    /// </summary>
    public bool IsCallorLineAppearance
    {
        get
        {
            return IsAppearance(EmulationFunction.DefinityCallAppearance)
                || IsAppearance(EmulationFunction.DefinityLineAppearance);
        }
    }
    /// <summary>
    /// Has no feature-id form; only the emulation function counts.
    /// </summary>
    public bool IsCallAppearance { get { return IsAppearance(EmulationFunction.DefinityCallAppearance); } }
    /// <summary>
    /// Each of the following appearance tests is true for either the emulation function or the
    /// matching feature id.
    /// </summary>
    public bool IsLineAppearance
    {
        get
        {
            return IsAppearance(EmulationFunction.DefinityLineAppearance)
                || IsAppearance(ShortCodeFeature.SetLineAppearance);
        }
    }
    public bool IsCoverageAppearance
    {
        get
        {
            return IsAppearance(EmulationFunction.DefinityCoverageAppearance)
                || IsAppearance(ShortCodeFeature.SetCoverageAppearance);
        }
    }
    public bool IsBridgedAppearance
    {
        get
        {
            return IsAppearance(EmulationFunction.DefinityBridgeAppearance)
                || IsAppearance(ShortCodeFeature.SetBridgeAppearance);
        }
    }
    public bool IsMADNSingleCallAppearance
    {
        get
        {
            return IsAppearance(EmulationFunction.DefinityMadnSCA)
                || IsAppearance(ShortCodeFeature.SetMadnSCA);
        }
    }
    public bool IsMADNMultipleCallAppearance
    {
        get
        {
            return IsAppearance(EmulationFunction.DefinityMadnMCA)
                || IsAppearance(ShortCodeFeature.SetMadnMCA);
        }
    }

    /// <summary>
    /// Mobile twinning is not counted by IsAnAppearance.
    /// </summary>
    public bool IsMobileTwinningButton { get { return IsAppearance(EmulationFunction.DefinityMobileTwinning); } }
    /// <summary>
    /// True for any call, line, coverage, bridged or MADN appearance in either action form.
    /// </summary>
    public bool IsAnAppearance
    {
        get
        {
            return IsAppearance(EmulationFunction.DefinityCallAppearance) ||
                this.IsLineAppearance ||
                this.IsCoverageAppearance ||
                this.IsBridgedAppearance ||
                this.IsMADNSingleCallAppearance ||
                this.IsMADNMultipleCallAppearance;
        }
    }

    /// <summary>
    /// Non-appearances report 0. For appearances, the matching ManagedCfgUser helper parses the
    /// delay from the raw _data, not from the formatted Data.
    /// </summary>
    public int RingDelay
    {
        get
        {
            if (!this.IsAnAppearance)
            {
                return 0;
            }

            int ringDelay = 0;
            if (this.IsAppearance(EmulationFunction.DefinityCallAppearance))
            {
                ringDelay = ManagedCfgUser.GetCallAppearanceRingDelay(_data);
            }
            else if (this.IsCoverageAppearance || this.IsMADNMultipleCallAppearance)
            {
                // Multiple-call MADN keys share the coverage data format, and single-call MADN
                // keys below share the bridged one.
                ringDelay = ManagedCfgUser.GetCoverageUserRingDelay(_data);
            }
            else if (this.IsLineAppearance)
            {
                ringDelay = ManagedCfgUser.GetLineAppearanceRingDelay(_data);
            }
            else if (this.IsBridgedAppearance || this.IsMADNSingleCallAppearance)
            {
                ringDelay = ManagedCfgUser.GetBridgedAppearanceUserRingDelay(_data);
            }
            return (ringDelay);
        }
    }
    public int IdlePos
    {
        get { return _idlePos; }
        set { _idlePos = value; }
    }
    /// <summary>
    /// Always true; no check is made.
    /// </summary>
    public bool Valid { get { return true; } }
    /// <summary>
    /// Maps the action to a combination of ShortCodeDataType flags, which the Selects* properties
    /// then test bit by bit. Null actions, raw string actions and codes not listed here give
    /// Unknown.
    /// </summary>
    public ShortCodeDataType DataType
    {
        get
        {
            ManagedFeatureId featureId = null;
            ManagedEmulationFunction emulationFunction = null;
            if (_actionObject != null)
            {
                featureId = _actionObject as ManagedFeatureId;
                emulationFunction = _actionObject as ManagedEmulationFunction;
            }
            if (featureId != null)
            {
                switch (featureId.featureId)
                {
                    case ShortCodeFeature.FollowMeHere:
                    case ShortCodeFeature.FollowMeHereCancel:
                    case ShortCodeFeature.FollowMeTo:
                    case ShortCodeFeature.RingBackWhenFree:
                    case ShortCodeFeature.CallPickupExtn:
                    case ShortCodeFeature.CallQueue:
                    case ShortCodeFeature.CallSteal:
                    case ShortCodeFeature.DialExtn:
                    case ShortCodeFeature.CallIntrude:
                    case ShortCodeFeature.CallListen:
                    case ShortCodeFeature.DialDirect:
                    case ShortCodeFeature.CancelRingBackWhenFree:
                    case ShortCodeFeature.PriorityCall:
                    case ShortCodeFeature.DialPhysicalExtnByNumber:
                    case ShortCodeFeature.DialInclusione:
                    case ShortCodeFeature.CoachingIntrusion:
                    case ShortCodeFeature.WhisperPage:
                        {
                            return ShortCodeDataType.ExtensionNumberBased;
                        }
                    case ShortCodeFeature.SetHuntGroupNightService:
                    case ShortCodeFeature.ClearHuntGroupNightService:
                    case ShortCodeFeature.HuntGroupEnable:
                    case ShortCodeFeature.HuntGroupDisable:
                    case ShortCodeFeature.SetHuntGroupOutOfService:
                    case ShortCodeFeature.ClearHuntGroupOutOfService:
                        {
                            return ShortCodeDataType.GroupNumberBased;
                        }
                    // CW is listed on its own but gives the same result as the default case.
                    case ShortCodeFeature.CW:
                        {
                            return ShortCodeDataType.Unknown;
                        }
                    case ShortCodeFeature.CallPickupGroup:
                    case ShortCodeFeature.CallPickupMembers:
                        {
                            return (ShortCodeDataType.GroupNameBased | ShortCodeDataType.GroupNumberBased);
                        }
                    case ShortCodeFeature.DialPaging:
                        {
                            return (ShortCodeDataType.GroupNumberBased | ShortCodeDataType.ExtensionNumberBased);
                        }
                    case ShortCodeFeature.ClearQuota:
                        {
                            return (ShortCodeDataType.ServiceNameBased);
                        }
                    case ShortCodeFeature.SetBridgeAppearance:
                        {
                            return (ShortCodeDataType.UserNameBased);
                        }
                    case ShortCodeFeature.SetLineAppearance:
                    case ShortCodeFeature.MonitorCentrexVMWI:
                        {
                            return (ShortCodeDataType.LineIDBased);
                        }
                    case ShortCodeFeature.RequestCoaching:
                        {
                            return (ShortCodeDataType.GroupNumberBased | ShortCodeDataType.ExtensionNumberBased);
                        }
                    default:
                        break;
                }
            }
            else if (emulationFunction != null)
            {
                switch (emulationFunction.eFunction)
                {
                    case EmulationFunction.DefinityPCall:
                    case EmulationFunction.DefinityIAuto:
                    case EmulationFunction.DefinityIDial:
                    case EmulationFunction.DefinityPark:
                    case EmulationFunction.DefinityCoachingIntrusion:
                    case EmulationFunction.DefinityWhisperPage:
                    case EmulationFunction.DefinityCentralParkPage:
                        {
                            return (ShortCodeDataType.ExtensionNumberBased);
                        }
                    case EmulationFunction.DefinityDPkup:
                        {
                            return (ShortCodeDataType.UserNameBased | ShortCodeDataType.GroupNameBased);
                        }
                    case EmulationFunction.DefinityGrpPg:
                        {
                            return (ShortCodeDataType.GroupNumberBased | ShortCodeDataType.ExtensionNumberBased);
                        }
                    case EmulationFunction.DefinityHGNS:
                    case EmulationFunction.DefinityHGOOS:
                        {
                            return (ShortCodeDataType.GroupNumberBased);
                        }
                    case EmulationFunction.DefinityUserBlf:
                        {
                            return ShortCodeDataType.UserNameBased;
                        }
                    case EmulationFunction.DefinityACDQueue:
                        {
                            return (ShortCodeDataType.GroupNameBased);
                        }
                    case EmulationFunction.DefinityVVoice:
                        {
                            return (ShortCodeDataType.UserNameBased | ShortCodeDataType.GroupNameBased);
                        }
                    case EmulationFunction.DefinitySetOOSGroup:
                    case EmulationFunction.DefinitySetNSGroup:
                        {
                            return (ShortCodeDataType.GroupNameBased);
                        }
                    case EmulationFunction.DefinityRequestCoachingIntrusion:
                        {
                            return (ShortCodeDataType.GroupNumberBased | ShortCodeDataType.ExtensionNumberBased);
                        }
                    case EmulationFunction.DefinityTimeProfile:
                        {
                            return ShortCodeDataType.TimeProfileBased;
                        }
                    default:
                        {
                            return ShortCodeDataType.Unknown;
                        }
                }
            }
            return ShortCodeDataType.Unknown;

        }
    }
    /// <summary>
    /// Reflects the user-constructor argument, SetProvidedByUR or a clone; the rights constructor
    /// always starts it as false.
    /// </summary>
    public bool UserRightProvidedButton { get { return (_userrightkey); } }
    /// <summary>
    /// Only feature ids can be user based; emulation functions, strings and null give false.
    /// </summary>
    public bool IsUserBased
    {
        get
        {
            if (_actionObject != null)
            {
                ManagedFeatureId featureId = _actionObject as ManagedFeatureId;
                if (featureId != null)
                {
                    return (featureId.IsUserBased);
                }
            }
            return (false);
        }
    }
    /// <summary>
    /// These three properties are constant false.
    /// </summary>
    public bool IsUserNameBased { get { return (false); } }
    public bool IsHuntGroupBased { get { return (false); } }
    public bool IsTelephoneNumberBased { get { return (false); } }
    /// <summary>
    /// Feature ids decide for themselves; every other action, including null, reports that data is
    /// required.
    /// </summary>
    public bool RequiresAdditionalData
    {
        get
        {
            if (_actionObject != null)
            {
                ManagedFeatureId featureId = _actionObject as ManagedFeatureId;
                if (featureId != null)
                {
                    return (featureId.RequiresData);
                }
            }
            return (true);
        }
    }
    /// <summary>
    /// Delegates to the typed action; null or string actions give false.
    /// </summary>
    public bool AdditionalDataIsMandatory
    {
        get
        {
            ManagedFeatureId featureId = null;
            ManagedEmulationFunction emulationFunction = null;
            if (_actionObject != null)
            {
                featureId = _actionObject as ManagedFeatureId;
                emulationFunction = _actionObject as ManagedEmulationFunction;
            }

            if (featureId != null)
            {
                return (featureId.DataIsMandatory);
            }
            else if (emulationFunction != null)
            {
                return (emulationFunction.DataIsMandatory);
            }

            return (false);
        }
    }
    /// <summary>
    /// A VVoice key forbids data on any system where Version9p1AndHigher is false, whatever the
    /// emulation function itself reports. This branch reads _system, so that branch needs a system.
    /// </summary>
    public bool AdditionalDataIsForbidden
    {
        get
        {
            ManagedEmulationFunction emulationFunction = null;

            ManagedFeatureId featureId = null;
            if (_actionObject != null)
            {
                featureId = _actionObject as ManagedFeatureId;
                emulationFunction = _actionObject as ManagedEmulationFunction;
            }

            if (featureId != null)
            {
                return (featureId.DataIsForbidden);
            }
            else if (emulationFunction != null)
            {
                if (emulationFunction.eFunction == EmulationFunction.DefinityVVoice && !_system.Version9p1AndHigher)
                {
                    return true;
                }
                return (emulationFunction.DataIsForbidden);
            }
            return (false);
        }
    }

    /// <summary>
    /// True only when a user or extension flag is set and no group flag is. Example:
    /// DefinityUserBlf gives UserNameBased, so true; DefinityDPkup also has GroupNameBased, so
    /// false.
    /// </summary>
    public bool SelectsFromUsers
    {
        get
        {
            ShortCodeDataType stringFormat;
            stringFormat = DataType;

            if (((stringFormat & ShortCodeDataType.UserNameBased)
                    == ShortCodeDataType.UserNameBased)
                || ((stringFormat & ShortCodeDataType.ExtensionNumberBased)
                    == ShortCodeDataType.ExtensionNumberBased))
            {
                if (((stringFormat & ShortCodeDataType.GroupNameBased)
                        == ShortCodeDataType.GroupNameBased)
                    || ((stringFormat & ShortCodeDataType.GroupNumberBased)
                        == ShortCodeDataType.GroupNumberBased))
                {
                    return (false);
                }
                else
                {
                    return (true);
                }
            }
            return (false);
        }
    }
    /// <summary>
    /// The mirror case: a group flag with no user or extension flag, e.g. DefinityACDQueue gives
    /// true.
    /// </summary>
    public bool SelectsFromGroups
    {
        get
        {
            ShortCodeDataType stringFormat = DataType;
            if (((stringFormat & ShortCodeDataType.GroupNameBased)
                == ShortCodeDataType.GroupNameBased)
                || ((stringFormat & ShortCodeDataType.GroupNumberBased)
                == ShortCodeDataType.GroupNumberBased))
            {
                if (((stringFormat & ShortCodeDataType.UserNameBased)
                    == ShortCodeDataType.UserNameBased)
                    || ((stringFormat & ShortCodeDataType.ExtensionNumberBased)
                    == ShortCodeDataType.ExtensionNumberBased))
                {
                    return (false);
                }
                return (true);
            }
            return (false);
        }
    }
    /// <summary>
    /// True only when both kinds are present, e.g. DefinityGrpPg. For any given DataType at most
    /// one of the three Selects properties is true, and Unknown makes all of them false.
    /// </summary>
    public bool SelectsFromUsersAndGroups
    {
        get
        {
            ShortCodeDataType stringFormat;
            stringFormat = DataType;

            if (((stringFormat & ShortCodeDataType.GroupNameBased)
                    == ShortCodeDataType.GroupNameBased)
                || ((stringFormat & ShortCodeDataType.GroupNumberBased)
                    == ShortCodeDataType.GroupNumberBased))
            {
                if (((stringFormat & ShortCodeDataType.UserNameBased)
                        == ShortCodeDataType.UserNameBased)
                    || ((stringFormat & ShortCodeDataType.ExtensionNumberBased)
                        == ShortCodeDataType.ExtensionNumberBased))
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }

            return (false);
        }
    }
    public bool SelectsFromTimeProfile
    {
        get
        {
            ShortCodeDataType stringFormat;
            stringFormat = DataType;

            // Tests bit 7 (value 128) of the DataType value directly instead of comparing with a
            // named member.
            return((((long)stringFormat >> 7) & 1) != 0);
        }
    }

    /// <summary>
    /// Uses the same lookup on the raw _data as the Data getter, but returns the user itself.
    /// </summary>
    public ManagedCfgUser GetCoverageUser()
    {
        return (ManagedCfgUser
                    .GetCoverageUser(_system, _data));
    }

    public ManagedCfgUser GetBridgedAppearanceUserInfo()
    {
        return (ManagedCfgUser
                    .GetBridgedAppearanceUserInfo(_system, _data));
    }

    public int GetBridgedAppearanceUserButton()
    {
        return (ManagedCfgUser
                    .GetBridgedAppearanceUserButton(_data));
    }

    /// <summary>
    /// The clone shares the same action object reference. If _user is set, the clone takes the user
    /// constructor and gets no user rights; otherwise it takes the rights constructor, which
    /// ignores the userright argument; the user-right flag, _keyType and _idlePos are then
    /// copied onto the clone.
    /// </summary>
    public virtual object Clone()
    {
        ManagedDSSKey key;
        if (_user != null)
        {
            key = new ManagedDSSKey(_system, _user, _keyNo, _label, _actionObject,
                                    _data, _userrightkey);
        }
        else
        {
            key = new ManagedDSSKey(_system, _userrights, _keyNo, _label, _actionObject,
                                    _data, _userrightkey);
        }
        key._userrightkey = _userrightkey;
        key._keyType = _keyType;
        key._idlePos = _idlePos;
        return (key);
    }

    /// <summary>
    /// A fixed bound; this class does not check _keyNo against it.
    /// </summary>
    public static int MaximumKeys()
    {
        return (256);
    }

    /// <summary>
    /// Lets callers mark a key from either constructor as provided by user rights.
    /// </summary>
    public void SetProvidedByUR(bool value)
    {
        _userrightkey = value;
    }

    /// <summary>
    /// The as cast makes string or emulation-function actions compare as false, so each overload
    /// only matches its own wrapper type.
    /// </summary>
    private bool IsAppearance(ShortCodeFeature fId)
    {
        if (_actionObject != null)
        {
            ManagedFeatureId mfid = _actionObject as ManagedFeatureId;
            if (mfid != null)
            {
                return (mfid.featureId == fId)
                    ? (true) : (false);
            }
        }
        return (false);
    }

    private bool IsAppearance(EmulationFunction eFunc)
    {
        if (_actionObject != null)
        {
            ManagedEmulationFunction mfid
                = _actionObject as ManagedEmulationFunction;
            if (mfid != null)
            {
                return (mfid.eFunction == eFunc)
                    ? (true) : (false);
            }
        }
        return (false);
    }
    /// <summary>
    /// Holds a ManagedFeatureId, a ManagedEmulationFunction, a string after a non-template FromXml,
    /// or null.
    /// </summary>
    private object _actionObject;
    private ManagedCfgSystem _system;
    private ManagedCfgUser _user;
    private ManagedCfgUserRights _userrights;
    private int _keyNo;
    private int _keyType;
    /// <summary>
    /// Values of zero or below are written as an empty IdlePos element.
    /// </summary>
    private int _idlePos;
    private string _label;
    private string _data;
    private bool _userrightkey;
}
