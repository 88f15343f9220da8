using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using System.Reflection;	// required for generic loading of PropertyInfo records
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// Base class of all managed configuration records.
/// </summary>
public abstract partial class CManagedRecordBase : ICloneable 	// Basically it is an abstract class
{
	protected unsafe ConfigObj *objectdata;
	protected bool Cloned;
	private ManagedRecordType _rType;

	//------------------------------------
	#region Constructor and Destructor

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="rType">The type of the record to be created</param>
	/// <param name="obj">The data of the record to be created</param>
	public unsafe CManagedRecordBase(ManagedRecordType rType, ConfigObj *obj)
	{
		_rType = rType;
		Cloned = false;
		objectdata = obj;
	}

	#endregion

	//---------------------------------
	#region Public methods to access the general propertise of a ManagedRecord

	/// <summary>
	/// Type of the managed record.
	/// </summary>
	public ManagedRecordType Type
	{
		get { return _rType;}
	}

	#endregion

	//---------------------------------
	#region Public/Protected/Private methods & members
	/// This region contains methods which are common to all types of platform objects.
	/// Please note, overridebale methods will behave exactly like non-virtual ones, unless they
	/// are overridden by methods in a derived class of type CManagedRecordBase so don't just assume.
	/// 

	/// <summary>
	/// This method returns the property value of the field specified.
	/// NOTE : The value returned is that from the exiting object specified, and cannot
	/// be used to change that object.
	/// </summary>
	/// <param name="value">field specified as a string</param>
	/// <returns>String containing the value of the specified field.</returns>
	public virtual String PropertyAsString (string value)
	{
		return "Default Property Value";
	}

	/// <summary>
	/// This method retrieves field information for a specific field. The base class must
	/// provide an implementation of the this method to give field information for the
	/// properties in the derived classes.
	/// </summary>
	/// <param name="value">Field name.</param>
	/// <returns>ManagedFieldInfo class.</returns>
	public virtual ManagedFieldInfo GetFieldInfo (string value)
	{
		return null;
	}

	/// <summary>
	/// This method retrieves display name for a field. The base class will provide an implementation
	/// of the this method to give a field display name for different fields and for
	/// the properties in the derived classes.
	/// </summary>
	/// <param name="value">Field whose display name is required.</param>
	/// <returns>The display name for a field.</returns>
	public virtual string GetDisplayName (string value)
	{
		return ValidationHelpers.GetLocalisedString(value);
	}

	/// <summary>
	/// This method gets the number of properties for this class.
	/// </summary>
	/// <returns></returns>
	public virtual int GetFieldCount()
	{
		// Members are read from a fresh temporary of the same record type, not from this instance.
		// So the count depends only on the record type. This fails if ObjectsManagedSystem returns
		// null, as the base version does.
		CManagedRecordBase objmanagedbase = this.ObjectsManagedSystem().CreateTemporary (this._rType);
		// _fieldCount is static, so every record type shares it. The value is only meaningful
		// until the next call on any record.
		_fieldCount = 0;

		MemberInfo[]	memInfos;
		// DeclaredOnly counts just the properties the concrete class declares itself, not
		// inherited ones. GetFields uses no such flag, so its array can be longer than this count.
		memInfos = objmanagedbase.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public
													   | BindingFlags.DeclaredOnly);


		// Loop through all properties in this type.
		for (int k = 0; k < memInfos.Length; k++)
		{
			//check memInfos[k] indicates a property type or not
			if ( memInfos [k].MemberType == MemberTypes.Property)
			{
				_fieldCount++;
			}

		}

