using System;
using System.Collections;
using System.Reflection;

public abstract class ValidatedRecord
{
	private Hashtable mValidators;
	private Hashtable mRawInputStrings;
    public unsafe OSIndirectList* pShortCodeList;

    public abstract void LogValidationMessage(ArrayList log, String propertyName, ValidationErrorType msgType, String msg);
    public abstract void LogValidationMessage(ArrayList log, String propertyName, ValidationErrorType msgType, String msg, String conflict);

    public abstract int MajorVersion { get ;}
	public abstract int MinorVersion { get ;}

    public abstract String GetKey();

	/// <summary>
	/// Builds mValidators from this record's own non-public fields. GetFields skips private fields
	/// declared on base classes, and its order is unspecified, so each field's list is sorted
	/// newest version first below.
	/// </summary>
	private void CreateValidatorList() 
	{
		Hashtable validatorList = new Hashtable();
		FieldInfo[] fields = GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
		for(int i = 0; i < fields.Length; i++)
		{
			if(fields[i].FieldType.IsSubclassOf(typeof(ValidatorBase)) == true)
			{
				// Key is the text after the first '_' with leading underscores trimmed: "v_Port"
				// gives "Port", "v__Port" also gives "Port", and "v_A_B" gives "A_B". A validator
				// field with no '_' makes IndexOf return -1, and then Substring throws.
				int index = fields[i].Name.IndexOf('_');
				String fieldName = fields[i].Name.Substring(index).TrimStart(new char[]{'_'});
				// A null field value throws on the CompareTo below.
				ValidatorBase newValidator = (ValidatorBase) fields[i].GetValue(this);
				// Don't add any validators that cannot be applied to this version
				if(newValidator.CompareTo(MajorVersion,MinorVersion) <= 0)
				{
					// Reached only for validators no newer than the record. For record 5.2,
					// validators 5.1 and 5.2 are kept, while 5.3 and 6.0 are dropped.
					if(validatorList.ContainsKey(fieldName) == true)
					{
						((ArrayList) validatorList[fieldName]).Add(newValidator);
					}
					else
					{
						ArrayList validatorArray = new ArrayList();
						validatorArray.Add(newValidator);
						validatorList.Add(fieldName,validatorArray);
					}
				}
			}
		}

		mValidators = new Hashtable();
        IDictionaryEnumerator allFields = validatorList.GetEnumerator();
		if(allFields.MoveNext() == true)
		{
			do
			{
                string testThis = (String)allFields.Key;

                ArrayList fieldValidators = (ArrayList)allFields.Value;
                fieldValidators.Sort();
                fieldValidators.Reverse();

                ArrayList filtered = new ArrayList();
                ValidatorBase versionValidator = null;

                // Each pass below keeps validators of one classification, from the first one found
                // up to the first of that classification with another version. Later ones are
                // dropped even when they match. As the list is sorted newest first, only the
                // newest applicable version of each classification is kept.
                int index;
                // Critical ones first
                for (index = 0; index < fieldValidators.Count; index++)
                {
                    ValidatorBase curValidator = (ValidatorBase)fieldValidators[index];
                    
                    // Only add validators if they are all the same version
                    if( curValidator.Classification == ValidationErrorType.Critical )
                    {
                        if (versionValidator == null)
                        {
                            versionValidator = curValidator;
                        }
    			        if(versionValidator.CompareTo(curValidator) != 0)
				        {
                            // Moved onto a different version list 
                            break;
                        }

                        filtered.Add(curValidator);
                    }
                }

                // then error ones
                versionValidator = null;
                for (index = 0; index < fieldValidators.Count; index++)
                {
                    ValidatorBase curValidator = (ValidatorBase)fieldValidators[index];
                    
                    // Only add validators if they are all the same version
                    if( curValidator.Classification == ValidationErrorType.Error)
                    {
                        if (versionValidator == null)
                        {
                            versionValidator = curValidator;
                        }
    			        if(versionValidator.CompareTo(curValidator) != 0)
				        {
                            // Moved onto a different version list 
                            break;
                        }

                        filtered.Add(curValidator);
                    }
                }

                // then warning ones
                versionValidator = null;
                for (index = 0; index < fieldValidators.Count; index++)
                {
                    ValidatorBase curValidator = (ValidatorBase)fieldValidators[index];
                    
                    // Only add validators if they are all the same version
                    if( curValidator.Classification == ValidationErrorType.Warning)
                    {
                        if (versionValidator == null)
                        {
                            versionValidator = curValidator;
                        }
    			        if(versionValidator.CompareTo(curValidator) != 0)
				        {
                            // Moved onto a different version list 
                            break;
                        }

                        filtered.Add(curValidator);
                    }
                }

                // then information ones
                versionValidator = null;
                for (index = 0; index < fieldValidators.Count; index++)
                {
                    ValidatorBase curValidator = (ValidatorBase)fieldValidators[index];
                    
                    // Only add validators if they are all the same version
                    if( curValidator.Classification == ValidationErrorType.Information)
                    {
                        if (versionValidator == null)
                        {
                            versionValidator = curValidator;
                        }
    			        if(versionValidator.CompareTo(curValidator) != 0)
				        {
                            // Moved onto a different version list 
                            break;
                        }

                        filtered.Add(curValidator);
                    }
                }


                // The list runs Critical, Error, Warning, Information. Validators of any other
                // classification never reach it.
                mValidators[testThis] = filtered;

			}while(allFields.MoveNext() == true);
		}
	}

