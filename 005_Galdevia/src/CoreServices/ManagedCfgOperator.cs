/*
 * Models one operator or operator group as a configuration record: its name, password,
 * group-rights flags and, for every permission category, two parallel status bit masks. One mask
 * holds the bits currently granted; the other holds the sub-option bits that category offers for
 * selection, and only the second is filled from a fixed per-category table when the record is
 * built. Public accessors take a ManagedRecordType, map it to a category slot through the same
 * switch repeated in five places, and then read or change that slot's bits. The remaining
 * overrides tell the generic record and list-view code that the name is the only key and display
 * field, and which properties to hide.
 */
using System;
using System.Text;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

namespace CoreServices
{
    public partial class ManagedCfgOperator : ManagedRecord 
	{
        /// <summary>
        /// Operator or group name. It is the record key (GetKeyFieldValue, GetKeyFields,
        /// IsKeyField) and also the ToString text, so renaming changes how the record is matched
        /// and shown.
        /// </summary>
        string _name;
		/// <summary>
		/// Stored as given and exposed through Password, which IsForDisplay hides from generic
		/// field display.
		/// </summary>
		string _password;
		/// <summary>
		/// Copied by the cloning constructor and by CopyFrom, and set to false by the parameterless
		/// constructor; nothing else in this class reads it.
		/// </summary>
		bool _delete_file;
		/// <summary>
		/// Picks the list-view group this record is shown under through GetGroupLabel. It is set to
		/// true for new records and has no setter, so only construction or CopyFrom changes it.
		/// </summary>
		bool _isGroup;
		/// <summary>
		/// Group-rights flags, tested bit by bit by IsAdministrator and IsManager and expanded into
		/// localized names by Group. A value may carry several bits at once.
		/// </summary>
		OperatorGroup _oprGroup;
		/// <summary>
		/// Granted status bits for each permission category, indexed by OperatorCategoriesIndex and
		/// sized MAX_NUMBER. Each slot mixes the basic view/edit/new/delete bits with
		/// category-specific sub-option bits.
		/// </summary>
		OperatorStatus [] _operatorVariables;

        /// <summary>
        /// For each category slot, the sub-option bits that get_Categories may offer. A bit missing
        /// here is never listed for that category, even when it is set in the granted mask.
        /// </summary>
        OperatorStatus[] _availableOperatorVariables;

        #region Cloning

        /// <summary>
        /// Copy constructor used by Clone. It builds a new record of the same operator type bound
        /// to the given system and takes every field from op.
        /// </summary>
        public ManagedCfgOperator(ManagedCfgSystem mSystem, ManagedCfgOperator op)
            : base (mSystem, ManagedRecordType.mRecordOperator)
        {
            // Any failure while copying, such as a null op or source arrays shorter than
            // MAX_NUMBER, runs the catch block below.
            try
            {
                _name = op._name;
                _password = op._password;
                _delete_file = op._delete_file;
                _isGroup = op._isGroup;
                // Enum values are copied by value, so later flag changes on either record do not
                // affect the other.
                _oprGroup = op._oprGroup;
                // Fresh arrays are allocated rather than sharing op's arrays. Without this, a
                // permission edit on the clone would also change the source.
                _operatorVariables = new OperatorStatus[(int)OperatorCategoriesIndex.MAX_NUMBER];
                _availableOperatorVariables = new OperatorStatus[(int)OperatorCategoriesIndex.MAX_NUMBER];
                // Copies element by element across the full MAX_NUMBER range. A source array
                // shorter than that throws IndexOutOfRangeException partway through, and the catch
                // then disposes this record.
                for (int i = 0; i < (int)OperatorCategoriesIndex.MAX_NUMBER; i++)
                {
                    _operatorVariables[i] = op._operatorVariables[i];
                    _availableOperatorVariables[i] = op._availableOperatorVariables[i];
                }
            }
            catch
            {
                // Disposes the partly built record before the error propagates, so a failed clone
                // is not left half constructed.
                Dispose();
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the real cause.
                throw;
            }
        }

        #endregion Cloning

        #region Constructors

