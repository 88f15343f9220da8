	/*
	 * Exposes fields of a native user-restrictions block, reached through the pointer
	 * _cfgUserRestrictions, as managed properties that read and write that memory directly at
	 * fixed byte offsets, so getters reflect the current bytes and setters change them in place.
	 * Strings are null-terminated UTF-16 runs, and some pass through TranslateNumber on read and
	 * LookupNumber on write. Per-setting flag bits in the int words at index 243, 244 and 245 mark
	 * a setting as coming from a template. Each *_conditions property maps its bit to a
	 * ManagedUserRightConditionId and back, and template_* setters change only their own bit.
	 */
	using System;

	public unsafe partial class ManagedCfgUserRights : ManagedRecord
	{
		/// <summary>
		/// Stored as a count of seconds in the int at byte 1028 and shown as HH:MM, so any seconds
		/// under a minute are dropped on read.
		/// </summary>
		public string CallLogTimeout {
			get {
				int value = *(int*)(((byte*)_cfgUserRestrictions) + 1028);
				int minutes;
				// Example: 5400 gives hours 1, remainder 1800 and minutes 30, so "01:30". Integer
				// division truncates toward zero, so -5400 gives -1 and -30, and Math.Abs turns
				// that into "01:30" as well. Hours above 99 print with more digits, because d2 is
				// only a minimum width.
				int hours = value / (60 * 60);
				int seconds = value % (60 * 60);
				minutes = seconds / 60;
				seconds = seconds % 60;

				return string.Format("{0:d2}:{1:d2}", Math.Abs(hours), Math.Abs(minutes));
			}
			set {
				// Null or empty input sets the timeout to zero seconds, which reads back as
				// "00:00".
				if (!string.IsNullOrEmpty(value)) {
					// Input must contain a colon. Without one, IndexOf returns -1 and Substring(0,
					// -1) throws ArgumentOutOfRangeException. Non-digits or a sign make uint.Parse
					// throw FormatException.
					int separator = value.IndexOf(":");
					uint hours = uint.Parse(value.Substring(0, separator));
					// Exactly two characters after the colon are read, so fewer throws and any
					// extra are ignored. The result is stored as seconds, e.g. "1:30" becomes
					// (1*60+30)*60 = 5400.
					uint minutes = uint.Parse(value.Substring(separator + 1, 2));
					*(int*)(((byte*)_cfgUserRestrictions) + 1028) = (((int)hours * 60) + (int)minutes) * 60;
				} else {
					*(int*)(((byte*)_cfgUserRestrictions) + 1028) = 0;
				}
			}
		}

		/// <summary>
		/// Flag word 245 is byte offset 980, because the pointer is cast to int*. Bit 6 belongs to
		/// CallLogTimeout: clear reads as unlocked and set as template.
		/// </summary>
		public bool unlocked_CallLogTimeout {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 6))) == 0; }
		}
		public bool template_CallLogTimeout {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 6))) != 0; }  // test bit 
			// Sets or clears only bit 6, leaving the other flags in the shared word untouched.
			set { if (value) { *(((int*)_cfgUserRestrictions) + 245) |= (1 << 6); } else { *(((int*)_cfgUserRestrictions) + 245) &= ~(1 << 6); } }   // change bit
		}
		public ManagedUserRightConditionId CallLogTimeout_conditions {
			get {
				// The template bit is tested first, so RCTemplate takes precedence. Only when it
				// is clear is unlocked_CallLogTimeout consulted to choose between RCNone and
				// RCLocked.
				if ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 6)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_CallLogTimeout) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				// Only RCTemplate sets the bit; RCNone, RCLocked or any other value clears it.
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_CallLogTimeout = true;
				} else {
					this.template_CallLogTimeout = false;
				}
			}
		}

		/// <summary>
		/// Null-terminated UTF-16 number at byte 336. Reads pass through TranslateNumber, and
		/// writes pass through LookupNumber before copying.
		/// </summary>
		public string VoicemailReception2 {
			get { return TranslateNumber(new string(((char*)(((byte*)_cfgUserRestrictions) + 336)))); }
			// 34 characters are 68 bytes, spanning exactly from 336 to 404, where
			// VoicemailReception3 begins; that is the limit passed here.
			set { ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 336))), LookupNumber(value), 34); }
		}

		/// <summary>
		/// Word 245 bit 3.
		/// </summary>
		public bool unlocked_VoicemailReception2 {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 3))) == 0; }
		}
		public bool template_VoicemailReception2 {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 3))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 245) |= (1 << 3); } else { *(((int*)_cfgUserRestrictions) + 245) &= ~(1 << 3); } }   // change bit
		}
		public ManagedUserRightConditionId VoicemailReception2_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 3)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_VoicemailReception2) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_VoicemailReception2 = true;
				} else {
					this.template_VoicemailReception2 = false;
				}
			}
		}

		/// <summary>
		/// Same scheme as VoicemailReception2 but at byte 404; 404 + 68 = 472, just before the
		/// park-and-page block at 474.
		/// </summary>
		public string VoicemailReception3 {
			get { return TranslateNumber(new string(((char*)(((byte*)_cfgUserRestrictions) + 404)))); }
			set { ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 404))), LookupNumber(value), 34); }
		}

		/// <summary>
		/// Word 245 bit 4 marks this field.
		/// </summary>
		public bool unlocked_VoicemailReception3 {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 4))) == 0; }
		}
		public bool template_VoicemailReception3 {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 4))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 245) |= (1 << 4); } else { *(((int*)_cfgUserRestrictions) + 245) &= ~(1 << 4); } }   // change bit
		}
		public ManagedUserRightConditionId VoicemailReception3_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 4)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_VoicemailReception3) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_VoicemailReception3 = true;
				} else {
					this.template_VoicemailReception3 = false;
				}
			}
		}

		/// <summary>
		/// The three park-and-page blocks start 116 bytes apart, at 474, 590 and 706. Each getter
		/// wraps a pointer to its block start.
		/// </summary>
		public ManagedCfgParkAndPage ParkAndPage1 {
			get { return new ManagedCfgParkAndPage(ObjectsManagedSystem(), (CfgParkAndPageInfo*)(((byte*)_cfgUserRestrictions) + 474)); }
			set {
				// Only three parts are copied. The first is the paging number: 22 characters are
				// 44 bytes, so it ends at block offset 44. The others are the two ushorts at block
				// offsets 44 and 46, here 518 = 474 + 44 and 520 = 474 + 46. Nothing else in the
				// source block is copied.
				ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 474))), LookupNumber(value.PagingNumber), 22);
				*(ushort*)(((byte*)_cfgUserRestrictions) + 520) = *(ushort*)(((byte*)value.PageAndParkInfo) + 46);
				*(ushort*)(((byte*)_cfgUserRestrictions) + 518) = *(ushort*)(((byte*)value.PageAndParkInfo) + 44);
			}
		}
		public ManagedCfgParkAndPage ParkAndPage2 {
			get { return new ManagedCfgParkAndPage(ObjectsManagedSystem(), (CfgParkAndPageInfo*)(((byte*)_cfgUserRestrictions) + 590)); }
			set {
				// Same copy for the second block: 634 = 590 + 44 and 636 = 590 + 46.
				ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 590))), LookupNumber(value.PagingNumber), 22);
				*(ushort*)(((byte*)_cfgUserRestrictions) + 636) = *(ushort*)(((byte*)value.PageAndParkInfo) + 46);
				*(ushort*)(((byte*)_cfgUserRestrictions) + 634) = *(ushort*)(((byte*)value.PageAndParkInfo) + 44);
			}
		}
		public ManagedCfgParkAndPage ParkAndPage3 {
			get { return new ManagedCfgParkAndPage(ObjectsManagedSystem(), (CfgParkAndPageInfo*)(((byte*)_cfgUserRestrictions) + 706)); }
			set {
				// Third block: 750 = 706 + 44 and 752 = 706 + 46.
				ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 706))), LookupNumber(value.PagingNumber), 22);
				*(ushort*)(((byte*)_cfgUserRestrictions) + 752) = *(ushort*)(((byte*)value.PageAndParkInfo) + 46);
				*(ushort*)(((byte*)_cfgUserRestrictions) + 750) = *(ushort*)(((byte*)value.PageAndParkInfo) + 44);
			}
		}

		/// <summary>
		/// Only condition flags exist for this setting, in word 245 bit 5.
		/// </summary>
		public bool unlocked_LogMissedCallsForHG {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 5))) == 0; }
		}
		public bool template_LogMissedCallsForHG {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 5))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 245) |= (1 << 5); } else { *(((int*)_cfgUserRestrictions) + 245) &= ~(1 << 5); } }   // change bit
		}
		public ManagedUserRightConditionId LogMissedCallsForHG_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 5)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_LogMissedCallsForHG) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_LogMissedCallsForHG = true;
				} else {
					this.template_LogMissedCallsForHG = false;
				}
			}
		}

		/// <summary>
		/// Reads the int at byte 264 and wraps it via SetValue in a new object on every read; the
		/// setter stores that object's Native value cast to int.
		/// </summary>
		public ManagedCentralisedCallLogging CallLoggingCentralised {
			get {
				ManagedCentralisedCallLogging value = new ManagedCentralisedCallLogging();
				value.SetValue(*(int*)(((byte*)_cfgUserRestrictions) + 264));
				return value;
			}
			set { *(int*)(((byte*)_cfgUserRestrictions) + 264) = (int)value.Native; }
		}

		/// <summary>
		/// Word 245 bit 1.
		/// </summary>
		public bool unlocked_CallLoggingCentralised {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 1))) == 0; }
		}
		public bool template_CallLoggingCentralised {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 1))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 245) |= (1 << 1); } else { *(((int*)_cfgUserRestrictions) + 245) &= ~(1 << 1); } }   // change bit
		}
		public ManagedUserRightConditionId CallLoggingCentralised_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 1)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_CallLoggingCentralised) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_CallLoggingCentralised = true;
				} else {
					this.template_CallLoggingCentralised = false;
				}
			}
		}

		/// <summary>
		/// Raw UTF-16 name at byte 230 with no number translation. Its 16 characters are 32 bytes,
		/// ending at 262, just before the int at 264.
		/// </summary>
		public string CoverageGroup {
			get { return new string(((char*)(((byte*)_cfgUserRestrictions) + 230))); }
			set { ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 230))), value, 16); }
		}

		/// <summary>
		/// Word 245 bit 0.
		/// </summary>
		public bool unlocked_CoverageGroup {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 0))) == 0; }
		}
		public bool template_CoverageGroup {
			get { return ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 0))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 245) |= (1 << 0); } else { *(((int*)_cfgUserRestrictions) + 245) &= ~(1 << 0); } }   // change bit
		}
		public ManagedUserRightConditionId coverageGroup_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 245) & (1 << 0)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_CoverageGroup) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_CoverageGroup = true;
				} else {
					this.template_CoverageGroup = false;
				}
			}
		}

		/// <summary>
		/// One byte at offset 144, read as unsigned (0 to 255) but written through an sbyte cast.
		/// For example, 200 is stored as -56 (0xC8) and reads back as 200, while 300 is truncated
		/// to 44.
		/// </summary>
		public int Priority {
			get { return *((byte*)_cfgUserRestrictions + 144); }
			set { *((sbyte*)_cfgUserRestrictions + 144) = (sbyte)value; }
		}
		public String PriorityAsString {
			get { return (Convert.ToString(*((byte*)_cfgUserRestrictions + 144))); }
			// Convert.ToByte throws OverflowException outside 0 to 255 and FormatException for
			// non-numeric text; a null string yields 0.
			set { *((byte*)_cfgUserRestrictions + 144) = Convert.ToByte(value); }
		}
		/// <summary>
		/// Priority's flag is bit 18 of word 243, not a bit of word 245.
		/// </summary>
		public bool unlocked_priority {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 18))) == 0; }
		}

		/// <summary>
		/// The voip flag is the only one here in word 244, bit 7, and it has no unlocked_
		/// counterpart.
		/// </summary>
		public bool template_voip {
			get { return ((*(((int*)_cfgUserRestrictions) + 244) & (1 << 7))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 244) |= (1 << 7); } else { *(((int*)_cfgUserRestrictions) + 244) &= ~(1 << 7); } }   // change bit
		}
		public bool template_priority {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 18))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 18); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 18); } }   // change bit
		}

		/// <summary>
		/// Two-state mapping: a set bit means RCTemplate, otherwise RCNone, with no RCLocked case.
		/// </summary>
		public ManagedUserRightConditionId phonemanager_voip_mode_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 244) & (1 << 7)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); }
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_voip = true;
				} else {
					this.template_voip = false;
				}
			}
		}

		public ManagedUserRightConditionId priority_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 18)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_priority) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_priority = true;
				} else {
					this.template_priority = false;
				}
			}
		}


		/// <summary>
		/// DisplayLocale and locale share the 4-character buffer at byte 208.
		/// </summary>
		public string DisplayLocale {
			get {
				string locale = new string(((char*)(((byte*)_cfgUserRestrictions) + 208)));
				// An empty buffer is shown as three spaces, the same marker the setter treats as a
				// request to clear.
				if (string.IsNullOrEmpty(locale)) {
					return "   ";
				} else {
					return ValidationHelpers.GetLocalisedString(locale);
				}
			}
			set {
				ManagedCfgSystem system = ObjectsManagedSystem();
				// Without a system object the write is skipped silently, because the
				// display-to-stored conversion depends on it.
				if (system != null) {
					// Clearing writes only a terminator into the first character. Later bytes keep
					// their old values, but reads stop at that terminator.
					if (value == "   ") {
						*((char*)(((byte*)_cfgUserRestrictions) + 208)) = '\0';
					} else {
						// Converted to the stored form and lowercased before copying, so reads
						// through locale return the same lowercase text.
						ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 208))), system.DisplayLocaleToIPOLocale(value).ToLowerInvariant(), 4);
					}
				}
			}
		}

		/// <summary>
		/// Raw stored form, lowercased on both read and write. Unlike DisplayLocale it needs no
		/// system object, and a null value throws NullReferenceException at ToLowerInvariant.
		/// </summary>
		public string locale {
			get {
				return (new string(((char*)(((byte*)_cfgUserRestrictions) + 208))).ToLowerInvariant());
			}
			set {
				ManagedAssistant.CopyManagedString((((char*)(((byte*)_cfgUserRestrictions) + 208))), value.ToLowerInvariant(), 4);
			}
		}

		/// <summary>
		/// Word 243 bit 1.
		/// </summary>
		public bool unlocked_locale {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 1))) == 0; }
		}
		public bool template_locale {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 1))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 1); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 1); } }   // change bit
		}
		public ManagedUserRightConditionId locale_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 1)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_locale) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_locale = true;
				} else {
					this.template_locale = false;
				}
			}
		}

		/// <summary>
		/// Voicemail uses bit 2 of word 243, and its ringback setting uses bit 22 of the same word.
		/// </summary>
		public bool template_voicemail {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 2))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 2); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 2); } }   // change bit
		}
		public bool unlocked_voicemail_ringback {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 22))) == 0; }
		}
		public bool template_voicemail_ringback {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 22))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 22); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 22); } }   // change bit
		}
		public bool unlocked_voicemail {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 2))) == 0; }
		}

		/// <summary>
		/// Two-state like the voip mapping, while the ringback conditions below use the three-way
		/// form.
		/// </summary>
		public ManagedUserRightConditionId voicemail_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 2)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); }
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_voicemail = true;
				} else {
					this.template_voicemail = false;
				}
			}
		}

		public ManagedUserRightConditionId voicemail_ringback_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 22)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_voicemail_ringback) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_voicemail_ringback = true;
				} else {
					this.template_voicemail_ringback = false;
				}
			}
		}

		/// <summary>
		/// Word 243 bit 3.
		/// </summary>
		public bool template_do_not_disturb {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 3))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 3); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 3); } }   // change bit
		}
		public bool unlocked_do_not_disturb {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 3))) == 0; }
		}

		public ManagedUserRightConditionId do_not_disturb_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 3)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else {
					if (this.unlocked_do_not_disturb) { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); } else { return new ManagedUserRightConditionId(UserRightConditionType.RCLocked); }
				}
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_do_not_disturb = true;
				} else {
					this.template_do_not_disturb = false;
				}
			}
		}

		/// <summary>
		/// Word 243 bit 4. short_code_conditions, like login_conditions and can_intrude_conditions,
		/// returns only RCTemplate or RCNone.
		/// </summary>
		public bool template_short_code {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 4))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 4); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 4); } }   // change bit
		}
		public bool unlocked_short_code {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 4))) == 0; }
		}

		public ManagedUserRightConditionId short_code_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 4)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); }
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_short_code = true;
				} else {
					this.template_short_code = false;
				}
			}
		}

		/// <summary>
		/// Word 243 bit 5.
		/// </summary>
		public bool template_login {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 5))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 5); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 5); } }   // change bit
		}
		public bool unlocked_login {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 5))) == 0; }
		}
		public ManagedUserRightConditionId login_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 5)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); }
			}
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_login = true;
				} else {
					this.template_login = false;
				}
			}
		}

		/// <summary>
		/// Word 243 bit 16.
		/// </summary>
		public bool template_can_intrude {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 16))) != 0; }  // test bit 
			set { if (value) { *(((int*)_cfgUserRestrictions) + 243) |= (1 << 16); } else { *(((int*)_cfgUserRestrictions) + 243) &= ~(1 << 16); } }   // change bit
		}
		public bool unlocked_can_intrude {
			get { return ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 16))) == 0; }
		}
		public ManagedUserRightConditionId can_intrude_conditions {
			get {
				if ((*(((int*)_cfgUserRestrictions) + 243) & (1 << 16)) != 0) { return new ManagedUserRightConditionId(UserRightConditionType.RCTemplate); }
				else { return new ManagedUserRightConditionId(UserRightConditionType.RCNone); }
			}
			// As with every conditions setter here, any value other than RCTemplate clears the
			// bit.
			set {
				if (value.Native == UserRightConditionType.RCTemplate) {
					this.template_can_intrude = true;
				} else {
					this.template_can_intrude = false;
				}
			}
		}
	}