	private ArrayList CallValidator(String propertyName, Object propertyValidator)
	{
		ArrayList messages = new ArrayList();
		ValidatorBase validator = (ValidatorBase) propertyValidator;
        // GetProperty finds public properties only. A name with no such property returns null, and
        // GetValue then throws.
		// Content lives on the validator object itself, so a validator shared between records
		// holds whichever value was set last.
		validator.Content = GetType().GetProperty(propertyName).GetValue(this,null);
		try
		{
			validator.Validate(propertyName);
		}
		catch(ValidationException exceptionList)
		{
			// Messages follow the InnerException chain. Every inner exception must be a
			// ValidationException, or the cast throws. Exceptions of other types from Validate are
			// not caught here.
			while(exceptionList != null)
			{

				LogValidationMessage(messages,exceptionList.FieldName,exceptionList.Classification,exceptionList.Message);
				exceptionList = (ValidationException) exceptionList.InnerException;
			}
		}
		return messages;
	}

	protected String GetInputError(String propertyName)
	{
		// Returns null when no input error is stored for the property.
		return ((String) mRawInputStrings[propertyName]);
	}

	protected void SetInputError(String propertyName,String errorValue)
	{
		// Hashtable.Add throws on a duplicate key, so the old entry is removed first and the new
		// value replaces it.
		mRawInputStrings.Remove(propertyName);
		mRawInputStrings.Add(propertyName,errorValue);
	}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	protected bool InputError(String propertyName)
	{
		return mRawInputStrings.ContainsKey(propertyName);
	}

	protected void ClearInputError(String propertyName)
	{
		mRawInputStrings.Remove(propertyName);
	}

	public Hashtable Validators
	{
		get
		{
			// Built on first access, then reused.
			if(mValidators == null)
				CreateValidatorList();
			return mValidators;
		}
	}

	public unsafe ValidatedRecord()
	{
		mValidators = null;
		mRawInputStrings = new Hashtable();
        pShortCodeList = null;
	}
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public virtual Boolean SkipFieldValidation(string propertyName)
    {
        if (mValidators == null)
            CreateValidatorList();

        // Hashtable returns null for a missing key, so fields left with no validator after the
        // version filter are skipped.
        return (mValidators[propertyName] == null);
    }

	public virtual ArrayList Validate(String propertyName)
	{
		ArrayList messages = new ArrayList();
		if(SkipFieldValidation(propertyName) == true)
		{
			return messages;
		}

		if(mValidators == null)
			CreateValidatorList();

		ArrayList validators = (ArrayList) mValidators[propertyName];
		if(validators != null)
		{
			// Every validator runs and every message is kept. A Critical failure does not stop the
			// Error or Warning checks.
			for(int i = 0; i < validators.Count; i++)
			{
				messages.AddRange(CallValidator(propertyName,validators[i]));
			}
		}
		return messages;
	}

