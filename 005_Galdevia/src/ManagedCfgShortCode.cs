/*
 * Wraps one unmanaged short code record, reached through the CfgShortCode pointer _sc, as a
 * managed record that the configuration editor can list, edit, validate, import and export.
 * Properties read and write the record's fixed-size fields directly. The TelephoneNumber and
 * Feature setters also rewrite the telephone text into or out of a quoted "Short Codes." form when
 * the voicemail node feature is involved. Validate collects base and short-code-specific errors,
 * then hangs each one under the record that owns the short code list, which is kept in
 * containingParent. Static helpers split and join short code lists as separator-delimited text,
 * and partial export, XML import and reflection-based field lookup serve the editor's generic
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>Class containing prospective Short Code settings.</summary>
/// 
[TemplateConfigItem(TemplateType.PIMHardware |
                    TemplateType.PIMAutoAttendant |
                    TemplateType.ABGSystem)]  
[RecordTypeAttribute(6)] // Import/Export: UDP
public partial class ManagedCfgShortCode : ManagedRecord
{
    /// <summary>
    /// Error and string property struct containing 2 error and str properties.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private class CodeErrStrValidator2v1 : ValidatorBase
    {
        /// <summary>
        /// Registers this validator with the base as a Version21 check whose failures are reported
        /// as errors rather than warnings.
        /// </summary>
        public unsafe CodeErrStrValidator2v1() : base(Version21, ValidationErrorType.Error) { }

        /// <summary>
        /// One-byte boolean flag for the code field; U1 marshalling keeps it one byte wide in the
        /// sequential layout.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] 
        public bool codeErrSt;

        /// <summary>
        /// One-byte boolean flag for the name field, laid out directly after the code flag.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] 
        public bool nameErrSt;

        /// <summary>
        /// The code text, marshalled as a pointer to an ANSI string.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr, SizeConst=34)] 
        public string code;

        /// <summary>
        /// The name text, marshalled the same way as code.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr, SizeConst=34)] 
        public string name;
    }

    /// <summary>
    /// Error property struct containing 6 error properties.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private class FeatureValidator6v0 : ValidatorBase
    {
        /// <summary>
        /// Registers this validator with the base as a Version60 check reported as an error.
        /// </summary>
        public unsafe FeatureValidator6v0() : base(Version60, ValidationErrorType.Error) { }
    }

    /// <summary>
    /// null_lineGroupId
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private class LineGroupIdValidator6v0 : ValidatorBase
    {
        /// <summary>
        /// Registers this validator with the base as a Version60 check reported as an error.
        /// </summary>
        public unsafe LineGroupIdValidator6v0() : base(Version60, ValidationErrorType.Error) { }
    }

    /// <summary>
    /// error property struct containing 8 error properties
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private class DisplayLocaleValidator8v0 : ValidatorBase
    {
        /// <summary>
        /// Registers this validator with the base as a Version80 check reported as an error.
        /// </summary>
        public unsafe DisplayLocaleValidator8v0() : base(Version80, ValidationErrorType.Error) { }
    }

    /// <summary>
    /// Dictionary of user-preferred display names for Short Code properties.
    /// </summary>
    public string[,] _displayNames;

    /// <summary>
    /// Read by Validate to choose the record that errors are attached to, and by
    /// ParentShortCodeList to choose which list to return; it is set through the Parent property
    /// and carried over by CreateCopy.
    /// </summary>
    private ValidatedRecord containingParent = null; //This is the parent that holds the short code list
    																		   //In some cases it is not possible to directly 
																			   //get to a record that owns shortcodes, so we hold
																			   //the value. 
    private readonly CodeErrStrValidator2v1 errStr21_Code;
    /// <summary>
    /// Validator instances of the nested types above; each carries the version and error type fixed
    /// in its constructor.
    /// </summary>
    private readonly FeatureValidator6v0 null_Feature;
    private readonly LineGroupIdValidator6v0 null_LineGroupId;
    private readonly DisplayLocaleValidator8v0 null_DisplayLocale;

    /// <summary>
    /// Fallback key that GetKey returns when the record has no GUID bytes; CreateCopy copies it so
    /// a copy keeps the same key.
    /// </summary>
    private string m_guidUI;


    /// <summary>
    /// Records without a GUID cannot be keyed by the base, so they are keyed by m_guidUI instead.
    /// </summary>
    public override string GetKey()
    {
        // A null byte array means no GUID is stored; any non-null array, whatever its contents,
        // defers to the base key.
        if(GetGuidValueAsByteArray()==null)
            return m_guidUI;
        
        return base.GetKey();

    }


    /// <summary>
    /// Every property below reads and writes through this pointer, so it must point at a live
    /// record before any of them is used.
    /// </summary>
    protected unsafe CfgShortCode* _sc = null;

    /// <summary>
    /// Lets the owning record be set after construction; Validate and ParentShortCodeList read the
    /// value stored here.
    /// </summary>
    public ValidatedRecord Parent
    {
        get
        {
            return containingParent;
        }
        set
        {
            containingParent = value;
        }
    }

    /// <summary>
    /// Exposes the record's GUID bytes as a string and parses a string back into those bytes.
    /// </summary>
    public unsafe string ManagedGUID
    {
        get { return ManagedAssistant.GuidAsString(_sc->_managedGUID); }
        set
        {
          ManagedAssistant.CopyGuidFromString(_sc->_managedGUID, value);
        }
    }

    /// <summary>
    /// Adds nothing to the base update; it exists only to carry the U1 return marshalling on the
    /// override.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public override unsafe bool Update()
    {
        return base.Update();
    }

    /// <summary>
    /// Builds the error list for one property. Auto attendant codes are skipped entirely unless
    /// integral or essential voicemail is on; fields that SkipFieldValidation rejects return an
    /// empty list; the rest get base errors plus short-code checks, and every error is then
    /// attached to the owning record.
    /// </summary>
    public override unsafe ArrayList Validate(string propertyName)
    {
        // initialize the error collection array
        ArrayList errors = new ArrayList();

        // This check runs before SkipFieldValidation, so an auto attendant code with neither
        // voicemail mode on returns no errors at all, even from the base checks.
        if (Feature.featureId == ShortCodeFeature.AutoAttendant)
        {
            if (_systemdata.Voice.VoicemailModeIntegral == true || _systemdata.Voice.VoicemailModeEssential == true)
            {
                //Valid Dont Do Any More
            }
            else
            {
                // The list is still empty here, so the caller receives an empty list and no
                // further checks run.
                return errors; //no error incase of Embedded Voicemail Off
            }
        }

		// Test whether the field being validated should be valdated and processed.
		if (SkipFieldValidation(propertyName) == true)
		{
			return errors;
		}

        // Get all error from base.Validate.
        errors.AddRange(base.Validate(propertyName));

		// Both fields feed the same combined short code check, so a change to either re-runs it.
		if ( propertyName == "Code" || propertyName == "Name" )
		{
			errors.AddRange ( ValidationHelpers.ValidateShortCode ( this ) );
		}

        // Detect a Detect Emergency call feature on a shortcode with the *
		// feature referring to an ARS script. this wont work.
		if ( propertyName == "Feature" || propertyName == "LineGroupId")
        {
			// Walks a copy of the alternate route list, so records added to or removed from it
			// meanwhile do not disturb the loop. One warning, logged against Feature, is added for
			// each route whose Id equals this code's LineGroupId; for example, LineGroupId 50 and
			// a route with Id 50 gives one warning.
			if ( Feature.featureId == ShortCodeFeature.DialEmergency )
			{
				//Search ARS records for feature which statisfy * condition
				foreach ( ManagedCfgARS aRS in new ArrayList(_systemdata.AlternateRoutes()) )
				{
					if ( aRS.Id == LineGroupId )
						LogValidationMessage(errors, "Feature", ValidationErrorType.Warning, ValidationException.ErrorMessage("DialEmergencyCannotTargetARSRecords"));
				}
			}
        }
		// Auto Escalation: Need U.I controls for OPENSIP version >= 2.0.3
		if (propertyName == "DisplayLocale" && Version8AndHigher == true && _systemdata.IsBranchEdition() != true)
		{
			// Only the three voicemail-related features are checked against the list of downloaded
			// voicemail languages.
			if( ShortCodeFeature.VoicemailCollect == Feature.featureId
				||  ShortCodeFeature.AutoAttendant == Feature.featureId
				||  ShortCodeFeature.RecordMessage == Feature.featureId)
			{
						// Each entry of this list is compared with the upper-cased system locale
						// converted from DisplayLocale.
						ArrayList localeSupportList = _systemdata.Voice.LVMDownloadedLangs;
						// DisplayLocale returns three spaces when no locale is stored, so Trim
						// gives an empty string and an unset locale is never warned about.
						if(DisplayLocale.Trim() != string.Empty)
						{
							if(!localeSupportList.Contains(
								_systemdata.DisplayLocaleToIPOLocale(DisplayLocale).ToUpper()))
							{
								// A missing language is a warning, not an error, so the code can
								// still be saved.
								LogValidationMessage(errors ,"DisplayLocale", ValidationErrorType.Warning, ValidationException.ErrorMessage("LVMAIL_LOCALE_WARNING"));
							}
						}
			}
		}	

        // The guard before the do-while keeps an empty list from being indexed; the loop then
        // visits every error once.
        int index = 0;
		if(index < errors.Count) do
		{
			ValidationErrorInfo newError = (ValidationErrorInfo)errors[index];

			// The top record is worked out again for each error but depends only on
			// containingParent, so it is the same for every error in the list.
			ManagedRecord newErrorsTop = null;
			if(containingParent != null)
			{
				if( containingParent is ContainedValidatedRecord )
				{
					// A contained record is not itself the owner, so errors go one level up to
					// that record's Parent.
					newErrorsTop = ((ContainedValidatedRecord)containingParent).Parent;
				}
				else if( containingParent is ManagedRecord)
				{
					newErrorsTop = containingParent as ManagedRecord;
				}
			}

	        // Errors are re-parented only when an owner was found and it is not the system object;
	        // errors on system-level codes keep their original parent.
	        if( newErrorsTop != null &&
               !newErrorsTop.Equals(ObjectsManagedSystem()))
            {
               // The new top entry copies the error's type, field and text but names the owning
               // record, so the error is reported against that owner.
               ValidationErrorInfo top = new ValidationErrorInfo(
					newErrorsTop, newError.ErrorType, 
					newError.Field, newError.Error);

				newError.Parent = top;
            }
			index++;
		}
		while(index < errors.Count);

		// Return the combined error collection.
		return errors;
    }

    /// <summary>
    /// Gives the same empty string for every input, so this class offers no string form for a named
    /// property.
    /// </summary>
    public override string PropertyAsString(string value)
    {
        return string.Empty;
    }

    /// <summary>
    /// Returns the field information of the public property of this class
    /// with the given name.
    /// </summary>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public override ManagedFieldInfo GetFieldInfo(string fieldName)
    {
        // Match `fieldName' to the name of one of the properties defined in this class.
        MemberInfo[] members = GetType().GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
        // Only public instance properties declared in this class itself are matched, and the match
        // is case-sensitive; inherited properties, fields and methods all give null.
        for (int i = 0; i < members.Length; i++)
        {
            if (members[i].MemberType == MemberTypes.Property && members[i].Name == fieldName)
                return new ManagedFieldInfo(members[i].Name, GetDisplayName(members[i].Name));
        }

        // fieldName was not a valid property name.
        return null;
    }

    /// <summary>
    /// Converts the current object to an equivalent string representation.
    /// </summary>
    public override unsafe string ToString()
    {
        // The string is the raw code buffer, the same value GetKeyFieldValue returns.
        return new string(_sc->code);
    }

    /// <summary>
    /// Creates a new class object and copies the information from the passed CfgShortCode
    /// pointer into it.
    /// </summary>
    public override unsafe ManagedRecord CreateCopy(ConfigObj* obj)
    {
        // The base builds the copy from the passed record; the parent link and the UI key are this
        // class's own fields, so they are set here afterwards.
        ManagedCfgShortCode newShortCode =
            (ManagedCfgShortCode)base.CreateCopy(obj);
        newShortCode.containingParent = this.containingParent;
        newShortCode.m_guidUI = this.m_guidUI;
        return newShortCode;
    }

    // mini labels updates

    /**
     * Called by the generic EditControl to get at the list of references
     * 
     * @returns The specific list of references
     */
    /// <summary>
	/// Method added to reduce the duplication of code BoxTypeClasses.cs (ManagedCfgLine
	/// has an common base class ManagedCfgTrunk
	/// <seealso cref="ManagedCfgVoicemailPop3.ParentShortCodeList" />
	/// <seealso cref="EditLine_AdditionalEditControl.BindingFieldToControl" />
	/// </summary>
	/// <returns></returns>
	public ArrayList ParentShortCodeList
	{
		// Returns the list that holds this code, chosen by the owner's exact runtime type; only
		// ManagedCfgLine also accepts its subclasses.
		get
		{
            // containingParent must be set before this is read, since its runtime type drives
            // every branch below.
            Type parentType = containingParent.GetType();

			//Must test most derived to least derrived, because "is" tries to
			// support derrived hierarchy
			if(parentType == typeof(ManagedCfgSystem))
				return ObjectsManagedSystem().ShortCodes();
			// Each branch casts to the type just matched, so the cast cannot fail for that branch.
			if(parentType == typeof(ManagedCfgUser))
				return ((ManagedCfgUser)containingParent).ShortCodes;
            if (parentType == typeof(ManagedLCRInfo))
                return ((ManagedLCRInfo)containingParent).ShortCodeList;
			// Lines are the only owners matched with IsSubclassOf, so any class derived from
			// ManagedCfgLine uses its ShortCodes list.
			if(parentType.IsSubclassOf(typeof(ManagedCfgLine)) == true || parentType == typeof(ManagedCfgLine))
				return ((ManagedCfgLine)containingParent).ShortCodes;
			if(parentType == typeof(ManagedCfgUserRights))
				return ((ManagedCfgUserRights)containingParent).ShortCodes;
			if(parentType == typeof(ManagedCfgUserRestrictions))
				return ((ManagedCfgUserRestrictions)containingParent).ShortCodes;
			if(parentType == typeof(ManagedCfgARS))
				return ((ManagedCfgARS)containingParent).ShortCodeList;
            // An owner type not listed above trips the debug assertion and the caller receives
            // null.
            Debug.Assert(false, "Access to ShortCodes of parent not specified.");
			return null;
		}
	}

    public unsafe bool ForceAccountCode
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Only a stored byte of exactly 1 reads as true; any other value reads as false.
            return _sc->forceAccountCode == 1;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _sc->forceAccountCode = value; }
    }

    public unsafe bool ForceAuthorizationCode
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Same rule as ForceAccountCode: true only for a stored byte of 1.
            return _sc->forceAuthCode == 1;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set { _sc->forceAuthCode = value; }
    }

    /// <summary>
    /// The raw integer in the record; Validate compares it with alternate route Ids for emergency
    /// dial codes.
    /// </summary>
    public unsafe int LineGroupId
    {
        get { return _sc->lineGroupId; }
        set { _sc->lineGroupId = value; }
    }

    public unsafe string Code
    {
        // Built from the record's character buffer on every read, so each read gives a new string.
        get { return new string(_sc->code); }
        // Copies the value into the record's code buffer, passing 34 as the length argument.
        set { ManagedAssistant.CopyManagedString(_sc->code, value, 34); }
    }

    public unsafe string TelephoneNumber
    {
        get { return new string(_sc->telephoneNumber); }
        // Trims the value, reshapes it for the voicemail node and voicemail collect features, and
        // stores it with 68 as the length argument.
        set
		{
			// Trimming first means the prefix checks below see no leading spaces.
			value = value.Trim();

			// Feature Ring Back - sc entry is saved with double quote characted / being written to file incorrectly
			//Must set the meta chars - single quote
			if( Feature.featureId == ShortCodeFeature.VoicemailNode )
			{
				// Text that does not yet begin with one of the five accepted "Short Codes."
				// prefixes is rebuilt into the quoted form; text that already does is only cleaned
				// up.
				if( !value.StartsWith ( "\"Short Codes." ) &&
					!value.StartsWith ( "Short Codes." ) &&
					!value.StartsWith ( "\"#Short Codes." ) &&
					!value.StartsWith ( "#Short Codes." )&&
					!value.StartsWith ( "#\"Short Codes." ) )

				{
					char[] trimChars = new char[] {'"'};
					// Only double quotes are removed here, so surrounding spaces inside the quotes
					// are dealt with in the branches below.
					value = value.Trim(trimChars);

					// Without a '#', for example "Main", this gives "Short Codes.Main" and then
					// "\"Short Codes.Main\"".
					if( value.IndexOf('#') == -1 )
					{
						value = value.Trim();
						value=value.Insert(0,"Short Codes.");
					}
					else
					{
						// With a '#', for example "#Main", spaces and '#' are trimmed from both
						// ends to leave "Main", then "#Short Codes." is put in front, giving
						// "\"#Short Codes.Main\"" once quoted.
						string trimString = " #";
						trimChars = trimString.ToCharArray();
						value = value.Trim(trimChars);
						value=value.Insert(0,"#Short Codes.");
					}
					value = string.Format("\"{0}\"",value);
				}
				else
				{
					// Keeps everything up to and including the first '.', which for these prefixes
					// is the '.' after "Short Codes".
					string shortCodeName = value.Substring ( 0, value.IndexOf ( '.' ) + 1 );
					// For "Short Codes. Main" the '.' is at index 11, so len is -12 and the
					// substring below starts at 12 with length 16 + (-12) = 4, keeping " Main".
					int len = -1 - value.IndexOf ( '.' );
					string nName = value.Substring ( value.IndexOf ( '.' ) + 1, value.Length + len );
					// Joining with the trimmed name gives "Short Codes.Main", which is then quoted
					// because it neither begins nor ends with a double quote.
					value = shortCodeName + nName.Trim();
					if(!value.StartsWith ( "\"" ) && !value.StartsWith ( "#\"" ) && !value.EndsWith("\""))
						value = string.Format("\"{0}\"",value);
				}

			}
			// Voicemail Record/Play - Single Quotes Are Annoying
			else if(Feature.featureId == ShortCodeFeature.VoicemailCollect){

				// A value fully enclosed in double quotes, such as "\"abc\"", has its outer quotes
				// and spaces trimmed to "abc" before being quoted once again.
				string trimString = " \"";
				// The trim is used only when the value both begins and ends with a quote; a quote
				// on one side alone is left in place.
				if(value.StartsWith("\"")&& value.EndsWith("\""))
				{
					value=value.Trim(trimString.ToCharArray());
				}
				// Any value without a quote ends up as one quoted string, so "abc" and "\"abc\""
				// both store "\"abc\"", while a value that still holds a quote is stored as it is.
				if(!value.Contains("\""))
					value = string.Format("\"{0}\"", value);
			}
            // Every feature reaches this copy; only the two features above change the text first.
            ManagedAssistant.CopyManagedString(_sc->telephoneNumber, value, 68);
        }
    }

    public unsafe ManagedFeatureId Feature
    {
        // Casts the stored byte to the feature enumeration and wraps it, without checking that the
        // byte names a defined value.
        get { return new ManagedFeatureId((ShortCodeFeature)_sc->feature); }
        // Setting a feature also rewrites the stored telephone text: voicemail node adds the
        // quoted "Short Codes." form, any other feature removes it.
        set
        {
            // Voicemail node is not stored as such: the telephone text is put into prefixed form
            // and the feature byte becomes Dial, so Feature then reads back as Dial.
            if(ShortCodeFeature.VoicemailNode == value.featureId)
            {
			    string telephone = new string(_sc->telephoneNumber);
				// Feature Ring Back - sc entry is saved with double quote characted / being written to file incorrectly
				//Revert the Meta chars to "Short Codes."
				if( !telephone.StartsWith ( "\"Short Codes." ) &&
					!telephone.StartsWith ( "Short Codes." ) &&
					!telephone.StartsWith ( "\"#Short Codes." ) &&
					!telephone.StartsWith ( "#Short Codes." )&&
					!telephone.StartsWith ( "#\"Short Codes." ) )
				{
					// As in the TelephoneNumber setter, text without an accepted prefix loses its
					// double quotes and gets one.
					char[] trimChars = new char[] {'"'};
					telephone = telephone.Trim(trimChars);

					// With no '#' the prefix goes at the front; with one, it goes straight after
					// the first '#', so "#Main" becomes "#Short Codes.Main" and then "\"#Short
					// Codes.Main\"".
					if( telephone.IndexOf('#') == -1 )
						telephone=telephone.Insert(0,"Short Codes.");
					else
						telephone=telephone.Insert(telephone.IndexOf('#') + 1,"Short Codes.");

					// Only this branch always adds quotes; text that already had a prefix is
					// quoted below only if it has no quote at either end.
					telephone = string.Format("\"{0}\"",telephone);
				}
				else if(!telephone.StartsWith ( "\"" ) && !telephone.StartsWith ( "#\"" ) && !telephone.EndsWith("\""))
				telephone = string.Format("\"{0}\"",telephone);
			    ManagedAssistant.CopyManagedString(_sc->telephoneNumber, telephone, 68);
				_sc->feature = (byte)ShortCodeFeature.Dial;
            }
            else
            {
				// For any other feature a stored "Short Codes." prefix and its quotes are removed
				// so the telephone holds the bare target again.
				string telephone = new string(_sc->telephoneNumber);
				// Feature Ring Back - sc entry is saved with double quote characted / being written to file incorrectly
				//Revert the Meta chars to "Short Codes."

				if( telephone.StartsWith ( "\"Short Codes." ) && telephone.Length > 13)
					telephone = telephone.Substring(13, telephone.Length - 14) ;
				else if(telephone.StartsWith ( "Short Codes." ) && telephone.Length > 12)
					telephone = telephone.Substring(12, telephone.Length - 12) ;
				else if(telephone.StartsWith ( "\"#Short Codes." ) && telephone.Length > 14)
					telephone = "#" + telephone.Substring(14, telephone.Length - 15) ;
				else if(telephone.StartsWith ( "#Short Codes." ) && telephone.Length > 13)
					telephone = "#" + telephone.Substring(13, telephone.Length - 13);
				else if(telephone.StartsWith ( "#\"Short Codes." ) && telephone.Length > 14)
					telephone = "#" + telephone.Substring(14, telephone.Length - 15);

				// Text that matched none of the prefixes is written back unchanged.
				ManagedAssistant.CopyManagedString(_sc->telephoneNumber, telephone, 68);

                // When the system does not support CSR user configuration, the two unsupported
                // after-call-work features are stored as other feature values instead of their
                // own.
                if(ObjectsManagedSystem().SupportsCSRUserConfiguration == false)
                {
                    if(ShortCodeFeature.StartACWUnsupported == value.featureId)
                    {
                        _sc->feature = (byte)ShortCodeFeature.TraceRequest;
                    }
                    else if(ShortCodeFeature.ClearACWUnsupported == value.featureId)
                    {
                        _sc->feature = (byte)ShortCodeFeature.LCRQualsInfoRequest;
                    }
                    else
                    {
                        // All other features are stored as their own byte value.
                        _sc->feature = (byte)value.featureId;   
                    }
                }
                else
                {
                    _sc->feature = (byte)value.featureId; 
                }
            }
        }
    }


	/*
	  This property is used in the dropdown
	*/
    public unsafe string DisplayLocale
	{
		// Read-only display form of the stored locale; the editable raw value is Locale.
		get
		{
			// Auto Escalation: Need U.I controls for OPENSIP version >= 2.0.3
            string locale = new string(_sc->data_locale);
            // An unset locale gives three spaces rather than an empty string; Validate trims the
            // value, so this still counts as unset there.
            if (string.IsNullOrEmpty(locale))
                return "   ";
			return ValidationHelpers.GetLocalisedString(locale);
		}
	}

	public unsafe string Locale
	{
		// The raw locale text, which DisplayLocale turns into its localised name.
		get{ return new string(_sc->data_locale);}
		// Copies the value into the locale buffer, passing 4 as the length argument.
		set{ManagedAssistant.CopyManagedString(_sc->data_locale, value, 4);}
	}



    /// <summary>
    /// Gives direct access to the unmanaged record; writes made through it skip the normalising
    /// done by the TelephoneNumber and Feature setters.
    /// </summary>
    public unsafe CfgShortCode* ConfigObject
    {
        get { return _sc; }
    }

    /// <summary>
    /// True only when the stored flag is exactly 1; read-only, and hidden by IsForDisplay.
    /// </summary>
    public unsafe bool UserRightProvidedShortCode
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return _sc->isUserRightProvidedShortCode == 1 ? true : false; }
    }

    /// <summary>
    /// Always true for this class; hidden by IsForDisplay.
    /// </summary>
    public bool RequiresAdditionalData
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return true; }
    }

    // Finland PIM
    // For default US Dial Emergency shortcode 911->docode(911), feature should be Dial 
    // Instead we are considering telephone number to be 101/111 and feature was Dial Emergency
    public unsafe bool IsDefaultUSDialEmergencyShortCode
    {
        // True only when the system locale is US, the code is "[9]11" or "[9]911", the telephone
        // number is "911" and the feature is DialEmergency; outside the US it is always false.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            bool retVal = false;

            if (_systemdata.IsSystemLocaleUS)
            {
                // The code is compared as raw text from the record, while the telephone number
                // goes through its property getter.
                if (   (new string(_sc->code)== "[9]11" 
                    || new string(_sc->code) == "[9]911") 
                    && this.TelephoneNumber == "911"
                    && this.Feature.featureId == ShortCodeFeature.DialEmergency)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }

            return retVal;
        }
    }

    /// <summary>
    /// Any non-zero stored flag reads as true.
    /// </summary>
    public unsafe bool LineAppearanceChanged
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Read-only; it is hidden by IsForDisplay.
            return (_sc->lineAppearanceChanged != 0);
        }
    }

    /// <summary>
    /// Returns an array of ManagedFeatureId elements representing the features supported by the
    /// current system.
    /// </summary>
    /// <returns>A array of ManagedFeatureId elements.</returns>
    public ArrayList ManagedFeatures()
    {
        // These three methods pass straight through to the system object's feature lists; the
        // record itself adds no filtering.
        return ObjectsManagedSystem().ManagedFeatures();
    }

    /// <summary>
    /// Passes straight through to the system object.
    /// </summary>
    public ArrayList NonHardwareFeatures()
    {
        return ObjectsManagedSystem().NonHardwareFeatures();
    }

    /// <summary>
    /// Passes straight through to the system object.
    /// </summary>
    public ArrayList MidMarketFeatures()
    {
        return ObjectsManagedSystem().MidMarketFeatures();
    }

    // set authorization code feature to be excluded when system does not support it
    // hide AA if using embedded voicemail
    public object[] ManagedFeatures2()
    {
        object[] features = null;
        
        ShortCodeFeature feat;

        int count = 0;
        // Walks the enumeration by numeric value from ForwardUnconditionalOn up to, but not
        // including, NullParam.
        for(feat = ShortCodeFeature.ForwardUnconditionalOn; feat < ShortCodeFeature.NullParam ; ++feat)
        {
            if(feat == ShortCodeFeature.SetAuthorizationCode)
            {
                // The set-authorization-code feature is offered only when Module1.AuthCodesAllowed
                // permits it for this record.
                if(false == Module1.AuthCodesAllowed(this))
                    continue;
            }
            else if(feat == ShortCodeFeature.AutoAttendant)
            {
                // Auto attendant is dropped only when every one of the five voicemail modes is
                // off; any single mode keeps it.
                if( (false == ObjectsManagedSystem().Voice.VoicemailModeIntegral)
                    && (false == ObjectsManagedSystem().Voice.VoicemailModeEssential) &&
                    (false == ObjectsManagedSystem().Voice.VoicemailModeMMOverSIP) &&
                    (false == ObjectsManagedSystem().Voice.VoicemailModeAAMOverSIP) &&
                    (false == ObjectsManagedSystem().Voice.VoicemailModeExternalOverSM))
                    continue;
            }
            // A feature is counted only if the validation rules mark its name as required for this
            // record's version and platform.
            if (Validation.RequiredField("ShortCodes", "", FeatureAsString(feat), 
                    this.MajorVersion, this.MinorVersion, this.PlatformType))
                count++;
        }

        // The count is reused as the write index for the second pass.
        features = new object[count];
        count = 0;

        for(feat = ShortCodeFeature.ForwardUnconditionalOn; feat < ShortCodeFeature.NullParam ; ++feat)
        {
            if(feat == ShortCodeFeature.SetAuthorizationCode)
            {
                if(false == Module1.AuthCodesAllowed(this))
                    continue;
            }
            else if(feat == ShortCodeFeature.AutoAttendant)
            {
                if( (false == ObjectsManagedSystem().Voice.VoicemailModeIntegral)
                    && (false == ObjectsManagedSystem().Voice.VoicemailModeEssential)
                    && (false == ObjectsManagedSystem().Voice.VoicemailModeMMOverSIP)
                    && (false == ObjectsManagedSystem().Voice.VoicemailModeAAMOverSIP)
                    && (false == ObjectsManagedSystem().Voice.VoicemailModeExternalOverSM))
                    continue;
            }
            // Same test as in the first pass, so the array fills exactly.
            if (Validation.RequiredField("ShortCodes", "", FeatureAsString(feat), 
                this.MajorVersion, this.MinorVersion, this.PlatformType))
            {
                features[count] = new ManagedFeatureId(feat);
                count++;
            }
        }
        
        return features;
    }

    /// <summary>
    /// Creates a string from the passed ShortCodeFeature enumerator.
    /// </summary>
    /// <param name="f">The enumerator to read.</param>
    /// <returns>An equivalent string.</returns>
    static public string FeatureAsString(ShortCodeFeature f)
    {
        // Gives the enumeration member name, which is the key used for display names and
        // validation lookups.
        return Enum.GetName(typeof(ShortCodeFeature), f);
    }

    /// <summary>
    /// Hides this field for display.
    /// </summary>
    /// <param name="fieldName">The field name to apply the property to.</param>
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsForDisplay(string fieldName)
    {
        // These helper properties and parent links are hidden from the generic display; every
        // other name is left to the base.
        if (fieldName == "IsUserBased" ||
            fieldName == "IsHuntGroupBased" ||
            fieldName == "IsTelephoneNumberBased" ||
            fieldName == "IsUserExtnBased" ||
            fieldName == "RequiresAdditionalData" ||
            fieldName == "IsUserNameBased" ||
            fieldName == "UserRightProvidedShortCode" ||
            fieldName == "IsDefaultUSDialEmergencyShortCode" ||
            fieldName == "DataType" ||
            fieldName == "Parent" ||
            fieldName == "ParentShortCodeList" ||
            fieldName == "LineAppearanceChanged")
            return false;
        return base.IsForDisplay(fieldName);
    }

    /// <summary>
    /// Returns the number of default fields to display for this class.
    /// </summary>
    /// <returns>4.</returns>
    public override int GetDefaultDisplayFieldCount()
    {
        // Must match the length of the array built by GetDefaultDisplayFields.
        return 4;
    }

    /// <summary>
    /// Returns an array of default fields to display for this class.
    /// </summary>
    /// <returns>The array of fields.</returns>
    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        // Code, telephone number, feature and line group, in that order, with display names looked
        // up by property name.
        ManagedFieldInfo[] fields = new ManagedFieldInfo[4];
        fields[0] = new ManagedFieldInfo
            ("Code", GetDisplayName("Code"));
        fields[1] = new ManagedFieldInfo
            ("TelephoneNumber", GetDisplayName("TelephoneNumber"));
        fields[2] = new ManagedFieldInfo
            ("Feature", GetDisplayName("Feature"));
        fields[3] = new ManagedFieldInfo
            ("LineGroupId", GetDisplayName("LineGroupId"));

        return fields;
    }

    /// <summary>
    /// Returns the value of the field that is the key for this ManagedRecord.
    /// </summary>
    /// <returns>The string value of the field.</returns>
    public override unsafe string GetKeyFieldValue()
    {
        // The raw code text is the record's key value, matching the single key field from
        // GetKeyFields.
        return new string(_sc->code);
    }

    /// <summary>
    /// Returns an array of ListViewGroup objects, one for each major feature that can be
    /// selected in theh Features combo box.
    /// </summary>
    /// <returns>The array of ListViewGroup objects.</returns>
    public override ListViewGroup[] GetListViewGroups()
    {
        // One group is built per enumeration value plus one more for the forwarding group name, so
        // the array has one slot beyond the value count.
        Array featureValues = Enum.GetValues(typeof(ShortCodeFeature));

        // Convert all of the ShortCodeFeature enumerators to their string equivalents.
        ManagedFeatureId[] features = new ManagedFeatureId[featureValues.Length + 1];
        for (int i = 0; i < featureValues.Length; i++)
        {
            ShortCodeFeature feature = (ShortCodeFeature)featureValues.GetValue(i);
            features[i] = new ManagedFeatureId(feature);
        }
        // The extra entry is built from the display name that SpecialFeatureName gives for
        // ForwardUnconditionalOn, which is the "Forwarding" group name.
        features[featureValues.Length] = new ManagedFeatureId(SpecialFeatureName(ShortCodeFeature.ForwardUnconditionalOn));

        // Sort them into alphabetical order.
        Array.Sort(features);

        ListViewGroup[] groups = new ListViewGroup[features.Length];

        // Create an array of ListViewGroup objects.
        for (int i = 0; i < features.Length; i++)
        {
            ManagedFeatureId feature = (ManagedFeatureId)features.GetValue(i);
            // Special entries use their own string as both key and header; the others use the
            // display name of the feature's enumeration name.
            if (feature.Special == true)
                groups[i] = new ListViewGroup(feature.FeatureString, feature.FeatureString);
            else
                groups[i] = new ListViewGroup(GetDisplayName(FeatureAsString(feature.featureId)),
                    GetDisplayName(FeatureAsString(feature.featureId)));
        }

        return groups;
    }

    /// <summary>
    /// Returns the ListViewGroup name for this object.
    /// </summary>
    /// <returns>The ListViewGroup name.</returns>
    public override string GetGroupLabel()
    {
        // Read once so the stored byte is converted only once.
        ManagedFeatureId feature = Feature;

        // The label must match a group key made by GetListViewGroups, so the same
        // special/display-name choice is used here.
        if (feature.Special == true)
            return feature.FeatureString;

        return GetDisplayName(FeatureAsString(feature.featureId));
    }

    /// <summary>
    /// Returns the name of the specified special feature.
    /// </summary>
    /// <param name="feature">The (special) feature.</param>
    /// <returns>The name of the special feature.</returns>
    public virtual string SpecialFeatureName(ShortCodeFeature feature)
    {
        // Only the forwarding features and the dial features have group names; every other case
        // breaks out and gets an empty string. Keep these two lists in step with SpecialFeature.
        switch (feature)
        {
            case ShortCodeFeature.ForwardUnconditionalOn:
            case ShortCodeFeature.ForwardUnconditionalOff:
            case ShortCodeFeature.ForwardOnBusyOn:
            case ShortCodeFeature.ForwardOnBusyOff:
            case ShortCodeFeature.ForwardOnNoAnswerOn:
            case ShortCodeFeature.ForwardOnNoAnswerOff:
            case ShortCodeFeature.ForwardNumber:
            case ShortCodeFeature.CancelAllForwarding:
            case ShortCodeFeature.ForwardHuntgroupCallsOn:
            case ShortCodeFeature.ForwardHuntgroupCallsOff:
            case ShortCodeFeature.ForwardBusyNumber:
                // All forwarding features share one group named by the "Forwarding" display name.
                return GetDisplayName("Forwarding");

            case ShortCodeFeature.DoNotDisturbOn:
            case ShortCodeFeature.DoNotDisturbOff:
            case ShortCodeFeature.DoNotDisturbExceptionAdd:
            case ShortCodeFeature.DoNotDisturbExceptionDel:
                break;

            case ShortCodeFeature.FollowMeHere:
            case ShortCodeFeature.FollowMeHereCancel:
            case ShortCodeFeature.FollowMeTo:
                break;

            case ShortCodeFeature.CallWaitingOn:
            case ShortCodeFeature.CallWaitingOff:
                break;

            case ShortCodeFeature.VoicemailCollect:
            case ShortCodeFeature.VoicemailOn:
            case ShortCodeFeature.VoicemailOff:
                break;

            case ShortCodeFeature.SetHuntGroupNightService:
            case ShortCodeFeature.ClearHuntGroupNightService:
                break;

            case ShortCodeFeature.RingBackWhenFree:
                break;

            case ShortCodeFeature.SuspendCall:
            case ShortCodeFeature.ResumeCall:
            case ShortCodeFeature.HoldCall:
            case ShortCodeFeature.RetrieveCall:
                break;

            case ShortCodeFeature.CW:
            case ShortCodeFeature.ClearCW:
            case ShortCodeFeature.HoldCW:
            case ShortCodeFeature.SuspendCW:
                break;

            case ShortCodeFeature.ToggleCalls:
                break;

            case ShortCodeFeature.Dial:
            case ShortCodeFeature.Dial64K:
            case ShortCodeFeature.Dial56K:
            case ShortCodeFeature.DialV110:
            case ShortCodeFeature.DialV120:
            case ShortCodeFeature.DialVideo:
            case ShortCodeFeature.Dial3K1:
            case ShortCodeFeature.DialExtn:
            case ShortCodeFeature.DialSpeech:
            case ShortCodeFeature.DialEmergency:
            case ShortCodeFeature.DialCW:
            case ShortCodeFeature.DialDirect:
            case ShortCodeFeature.DialPhysicalExtnByNumber:
            case ShortCodeFeature.DialPhysicalExtnByID:
            case ShortCodeFeature.DialInclusione:
            case ShortCodeFeature.DialReceiver:
            case ShortCodeFeature.DialRestricted:
            case ShortCodeFeature.DialDirectHotLine:
                // All dial variants, emergency dialing included, share the "Dial" group.
                return GetDisplayName("Dial");

            case ShortCodeFeature.CallPickupAny:
            case ShortCodeFeature.CallPickupGroup:
            case ShortCodeFeature.CallPickupExtn:
                break;

            case ShortCodeFeature.Barred:
                break;

            case ShortCodeFeature.CallQueue:
                break;

            case ShortCodeFeature.HoldMusic:
                break;

            case ShortCodeFeature.CallWaitingSuspend:
                break;

            case ShortCodeFeature.ExtnLogin:
            case ShortCodeFeature.ExtnLogout:
                break;

            case ShortCodeFeature.ParkCall:
            case ShortCodeFeature.UnParkCall:
                break;

            case ShortCodeFeature.RelayOn:
            case ShortCodeFeature.RelayOff:
            case ShortCodeFeature.RelayPulse:
                break;

            case ShortCodeFeature.CallSteal:
                break;

            case ShortCodeFeature.CallTag:
                break;

            case ShortCodeFeature.ACDListAdd:
            case ShortCodeFeature.ACDListDel:
                break;

            case ShortCodeFeature.MONListAdd:
            case ShortCodeFeature.MONListDel:
            case ShortCodeFeature.MONChange:
                break;

            case ShortCodeFeature.OffHookStation:
            case ShortCodeFeature.DisallowVoicemail:
                break;

            case ShortCodeFeature.ConferenceAdd:
                break;

            case ShortCodeFeature.VoicemailRingbackOn:
            case ShortCodeFeature.VoicemailRingbackOff:
                break;

            case ShortCodeFeature.OutgoingCallBarOn:
            case ShortCodeFeature.OutgoingCallBarOff:
                break;

            case ShortCodeFeature.IVRMessage:
                break;

            case ShortCodeFeature.ClearCall:
                break;

            case ShortCodeFeature.RefreshConfig:
                break;

            case ShortCodeFeature.DisplayMsg:
                break;

            case ShortCodeFeature.CallPickupMembers:
                break;

            case ShortCodeFeature.HuntGroupEnable:
            case ShortCodeFeature.HuntGroupDisable:
            case ShortCodeFeature.SetHuntGroupOutOfService:
            case ShortCodeFeature.ClearHuntGroupOutOfService:
                break;

            case ShortCodeFeature.ChannelMonitor:
                break;

            case ShortCodeFeature.CallRecord:
                break;

            case ShortCodeFeature.CallIntrude:
                break;

            case ShortCodeFeature.LocalShortCodeAdd:
            case ShortCodeFeature.LocalShortCodeDel:
                break;

            case ShortCodeFeature.GetMyUserInfo:
                break;

            case ShortCodeFeature.GetUser:
                break;

            case ShortCodeFeature.GetGroup:
                break;

            case ShortCodeFeature.GetDir:
                break;

            case ShortCodeFeature.SetInsideCallSeq:
                break;

            case ShortCodeFeature.SetOutsideCallSeq:
                break;

            case ShortCodeFeature.SetRingbackSeq:
                break;

            case ShortCodeFeature.SetNoAnswerTime:
                break;

            case ShortCodeFeature.SetWrapUpTime:
                break;

            case ShortCodeFeature.ValidateKey:
                break;

            case ShortCodeFeature.DialPaging:
                break;

            case ShortCodeFeature.SetKey:
                break;

            case ShortCodeFeature.GetSystemInfo:
                break;

            case ShortCodeFeature.CallListen:
                break;

            case ShortCodeFeature.SetAccountCode:
                break;

            case ShortCodeFeature.CancelRingBackWhenFree:
                break;

            case ShortCodeFeature.ConferenceRendezvous:
                break;

            case ShortCodeFeature.SetLocale:
                break;

            case ShortCodeFeature.GetTextItem:
                break;

            case ShortCodeFeature.BusyOnHeld:
                break;

            case ShortCodeFeature.GetCallInfo:
                break;

            case ShortCodeFeature.SetAbsentText:
                break;

            case ShortCodeFeature.GetAbsentText:
                break;

            case ShortCodeFeature.ClearQuota:
                break;

            case ShortCodeFeature.VoicemailEMailMode:
                break;

            case ShortCodeFeature.PriorityCall:
                break;

            case ShortCodeFeature.LicenceCheck:
            case ShortCodeFeature.LicenceRequest:
            case ShortCodeFeature.LicenceRelease:
            case ShortCodeFeature.LicenceResponse:
            case ShortCodeFeature.GetLicenceTokens:
                break;

            case ShortCodeFeature.SecondaryDialtone:
            case ShortCodeFeature.FlashHook:
                break;

            case ShortCodeFeature.HeadsetToggle:
                break;

            case ShortCodeFeature.AutoAttendant:
                break;

            case ShortCodeFeature.Reserved2:
                break;

            case ShortCodeFeature.SetBridgeAppearance:
            case ShortCodeFeature.SetCallAppearance:
            case ShortCodeFeature.SetCoverageAppearance:
            case ShortCodeFeature.SetLineAppearance:
                break;

            case ShortCodeFeature.WaitingCallSteal:
                break;

            case ShortCodeFeature.BridgeIntoCall:
                break;

            case ShortCodeFeature.CallPickupEndpoint:
                break;

            case ShortCodeFeature.LastNumberRedial:
                break;

            case ShortCodeFeature.ChangeKeyLabel:
                break;

            case ShortCodeFeature.CampOn:
                break;

            case ShortCodeFeature.BlindTransfer:
                break;

            case ShortCodeFeature.ForceExtnIdle:
                break;

            case ShortCodeFeature.ConferenceCreate:
                break;
        }

        // Reached by every case that breaks and by any value not listed, so those features have no
        // special name.
        return "";
    }
    /// <summary>
    /// Checks whether the specified feature is a special feature or not.
    /// </summary>
    /// <param name="feature">The feature to check.</param>
    /// <returns>True if the feature is a special feature, otherwise False.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool SpecialFeature(ShortCodeFeature feature)
    {
        // Returns true for exactly the forwarding and dial features that SpecialFeatureName names;
        // every other listed feature and any unlisted value gives false.
        switch (feature)
        {
            case ShortCodeFeature.ForwardUnconditionalOn:
            case ShortCodeFeature.ForwardUnconditionalOff:
            case ShortCodeFeature.ForwardOnBusyOn:
            case ShortCodeFeature.ForwardOnBusyOff:
            case ShortCodeFeature.ForwardOnNoAnswerOn:
            case ShortCodeFeature.ForwardOnNoAnswerOff:
            case ShortCodeFeature.ForwardNumber:
            case ShortCodeFeature.CancelAllForwarding:
            case ShortCodeFeature.ForwardHuntgroupCallsOn:
            case ShortCodeFeature.ForwardHuntgroupCallsOff:
            case ShortCodeFeature.ForwardBusyNumber:
                // Forwarding features are special.
                return true;

            case ShortCodeFeature.DoNotDisturbOn:
            case ShortCodeFeature.DoNotDisturbOff:
            case ShortCodeFeature.DoNotDisturbExceptionAdd:
            case ShortCodeFeature.DoNotDisturbExceptionDel:
                return false;
            case ShortCodeFeature.FollowMeHere:
            case ShortCodeFeature.FollowMeHereCancel:
            case ShortCodeFeature.FollowMeTo:
                return false;
            case ShortCodeFeature.CallWaitingOn:
            case ShortCodeFeature.CallWaitingOff:
                return false;

            case ShortCodeFeature.VoicemailCollect:
            case ShortCodeFeature.VoicemailOn:
            case ShortCodeFeature.VoicemailOff:
                return false;

            case ShortCodeFeature.SetHuntGroupNightService:
            case ShortCodeFeature.ClearHuntGroupNightService:
                return false;

            case ShortCodeFeature.RingBackWhenFree:
                return false;

            case ShortCodeFeature.SuspendCall:
            case ShortCodeFeature.ResumeCall:
            case ShortCodeFeature.HoldCall:
            case ShortCodeFeature.RetrieveCall:
                return false;

            case ShortCodeFeature.CW:
            case ShortCodeFeature.ClearCW:
            case ShortCodeFeature.HoldCW:
            case ShortCodeFeature.SuspendCW:
                return false;

            case ShortCodeFeature.ToggleCalls:
                return false;

            case ShortCodeFeature.Dial:
            case ShortCodeFeature.Dial64K:
            case ShortCodeFeature.Dial56K:
            case ShortCodeFeature.DialV110:
            case ShortCodeFeature.DialV120:
            case ShortCodeFeature.DialVideo:
            case ShortCodeFeature.Dial3K1:
            case ShortCodeFeature.DialExtn:
            case ShortCodeFeature.DialSpeech:
            case ShortCodeFeature.DialEmergency:
            case ShortCodeFeature.DialCW:
            case ShortCodeFeature.DialDirect:
            case ShortCodeFeature.DialPhysicalExtnByNumber:
            case ShortCodeFeature.DialPhysicalExtnByID:
            case ShortCodeFeature.DialInclusione:
            case ShortCodeFeature.DialReceiver:
            case ShortCodeFeature.DialRestricted:
            case ShortCodeFeature.DialDirectHotLine:
                // Dial features are special.
                return true;

            case ShortCodeFeature.CallPickupAny:
            case ShortCodeFeature.CallPickupGroup:
            case ShortCodeFeature.CallPickupExtn:
                return false;

            case ShortCodeFeature.Barred:
                return false;

            case ShortCodeFeature.CallQueue:
                return false;

            case ShortCodeFeature.HoldMusic:
                return false;

            case ShortCodeFeature.CallWaitingSuspend:
                return false;

            case ShortCodeFeature.ExtnLogin:
            case ShortCodeFeature.ExtnLogout:
                return false;

            case ShortCodeFeature.ParkCall:
            case ShortCodeFeature.UnParkCall:
                return false;

            case ShortCodeFeature.RelayOn:
            case ShortCodeFeature.RelayOff:
            case ShortCodeFeature.RelayPulse:
                return false;

            case ShortCodeFeature.CallSteal:
                return false;

            case ShortCodeFeature.CallTag:
                return false;

            case ShortCodeFeature.ACDListAdd:
            case ShortCodeFeature.ACDListDel:
                return false;

            case ShortCodeFeature.MONListAdd:
            case ShortCodeFeature.MONListDel:
            case ShortCodeFeature.MONChange:
                return false;

            case ShortCodeFeature.OffHookStation:
            case ShortCodeFeature.DisallowVoicemail:
                return false;

            case ShortCodeFeature.ConferenceAdd:
                return false;

            case ShortCodeFeature.VoicemailRingbackOn:
            case ShortCodeFeature.VoicemailRingbackOff:
                return false;

            case ShortCodeFeature.OutgoingCallBarOn:
            case ShortCodeFeature.OutgoingCallBarOff:
                return false;

            case ShortCodeFeature.IVRMessage:
                return false;

            case ShortCodeFeature.ClearCall:
                return false;

            case ShortCodeFeature.RefreshConfig:
                return false;

            case ShortCodeFeature.DisplayMsg:
                return false;

            case ShortCodeFeature.CallPickupMembers:
                return false;

            case ShortCodeFeature.HuntGroupEnable:
            case ShortCodeFeature.HuntGroupDisable:
            case ShortCodeFeature.SetHuntGroupOutOfService:
            case ShortCodeFeature.ClearHuntGroupOutOfService:
                return false;

            case ShortCodeFeature.ChannelMonitor:
                return false;

            case ShortCodeFeature.CallRecord:
                return false;

            case ShortCodeFeature.CallIntrude:
                return false;

            case ShortCodeFeature.LocalShortCodeAdd:
            case ShortCodeFeature.LocalShortCodeDel:
                return false;

            case ShortCodeFeature.GetMyUserInfo:
                return false;

            case ShortCodeFeature.GetUser:
                return false;

            case ShortCodeFeature.GetGroup:
                return false;

            case ShortCodeFeature.GetDir:
                return false;

            case ShortCodeFeature.SetInsideCallSeq:
                return false;

            case ShortCodeFeature.SetOutsideCallSeq:
                return false;

            case ShortCodeFeature.SetRingbackSeq:
                return false;

            case ShortCodeFeature.SetNoAnswerTime:
                return false;

            case ShortCodeFeature.SetWrapUpTime:
                return false;

            case ShortCodeFeature.ValidateKey:
                return false;

            case ShortCodeFeature.DialPaging:
                return false;

            case ShortCodeFeature.SetKey:
                return false;

            case ShortCodeFeature.GetSystemInfo:
                return false;

            case ShortCodeFeature.CallListen:
                return false;

            case ShortCodeFeature.SetAccountCode:
                return false;

            case ShortCodeFeature.CancelRingBackWhenFree:
                return false;

            case ShortCodeFeature.ConferenceRendezvous:
                return false;

            case ShortCodeFeature.SetLocale:
                return false;

            case ShortCodeFeature.GetTextItem:
                return false;

            case ShortCodeFeature.BusyOnHeld:
                return false;

            case ShortCodeFeature.GetCallInfo:
                return false;

            case ShortCodeFeature.SetAbsentText:
                return false;

            case ShortCodeFeature.GetAbsentText:
                return false;

            case ShortCodeFeature.ClearQuota:
                return false;

            case ShortCodeFeature.VoicemailEMailMode:
                return false;

            case ShortCodeFeature.PriorityCall:
                return false;

            case ShortCodeFeature.LicenceCheck:
            case ShortCodeFeature.LicenceRequest:
            case ShortCodeFeature.LicenceRelease:
            case ShortCodeFeature.LicenceResponse:
            case ShortCodeFeature.GetLicenceTokens:
                return false;

            case ShortCodeFeature.SecondaryDialtone:
            case ShortCodeFeature.FlashHook:
                return false;

            case ShortCodeFeature.HeadsetToggle:
                return false;

            case ShortCodeFeature.AutoAttendant:
                return false;

            case ShortCodeFeature.Reserved2:
                return false;

            case ShortCodeFeature.SetBridgeAppearance:
            case ShortCodeFeature.SetCallAppearance:
            case ShortCodeFeature.SetCoverageAppearance:
            case ShortCodeFeature.SetLineAppearance:
                return false;

            case ShortCodeFeature.WaitingCallSteal:
                return false;

            case ShortCodeFeature.BridgeIntoCall:
                return false;

            case ShortCodeFeature.CallPickupEndpoint:
                return false;

            case ShortCodeFeature.LastNumberRedial:
                return false;

            case ShortCodeFeature.ChangeKeyLabel:
                return false;

            case ShortCodeFeature.CampOn:
                return false;

            case ShortCodeFeature.BlindTransfer:
                return false;

            case ShortCodeFeature.ForceExtnIdle:
                return false;

            case ShortCodeFeature.ConferenceCreate:
                return false;
        }

        // Values not listed in the switch are not special.
        return false;
    }

    /// <summary>
    /// Sets the value of the specified field.
    /// </summary>
    /// <param name="fieldname">The field whose value to set.</param>
    /// <param name="value">The value to set for this field.</param>
    /// <returns>The new field value.</returns>
    public override string SetFieldValue(string fieldname, string value)
    {
        // Special case for the Features field where the value is a number.
        PropertyInfo pi = GetType().GetProperty(fieldname);
        // The property named by fieldname is found by reflection and must exist; a property of
        // type ManagedFeatureId is set by parsing an enumeration name into Feature, others go to
        // the base.
        if (pi.PropertyType.FullName == "ManagedFeatureId")
        {
            // Enum.Parse also accepts a numeric string. Assigning goes through the Feature setter,
            // so text may be rewritten and the feature remapped.
            Feature = new ManagedFeatureId((ShortCodeFeature)Enum.Parse(typeof(ShortCodeFeature), value));
            // Returns the stored name, which can differ from the input: setting "VoicemailNode"
            // returns "Dial".
            return FeatureAsString(Feature.featureId);
        }

        return base.SetFieldValue(pi, fieldname, value);
    }

    /// <summary>
    /// Returns an array of ManagedFieldInfo objects representing those fields that are the
    /// keys for this ManagedRecord.
    /// </summary>
    /// <returns>The array of fields.</returns>
    public override ManagedFieldInfo[] GetKeyFields()
    {
        // The code is the only key field; its display name comes from "Short Code".
        ManagedFieldInfo[] fieldInfo = new ManagedFieldInfo[1];
        fieldInfo[0] = new ManagedFieldInfo("Code", GetDisplayName("Short Code"));
        return fieldInfo;
    }

    /// <summary>
    /// Returns the value of the IsKeyField flag for this field.
    /// </summary>
    /// <param name="fieldName">The field to check.</param>
    /// <returns>True if this is a key field, otherwise False.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsKeyField(string fieldName)
    {
        // Case-sensitive: only the exact name "Code" counts.
        return (fieldName == "Code") ? true : false;
    }

    /// <summary>
    /// Converts the supplied string of Short Code settings, passed as a delimited
    /// text string, to the class properties and creates individual ShortCodes
    /// for the line.
    /// </summary>
    /// <param name="system">The system we are running on. We need it for the constructor.</param>
    /// <param name="shortcodes">The array to populate.</param>
    /// <param name="value">The string to read from.</param>
    /// <returns>True if the passed string could be read, otherwise False.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool ReadShortCodesFromSingleBarString(ManagedCfgSystem system, ref ArrayList shortcodes, string value)
    {
        // A null list is replaced so the caller always gets a list back; an existing list is
        // appended to, not cleared.
        if (shortcodes == null)
            shortcodes = new ArrayList();

        if (value != null && value.Length > 0)
        {
            string[] rawshortcodes;
            // Convert.ToChar requires the separator to be a single character.
            rawshortcodes = value.Split(Convert.ToChar(listItemSeparator));
            for (int j = 0; j < rawshortcodes.Length; j++)
            {
                // Empty pieces are skipped, including the one after the trailing separator that
                // WriteShortCodesAsSingleBarString writes.
                if (rawshortcodes[j] != null && rawshortcodes[j].Length > 0)
                {
                    string rawshortcode = rawshortcodes[j];
                    // Each new code gets the system as both its system and its parent, so its
                    // errors are not re-parented in Validate.
                    ManagedCfgShortCode shortcode = new ManagedCfgShortCode(system, (ValidatedRecord)system);
                    shortcode.ReadDelimitedText("", rawshortcode, listItemDelimiter);
                    shortcodes.Add(shortcode);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Reads the passed collection of ManagedCfgShortCode objects to create a string containing the
    /// delimited text values.
    /// </summary>
    /// <param name="shortcodes">The collection to read.</param>
    /// <returns>The string containing the delimited text values.</returns>
    public static string WriteShortCodesAsSingleBarString(ArrayList shortcodes)
    {
        string shortCodes = string.Empty;
        if (shortcodes.Count > 0)
        {
            for (int i = 0; i < shortcodes.Count; i++)
            {
                // The text built so far is passed as the first argument, and the result is
                // appended to it.
                shortCodes += ((ManagedCfgShortCode)(shortcodes[i])).WriteDelimitedText(shortCodes, listItemDelimiter);
                shortCodes += listItemSeparator;
            }
        }
        return shortCodes;
    }

    /// <summary>
    /// Copies the available partial data from the passed object to this object.
    /// </summary>
    /// <param name="src">The new object.</param>
	public unsafe void CopyPartialData( ManagedCfgShortCode src )
	{
		// The code is copied straight into the buffer, passing 34 as the length argument.
		string code = new String ( src._sc->code ).Replace("___",",");
		ManagedAssistant.CopyManagedString (_sc->code,code,34);
        // The telephone number is set before the feature, so its setter sees this record's old
        // feature; the Feature assignment after it then rewrites the text again for the new
        // feature.
        TelephoneNumber = src.TelephoneNumber.Replace ( "___", ",");
		Feature = src.Feature;
		// The line group is copied raw between the two records.
		_sc->lineGroupId = src._sc->lineGroupId;
	}

    /// <summary>
    /// Returns the class parameter names as a partial list.
    /// </summary>
    /// <param name="delimiter">The delimiter to use between each parameter name.</param>
    /// <returns>The string containing the parameter names.</returns>
    public static string PartialParameterNames(string delimiter)
    {
        string names = string.Empty;
        names += "Code" + delimiter;
        names += "Telephone Number" + delimiter;
        names += "Feature" + delimiter;
        names += "LineGroupId" + delimiter;
        names += "FeatureId";
        return names;
    }

    /// <summary>
    /// Converts the partial properties of the current Cfg Managed Object to
    /// corresponding delimited text values.
    /// </summary>
    /// <param name="delimiter">The delimiter string to use.</param>
    /// <returns>The partial list of delimited text values.</returns>
    public override unsafe string ToPartialDelimitedText(string delimiter)
    {
        string text = string.Empty;

		string code;
		if(new string(_sc->code)!=null)
			code = new string(_sc->code).Replace(",","___");
		else code="";

		text += code;
		text += delimiter;

		string telephone;
		if(TelephoneNumber!=null)
			telephone = TelephoneNumber.Replace(",","___");
		else telephone="";

		text += telephone;
		text += delimiter;

        // Barred is written as the localised "Busy" text, which FromXml maps back to Barred.
        if(Feature.featureId == ShortCodeFeature.Barred)
            text += ValidationHelpers.GetLocalisedString("Busy");
        else
		text += Feature.ToString ();
		text += delimiter;

		// The line group is written as its decimal integer.
		text += _sc->lineGroupId;
		text += delimiter;
		// The last field is the feature's byte value, so the numeric id is kept next to its
		// display text.
		text += Convert.ToString((byte)Feature.featureId);

        return text;
    }

    /// <summary>
    /// Returns the class parameter names.
    /// </summary>
    /// <param name="delimiter">The delimiter to use between each parameter name.</param>
    /// <returns>The string containing the parameter names.</returns>
    public static string ParameterNames(string delimiter)
    {
        // Nine names in a fixed order, the last with no trailing delimiter.
        string names = string.Empty;
        names += "SC_ShortCode" + delimiter;
        names += "SC_Telephone" + delimiter;
        names += "SC_LineGroup" + delimiter;
        names += "SC_FeatureId" + delimiter;
        names += "SC_FeatureName" + delimiter;
        names += "SC_Locale" + delimiter;
        names += "SC_ForceAccountCode" + delimiter;
        names += "SC_GUID" + delimiter;
        names += "SC_ForceAuthCode";
        return names;
    }

	/// <summary>
	/// Converts the supplied string of Short Code settings, passed as an Xml node,
	/// to the class properties and creates for the line or user.
	/// </summary>
	/// <param name="node">The node to read.</param>
	public override unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
        // Each value read below defaults to the current one, so an element missing from the node
        // leaves that field as it was.
        XmlNodeConfigReader xmlreader = new XmlNodeConfigReader(node);


        // The GUID is read unless the template type is an ABG user launched as a template, and it
        // is always read for an ABG user launched online.
        if (!(ManagedCfgSystem.IsTemplateTypeABGUser &&
              ManagedCfgSystem.IsLaunchTypeTemplate) ||
            (ManagedCfgSystem.IsTemplateTypeABGUser &&
             ManagedCfgSystem.IsLaunchTypeABGOnline))
        {
            string guidStr = xmlreader.SelectXmlAttributeValue("Not Set", "GUID");

            // A missing GUID attribute gives "Not Set", and the stored GUID is then left as it is.
            if (guidStr != "Not Set")
                ManagedAssistant.CopyGuidFromString(_sc->_managedGUID, guidStr);
        }



		string newString, val;

		// Get the value from the Xml, if it doesn't exist then there is no change to the field.
		// Each element defaults to the current value, so a missing element leaves that field
		// unchanged.
		newString = xmlreader.SelectXmlElementValue(new string(_sc->code),"Code");
		// The code is stored with 34 as the length argument.
		ManagedAssistant.CopyManagedString(_sc->code, newString, 34);

		// The telephone number is set before the feature, so its setter sees the old feature; a
		// Feature element read below rewrites the text again.
		TelephoneNumber = (xmlreader.SelectXmlElementValue(TelephoneNumber, "TelephoneNumber"));

		// Convert.ToInt32 throws on text that is not an integer.
		_sc->lineGroupId = Convert.ToInt32(xmlreader.SelectXmlElementValue(_sc->lineGroupId.ToString(), "LineGroupId"));

		val = xmlreader.SelectXmlElementValue("Not Set", "Feature");
		if(val != "Not Set")
		{
			// ABG user templates hold the feature as a number; it goes through Int16 and then byte
			// before being cast to the enumeration.
			if(ManagedCfgSystem.IsTemplateTypeABGUser)
			{
				this.Feature = new ManagedFeatureId((ShortCodeFeature)(byte)Convert.ToInt16(val));
			}
			else
			{
				// Dial is the fallback: when parsing fails, the message box is shown and foo still
				// holds Dial.
				object foo = ShortCodeFeature.Dial;
				try
				{
					// The localised "Busy" text written by ToPartialDelimitedText maps back to
					// Barred; any other text must be an enumeration name.
					if(val == ValidationHelpers.GetLocalisedString("Busy"))
						foo = ShortCodeFeature.Barred;
					else
						foo = Enum.Parse(typeof(ShortCodeFeature), val);
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Data + "trace:" + e.StackTrace, "shortcode", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				// The assignment goes through the Feature setter, so the telephone text is
				// reshaped and voicemail node is stored as Dial.
				this.Feature = new ManagedFeatureId((ShortCodeFeature)foo);
			}
		}
		newString = new string(_sc->data_locale);
		newString = xmlreader.SelectXmlElementValue(newString, "Locale");
		// The locale is stored with 4 as the length argument.
		ManagedAssistant.CopyManagedString(_sc->data_locale, newString, 4);

		bool bvalue, bOld;

		// The current flag is passed as "True" or "False" so a missing element keeps its value;
		// Convert.ToBoolean accepts either spelling regardless of case.
		bOld = (_sc->forceAccountCode == 1);
		bvalue = Convert.ToBoolean(xmlreader.SelectXmlElementValue(bOld.ToString(), "ForceAccountCode"));
		_sc->forceAccountCode = bvalue;

		// Same pattern as the account code flag, applied to the authorization code flag.
		bOld = (_sc->forceAuthCode == 1);
		bvalue = Convert.ToBoolean(xmlreader.SelectXmlElementValue(bOld.ToString(), "ForceAuthCode"));
		_sc->forceAuthCode = bvalue;
	}
}