        //constructors
        public ManagedCfgOperator(ManagedCfgSystem mSystem)
            : base(mSystem, ManagedRecordType.mRecordOperator)
        {
            // Same failure pattern as the copy constructor: dispose on any error, then rethrow.
            try
            {
                // The name and password start as empty strings rather than null, so ToString,
                // GetKeyFieldValue and string comparisons work on a fresh record.
                _name = "";
                _password = "";
                _delete_file = false;
                // A new record is treated as a group, so GetGroupLabel files it under "Operator
                // Group" until CopyFrom brings in a different value.
                _isGroup = true;
                // Starts with no known rights. IsAdministrator and IsManager test single bits
                // here, and Group takes its separate Unknown branch while this value is unchanged.
                _oprGroup = OperatorGroup.ConfigOpRightUnknown;
                // Both masks get one slot per category index, so any index from 0 to MAX_NUMBER-1
                // chosen by the record-type switches is in range.
                _operatorVariables = new OperatorStatus[(int)OperatorCategoriesIndex.MAX_NUMBER];
                _availableOperatorVariables = new OperatorStatus[(int)OperatorCategoriesIndex.MAX_NUMBER];
                // Each pass fills one slot of both arrays: the granted default first, then the
                // selectable mask from the switch.
                for (int i = 0; i < (int)OperatorCategoriesIndex.MAX_NUMBER; i++)
                {
                    // The slot at MAX_NUMBER-4 starts with no bits at all. get_Permission maps
                    // mRecordAuthorizationCode to this same slot, so for a fresh record that type
                    // reports no view right, while every other slot starts with osview.
                    if (i == (int)OperatorCategoriesIndex.MAX_NUMBER - 4)
                    {
                        _operatorVariables[i] = OperatorStatus.osnull;
                    }
                    else
                    {
                        // Every other category starts view-only. No sub-option bits are granted at
                        // first, even where the category offers some.
                        _operatorVariables[i] = OperatorStatus.osview;
                    }
                    // Holds the selectable mask for slot i and is stored once the switch has
                    // picked it.
                    OperatorStatus newOS;
                    // Fixed table of the sub-options each category offers. GetAvailableVariables
                    // holds the same masks, so a change to one table should be mirrored in the
                    // other.
                    switch (i)
                    {
                        // The system category offers the widest set, ten sub-option bits.
                        // get_Categories will list a Category for each of them when asked for
                        // mRecordSystem.
                        case (int)OperatorCategoriesIndex.SN_CATEGORIES:
                            newOS = OperatorStatus.oslan1|OperatorStatus.oslan2|
                                OperatorStatus.osdns|OperatorStatus.osvoicemail|
                                OperatorStatus.ostelephony|OperatorStatus.osgatekeeper|
                                OperatorStatus.osldap|OperatorStatus.ossnmp|
                                OperatorStatus.osshortcodes|OperatorStatus.oscdr;
                            break;
                        // Line records can offer short codes, VoIP, DCP and timers sub-options.
                        case (int)OperatorCategoriesIndex.LINE_CATEGORIES:
                            newOS = OperatorStatus.osshortcodes|
                                OperatorStatus.osvoip|
                                OperatorStatus.osdcp|
                                OperatorStatus.ostimers;
                            break;
                        // Categories assigned osnull offer no sub-options of their own.
                        // get_Categories returns only whatever the osnull member itself matches.
                        case (int)OperatorCategoriesIndex.UNIT_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.EXTENSION_CATEGORIES:
                            newOS = OperatorStatus.osvoip;
                            break;
                        // User records offer eight sub-options. For example,
                        // get_Categories(mRecordUser) on a fresh record lists each of them as
                        // unselected, because only osview was granted above.
                        case (int)OperatorCategoriesIndex.USER_CATEGORIES:
                            newOS = OperatorStatus.osvoicemail|
                                OperatorStatus.ostelephony|
                                OperatorStatus.osshortcodes|
                                OperatorStatus.ossourcenumbers|
                                OperatorStatus.osforwarding|
                                OperatorStatus.osdialin|
                                OperatorStatus.osvoicerecording|
                                OperatorStatus.osautoconnect;
                            break;
                        // Hunt-group records offer voicemail, voice recording, fallback and
                        // queuing sub-options.
                        case (int)OperatorCategoriesIndex.GROUP_CATEGORIES:
                            newOS = OperatorStatus.osvoicemail|
                                OperatorStatus.osvoicerecording|
                                OperatorStatus.osfallback|
                                OperatorStatus.osqueuing;
                            break;
                        case (int)OperatorCategoriesIndex.SHORT_CODE_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        // The service category offers seven sub-options, several of them shared
                        // with the user and group categories.
                        case (int)OperatorCategoriesIndex.SP_CATEGORIES:
                            newOS = OperatorStatus.osdialin|
                                OperatorStatus.osfallback |
                                OperatorStatus.osbandwidth|
                                OperatorStatus.osip|
                                OperatorStatus.osautoconnect|
                                OperatorStatus.osquota|
                                OperatorStatus.osppp;
                            break;
                        case (int)OperatorCategoriesIndex.SP_PROFILE_CATEGORIES:
                            newOS = OperatorStatus.osppp;
                            break;
                        case (int)OperatorCategoriesIndex.ICR_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        // Offers four sub-options. This is a different slot from WL_CATEGORIES2
                        // below, which the switches use for mRecordWirelessLAN.
                        case (int)OperatorCategoriesIndex.WL_CATEGORIES:
                            newOS = OperatorStatus.osppp|
                                OperatorStatus.osframerelay|
                                OperatorStatus.osdlci|
                                OperatorStatus.osadvanced;
                            break;
                        case (int)OperatorCategoriesIndex.DIRECTORY_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.TP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        // The only category that offers oscustom.
                        case (int)OperatorCategoriesIndex.FW_CATEGORIES:
                            newOS = OperatorStatus.oscustom;
                            break;
                        case (int)OperatorCategoriesIndex.IP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.GK_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.LLINE_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.LDLCI_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.LC_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.VS_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.VS_VOICEMAIL_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        // The AC category's only sub-option is voice recording.
                        case (int)OperatorCategoriesIndex.AC_CATEGORIES:
                            newOS = OperatorStatus.osvoicerecording;
                            break;
                        case (int)OperatorCategoriesIndex.LAN_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.E911_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.Z911_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.E1R2_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.VL_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.IPP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.VP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.H323_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.H323XG_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.SIPXG_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        // The user-restrictions category offers only the short-codes sub-option.
                        case (int)OperatorCategoriesIndex.USER_ACCESS_RESTRICTION_CATEGORIES:
                            newOS = OperatorStatus.osshortcodes;
                            break;
                        case (int)OperatorCategoriesIndex.PN_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.NS_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.SIP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.VM_SERV_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.IPTEL_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.H323GWP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.H323GKP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.VOIP_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.H323DIR_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.IPSEC_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.CB_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.TUNNEL_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.ADJACENCY_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        // Used for mRecordWirelessLAN by the record-type switches. It offers only
                        // osadvanced.
                        case (int)OperatorCategoriesIndex.WL_CATEGORIES2:
                            newOS = OperatorStatus.osadvanced;
                            break;
                        // The only category whose selectable mask holds the four basic rights.
                        // Through get_Categories, view, edit, new and delete therefore appear as
                        // individual Category entries for auto-attendant records.
                        case (int)OperatorCategoriesIndex.AUTOATT_CATEGORIES:
                            newOS = OperatorStatus.osview|OperatorStatus.osedit|OperatorStatus.osnew|OperatorStatus.osdelete;
                            break;
                        case (int)OperatorCategoriesIndex.VP_CATEGORIES2:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.FW_CATEGORIES2:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.MAC_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.INAUDIT_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.ACC_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.LRQ_CATEGORIES:
                            newOS = OperatorStatus.osnull;
                            break;
                        // The two highest slots have no named label here and are written as
                        // offsets from MAX_NUMBER. The record-type switches use them for PLDS
                        // licence and location records.
                        case (int)OperatorCategoriesIndex.MAX_NUMBER-2:
                            newOS = OperatorStatus.osnull;
                            break;
                        case (int)OperatorCategoriesIndex.MAX_NUMBER-1:
                            newOS = OperatorStatus.osnull;
                            break;
                        // Any index without its own label also gets osnull, so a new category
                        // index only offers sub-options if a case is added here and in
                        // GetAvailableVariables.
                        default:
                            newOS = OperatorStatus.osnull;
                            break;
                    }
                    // Only the selectable mask comes from the switch; the granted mask for the
                    // same slot was already set above.
                    _availableOperatorVariables[i] = newOS;
                }
            }
            catch
            {
                // Same cleanup as in the copy constructor. The record is disposed and the original
                // exception goes on to the caller.
                Dispose();
                throw;
            }
        }

        #endregion Constructors

        //public methods
        public bool IsAdministrator()
        {
            // Tests only the administrator bit, so it is also true when other group bits are set.
            // For example, Administrator|Manager gives true here and in IsManager.
            return ((_oprGroup & OperatorGroup.ConfigOpRightAdministrator) > 0);
        }