	public virtual ArrayList ValidateAllFields()
	{
		ArrayList messages = new ArrayList();
		if(mValidators == null)
			CreateValidatorList();

		// Hashtable order is unspecified, so messages from different fields come back in no fixed
		// order.
		IDictionaryEnumerator allFields = mValidators.GetEnumerator();
		if(allFields.MoveNext() == true)
		{
			do
			{
				String fieldName = (String) allFields.Key;
				messages.AddRange(Validate(fieldName));
			}while(allFields.MoveNext() == true);
		}
		return messages;
	}

	public virtual ArrayList ValidateAllFieldsWithValidators(Hashtable recordTypeValidators)
	{
        // The given table replaces this record's own list and stays in use for later Validate
        // calls. It is stored, not copied.
        mValidators = recordTypeValidators;
		return ValidateAllFields();
    }

    public virtual ArrayList GetLinkedProperties(string prop)
    {
        return new ArrayList();
    }

	/// <summary>
	/// A list as one text: each item followed by the separator, "|" unless another is given
	/// ("201|*202|").
	/// </summary>
	public static String WriteSingleBarStringList(ArrayList strings)
	{
		return WriteSingleBarStringList(strings, "|");
	}

	public static String WriteSingleBarStringList(ArrayList strings, String separator)
	{
		String s = String.Empty;
		foreach (object item in strings)
			s += item + separator;
		return s;
	}

	/// <summary>
	/// The items of a text written by WriteSingleBarStringList, without empty pieces.
	/// </summary>
	public static ArrayList ReadSingleBarStringList(String value)
	{
		return ReadSingleBarStringList(value, "|");
	}

	public static ArrayList ReadSingleBarStringList(String value, String separator)
	{
		ArrayList strings = new ArrayList();
		if (!String.IsNullOrEmpty(value))
		{
			foreach (String item in value.Split(new String[] { separator }, StringSplitOptions.None))
			{
				if (item.Length > 0)
					strings.Add(item);
			}
		}
		return strings;
	}
}

public class ValidationException : ApplicationException
{
	private String fieldName;
	private ValidationErrorType classification;

	public ValidationException(ValidationErrorType givenClassification,String nameOfField,String msg,Exception innerException) : base(msg,innerException)
	{
		fieldName = nameOfField;
		classification = givenClassification;
	}

	public ValidationException(ValidationErrorType givenClassification,String nameOfField,String msg) : base(msg)
	{
		fieldName = nameOfField;
		classification = givenClassification;
	}
	/// <summary>
	/// GetString returns null for an unknown name. It throws MissingManifestResourceException when
	/// the named resources are absent from this assembly.
	/// </summary>
	static System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("CoreServices.ValidationMessages",System.Reflection.Assembly.GetExecutingAssembly()); 

	public static String ErrorMessage(String nameOfString)
	{
		return ResourceManager.GetString(nameOfString);
	}

	public String FieldName
	{
		get 
		{
			return fieldName;
		}
	}

	public virtual ValidationErrorType Classification
	{
		get 
		{
			return classification;
		}
	}
}

/// <summary>
/// The ValidatorBase class is the parent class used by all validator callbacks.  Once created
/// a list of the ValidatorBase objects is required.  Then the Validate functions can be called
/// with the list created. Any messages are returned from the validate functions.
/// </summary>
public class ValidatorBase : IComparable
{
	private int minorVersion;
	private int majorVersion;
	private ValidationErrorType classification;

	protected Boolean empty;
	protected ArrayList content;

