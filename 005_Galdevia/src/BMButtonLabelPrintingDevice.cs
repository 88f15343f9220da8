using System;

public class ManagedButtonLabelPrintingUser
{
	public ManagedCfgUser _user;
	readonly private ManagedPhoneConnectionTypeId bm_type;
	readonly private ManagedPhoneTypeId phone_type;

	/// <summary>
	/// Type values are copied into new objects, so edits here do not change the user object.
	/// </summary>
	public ManagedButtonLabelPrintingUser(ManagedCfgUser User)
	{
		bm_type = new ManagedPhoneConnectionTypeId();
		phone_type = new ManagedPhoneTypeId();

		_user = User;
		phone_type.Native = User.PhoneType.Native;
		bm_type.Native = _user.LastKnownConnectedType.Native;
	}

	/// <summary>
	/// On a match the type is set and the input is returned; otherwise the type is unchanged and
	/// its current name is returned.
	/// </summary>
	public string SetPhoneTypeFromString(string value)
	{
		// Search for the corresponding pone type from displayed string
		foreach (ManagedPhoneTypeId pt in phone_type.Values(false))
		{
			if (pt.ToString() == value)
			{
				// Found
				phone_type.Native = pt.Native;
				return value;
			}
		}

		// No corresponding parameter string is found, non-namageable type, return the default
		return phone_type.ToString();
	}

	public string SetBMDeviceTypeFromString(string value)
	{
		// Search for the corresponding device type from displayed string
		foreach (ManagedPhoneConnectionTypeId pt in bm_type.Values(false))
		{
			if (pt.ToString() == value)
			{
				// Found
				bm_type.Native = pt.Native;
				return value;
			}
		}

		// No corresponding parameter string found, non-namageable type, return default
		return bm_type.ToString();
	}

	public string Name
	{
		get
		{
			return (_user != null) ? _user.Name : "";
		}
	} // Name_get

	public string Extn
	{
		get
		{
			return (_user != null) ? _user.Extn : "";
		}
	} // Extn_get

	public ManagedPhoneTypeId PhoneType
	{
		get
		{
			// Returns a copy, so callers cannot change the stored type through it.
			return new ManagedPhoneTypeId((int)phone_type.Native);
		}
		set
		{
			phone_type.Native = value.Native;
		}
	} // PhoneType_set

	public ManagedPhoneConnectionTypeId BMDeviceType
	{
		get
		{
			ManagedPhoneConnectionTypeId ct = new ManagedPhoneConnectionTypeId();
			ct.Native = bm_type.Native;
			return ct;
		}
		set
		{
			bm_type.Native = value.Native;
		}
	} // BMDeviceType_set

	private int GetGroupType(string Extn)
	{
		if ((Extn.Contains("P01") || Extn.Contains("P02") || Extn.Contains("P03") || Extn.Contains("P04")))
		{
			return 2;
		}
		else if ((Extn.Contains("71") || Extn.Contains("72") || Extn.Contains("73") || Extn.Contains("74")))
		{
			return 1;
		}
		else if (Extn != null)
		{
			return 0;
		}

		return 3;
	} // GetGroupType
}// ManagedButtonLabelPrintingUser


public class ManagedButtonLabelPrintingList
{
	ManagedButtonLabelPrintingUser[] _array;
	ManagedCfgSystem _mySystem;

	public ManagedButtonLabelPrintingList(ManagedCfgSystem system)
	{
		_mySystem = system;
		_array = NewArray();
	}

	public ManagedButtonLabelPrintingUser[] List
	{
		// Builds fresh wrappers from the current users and overlays the stored types, so callers
		// get copies.
		get
		{
			ManagedButtonLabelPrintingUser[] a;
			a = NewArray();
			// Make array length for children
			CopyArray(_array, a);

			// Fill it!
			return a;
		}
		set
		{
			// Copy User's information so we can save the change later
			CopyArray(value, _array);
		}
	}

	// Create our _array for data holding
	private ManagedButtonLabelPrintingUser[] NewArray()
	{
		// Allocate the proper array length
		ManagedButtonLabelPrintingUser[] a = new ManagedButtonLabelPrintingUser[_mySystem.Users().Count];

		// Parse users
		int idx = 0;
		foreach (ManagedCfgUser user in _mySystem.Users())
		{
			a[idx] = new ManagedButtonLabelPrintingUser(user);
			++idx;
		}

		// And we're done
		return a;
	}

	// Copy a user's information; so we can save changes later if anything changed
	private void CopyArray(ManagedButtonLabelPrintingUser[] from, ManagedButtonLabelPrintingUser[] to)
	{
		// Pairs entries by user name, so users added, removed or reordered since either array was
		// made keep their own types.
		foreach (ManagedButtonLabelPrintingUser t in to)
		{
			foreach (ManagedButtonLabelPrintingUser f in from)
			{
				if (f.Name == t.Name)
				{
					t.PhoneType = f.PhoneType;
					t.BMDeviceType = f.BMDeviceType;
					break;
				}
			}
		}
	}

}//ManagedButtonLabelPrintingList