        /// <summary>
        /// Bit test like IsAdministrator. The two checks are independent, and neither implies the
        /// other.
        /// </summary>
        public bool IsManager()
        {
            return ((_oprGroup & OperatorGroup.ConfigOpRightManager) > 0);
        }

        #region Properties

        //public properties
        public string Name
        {
            // The name has no checks, so an empty or duplicate name is accepted here. It is the
            // key used in GetKeyFieldValue.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Builds a display string from the group flags: each set member's localized name, joined
        /// with "|". IsForDisplay hides it from generic field display.
        /// </summary>
        public string Group
        {
            get
            {
                // A new ResourceManager is made on every read, and all strings come from the
                // CoreServicesResources table in this assembly.
                ResourceManager resources = new ResourceManager("CoreServices.CoreServicesResources", System.Reflection.Assembly.GetExecutingAssembly());
                // Unknown is handled on its own, so the loop below never needs to think about it.
                // The loop skips it explicitly.
                if (_oprGroup == OperatorGroup.ConfigOpRightUnknown)
                {
                    // The resource key is the enum member name in upper case. For example,
                    // ConfigOpRightUnknown is looked up as CONFIGOPRIGHTUNKNOWN.
                    return resources.GetString(Convert.ToString(OperatorGroup.ConfigOpRightUnknown).ToUpper());
                }
                else
                {
                    string groupString = string.Empty;

                    // Enum.GetValues returns the members sorted by their underlying value, and
                    // that sets the order of names in the result.
                    Array values = Enum.GetValues(typeof(OperatorGroup));

                    for (int i = 0; i < values.Length; i++) 
                    {                     
                        OperatorGroup state = (OperatorGroup)values.GetValue(i);
                        // A member is listed when every bit it has is present in _oprGroup, so a
                        // defined member that combines several bits also appears once all of them
                        // are set. Unknown is excluded here so it never appears next to real
                        // groups.
                        if ((state != OperatorGroup.ConfigOpRightUnknown) && ((_oprGroup & state) == state))
                        {
                            // The separator goes in only between names. Two matching groups give
                            // "A|B" with no leading or trailing "|".
                            if (!string.IsNullOrEmpty(groupString))
                                groupString += "|";
                            // Same upper-case resource-key rule as the Unknown branch. For
                            // example, ConfigOpRightManager is looked up as CONFIGOPRIGHTMANAGER.
                            groupString += resources.GetString(Convert.ToString(state).ToUpper());
                        }
                    }

                    // The result is empty when no known member matches any bit of _oprGroup.
                    return groupString;
                } 
            }
        }

        /// <summary>
        /// No transformation is applied: the value set is the value returned. IsForDisplay hides
        /// this field.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Maps the record type to a category slot and wraps that slot's granted bits in a new
        /// PermissionInfo. The same type-to-slot mapping appears verbatim in set_Permission,
        /// get_Categories, set_Categories and the indexer, so a new record type must be added to
        /// all five.
        /// </summary>
        public PermissionInfo get_Permission(ManagedRecordType rType)
        {
            OperatorCategoriesIndex index;
            // Some slots are shared. Tunnel and L2TP, auto-attendant action and auto-attendant,
            // and LCR and ARS each map to one slot, so editing permissions for one of a pair
            // changes both.
            switch (rType)
            {
                case ManagedRecordType.mRecordSystem:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLine:
                    index = OperatorCategoriesIndex.LINE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUnit:
                    index = OperatorCategoriesIndex.UNIT_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordExtn:
                    index = OperatorCategoriesIndex.EXTENSION_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUser:
                    index = OperatorCategoriesIndex.USER_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordHuntGroup:
                    index = OperatorCategoriesIndex.GROUP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordShortCode:
                    index = OperatorCategoriesIndex.SHORT_CODE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordService:
                    index = OperatorCategoriesIndex.SP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordRAS:
                    index = OperatorCategoriesIndex.SP_PROFILE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordInCallRoute:
                    index = OperatorCategoriesIndex.ICR_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWANPort:
                    index = OperatorCategoriesIndex.WL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordDirectory:
                    index = OperatorCategoriesIndex.DIRECTORY_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordTimeProfile:
                    index = OperatorCategoriesIndex.TP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordFirewallProfile:
                    index = OperatorCategoriesIndex.FW_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPRoute:
                    index = OperatorCategoriesIndex.IP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLCR:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordAccountCode:
                    index = OperatorCategoriesIndex.AC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicence:
                    index = OperatorCategoriesIndex.LAN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911System:
                    index = OperatorCategoriesIndex.E911_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911Zone:
                    index = OperatorCategoriesIndex.Z911_CATEGORIES;
                    break;
                // Both tunnel types use one slot, so they always report the same permissions.
                case ManagedRecordType.mRecordTunnel:
                case ManagedRecordType.mRecordL2TP:
                    index = OperatorCategoriesIndex.TUNNEL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordVLAN:
                    index = OperatorCategoriesIndex.VL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPSecPolicy:
                    index = OperatorCategoriesIndex.IPSEC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWirelessLAN:
                    index = OperatorCategoriesIndex.WL_CATEGORIES2;
                    break;
                case ManagedRecordType.mRecordUserRestrictions:
                    index = OperatorCategoriesIndex.USER_ACCESS_RESTRICTION_CATEGORIES;
                    break;
                // Actions and auto-attendants share the AUTOATT slot. It is also the only slot
                // whose basic rights are offered as selectable categories.
                case ManagedRecordType.mRecordAutoAttAction:
                case ManagedRecordType.mRecordAutoAttendant:
                    index = OperatorCategoriesIndex.AUTOATT_CATEGORIES;
                    break;
                // ARS reads the same slot as mRecordLCR.
                case ManagedRecordType.mRecordARS:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLRQSettings:
                    index = OperatorCategoriesIndex.LRQ_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicencePLDS:
                    // The index is found by arithmetic on the enum, one below the last slot.
                    // MAX_NUMBER must stay one past the highest real index for this to land in
                    // range.
                    index = OperatorCategoriesIndex.MAX_NUMBER-2;
                    break;
                case ManagedRecordType.mRecordLocation:
                    index = OperatorCategoriesIndex.MAX_NUMBER-1;
                    break;
                case ManagedRecordType.mRecordAuthorizationCode:
                    // This is the slot the parameterless constructor leaves at osnull, so a fresh
                    // record grants no rights for this record type.
                    index = OperatorCategoriesIndex.MAX_NUMBER - 4;
                    break;
                // The operator record type uses the slot just before AC_CATEGORIES, found by enum
                // arithmetic. Reordering the OperatorCategoriesIndex members would move it
                // silently.
                case ManagedRecordType.mRecordOperator:
                    index = OperatorCategoriesIndex.AC_CATEGORIES - 1;
                    break;
                // The slot just before LC_CATEGORIES, again found by arithmetic on the enum, so it
                // depends on the member order.
                case ManagedRecordType.mRecordBootp:
                    index = OperatorCategoriesIndex.LC_CATEGORIES - 1;
                    break;
                // Any unmapped record type falls back to the system slot. Unlisted types therefore
                // read and change the system permissions instead of failing.
                default:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
            }
            // The PermissionInfo is built from a copy of the slot value. Changing it does not
            // affect this record until it is passed back through set_Permission.
            return new PermissionInfo(_operatorVariables[(int)index]);
        }

        /// <summary>
        /// Writes the four basic rights from value into the mapped slot. Each one is set by OR or
        /// cleared by AND with a mask of every other named flag. Sub-option bits are kept, so a
        /// change here never wipes category selections.
        /// </summary>
        public void set_Permission(ManagedRecordType rType, PermissionInfo value)
        {
            OperatorCategoriesIndex index;
            // Same type-to-slot mapping as get_Permission.
            switch (rType)
            {
                case ManagedRecordType.mRecordSystem:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLine:
                    index = OperatorCategoriesIndex.LINE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUnit:
                    index = OperatorCategoriesIndex.UNIT_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordExtn:
                    index = OperatorCategoriesIndex.EXTENSION_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUser:
                    index = OperatorCategoriesIndex.USER_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordHuntGroup:
                    index = OperatorCategoriesIndex.GROUP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordShortCode:
                    index = OperatorCategoriesIndex.SHORT_CODE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordService:
                    index = OperatorCategoriesIndex.SP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordRAS:
                    index = OperatorCategoriesIndex.SP_PROFILE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordInCallRoute:
                    index = OperatorCategoriesIndex.ICR_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWANPort:
                    index = OperatorCategoriesIndex.WL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordDirectory:
                    index = OperatorCategoriesIndex.DIRECTORY_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordTimeProfile:
                    index = OperatorCategoriesIndex.TP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordFirewallProfile:
                    index = OperatorCategoriesIndex.FW_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPRoute:
                    index = OperatorCategoriesIndex.IP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLCR:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordAccountCode:
                    index = OperatorCategoriesIndex.AC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicence:
                    index = OperatorCategoriesIndex.LAN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911System:
                    index = OperatorCategoriesIndex.E911_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911Zone:
                    index = OperatorCategoriesIndex.Z911_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordTunnel:
                case ManagedRecordType.mRecordL2TP:
                    index = OperatorCategoriesIndex.TUNNEL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordVLAN:
                    index = OperatorCategoriesIndex.VL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPSecPolicy:
                    index = OperatorCategoriesIndex.IPSEC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWirelessLAN:
                    index = OperatorCategoriesIndex.WL_CATEGORIES2;
                    break;
                case ManagedRecordType.mRecordUserRestrictions:
                    index = OperatorCategoriesIndex.USER_ACCESS_RESTRICTION_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordAutoAttAction:
                case ManagedRecordType.mRecordAutoAttendant:
                    index = OperatorCategoriesIndex.AUTOATT_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordARS:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLRQSettings:
                    index = OperatorCategoriesIndex.LRQ_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicencePLDS:
                    index = OperatorCategoriesIndex.MAX_NUMBER-2;
                    break;
                case ManagedRecordType.mRecordLocation:
                    index = OperatorCategoriesIndex.MAX_NUMBER-1;
                    break;
                case ManagedRecordType.mRecordAuthorizationCode:
                    index = OperatorCategoriesIndex.MAX_NUMBER - 4;
                    break;
                case ManagedRecordType.mRecordOperator:
                    index = OperatorCategoriesIndex.AC_CATEGORIES - 1;
                    break;
                case ManagedRecordType.mRecordBootp:
                    index = OperatorCategoriesIndex.LC_CATEGORIES - 1;
                    break;
                default:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
            }

            // For example, a slot holding osview|osvoicemail becomes osview|osedit|osvoicemail
            // when CanEdit is true.
            if (value.CanEdit) 
                _operatorVariables[(int)index] |= OperatorStatus.osedit;
            else
            {
                // The mask names every flag except osedit. The AND therefore clears edit together
                // with any bit that no named member covers, and keeps everything else.
                _operatorVariables[(int)index] &= (OperatorStatus.osview | OperatorStatus.osnew | OperatorStatus.osdelete |
                    OperatorStatus.oslan1|OperatorStatus.oslan2|
                    OperatorStatus.osdns|OperatorStatus.osvoicemail|
                    OperatorStatus.ostelephony|OperatorStatus.osgatekeeper|
                    OperatorStatus.osldap|OperatorStatus.ossnmp|
                    OperatorStatus.osshortcodes|OperatorStatus.osvoip|
                    OperatorStatus.osdcp|OperatorStatus.ostimers|
                    OperatorStatus.ossourcenumbers|OperatorStatus.osforwarding|
                    OperatorStatus.osdialin|OperatorStatus.osvoicerecording|
                    OperatorStatus.osfallback|OperatorStatus.osqueuing|
                    OperatorStatus.osbandwidth|OperatorStatus.osip|
                    OperatorStatus.osautoconnect|OperatorStatus.osquota|
                    OperatorStatus.osppp|OperatorStatus.osframerelay|
                    OperatorStatus.osdlci|OperatorStatus.osadvanced|
                    OperatorStatus.oscustom|OperatorStatus.oscdr);
            }

            // The new bit is handled the same way. Each of the four steps touches a different bit,
            // so the order of the steps does not change the result.
            if (value.CanNew) 
                _operatorVariables[(int)index] |= OperatorStatus.osnew;
            else
            {
                _operatorVariables[(int)index] &= (OperatorStatus.osview | OperatorStatus.osedit | OperatorStatus.osdelete |
                    OperatorStatus.oslan1|OperatorStatus.oslan2|
                    OperatorStatus.osdns|OperatorStatus.osvoicemail|
                    OperatorStatus.ostelephony|OperatorStatus.osgatekeeper|
                    OperatorStatus.osldap|OperatorStatus.ossnmp|
                    OperatorStatus.osshortcodes|OperatorStatus.osvoip|
                    OperatorStatus.osdcp|OperatorStatus.ostimers|
                    OperatorStatus.ossourcenumbers|OperatorStatus.osforwarding|
                    OperatorStatus.osdialin|OperatorStatus.osvoicerecording|
                    OperatorStatus.osfallback|OperatorStatus.osqueuing|
                    OperatorStatus.osbandwidth|OperatorStatus.osip|
                    OperatorStatus.osautoconnect|OperatorStatus.osquota|
                    OperatorStatus.osppp|OperatorStatus.osframerelay|
                    OperatorStatus.osdlci|OperatorStatus.osadvanced|
                    OperatorStatus.oscustom|OperatorStatus.oscdr);
            }

            // Worked case: slot osview|osvoip with CanView false, CanEdit true, CanNew false and
            // CanDelete false ends as osedit|osvoip. The edit step adds osedit and this step
            // removes osview.
            if (value.CanView) 
                _operatorVariables[(int)index] |= OperatorStatus.osview;
            else
            {
                _operatorVariables[(int)index] &= (OperatorStatus.osedit | OperatorStatus.osnew | OperatorStatus.osdelete |
                    OperatorStatus.oslan1|OperatorStatus.oslan2|
                    OperatorStatus.osdns|OperatorStatus.osvoicemail|
                    OperatorStatus.ostelephony|OperatorStatus.osgatekeeper|
                    OperatorStatus.osldap|OperatorStatus.ossnmp|
                    OperatorStatus.osshortcodes|OperatorStatus.osvoip|
                    OperatorStatus.osdcp|OperatorStatus.ostimers|
                    OperatorStatus.ossourcenumbers|OperatorStatus.osforwarding|
                    OperatorStatus.osdialin|OperatorStatus.osvoicerecording|
                    OperatorStatus.osfallback|OperatorStatus.osqueuing|
                    OperatorStatus.osbandwidth|OperatorStatus.osip|
                    OperatorStatus.osautoconnect|OperatorStatus.osquota|
                    OperatorStatus.osppp|OperatorStatus.osframerelay|
                    OperatorStatus.osdlci|OperatorStatus.osadvanced|
                    OperatorStatus.oscustom|OperatorStatus.oscdr);
            }

            // The last of the four steps. After it, the slot's view/edit/new/delete bits match
            // value exactly, and its sub-option bits are unchanged.
            if (value.CanDelete) 
                _operatorVariables[(int)index] |= OperatorStatus.osdelete;
            else
            {
                _operatorVariables[(int)index] &= (OperatorStatus.osview | OperatorStatus.osedit | OperatorStatus.osnew |
                    OperatorStatus.oslan1|OperatorStatus.oslan2|
                    OperatorStatus.osdns|OperatorStatus.osvoicemail|
                    OperatorStatus.ostelephony|OperatorStatus.osgatekeeper|
                    OperatorStatus.osldap|OperatorStatus.ossnmp|
                    OperatorStatus.osshortcodes|OperatorStatus.osvoip|
                    OperatorStatus.osdcp|OperatorStatus.ostimers|
                    OperatorStatus.ossourcenumbers|OperatorStatus.osforwarding|
                    OperatorStatus.osdialin|OperatorStatus.osvoicerecording|
                    OperatorStatus.osfallback|OperatorStatus.osqueuing|
                    OperatorStatus.osbandwidth|OperatorStatus.osip|
                    OperatorStatus.osautoconnect|OperatorStatus.osquota|
                    OperatorStatus.osppp|OperatorStatus.osframerelay|
                    OperatorStatus.osdlci|OperatorStatus.osadvanced|
                    OperatorStatus.oscustom|OperatorStatus.oscdr);
            }
        }

        /// <summary>
        /// Lists the sub-options the mapped category offers, each as a Category carrying its
        /// localized name, its flag and whether that flag is currently granted. The list is new on
        /// every call, so changing it has no effect until it is passed to set_Categories.
        /// </summary>
        public ArrayList get_Categories(ManagedRecordType rType)
        {
            OperatorCategoriesIndex index;
            switch (rType)
            {
                case ManagedRecordType.mRecordSystem:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLine:
                    index = OperatorCategoriesIndex.LINE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUnit:
                    index = OperatorCategoriesIndex.UNIT_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordExtn:
                    index = OperatorCategoriesIndex.EXTENSION_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUser:
                    index = OperatorCategoriesIndex.USER_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordHuntGroup:
                    index = OperatorCategoriesIndex.GROUP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordShortCode:
                    index = OperatorCategoriesIndex.SHORT_CODE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordService:
                    index = OperatorCategoriesIndex.SP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordRAS:
                    index = OperatorCategoriesIndex.SP_PROFILE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordInCallRoute:
                    index = OperatorCategoriesIndex.ICR_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWANPort:
                    index = OperatorCategoriesIndex.WL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordDirectory:
                    index = OperatorCategoriesIndex.DIRECTORY_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordTimeProfile:
                    index = OperatorCategoriesIndex.TP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordFirewallProfile:
                    index = OperatorCategoriesIndex.FW_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPRoute:
                    index = OperatorCategoriesIndex.IP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLCR:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordAccountCode:
                    index = OperatorCategoriesIndex.AC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicence:
                    index = OperatorCategoriesIndex.LAN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911System:
                    index = OperatorCategoriesIndex.E911_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911Zone:
                    index = OperatorCategoriesIndex.Z911_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordTunnel:
                case ManagedRecordType.mRecordL2TP:
                    index = OperatorCategoriesIndex.TUNNEL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordVLAN:
                    index = OperatorCategoriesIndex.VL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPSecPolicy:
                    index = OperatorCategoriesIndex.IPSEC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWirelessLAN:
                    index = OperatorCategoriesIndex.WL_CATEGORIES2;
                    break;
                case ManagedRecordType.mRecordUserRestrictions:
                    index = OperatorCategoriesIndex.USER_ACCESS_RESTRICTION_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordAutoAttAction:
                case ManagedRecordType.mRecordAutoAttendant:
                    index = OperatorCategoriesIndex.AUTOATT_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordARS:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLRQSettings:
                    index = OperatorCategoriesIndex.LRQ_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicencePLDS:
                    index = OperatorCategoriesIndex.MAX_NUMBER-2;
                    break;
                case ManagedRecordType.mRecordLocation:
                    index = OperatorCategoriesIndex.MAX_NUMBER-1;
                    break;
                case ManagedRecordType.mRecordAuthorizationCode:
                    index = OperatorCategoriesIndex.MAX_NUMBER - 4;
                    break;
                case ManagedRecordType.mRecordOperator:
                    index = OperatorCategoriesIndex.AC_CATEGORIES - 1;
                    break;
                case ManagedRecordType.mRecordBootp:
                    index = OperatorCategoriesIndex.LC_CATEGORIES - 1;
                    break;
                default:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
            }
            // The list starts empty, so a category whose selectable mask matches no member returns
            // an empty list rather than null.
            ArrayList list = new ArrayList();
            // Walks every OperatorStatus member, in order of underlying value, and tests each one
            // against the slot.
            Array values = Enum.GetValues(typeof(OperatorStatus));
            for (int i = 0; i < values.Length; i++)
            {
                // The boxed enum value goes through UInt32 and back, which requires the members'
                // underlying values to fit in an unsigned 32-bit range.
                OperatorStatus os = (OperatorStatus)Convert.ToUInt32(values.GetValue(i));
                // The offer test uses _availableOperatorVariables, not the granted mask. A granted
                // bit the category does not offer is never listed here.
                if ((_availableOperatorVariables[(int)index] & os) == os)
                {
                    // Selected is true only when every bit of the member is granted. For example,
                    // on a fresh record the USER slot gives Selected=false for osforwarding; for
                    // osview, only the AUTOATT slot can list it, and it starts as true there.
                    list.Add(new Category(Validation.ValidationHelpers.GetLocalisedString(Enum.GetName(typeof(OperatorStatus), os)), os,
                        (_operatorVariables[(int)index] & os) == os));
                }
            }
            // Entries follow the enum order, and set_Categories can take this same list back.
            return list;
        }

        /// <summary>
        /// Applies a list of Category items to the mapped slot. Each selected item ORs its flag in
        /// and each unselected one clears it. Slot bits not named by any item are left as they
        /// were.
        /// </summary>
        public void set_Categories(ManagedRecordType rType, ArrayList value)
        {
            OperatorCategoriesIndex index;
            switch (rType)
            {
                case ManagedRecordType.mRecordSystem:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLine:
                    index = OperatorCategoriesIndex.LINE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUnit:
                    index = OperatorCategoriesIndex.UNIT_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordExtn:
                    index = OperatorCategoriesIndex.EXTENSION_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordUser:
                    index = OperatorCategoriesIndex.USER_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordHuntGroup:
                    index = OperatorCategoriesIndex.GROUP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordShortCode:
                    index = OperatorCategoriesIndex.SHORT_CODE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordService:
                    index = OperatorCategoriesIndex.SP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordRAS:
                    index = OperatorCategoriesIndex.SP_PROFILE_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordInCallRoute:
                    index = OperatorCategoriesIndex.ICR_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWANPort:
                    index = OperatorCategoriesIndex.WL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordDirectory:
                    index = OperatorCategoriesIndex.DIRECTORY_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordTimeProfile:
                    index = OperatorCategoriesIndex.TP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordFirewallProfile:
                    index = OperatorCategoriesIndex.FW_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPRoute:
                    index = OperatorCategoriesIndex.IP_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLCR:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordAccountCode:
                    index = OperatorCategoriesIndex.AC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicence:
                    index = OperatorCategoriesIndex.LAN_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911System:
                    index = OperatorCategoriesIndex.E911_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordE911Zone:
                    index = OperatorCategoriesIndex.Z911_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordTunnel:
                case ManagedRecordType.mRecordL2TP:
                    index = OperatorCategoriesIndex.TUNNEL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordVLAN:
                    index = OperatorCategoriesIndex.VL_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordIPSecPolicy:
                    index = OperatorCategoriesIndex.IPSEC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordWirelessLAN:
                    index = OperatorCategoriesIndex.WL_CATEGORIES2;
                    break;
                case ManagedRecordType.mRecordUserRestrictions:
                    index = OperatorCategoriesIndex.USER_ACCESS_RESTRICTION_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordAutoAttAction:
                case ManagedRecordType.mRecordAutoAttendant:
                    index = OperatorCategoriesIndex.AUTOATT_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordARS:
                    index = OperatorCategoriesIndex.LC_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLRQSettings:
                    index = OperatorCategoriesIndex.LRQ_CATEGORIES;
                    break;
                case ManagedRecordType.mRecordLicencePLDS:
                    index = OperatorCategoriesIndex.MAX_NUMBER-2;
                    break;
                case ManagedRecordType.mRecordLocation:
                    index = OperatorCategoriesIndex.MAX_NUMBER-1;
                    break;
                case ManagedRecordType.mRecordAuthorizationCode:
                    index = OperatorCategoriesIndex.MAX_NUMBER - 4;
                    break;
                case ManagedRecordType.mRecordOperator:
                    index = OperatorCategoriesIndex.AC_CATEGORIES - 1;
                    break;
                case ManagedRecordType.mRecordBootp:
                    index = OperatorCategoriesIndex.LC_CATEGORIES - 1;
                    break;
                default:
                    index = OperatorCategoriesIndex.SN_CATEGORIES;
                    break;
            }
            // Items are applied in list order, so when two items carry the same flag, the later
            // one wins.
            for (int i = 0; i < value.Count; i++)
            {
                // Every element must be a Category. For any other element the as-cast gives null
                // and reading Selected throws NullReferenceException. Items applied before that
                // point stay applied.
                Category c = value[i] as Category;
                // Worked case: slot osview|osvoicemail with the items [voicemail unselected,
                // forwarding selected] ends as osview|osforwarding. The flags are applied as given
                // and are not checked against the category's selectable mask.
                if (c.Selected)
                    _operatorVariables[(int)index] = c.OprStatus | _operatorVariables[(int)index];
                else
                    _operatorVariables[(int)index] = (OperatorStatus)(~(uint)c.OprStatus & (uint)_operatorVariables[(int)index]);
            }
        }

        /// <summary>
        /// IndexerName makes the compiled property name SelectedCategoryAsString instead of Item.
        /// IsForDisplay matches that name to hide it, so renaming one of the two breaks the other.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("SelectedCategoryAsString")]
        public string this[ManagedRecordType rType]
        {
            // Read-only. It gives a comma-separated list of the localized names of the granted
            // sub-option bits in the slot for the given record type.
            get
            {
                OperatorCategoriesIndex index;
                switch (rType)
                {
                    case ManagedRecordType.mRecordSystem:
                        index = OperatorCategoriesIndex.SN_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordLine:
                        index = OperatorCategoriesIndex.LINE_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordUnit:
                        index = OperatorCategoriesIndex.UNIT_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordExtn:
                        index = OperatorCategoriesIndex.EXTENSION_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordUser:
                        index = OperatorCategoriesIndex.USER_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordHuntGroup:
                        index = OperatorCategoriesIndex.GROUP_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordShortCode:
                        index = OperatorCategoriesIndex.SHORT_CODE_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordService:
                        index = OperatorCategoriesIndex.SP_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordRAS:
                        index = OperatorCategoriesIndex.SP_PROFILE_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordInCallRoute:
                        index = OperatorCategoriesIndex.ICR_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordWANPort:
                        index = OperatorCategoriesIndex.WL_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordDirectory:
                        index = OperatorCategoriesIndex.DIRECTORY_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordTimeProfile:
                        index = OperatorCategoriesIndex.TP_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordFirewallProfile:
                        index = OperatorCategoriesIndex.FW_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordIPRoute:
                        index = OperatorCategoriesIndex.IP_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordLCR:
                        index = OperatorCategoriesIndex.LC_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordAccountCode:
                        index = OperatorCategoriesIndex.AC_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordLicence:
                        index = OperatorCategoriesIndex.LAN_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordE911System:
                        index = OperatorCategoriesIndex.E911_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordE911Zone:
                        index = OperatorCategoriesIndex.Z911_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordTunnel:
                    case ManagedRecordType.mRecordL2TP:
                        index = OperatorCategoriesIndex.TUNNEL_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordVLAN:
                        index = OperatorCategoriesIndex.VL_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordIPSecPolicy:
                        index = OperatorCategoriesIndex.IPSEC_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordWirelessLAN:
                        index = OperatorCategoriesIndex.WL_CATEGORIES2;
                        break;
                    case ManagedRecordType.mRecordUserRestrictions:
                        index = OperatorCategoriesIndex.USER_ACCESS_RESTRICTION_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordAutoAttAction:
                    case ManagedRecordType.mRecordAutoAttendant:
                        index = OperatorCategoriesIndex.AUTOATT_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordARS:
                        index = OperatorCategoriesIndex.LC_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordLRQSettings:
                        index = OperatorCategoriesIndex.LRQ_CATEGORIES;
                        break;
                    case ManagedRecordType.mRecordLicencePLDS:
                        index = OperatorCategoriesIndex.MAX_NUMBER-2;
                        break;
                    case ManagedRecordType.mRecordLocation:
                        index = OperatorCategoriesIndex.MAX_NUMBER-1;
                        break;
                    case ManagedRecordType.mRecordAuthorizationCode:
                        index = OperatorCategoriesIndex.MAX_NUMBER - 4;
                        break;
                    case ManagedRecordType.mRecordOperator:
                        index = OperatorCategoriesIndex.AC_CATEGORIES - 1;
                        break;
                    case ManagedRecordType.mRecordBootp:
                        index = OperatorCategoriesIndex.LC_CATEGORIES - 1;
                        break;
                    default:
                        index = OperatorCategoriesIndex.SN_CATEGORIES;
                        break;
                }
                // Starts empty, and a slot with no qualifying bits returns this empty string.
                string value = string.Empty;
                // The members are visited in order of underlying value, which sets the order of
                // names in the output.
                Array values = Enum.GetValues(typeof(OperatorStatus));
                for (int i = 0; i < values.Length; i++)
                {
                    OperatorStatus os = (OperatorStatus)Convert.ToUInt32(values.GetValue(i));
                    // The numeric comparison with osdelete leaves out members valued at or below
                    // it. Unlike get_Categories, this test ignores the selectable mask and only
                    // checks the granted bits.
                    if (os > OperatorStatus.osdelete && (_operatorVariables[(int)index] & os) == os)
                    {
                        // A comma goes only between names, so a single match gives one name with
                        // no separator.
                        if (!string.IsNullOrEmpty(value))
                            value += ",";
                        value += Validation.ValidationHelpers.GetLocalisedString(Enum.GetName(typeof(OperatorStatus), os));
                    }
                }
                // The names are localized text, not enum identifiers, so this string is meant for
                // display, not for parsing back into flags.
                return value;
            }
        }

        /// <summary>
        /// No setter, so this value changes only through a constructor or CopyFrom.
        /// </summary>
        public bool IsGroup
        {
            get { return _isGroup; }
        }

        #endregion Properties

        #region Static Methods

        /// <summary>
        /// Registers the built-in operator groups in order through the static
        /// ManagedCfgSystem.AddOperator. Each group has a fixed name and one OperatorGroup value.
        /// </summary>
        public static void CreateOperator(DummyManagedCfgSystem system)
        {
            // Nine groups are added in total. Each is built with a (system, name, group)
            // constructor and handed straight to the registry, so nothing here keeps a reference
            // to them.
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin ReadOnly Group", OperatorGroup.ConfigOpRightReadOnly));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin Administrator Group", OperatorGroup.ConfigOpRightAdministrator));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin Manager Group", OperatorGroup.ConfigOpRightManager));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin Operator Group", OperatorGroup.ConfigOpRightOperator));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin User & Group Edit", OperatorGroup.ConfigOpRightUserGroupEdit));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin User & Group Admin", OperatorGroup.ConfigOpRightUserGroupAdmin));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin Dir & Account Admin", OperatorGroup.ConfigOpRightDirAccountAdmin));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin Time & Attend Admin", OperatorGroup.ConfigOpRightTimeAttendAdmin));
            ManagedCfgSystem.AddOperator(new ManagedCfgOperator(system, "Builtin ICR & UserRights Admin", OperatorGroup.ConfigOpRightIcrUserRightsAdmin));
        }

        #endregion Static Methods

        #region Overridden Methods

        //public methods
        public bool CopyFrom(ManagedCfgOperator opr)
        {
            // Overwrites every field of this record with opr's values, copying array elements into
            // this record's existing arrays. Both records must therefore already have arrays of at
            // least MAX_NUMBER. A null opr throws before any field changes.
            _name = opr._name;
            _password = opr._password;
            _delete_file = opr._delete_file;
            _isGroup = opr._isGroup;
            _oprGroup = opr._oprGroup;
            // Element-wise copy keeps this record's own arrays, so the two records do not share
            // arrays afterwards. Short source arrays throw partway through, leaving the earlier
            // fields already overwritten.
            for (int i = 0; i < (int)OperatorCategoriesIndex.MAX_NUMBER; i++)
            {
                _operatorVariables[i] = opr._operatorVariables[i];
                _availableOperatorVariables[i] = opr._availableOperatorVariables[i];
            }
            // The result is true on every path that returns; failures surface only as exceptions.
            return true;
        }

        /// <summary>
        /// The name is the key. A fresh record's key is the empty string, and uniqueness is not
        /// enforced here.
        /// </summary>
        public override string GetKeyFieldValue()
        {
            return _name;
        }

        public override object Clone()
        {
            // Builds the copy with the copy constructor, bound to the same system data. Its arrays
            // are independent of this record's.
            return new ManagedCfgOperator(_systemdata, this);
        }

        public override string ToString()
        {
            // Returns the key name, so list and debug text shows exactly what GetKeyFieldValue
            // uses.
            return _name;
        }

        public override int GetDefaultDisplayFieldCount()
        {
            // Must agree with the length of the array from GetDefaultDisplayFields, which is also
            // one.
            return 1;
        }

        public override ManagedFieldInfo[] GetDefaultDisplayFields()
        {
            ManagedFieldInfo[] ret = new ManagedFieldInfo[1];
            // The single display column is the Name property, labelled with its localized display
            // name.
            ret[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
            return ret;
        }

        public override ManagedFieldInfo[] GetKeyFields()
        {
            ManagedFieldInfo[] ret = new ManagedFieldInfo[1];
            // The key-field list matches the display-field list. Name is both the only column and
            // the only key.
            ret[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
            return ret;
        }

        public override bool IsKeyField(string fieldname)
        {
            // Ordinal, case-sensitive comparison, so "name" is not treated as a key field.
            if (fieldname == "Name")
                return true;

            return false;
        }

        public override ListViewGroup[] GetListViewGroups()
        {
            ListViewGroup[] ret = new ListViewGroup[2];
            // Both groups use the localized label as key and as header. GetGroupLabel returns the
            // same strings, which is how each record ends up in the matching group.
            ret[0] = new ListViewGroup(GetDisplayName("Operator"), GetDisplayName("Operator"));
            ret[1] = new ListViewGroup(GetDisplayName("Operator Group"), GetDisplayName("Operator Group"));
            return ret;
        }

        public override string GetGroupLabel()
        {
            // Group records are placed under "Operator Group" and all others under "Operator". The
            // strings must match those in GetListViewGroups, or records will not land in a listed
            // group.
            if (_isGroup)
                return GetDisplayName("Operator Group");
            return GetDisplayName("Operator");
        }

        public override bool IsForDisplay(string fieldname)
        {
            // Hides the password, the flag, the category-access members and the indexer's renamed
            // property from generic field display.
            switch (fieldname)
            {
                case "Password":
                case "IsGroup":
                case "Permission":
                case "Categories":
                case "SelectedCategoryAsString":
                case "Group":
                    return false;
            }
            // Every other field name is left to the base record's rules.
            return base.IsForDisplay(fieldname);
        }

        #endregion Overridden Methods

        #region Helper methods

        /// <summary>
        /// Returns the selectable sub-option mask for a raw category index. It holds the same
        /// values as the table in the parameterless constructor, so a change to one should be made
        /// in both.
        /// </summary>
        OperatorStatus GetAvailableVariables(uint idx)
        {
            // The uint is cast to the enum without a range check. A value outside the named
            // members reaches the default case and yields osnull.
            OperatorCategoriesIndex index = (OperatorCategoriesIndex)idx;
            switch (index)
            {
                // The system category returns its ten-bit mask, the same one the constructor
                // stores for SN_CATEGORIES.
                case OperatorCategoriesIndex.SN_CATEGORIES:
                    return OperatorStatus.oslan1 | OperatorStatus.oslan2 | OperatorStatus.osdns | OperatorStatus.osvoicemail |
                        OperatorStatus.ostelephony | OperatorStatus.osgatekeeper | OperatorStatus.osldap | OperatorStatus.ossnmp |
                        OperatorStatus.osshortcodes | OperatorStatus.oscdr;
                case OperatorCategoriesIndex.LINE_CATEGORIES:
                    return OperatorStatus.osshortcodes | OperatorStatus.osvoip | OperatorStatus.osdcp | OperatorStatus.ostimers;
                case OperatorCategoriesIndex.UNIT_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.EXTENSION_CATEGORIES:
                    return OperatorStatus.osvoip;
                case OperatorCategoriesIndex.USER_CATEGORIES:
                    return OperatorStatus.osvoicemail | OperatorStatus.ostelephony | OperatorStatus.osshortcodes | 
                        OperatorStatus.ossourcenumbers | OperatorStatus.osforwarding | OperatorStatus.osdialin | 
                        OperatorStatus.osvoicerecording | OperatorStatus.osautoconnect;
                case OperatorCategoriesIndex.GROUP_CATEGORIES:
                    return OperatorStatus.osvoicemail | OperatorStatus.osvoicerecording | 
                        OperatorStatus.osfallback | OperatorStatus.osqueuing;
                case OperatorCategoriesIndex.SHORT_CODE_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.SP_CATEGORIES:
                    return OperatorStatus.osdialin | OperatorStatus.osfallback | OperatorStatus.osbandwidth | OperatorStatus.osip | OperatorStatus.osautoconnect |
                        OperatorStatus.osquota | OperatorStatus.osppp;
                case OperatorCategoriesIndex.SP_PROFILE_CATEGORIES:
                    return OperatorStatus.osppp;
                case OperatorCategoriesIndex.ICR_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.WL_CATEGORIES:
                    return OperatorStatus.osppp | OperatorStatus.osframerelay | OperatorStatus.osdlci | OperatorStatus.osadvanced;
                case OperatorCategoriesIndex.DIRECTORY_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.TP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.FW_CATEGORIES:
                    return OperatorStatus.oscustom;
                case OperatorCategoriesIndex.IP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.GK_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.LLINE_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.LDLCI_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.LC_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.VS_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.VS_VOICEMAIL_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.AC_CATEGORIES:
                    return OperatorStatus.osvoicerecording;
                case OperatorCategoriesIndex.LAN_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.E911_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.Z911_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.E1R2_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.VL_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.IPP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.VP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.H323_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.H323XG_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.SIPXG_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.USER_ACCESS_RESTRICTION_CATEGORIES:
                    return OperatorStatus.osshortcodes;
                case OperatorCategoriesIndex.PN_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.NS_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.SIP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.VM_SERV_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.IPTEL_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.H323GWP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.H323GKP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.VOIP_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.H323DIR_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.IPSEC_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.CB_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.TUNNEL_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.ADJACENCY_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.WL_CATEGORIES2:
                    return OperatorStatus.osadvanced;
                case OperatorCategoriesIndex.AUTOATT_CATEGORIES:
                    // Only auto-attendant offers the four basic rights as selectable bits,
                    // matching the constructor.
                    return OperatorStatus.osview | OperatorStatus.osedit | OperatorStatus.osnew | OperatorStatus.osdelete;
                case OperatorCategoriesIndex.VP_CATEGORIES2:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.FW_CATEGORIES2:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.MAC_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.INAUDIT_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.ACC_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.LRQ_CATEGORIES:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.MAX_NUMBER-2:
                    return OperatorStatus.osnull;
                case OperatorCategoriesIndex.MAX_NUMBER-1:
                    return OperatorStatus.osnull;
                // Any index without a label, including one past the named members, yields osnull,
                // so callers never get an exception from this method.
                default:
                    return OperatorStatus.osnull;
            }
        }

        #endregion Helper methods
    }
}