	/// <summary>
	/// Replaces the list each time: an ArrayList is copied item by item, any other array is
	/// flattened, and any other value becomes a single item. A null value throws on GetType. Empty
	/// is cleared on every set.
	/// </summary>
	public virtual Object Content
	{
		set 
		{
			content.Clear();

			if(content.GetType().IsAssignableFrom(value.GetType()) == true)
			{
				content.AddRange((ArrayList) value);
			}
			else if(value.GetType().IsArray == true)
			{
				Array arrayOfItems = (Array) value;
				for(int i = 0; i < arrayOfItems.Length; i++)
				{
					content.Add(arrayOfItems.GetValue(i));
				}
			}
			else 
			{
				content.Add(value);
			}

			empty = false;
		}
	}

	public virtual int MajorVersion
	{
		get  { return majorVersion; }
	}

	public virtual int MinorVersion
	{
		get  { return minorVersion; }
	}

	/// <summary>
	/// pVersion must point to a null-terminated "major.minor" string, each part decimal or hex with
	/// a lowercase "0x" prefix: "0x1A.3" gives major 26, minor 3. Parts after the second are
	/// ignored. Fewer than two parts, or text int.Parse rejects, throws.
	/// </summary>
	public unsafe ValidatorBase(char* pVersion, ValidationErrorType givenClassification)
	{
		content = new ArrayList();
		empty = true;
		String version = new string(pVersion);
		String[] versionNumbers = version.Split(new char[]{'.'});
		
		if(versionNumbers[0].StartsWith("0x") == true)
			majorVersion = int.Parse(versionNumbers[0].Substring(2),System.Globalization.NumberStyles.HexNumber);
		else
			majorVersion = int.Parse(versionNumbers[0]);

		if(versionNumbers[1].StartsWith("0x") == true)
			minorVersion = int.Parse(versionNumbers[1].Substring(2),System.Globalization.NumberStyles.HexNumber);
		else
			minorVersion = int.Parse(versionNumbers[1]);

		classification = givenClassification;
	}

	public ValidationErrorType Classification
	{
		get { return classification; }
	}

	/// <summary>
	/// Returns -1 if this is older then, 1 if this is newer then, 0 if equal
	/// </summary>
	public int CompareTo(int major, int minor)
	{
		// The major version decides before the minor one. A 5.3 validator gives 1 against (5, 2)
		// and -1 against (6, 0).
		int myMajor = majorVersion;

		if(myMajor < major)
			return -1;
		else if(myMajor > major)
			return 1;

		int myMinor = minorVersion;

		if(myMinor < minor)
			return -1;
		else if(myMinor > minor)
			return 1;
		else
			return 0;
	}

	public virtual int CompareTo(Object otherValidator)
	{
		// Orders by version alone and ignores classification. An argument that is not a
		// ValidatorBase throws on the cast.
		ValidatorBase given = (ValidatorBase) otherValidator;

		return CompareTo(given.MajorVersion,given.MinorVersion);
	}

	/// <summary>
	/// Accepts everything. CallValidator turns a thrown ValidationException, and each one chained
	/// through InnerException, into messages.
	/// </summary>
	public virtual void Validate(String propertyName)
	{
	}

	/// <summary>
	/// Every item must lie between min and max inclusive; the first one outside throws, with the
	/// bounds in the message. Empty content passes. The Validate of IntValidatorBase and
	/// Int64ValidatorBase.
	/// </summary>
	protected void ValidateRange(String propertyName, long min, long max)
	{
		for (int index = 0; index < content.Count; index++)
		{
			long value = Convert.ToInt64(content[index]);
			if (value < min || value > max)
				throw new NumericalValidationException(Classification, propertyName,
					String.Format(ValidationException.ErrorMessage("RestrictedIntExceptionMsg"), min, max));
		}
	}
}

/// <summary>
/// CallValidator catches this through its ValidationException base.
/// </summary>
public class NumericalValidationException : ValidationException
{
	public NumericalValidationException(ValidationErrorType givenClassification,String propertyName,String msg,Exception innerException) : base(givenClassification,propertyName,msg,innerException)
	{
	}

	public NumericalValidationException(ValidationErrorType givenClassification,String propertyName,String msg) : base(givenClassification,propertyName,msg)
	{
	}
}
