/*
 * ManagedFeatureId wraps either a short-code feature enum value or, when marked special, a
 * free-text feature name, and gives it display text, equality, hashing, ordering and data-entry
 * rules. ToString is the single source of text for both display and CompareTo, so a sorted list
 * follows whatever ToString produces at sort time. For enum-based ids, that text depends on a
 * static translation flag shared by every instance, set through TranslationMode. RequiresData,
 * DataIsMandatory and DataIsForbidden read only the enum value, so a special id reports whatever
 * the enum's default value yields.
 */
using System;
using System.Windows.Forms;


	public class ManagedFeatureId : IComparable
	{
		/// <summary>
		/// A special feature keeps only its text; _feature stays at the enum's default, and Equals
		/// also compares the special flag and the text.
		/// </summary>
		public ManagedFeatureId(string f)
		{
			_featurestring = f;
			_special = true;
		}
		/// <summary>
		/// Non-special ids store string.Empty as their text, so Equals compares the enum values and
		/// then two empty strings.
		/// </summary>
		public ManagedFeatureId(ShortCodeFeature f)
		{
			_feature = f;
            _special = false;
            _featurestring = string.Empty;
		}
        /// <summary>
        /// The cast keeps the numeric value, so the id gets whichever ShortCodeFeature member has
        /// the same number as the CfgShortCode.Feature passed in.
        /// </summary>
        public ManagedFeatureId(CfgShortCode.Feature f)
        {
            _feature = (ShortCodeFeature)f;
            _special = false;
            _featurestring = string.Empty;
        }
		public override string ToString()
		{
			if(_special)
			{
				return _featurestring;
			}
			else
			{
				// In translation mode the raw enum name is returned, e.g. DoNotDisturbOn gives
				// "DoNotDisturbOn"; otherwise that name is passed to
				// ValidationHelpers.GetLocalisedString for display text.
				return (_translationmode) ? _feature.ToString() : ValidationHelpers.GetLocalisedString(_feature.ToString());
			}
		}
		/// <summary>
		/// The enum value, the special flag and the feature string are all compared. GetHashCode is
		/// overridden to match.
		/// </summary>
		public override bool Equals(object rhs)
		{
			// The exact runtime type must match, so an instance of a derived class never equals a
			// ManagedFeatureId even with identical fields; the static string.Equals also treats
			// two null texts as equal.
			if ((rhs != null) && (rhs.GetType() == typeof(ManagedFeatureId)) && ((rhs as ManagedFeatureId)._feature == _feature)
				&& ((rhs as ManagedFeatureId)._special == _special) && string.Equals((rhs as ManagedFeatureId)._featurestring, _featurestring))
				return true;

			return false;
		}
		public override int GetHashCode()
		{
			// Equal ids share the special flag and both fields, so they always pick the same
			// branch and hash alike; a null text on a special id hashes like an empty one.
			return _special ? (_featurestring ?? string.Empty).GetHashCode() : _feature.GetHashCode();
		}
        /// <summary>
        /// Ordering is by ToString, so it follows the current translation mode and locale and can
        /// disagree with Equals, which uses the enum value, special flag and text.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            // Only an object of exactly the same runtime type is compared by text;
            // string.CompareTo uses the current culture.
            if (obj.GetType() == this.GetType())
            {
                return ( ToString().CompareTo(obj.ToString()) );
            }
            else
            {
                // Returning 1 ranks this id after any object of another type.
                return 1;
            }
        }


		/// <summary>
		/// The setter leaves _special and the text unchanged; changing the value alters Equals and,
		/// for non-special ids, GetHashCode, so it should not be changed while the id is a key in a
		/// hashed collection.
		/// </summary>
		public ShortCodeFeature featureId
		{
			get { return _feature; }
            set { _feature = value; }
		}
		public string FeatureString
		{
			get { return _featurestring; }
		}
		public bool Special
		{
			get { return _special; }
		}

        /// <summary>
        /// The listed features return false and every other member, including any added to the enum
        /// later, returns true; for example DoNotDisturbOn gives false and any unlisted member
        /// gives true.
        /// </summary>
        public bool RequiresData
        {
            get
            {
                switch (_feature)
                {
                    case ShortCodeFeature.CancelAllForwarding:
                    case ShortCodeFeature.ForwardUnconditionalOff:
                    case ShortCodeFeature.ForwardOnBusyOn:
                    case ShortCodeFeature.ForwardOnBusyOff:
                    case ShortCodeFeature.ForwardOnNoAnswerOn:
                    case ShortCodeFeature.ForwardOnNoAnswerOff:
                    case ShortCodeFeature.DoNotDisturbOn:
                    case ShortCodeFeature.DoNotDisturbOff:
                    case ShortCodeFeature.CallWaitingOn:
                    case ShortCodeFeature.CallWaitingOff:
                    case ShortCodeFeature.VoicemailOn:
                    case ShortCodeFeature.VoicemailOff:
                    case ShortCodeFeature.ClearCW:
                    case ShortCodeFeature.OffHookStation:
                    case ShortCodeFeature.DisallowVoicemail:
                    case ShortCodeFeature.VoicemailRingbackOn:
                    case ShortCodeFeature.VoicemailRingbackOff:
                    case ShortCodeFeature.ForwardHuntgroupCallsOn:
                    case ShortCodeFeature.ForwardHuntgroupCallsOff:
                    case ShortCodeFeature.OutgoingCallBarOn:
                    case ShortCodeFeature.OutgoingCallBarOff:
                    case ShortCodeFeature.GetSystemInfo:
                    case ShortCodeFeature.CancelRingBackWhenFree:
                    case ShortCodeFeature.LicenceCheck:
                    case ShortCodeFeature.LicenceRequest:
                    case ShortCodeFeature.LicenceRelease:
                    case ShortCodeFeature.LicenceResponse:
                    case ShortCodeFeature.GetLicenceTokens:
                    case ShortCodeFeature.FlashHook:
                    case ShortCodeFeature.HeadsetToggle:
                    case ShortCodeFeature.ForceExtnIdle:
                    case ShortCodeFeature.CallWaitingToneOn:
                    case ShortCodeFeature.CallWaitingToneOff:
                    case ShortCodeFeature.UserRightDisallow:
                    case ShortCodeFeature.ShutdownEmbeddedVoicemail:
                    case ShortCodeFeature.MobileTwinningOn:
                    case ShortCodeFeature.MobileTwinningOff:
                    case ShortCodeFeature.DisableInternalForwards:
                    case ShortCodeFeature.EnableInternalForwards:
                    case ShortCodeFeature.DisableInternalForwardsUncond:
                    case ShortCodeFeature.EnableInternalForwardsUncond:
                    case ShortCodeFeature.DisableInternalForwardsBusyNoAns:
                    case ShortCodeFeature.EnableInternalForwardsBusyNoAns:
                    case ShortCodeFeature.GroupListenOn:
                    case ShortCodeFeature.GroupListenOff:
                    case ShortCodeFeature.PrivateCall:
                    case ShortCodeFeature.MCID_Activate:
                    case ShortCodeFeature.RecordMessage:
                    case ShortCodeFeature.AOC_PreviousCall:
                    case ShortCodeFeature.AOC_Total:
                    case ShortCodeFeature.AOC_ResetTotal:
                    case ShortCodeFeature.AOC_Units:
                    case ShortCodeFeature.AOC_currency:
                    case ShortCodeFeature.PrivateCallOff:
                    case ShortCodeFeature.FallbackTwinningOn:
                    case ShortCodeFeature.FallbackTwinningOff:
                        return false;

                    default:
                        return true;
                }
            }
        }

        public bool IsUserBased
        {
            get
            {
                return false;
            }
        }

        public bool IsHuntGroupBased
        {
            get
            {
                return false;
            }
        }

        public bool IsEnableFeature
        {
            get
            {
                return false;
            }
        }

        public bool IsDisableFeature
        {
            get
            {
                return false;
            }
        }

        public bool IsToggleFeature
        {
            get
            {
                return false;
            }
        }

        public bool DataIsMandatory
        {
            get
            {
                // Matching is on the enum's numeric value cast to byte rather than on member
                // names, so renumbering or inserting enum members changes which features count as
                // mandatory; if the enum holds values above 255, the unchecked cast keeps only the
                // low byte.
                switch ((byte)_feature)
                {
                    case 9:
                    case 10:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 42:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 74:
                    case 75:
                    case 78:
                    case 94:
                    case 95:
                    case 104:
                    case 109:
                    case 111:
                    case 123:
                    case 143:

                        return true;

                    // Any value not in the list above, including a special id's default enum value
                    // when that value is unlisted, means data is optional or unused.
                    default:

                        return false;
                }
            }
        }

        public bool DataIsForbidden
        {
            get
            {
                // This list is kept separately from the ones in RequiresData and DataIsMandatory,
                // so each property answers from its own set of members; adding a feature may mean
                // updating all three.
                switch (_feature)
                {
                    case ShortCodeFeature.ForwardUnconditionalOn:
                    case ShortCodeFeature.ForwardUnconditionalOff:
                    case ShortCodeFeature.ForwardOnBusyOn:
                    case ShortCodeFeature.ForwardOnBusyOff:
                    case ShortCodeFeature.ForwardOnNoAnswerOn:
                    case ShortCodeFeature.ForwardOnNoAnswerOff:
                    case ShortCodeFeature.DoNotDisturbOn:
                    case ShortCodeFeature.DoNotDisturbOff:
                    case ShortCodeFeature.CallWaitingOn:
                    case ShortCodeFeature.CallWaitingOff:
                    case ShortCodeFeature.VoicemailOn:
                    case ShortCodeFeature.VoicemailOff:
                    case ShortCodeFeature.RingBackWhenFree:
                    case ShortCodeFeature.ClearCW:
                    case ShortCodeFeature.HoldCW:
                    case ShortCodeFeature.ToggleCalls:
                    case ShortCodeFeature.CallPickupAny:
                    case ShortCodeFeature.Barred:
                    case ShortCodeFeature.CancelAllForwarding:
                    case ShortCodeFeature.CallWaitingSuspend:
                    case ShortCodeFeature.ExtnLogout:
                    case ShortCodeFeature.ConferenceAdd:
                    case ShortCodeFeature.VoicemailRingbackOn:
                    case ShortCodeFeature.VoicemailRingbackOff:
                    case ShortCodeFeature.ForwardHuntgroupCallsOn:
                    case ShortCodeFeature.ForwardHuntgroupCallsOff:
                    case ShortCodeFeature.ClearCall:
                    case ShortCodeFeature.CallRecord:
                    case ShortCodeFeature.CancelRingBackWhenFree:
                    case ShortCodeFeature.HeadsetToggle:
                    case ShortCodeFeature.LastNumberRedial:
                    case ShortCodeFeature.BlindTransfer:
                    case ShortCodeFeature.ConferenceCreate:
                    case ShortCodeFeature.PrivateCall:
                    case ShortCodeFeature.MCID_Activate:
                    case ShortCodeFeature.SpeedDial:
                    case ShortCodeFeature.PauseRecording:
                    case ShortCodeFeature.AfterCallWork:
                        return true;
              
                    // Unlisted features allow data entry.
                    default:
                        return false;
                }
            }
        }


		/// <summary>
		/// One flag serves all instances and has no locking; it is read on every ToString call for
		/// a non-special id.
		/// </summary>
		static bool _translationmode = false;
		/// <summary>
		/// Changing the mode alters the text, and so the sort order, of every enum-based id from
		/// then on; toggling it between sorting and lookup by text gives different results for the
		/// same ids.
		/// </summary>
		public static void TranslationMode(bool value){
			_translationmode = value;
		}

        /// <summary>
        /// Meaningful only when _special is false; for special ids it stays at the enum's default
        /// unless featureId is set.
        /// </summary>
        private ShortCodeFeature _feature;
		/// <summary>
		/// Chooses which of _feature and _featurestring drives ToString and GetHashCode.
		/// </summary>
		private bool _special;
		private string _featurestring;

	}