		return _fieldCount;
	}

	/// <summary>
	/// This methods returns the field information of the specified field index.
	/// </summary>
	/// <param name="value">Field required</param>
	/// <returns>ManagedFieldInfo of the field, or null.</returns>
	public virtual ManagedFieldInfo GetField(int value)
	{
		CManagedRecordBase objmanagedbase = this.ObjectsManagedSystem().CreateTemporary (this._rType);

		int counter =0;
		MemberInfo[]	memInfos;
		memInfos = objmanagedbase.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public
													  | BindingFlags.DeclaredOnly);


		// Loop through all properties in this type.
		for (int k = 0; k < memInfos.Length; k++)
		{
			//check memInfos[k] indicates a property type or not
			if ( memInfos [k].MemberType == MemberTypes.Property)
			{
				// The index counts properties only, in GetMembers order, skipping every other
				// member kind. An index at or past the property count falls through to null.
				if (value == counter)
				{
					string rvalue = memInfos[k].Name;

					return new ManagedFieldInfo(rvalue, objmanagedbase.GetDisplayName(rvalue), objmanagedbase.IsKeyField(rvalue), objmanagedbase.IsForDisplay(rvalue));
				}

				counter++;
			}
		}
		return null;
	}

	/// <summary>
	/// This methods everything about the fields as a value of ManagedFieldInfo type.
	/// </summary>
	public virtual ManagedFieldInfo[] GetFields()
	{
		// this is inappropriate to use Variant as return type
		// since meta data for all type need to be kept
		PropertyInfo[] infos = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

		ManagedFieldInfo[] fields = new ManagedFieldInfo[infos.Length];
		for (int i = 0; i < infos.Length; i++)
		{
			string rvalue = infos[i].Name;

			fields[i] = new ManagedFieldInfo(rvalue, this.GetDisplayName(rvalue), this.IsKeyField (rvalue), this.IsForDisplay (rvalue));
		}
		return fields;
	}

	/// <summary>
	/// This method gets the keyfield only.
	/// </summary>
	/// <returns></returns>
	public virtual ManagedFieldInfo[] GetKeyFields()
	{
		ManagedFieldInfo[] fields;

		// Only the first declared property is tried as the key. Any later key field is never
		// reported, and every path returns exactly one entry.
		ManagedFieldInfo possKeyField = GetField(0);

		if (possKeyField == null)
		{
			fields = new ManagedFieldInfo[1];

			string rvalue = "Default Key Field";

			fields[0] = new ManagedFieldInfo(rvalue, rvalue);

			return fields;
		}

		string keyfieldName = possKeyField.Name;

		// If the first property is not a key, the placeholder name "Default Key Field" is returned
		// in place of an empty array.
		if (!IsKeyField(keyfieldName))
		{
			fields = new ManagedFieldInfo[1];
			string rvalue = "Default Key Field";
			fields[0] = new ManagedFieldInfo(rvalue, rvalue);
		}
		else
		{
			fields = new ManagedFieldInfo[1];
			string keyField = GetField(0).Name;

			// The result of GetField(0) is not null at this point, because the null case returned
			// earlier.
			if (IsKeyField (keyField))
			{
				fields[0] = new ManagedFieldInfo(keyField, keyField);
			}
		}

		return fields;
	}

	/// <summary>
	/// This method detetermines if a particular field is the key field.
	/// It returns false by default and is overridden in the derived classes.
	/// </summary>
	/// <param name="propertyname">Property Name</param>
	/// <returns>true or false</returns>
	public virtual bool IsKeyField (string propertyname)
	{
		return false;
	}

	/// <summary>
	/// Gets the key field value of a particular object. Overridden by other platform
	/// objects.
	/// </summary>
	/// <returns>Key field, by default, default value.</returns>
	public virtual string GetKeyFieldValue()
	{
		return "Default Key Field Value";
	}

	/// <summary>
	/// Gets the number of fields to be shown in the list view panel or in detail
	/// or in the field selection dialog. It is overridden in the derived classes.
	/// </summary>
	/// <returns></returns>
	public virtual int GetDisplayFieldCount()
	{
		CManagedRecordBase objmanagedbase = this.ObjectsManagedSystem().CreateTemporary(this._rType);
		
		// display fiels need not be equal to the totla number of properties
		_displayFieldCount = 0;

		MemberInfo[]	memInfos;
		memInfos = objmanagedbase.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public
			| BindingFlags.DeclaredOnly);

		for (int k = 0; k < memInfos.Length; k++)
		{
			//check memInfos[k] indicates a property type or not
			if ( memInfos [k].MemberType == MemberTypes.Property && objmanagedbase.IsForDisplay (memInfos [k].Name))
			{
				_displayFieldCount++;
			}

		}

		// If no property is for display, the count is forced to 1, so arrays sized from it are
		// never empty. That slot then stays null in GetDisplayFields.
		if (_displayFieldCount == 0)
		{
			_displayFieldCount = 1; //at least one field must be kept to avoid any accidental ArrayIndexoutofBound Exception.
		}

		return _displayFieldCount;
	}

	/// <summary>
	/// Gets the number of default fields to be shown in the list view panel or in detail
	/// or in the field selection dialog. It is overridden in the derived classes.
	/// </summary>
	/// <returns></returns>
	public virtual int GetDefaultDisplayFieldCount()
	{
		return GetDisplayFieldCount();
	}


	/// <summary>
	/// This methods gets the values of the fields as a an array of ManagedFieldInfo structure.
	/// </summary>
	/// <returns>ManagedFieldInfo[]</returns>
	public virtual ManagedFieldInfo[] GetDisplayFields()
	{
		ManagedFieldInfo[] availFields;

		CManagedRecordBase tempCopy = this.ObjectsManagedSystem().CreateTemporary (this._rType);

		int counter = 0;
		MemberInfo[]	memInfos;
		memInfos = tempCopy.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public
			| BindingFlags.DeclaredOnly);

		// Only a type with no public declared members at all gets the placeholder entry. A type
		// whose members are all hidden gets the one-slot array from GetDisplayFieldCount instead.
		if (memInfos.Length == 0)
		{
			availFields = new ManagedFieldInfo[1];
			string rvalue = "Default Display Field";
			availFields[0] = new ManagedFieldInfo(rvalue, rvalue);
		}
		else
		{
			// The array is sized from the same temporary's count. The guard below keeps any
			// surplus display properties from overflowing it.
			availFields = new ManagedFieldInfo[tempCopy.GetDisplayFieldCount()];
			for (int k = 0; k < memInfos.Length; k++)
			{
				//check memInfos[k] indicates a property type or not
				if ( memInfos [k].MemberType == MemberTypes.Property && tempCopy.IsForDisplay(memInfos [k].Name) )
				{
					string rvalue = memInfos[k].Name;

					ManagedFieldInfo display = new ManagedFieldInfo(rvalue, tempCopy. GetDisplayName(rvalue), tempCopy.IsKeyField (rvalue), tempCopy.IsForDisplay (rvalue));

					if(counter < availFields.Length)
						availFields [counter] = display;
			
					counter ++;
				}
			}
		}
		return availFields;
	}


	/// <summary>
	/// This methods gets the values of the default fields as a an array of ManagedFieldInfo structure.
	/// </summary>
	/// <returns>ManagedFieldInfo[]</returns>
	public virtual ManagedFieldInfo[] GetDefaultDisplayFields()
	{
		return GetDisplayFields();
	}

	/// <summary>
	/// Tells whether a field is usable for display or not. It is overridden for
	/// different records.
	/// </summary>
	/// <param name="value">Field name.</param>
	/// <returns>Returns true by default.</returns>
	public virtual bool IsForDisplay (string value)
	{
		// These names are the raw data accessors, so they never appear in lists or in delimited
		// text.
		switch (value)
		{
		case "ConfigObject":
		case "ConfigObj":
			return false;
		default:
			return true;
		}
	}

	/// <summary>
	/// Gets the display field name of a display field. Overridden by the inherited
	/// platform specific objects.
	/// </summary>
	/// <param name="index">Index of the required field.</param>
	/// <returns>Display field name.</returns>
	public virtual string DisplayFieldGeneralName (int index)
	{
		return "Default General Name";
	}

	/// <summary>
	/// Gets the field name of a display field. Overridden by the inherited
	/// platform specific objects.
	/// </summary>
	/// <param name="index">Index of the required field.</param>
	/// <returns>Display field name.</returns>
	public virtual string DisplayFieldName (int index)
	{
		return "Default";
	}

	/// <summary>
	/// Gets the listviewgroup of an object.
	/// </summary>
	/// <returns></returns>
	public virtual ListViewGroup[] GetListViewGroups ()
	{
		return null;
	}

	/// <summary>
	/// Returns the label to be displayed as the listview group's caption.
	/// </summary>
	/// <returns></returns>
	public virtual string GetGroupLabel ()
	{
		return "";
	}

	/// <summary>
	/// Check whether two managed objects have equal guids.
	/// </summary>
	/// <param name="arecord">A managed record of any platform object type.</param>
	/// <returns>true if the guids are equal, false otherwise</returns>
	public virtual unsafe bool GuidEquals (CManagedRecordBase arecord)
	{
		byte *first;
		first = arecord.GetGuidValue();
		byte *second;
		second = this.GetGuidValue();
		
		byte secondByte, firstByte;
		secondByte = *second;
		firstByte = *first;
		
		// Both pointers come from GetGuidValue, so the gap between them is fixed. The loop steps
		// only first and reads the matching byte of second at first plus this gap. Both GUIDs must
		// be 16 readable bytes. Neither pointer is checked for null here.
		int differentOffset = (int)((long)second - (long)first);
		
		// Loop through all 16 bytes checking each one matches
		for (uint counter = 16; counter > 0; counter--)
		{
			// If equal we need to carry on checking, key off them being greater, not equal
			if (secondByte >= firstByte)
			{
				// If greater than we can break out of the loop as it can never match
				if (secondByte > firstByte)
				{
					break;
				}
				
				// keep checking till it's not equal
				else if (counter == 1) 
				{
					// if we make it here all 16 have been equal so they are the same
					return true;
				}
				
				// If it isn't the last time round then we are still coming up equal
				first = (byte*)((long)first + 1);
				secondByte = *(byte*)(differentOffset + (long)first);
				firstByte = *first;
			}
			else
			{
				// they aren't greater
				break;
			}
		}
		
		return false;
	}

	public virtual unsafe byte[] GetGuidValueAsByteArray()
	{
		byte[] objectVersion = new byte[16];
		byte *dtPtr = GetGuidValue ();
		
		// A null GUID pointer gives null instead of an array of 16 zero bytes. Callers must tell
		// "no GUID" apart from a real value.
		if (dtPtr != (byte *)0)
		{			
			for (int count = 0; count < 16; count++)
			{
				objectVersion [count] = *dtPtr;
				dtPtr += 1;
			} //end for (count)
			return objectVersion;
		}
		
		return null;
	}

	/// <summary>
	/// Create a new object of the same type given a data structure for it.
	/// </summary>
	/// <param name="obj">The data for the new object.</param>
	/// <returns>The new managed record</returns>
	public virtual unsafe CManagedRecordBase CreateCopy (ConfigObj *obj)
	{
		return this.ObjectsManagedSystem().CreateTemporary (this._rType, obj);
	}

	/// <summary>
	/// This method is to be called if an update of the object is required.
	/// </summary>
	/// <returns>Success or failure of the operation</returns>
	public virtual bool Update()
	{
		return false;
	}

	/// <summary>
	/// This method is called to access the system object associated with
	/// each record so that different platform specific methods can be called.
	/// It is by default overridden for different platform specific objects.
	/// </summary>
	/// <returns></returns>
	public virtual IManagedCfg ObjectsManagedSystem()
	{
		return null;
	}

	/// <summary>
	/// This method is called to access the configobj object associated with
	/// each record so that different platform specific methods can be called.
	/// </summary>
	/// <returns></returns>
	public unsafe ConfigObj *ObjectsData()
	{
		return objectdata;
	}
	#endregion

	//-----------------------------------------
	#region FieldAccessMethods
	
	/// <summary>
	/// Method to set the value of the property of an object. This required reflection.
	/// </summary>
	/// <param name="fieldname">Name of the property to be changed.</param>
	/// <param name="value">Newly entered value of the property.</param>
	/// <returns>Newly set value of the property.</returns>
	public virtual String SetFieldValue (String fieldname, String value)
	{
		return SetFieldValue(null, fieldname, value);
	}

    /// <summary>
    /// Method to set the value of the property of an object. This required reflection.
    /// </summary>
    /// <param name="passedinfo">Property info if passed in, if null, a lookup is performed.</param>
    /// <param name="fieldname">Name of the property to be changed.</param>
    /// <param name="value">Newly entered value of the property.</param>
    /// <returns>Newly set value of the property.</returns>
    public virtual String SetFieldValue(PropertyInfo passedinfo, String fieldname, String value)
    {
        PropertyInfo fieldInfo;
        // if it is not passed in look it up
        if (passedinfo == null)
        {
            fieldInfo = GetType().GetProperty(fieldname);
        }
        else
        {
            fieldInfo = passedinfo;
        }

        // A null fieldInfo, meaning the property name was not found, throws here. GetFieldValue
        // returns "****" instead. Integer, boolean and address values are converted first; any
        // other type that is not string gets the raw string and will throw from SetValue.
        switch (fieldInfo.PropertyType.FullName)
        {
            case "System.String":
                fieldInfo.SetValue(this, value, null);
                return fieldInfo.GetValue(this, null) as string;
            case "System.Int32":
                fieldInfo.SetValue(this, Convert.ToInt32(value, CultureInfo.CurrentCulture), null);
                return Convert.ToString((int)fieldInfo.GetValue(this, null), CultureInfo.CurrentCulture);
            case "System.Boolean":
                fieldInfo.SetValue(this, Convert.ToBoolean(value, CultureInfo.CurrentCulture), null);
                return Convert.ToString((bool)fieldInfo.GetValue(this, null), CultureInfo.CurrentCulture);
            case "System.Net.IPAddress":
                fieldInfo.SetValue(this, System.Net.IPAddress.Parse(value), null);
                return (fieldInfo.GetValue(this, null) as System.Net.IPAddress).ToString();
            default:
                fieldInfo.SetValue(this, value, null);
                // "****" is the marker for a value that cannot be shown as text. GetFieldValue
                // returns the same marker for unknown or null fields.
                return "****";
        }
    }

	public virtual String GetFieldValue(String fieldname)
	{
		return GetFieldValue(null, fieldname);
	}


    public virtual String GetFieldValue(PropertyInfo passedinfo, String fieldname)
    {
        PropertyInfo fieldInfo;
        // if it is not passed in look it up
        if (passedinfo == null)
        {
            fieldInfo = GetType().GetProperty(fieldname);
        }
        else
        {
            fieldInfo = passedinfo;
        }

        if (fieldInfo != null)
        {
            switch (fieldInfo.PropertyType.FullName)
            {
                case "System.String":
                    return fieldInfo.GetValue(this, null) as string;
                case "System.Int32":
                    return Convert.ToString((int)fieldInfo.GetValue(this, null), CultureInfo.CurrentCulture);
                case "System.Boolean":
                    // Booleans are shown as "Yes" or "No", not as True or False. Text written by
                    // ToDelimitedText therefore does not round-trip a boolean through
                    // SetFieldValue.
                    return (Convert.ToBoolean(fieldInfo.GetValue(this, null), CultureInfo.CurrentCulture) == true) ? "Yes" : "No";
                case "System.Net.IPAddress":
                    // A null IPAddress or MacAddress value throws here. It does not fall back to
                    // "****".
                    return (fieldInfo.GetValue(this, null) as System.Net.IPAddress).ToString();
                case "MacAddress":
                    return (fieldInfo.GetValue(this, null) as MacAddress).ToString();
                default:
                    object fieldValue = fieldInfo.GetValue(this, null);
                    if (fieldValue != null)
                        return fieldValue.ToString();
                    break;
            }
        }
        return "****";
    }


	#endregion

	#region Validation Methods

	/// <summary>
	/// The method is used to call the validator which checks value based on rule 
	/// For example : for integer validation of value of managed object field Val1
	/// following code is called 
	/// Let the validator consists of Min and Max valid number
	///	IntValidator Val1Validator = new IntValidator(page, prop, config, "Val1");
	/// </summary>
	/// <returns>Success or Failure</returns>
	public ArrayList CallValidator (string page, string propertyName, FieldInfo validatorFieldInfo, bool syncValidator)
	{
		ArrayList valErrors = new ArrayList();

		// When syncValidator is true, the property's current value is copied into the validator's
		// Value property before Validate runs. The property is found by the validator field's name
		// with underscores removed, matching the lookup in Validate.
		if (syncValidator == true)
		{
			//To sycn value of CManagedObject field with its validators (updating veirifying validator)
			// i.e, sycn the value of member in validator with respective member in CManagedObject
			//Value of CManagedObject.val1 -> Val1Validator.Min/Max

			//get value of field which we intent to validate
			PropertyInfo objInfoOfPropertyToValidate = this.GetType().GetProperty(validatorFieldInfo.Name.Replace("_", null));
			Debug.Assert(objInfoOfPropertyToValidate != null);
			object objOfPropertyToValidate = objInfoOfPropertyToValidate.GetValue(this,null);

			//Our intent is to set Val1Validator.Value equal to this value.... Get the property
			PropertyInfo prop = validatorFieldInfo.FieldType.GetProperty("Value");

			Debug.Assert(prop != null);
		
			//set Val1Validator.Value = VALUE_OF_VAL1
			prop.SetValue(validatorFieldInfo.GetValue(this), objOfPropertyToValidate, null);
			//the above is something equivalent to => Val1Validator.Value = this.Val1

		}

		try
		{
			//get the validate method available in validator
			MethodInfo Mi = validatorFieldInfo.FieldType.GetMethod("Validate");
			//Invoke the validator
			Mi.Invoke(validatorFieldInfo.GetValue(this), new object [] {propertyName} );	//<-- entity level

		}
		catch (TargetInvocationException tie)
		{
			ValidationException vException = tie.InnerException as ValidationException;

			// This loop walks down the chain of ValidationException objects and adds each one
			// to valErrors.
			while (vException != null)
			{
				valErrors.Add(vException);
				vException = vException.InnerException as ValidationException;
			}
		}

		return valErrors;
	}

	/// <summary>
	/// This method is used to determine if validation of this particular field is to be skipped
	/// </summary>
	/// <param name="page"></param>
	/// <param name="prop"></param>
	/// <returns>Validation will not be done for configured fields</returns>
	public virtual bool SkipFieldValidation(string page, string prop)
	{
		return false;
	}

	/// <summary>
	/// The method is typically to be called from SaveValue method/
	/// It fetches all validators in an object based on any property/field name,
	/// and collects any exception if any.
	/// Main Purposse of this method to validate any property inside a newly created record
	/// This method differs from method "ValidateAllFields" in terms
	/// in terms of fetching vaidtaros
	/// ValidateAllFields retrieves all validators member for the complete newly created record
	/// while in this method, it only fetches all validators member for the field which 
	/// is passed in parameter
	/// </summary>
	/// <param name="prop">The name of property to validate</param>
	/// <returns><code>ArrayList</code> containg a collection
	/// of all validation errors</returns>
	public virtual ArrayList Validate (string page, string prop, string value, bool syncValidator)
	{
		if (SkipFieldValidation (page, prop) == true)
		{
			return new ArrayList();
		}

		ArrayList validationErrors = new ArrayList();
		
		// Get the array of fields for the ManagedRecord object
		FieldInfo[] fieldInfoArray = this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

		for (int index = 0; index < fieldInfoArray.Length; ++index)
		{
			// Get the Type of the members
			Type typeOfProperty = fieldInfoArray[index].FieldType.BaseType;  

			if (typeOfProperty != null)
			{
				// A field counts as a validator when its direct base type is IntValidatorBase or
				// StringValidatorBase, or when the base type's name starts with "Validator".
				// Deeper inheritance is not recognised.
				if ((typeOfProperty.Name == "IntValidatorBase") ||
					(typeOfProperty.Name == "StringValidatorBase") ||
					(typeOfProperty.Name.StartsWith("Validator")))
				{
					// If this member is a validator, validate it
					if (fieldInfoArray[index].Name.Replace("_", null) == prop)
					{
						validationErrors.AddRange(CallValidator(page, prop, fieldInfoArray[index], syncValidator));
					}
				}
			}
		}


		PropertyInfo objProperty = this.GetType().GetProperty(prop);

		MethodInfo methodInfoValidateAllFields = null;
		if (objProperty != null)
		{
			// If the property's own type has a ValidateAllFields method, that nested object is
			// validated as well. Its errors are added after the field-level ones.
			methodInfoValidateAllFields = objProperty.PropertyType.GetMethod("ValidateAllFields");
		}

		if (methodInfoValidateAllFields == null)
			return validationErrors;

		// A null property value makes Invoke throw for an instance method.
		validationErrors.AddRange((ArrayList)methodInfoValidateAllFields.Invoke(objProperty.GetValue(this,null),null));

		return validationErrors;
	}

	/// <summary>
	/// The method is typically to be called from SaveValue method/
	/// It fetches all validators in an object based on any property/field name,
	/// and collects any exception if any.
	/// Main Purposse of this method to validate any property inside a newly created record
	/// This method differs from method "ValidateAllFields" in terms
	/// in terms of fetching vaidtaros
	/// ValidateAllFields retrieves all validators member for the complete newly created record
	/// while in this method, it only fetches all validators member for the field which 
	/// is passed in parameter
	/// </summary>
	/// <param name="prop">The name of property to validate</param>
	/// <returns><code>ArrayList</code> containg a collection
	/// of all validation errors</returns>
	public virtual ArrayList Validate (string page, string prop, string value)
	{
		return Validate(page, prop, value, true);
	}

	/// <summary>
	/// This method fetches any validator of any field of any created new record
	/// </summary>
	/// <returns><code>ArrayList</code> of validation errors</returns>
	public virtual ArrayList ValidateAllFields()
	{
		// Get the array of fields for the ManagedRecord object
		FieldInfo[] fieldInfoArray = this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

		ArrayList validationErrors = new ArrayList();
		for (int index = 0; index < fieldInfoArray.Length; ++index)
		{
			// Get the Type of the members
			Type typeOfProperty = fieldInfoArray[index].FieldType.BaseType;  

			if (typeOfProperty != null)
			{
				if ((typeOfProperty.Name == "IntValidatorBase") ||
					(typeOfProperty.Name == "StringValidatorBase") ||
					(typeOfProperty.Name.StartsWith("Validator")))
				{
					// If this member is a validator, validate it
					string prop = fieldInfoArray[index].Name.Replace("_", null);
					// The page and the value are passed as null. Each property may be validated
					// once for every validator field that maps to it.
					validationErrors.AddRange(Validate (null, prop, null));
				}
			}
		}
		return validationErrors;
	}

	/// <summary>
	/// Checks if a property is a machine name and validates the value property.
	/// </summary>
	/// <param name="page"></param>
	/// <param name="prop"></param>
	/// <param name="value"></param>
	/// <returns></returns>
	public ArrayList ValidateIPaddressField(string page, string prop, string value)
	{
		ArrayList valErrors = new ArrayList();
    
		return valErrors;
	}

	#endregion

	//---------------------------------------------------
	#region headerstring, delimited text & read/write functions to support the old file readers

	/// <summary>
	/// Creates the header string to be used as the first line of the delimited text
	/// file.
	/// </summary>
	/// <param name="delimiter">Delimiter used - defaults to comma(,).</param>
	/// <returns>Text of the header string.</returns>
	public string HeaderText (string delimiter)
	{
		// the string builder is used to buid up the fieldnames from the object
		StringBuilder sb = new StringBuilder();
		ManagedFieldInfo[] info = GetFields();

		// Only fields shown for display go into the header. This matches the empty-header branch
		// of ToDelimitedText field for field.
		for (int i = 0; i < info.Length; i++)
		{
			ManagedFieldInfo rinfo = info[i];
			// those that return true for IsForDisplay are to be used only
			if (IsForDisplay (rinfo.Name))
			{
				if (sb.Length > 0)
					sb.Append(delimiter);

				sb.AppendFormat("\"{0}\"", rinfo.Name);
			}
		}

		return sb.ToString();
	}


	/// <summary>
	/// This method returns the delimited text with some of the fields as empty. It is used when storing the tiems in the unitialised value
	/// state. It is also used to get delimited text for placeholder cfg items.
	/// </summary>
	/// <returns></returns>
	public virtual string ToPartialDelimitedText (string delimiter)
	{
		// the string builder is used to buid up the fieldnames from the object
		StringBuilder sb = new StringBuilder();
		ManagedFieldInfo[] info = GetFields();

		for (int i = 0; i < info.Length; i++)
		{
			ManagedFieldInfo rinfo = info[i];
			// Unlike HeaderText, this writes every field, including the ones not for display, so
			// its columns do not line up with HeaderText.
			if (sb.Length > 0) 
				sb.Append(delimiter);

			sb.AppendFormat("\"{0}\"", this.GetFieldValue(rinfo.Name));
		}

		return sb.ToString();
	}

	/// <summary>
	/// When called, writes the object (using properties set to visible in the SetFieldInfo method)
	/// as comma delimited text
	/// </summary>
	/// <param name="header">The header as written in the file.</param>
	/// <returns>Comma delimited text representation of the object</returns>
	public virtual string WriteDelimitedText (string header, string delimiter)
	{
		// The arguments are passed as (delimiter, header) to match the method's parameters.
		return ToDelimitedText(delimiter, header);
	}

	/// <summary>
	/// This method is to read the text and set the values to the fields except some
	/// of the odd ones that are not required.
	/// </summary>
	/// <param name="header"></param>
	/// <param name="value"></param>
	/// <returns></returns>
	public virtual void ReadDelimitedText (string header, string value, string delimiter)
	{
		// The arguments are passed in the order of
		// FromDelimitedText(value, delimiter, header).
		FromDelimitedText(value, delimiter, header);
	}


	/// <summary>
	/// When called, writes the object (using properties set to visible in the SetFieldInfo method)
	/// as comma delimited text. Used when the old file writers parse the information to output
	/// in human readable format.
	/// </summary>
	/// <param name="delimiter">Delimiter used to denote different fields.</param>
	/// <param name="header">Header naming the fields to write; empty for all display fields.</param>
	/// <returns>Comma delimited text representation of the object</returns>
	public virtual String ToDelimitedText(String delimiter, string header)
	{
		// the string builder is used to buid up the fieldnames from the object
		StringBuilder sb = new StringBuilder();

		// this block of code is used if we have to construct the delimited text from the entire set of properties
		// of the ceonfiguration object
		if (header.Length == 0)
		{
			ManagedFieldInfo[] info = GetFields();
            
			for (int i = 0; i < info.Length; i++)
			{
				ManagedFieldInfo rinfo = info[i];
				// those that return true for IsForDisplay are to be used only
				if (IsForDisplay (rinfo.Name))
				{
					if (sb.Length > 0)
						sb.Append(delimiter);

					sb.AppendFormat("\"{0}\"", GetFieldValue(rinfo.Name));
				}
			}
		}
		else
		{// this block is used to go ferch the field corresponding to the header name in the setexisting value method
			// and construct the delimited text from that.
			char[] delim = {Convert.ToChar(delimiter)};
			string[] values = header.Split(delim);

			for (int i=0; i<values.Length; i++)
			{
				string temp = values[i];
				// Header names have their quotes stripped, but values are wrapped in quotes
				// without escaping. A value that contains the delimiter or a quote breaks the
				// line.
				temp = temp.Replace("\"", "");

				if (sb.Length > 0)
					sb.Append(delimiter);

				sb.AppendFormat("\"{0}\"", GetFieldValue(temp));
			}
		}
		return sb.ToString();
	}

	public virtual String ToDelimitedText(String delimiter)
	{
		return ToDelimitedText (delimiter, string.Empty);
	}

	/// <summary>
	/// This method sets the values of the fields of the object with a comma delimited text.
	/// </summary>
	public virtual void FromDelimitedText(String value, String delimiter, string header)
	{
		if (header.Length == 0)
		{
			ManagedFieldInfo[] info = GetFields();

			char[] delim = {Convert.ToChar(delimiter)};
			// Values are split on the delimiter, and the surrounding quotes written by
			// ToDelimitedText are trimmed before each value is passed to SetFieldValue.
			string[] values = value.Split(delim);
			int i =0;

			for (int j = 0; j < info.Length; j++)
			{
				ManagedFieldInfo rinfo = info[j];

				if (IsForDisplay (rinfo.Name))
				{
                    // Values are consumed in order, one per field shown for display. A line with
                    // fewer values than those fields throws IndexOutOfRangeException.
                    SetFieldValue(rinfo.Name, values[i].Trim('"'));
					i++;
				}
			}
		}
		else
		{
			char[] header_delim = {Convert.ToChar(delimiter)};
			string[] headers = header.Split(header_delim);

			char[] values_delim = {Convert.ToChar(delimiter)};
			string[] values = value.Split(values_delim);
			for (int i = 0; i < headers.Length; i++)
			{
				string temp = headers[i];
				temp = temp.Replace("\"", "");

				// Each header name takes the value at the same position. Extra values are ignored,
				// and too few values throw.
				SetFieldValue(temp, values[i].Trim('"'));
			}
		}
	}

	/// <summary>
	/// This method sets the values of the fields of the object with a comma delimited text.
	/// </summary>
	public virtual void FromDelimitedText(String value, String delimiter)
	{
		FromDelimitedText(value, delimiter, "");
	}

	#endregion

	#region Miscellanous Functions

	/// <summary>
	/// Defaults the object.
	/// </summary>
	public virtual void Default()
	{
	}

	#endregion

	#region Local Types

	/// <summary>
	/// Types of a ManagedRecord. It has to be in sync with the one defined in the system.
	/// The sequence must not be changed under any circumstances...
	/// </summary>
	public enum ManagedRecordType
	{
		mRecordSystem = 0,
		mRecordLine = 1,
		mRecordAlogLine = 27,
		mRecordT1Line = 26,
		mRecordE1R2Line = 35,
		mRecordUSPRILine = 25,
		mRecordUnit = 2,
		mRecordExtn = 3,
		mRecordVOIP = 52,
		mRecordH323 = 51,
		mRecordLAN = 53,
		mRecordSIPTrunk = 41,
		mRecordCampus = 46,
		mRecordCampusComponent = 64,
		mRecordDirectory = 11,
		mRecordDirectorySettings = 57,
		mRecordHuntGroup = 5,
		mRecordShortCode = 6,
		mRecordPersonalNumbers = 50,
		mRecordService = 7,
		mRecordVLAN = 39,
		mRecordRAS = 8,
		mRecordDTE = 16,
		mRecordDLCI = 22,
		mRecordWANPort = 10,
		mRecordWirelessLAN = 44,
		mRecordTunnel = 33,
		mRecordL2TP = 34,
		mRecordInCallRoute = 9,
		mRecordLCR = 21,
		mRecordARS = 101,
		mRecordIPRoute = 19,
		mRecordTimeProfile = 12,
		mRecordTimeEntry = 13,
		mRecordAccountCode = 23,
		mRecordString = 14,
		mRecordEndOfSequence = 15,
		mRecordFirewallProfile = 18,
		mRecordIPSecPolicy = 40,
		mRecordFirewallEntry = 20,
		mRecordRemoteIPZone = 48,
		mRecordMacListEntry = 79,
		mRecordPatch = 45,

		mRecordE911System = 31,
		mRecordE911Zone = 32,

		mRecordVoicemailService = 61,
		mRecordVoiceServices = 60,
		mRecordEscalation = 65,
		mRecordVoicemailAlerts = 66,
		mRecordAutoAttendant = 68,
		mRecordAutoAttAction = 67,
		mRecordDongleProxy = 69,

		mRecordSNMP = 62,
		mRecordSNMPManagementAlarmInfo = 81,
		mRecordInternalAuditItem = 82,

		mRecordLicence = 24,
		mRecordLicencePLDS = 133,

		//H.323 subsystem objects
		mRecordH323Gatekeeper = 56,
		mRecordH323ExternalGateway = 47,
		mRecordH323ExternalGatekeeper = 63,

		//SIP subsystem objects
		mRecordSIPProxyServer = 55,

		//VOIP Verification Objects
		mRecordNetworkService = 59,
		mRecordTelephon = 58,

		// No subtype
		mRecordNVSystem = 17,
		mRecordUserRestrictions = 49,
		mRecordH323Gateway = 54,

		mRecordUser = 4,

		//T1 Channels
		mRecordT1Channel = 30,
		mRecordLineChannels = 71,
		mRecordChannel = 72,

		//E1 R2 line
		mRecordE1R2MFC = 37,
		mRecordE1R2Chan = 36,

		// Placeholder objects, never written to/read from disk, just provide
		// entries in the listview to resolve tree view entries that require
		// them.
		mRecordPlaceholder = 38,

		mRecordCallpoint = 42,
		mRecordAdjacency = 43,

		// Do not save to file
		mRecordDeletedRecord = 70,

		mRecordSubtendGateway = 73,	// special CfgItem to be kept in sync with 
									// server, to allow it to Route subtend
									// requests properly.

		mRecordSecondaryPacket = 74,  // T1 secondary packet record (must not be written to the data file)
		mRecordAlogLine2 = 75,
		mRecordDhcpAddress = 76,
		mRecordMBoxMapping = 77,
		mRecordVOIPLine3 = 78,

		mRecordCDR = 192,

		mRecordSSSEntry = 28,
		mRecordCBCEntry = 29,

		mRecordSecurity = 83,
		mRecordSecGlobal = 84,
		mRecordSecDomain = 85,
		mRecordSecService = 86,
		mRecordSecServiceUser = 87,
		mRecordSecSARGroup = 88,
		mRecordSecSARGroupEntry = 90,
		mRecordLastListItem = 95,
		mRecordLocation = 142,

        mRecordRemUser = 193,

        mRecordOperator = 253,
        mRecordBootp = 254,
        mRecordUnknown = 255,

        // Record types of later records
        mRecordAuthorizationCode = 134,
        mRecordLRQSettings = 135,
        mRecordSIPCallDescriptor = 136,
        mRecordSIPFieldDescriptor = 137,
        mRecordConference = 138,
        mRecordIPRouteV6 = 139,

        mRecordSecSARGroupGuid = 89

	}

	// This merely acts as a synthetic subtype to enable us to distinguish between
	// wan ports of different types, even though they live in the same directory
	// and implement the same interface
	public enum ManagedRecordSubType
	{
		SubTypeNone					= 0,
		SubTypeWANPortPPP			= 1,
		SubTypeWANPortFR			= 2,
		SubTypeTunnelL2TP			= 3,
		SubTypeTunnelIPSec			= 4,
		SubTypeNormalService		= 5,
		SubTypeWANService			= 6,
		SubTypeIntranetService		= 7,
		SubTypeSSLVPNService		= 8,
		SubTypeAnalogueExtn			= 9,
		SubTypeDigitalExtn			= 10,
		SubTypeH323Extn				= 11,
		SubTypeIPDectExtn			= 12,
		SubTypeSIPExtn				= 13,
		SubTypeE911Zone				= 14,
		SubTypeIPOLine				= 15,
	}

	#endregion

	/// <summary>
	/// The starting value -1 means "not yet counted". Both fields are overwritten by every count
	/// call on any record type.
	/// </summary>
	protected static int _fieldCount = -1;
	protected static int _displayFieldCount = -1;

} // class CManagedRecordBase

/// <summary>
/// Base class of the managed security records.
/// </summary>
public abstract class CManagedSecurityRecord : CManagedRecordBase
{
	private ManagedCfgSecurity _systemdata;

	public unsafe CManagedSecurityRecord(ManagedCfgSecurity mSystem, ManagedRecordType rType, ConfigObj *obj)
		:base(rType, obj)
	{
		_systemdata = mSystem;
	}

	public override IManagedCfg ObjectsManagedSystem()
	{
		return _systemdata;
	}

	public bool UpdateSecurityData(ManagedCfgSecurity _system)
	{
		_systemdata = _system;

		return true;
	}

	public static CManagedRecordBase.ManagedRecordType TypeFromStream(Stream astream)
	{
		// The stream is rewound first, so where it was before does not matter. The type byte is
		// read from offset 1, the second byte.
		astream.Position = 0;

		// FORCE check for valid record
		if (astream.ReadByte() > 0)
		{
			return (CManagedRecordBase.ManagedRecordType)astream.ReadByte();
		}

		return CManagedRecordBase.ManagedRecordType.mRecordUnknown;
	}

}
