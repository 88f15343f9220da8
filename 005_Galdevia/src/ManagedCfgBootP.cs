/*
 * Holds one BootP entry (MAC, IP address, enabled flag, boot file name, time offset and system
 * name) as a record of the configured system. The fields can be written to and read from XML,
 * copied or cloned, exported as delimited text and shown as list columns keyed on the MAC address.
 * The time offset is stored as whole minutes and shown as an "hh:mm" string, which is also the
 * form read back from XML. Update pushes these values into the system's stored entry with the same
 * MAC, and field validation runs only while the entry is enabled.
 */
using System;
using System.Collections;
using System.Xml;

public partial class ManagedCfgBootP : ManagedRecord
{
	readonly private IpAddrValidator2v1 null_IpAddr;

	private MacAddress _mac;
	private System.Net.IPAddress _ipaddr;
	private bool _enabled;
	private String _fname;
	private int _time_offset;
	private String _sname;

	public ManagedCfgBootP(ManagedCfgSystem mSystem) : base(mSystem, ManagedRecordType.mRecordBootp)
	{
		null_IpAddr = new IpAddrValidator2v1();

		// If any default assignment below throws, sentinel is still false, so the base record is
		// disposed before the exception leaves the constructor.
		bool sentinel = false;
		try
		{
			_mac = new MacAddress("");
			_ipaddr = System.Net.IPAddress.Any;
			_enabled = true;
			_fname = string.Empty;
			_time_offset = 0;
			_sname = ValidationHelpers.GetLocalisedString("UNKNOWNSYSNAME");

			sentinel = true;
		}
		finally
		{
			if (!sentinel)
			{
				base.Dispose(true);
			}
		}
	}

	public override void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("BootP");
		writer.WriteElement("Mac", _mac.AsString.ToString());
		writer.WriteElement("IpAddr", "IpAddress", _ipaddr.ToString().ToString());
		// Written as lower-case "true"/"false", unlike the "True"/"False" that WriteDelimitedText
		// emits.
		writer.WriteElement("Enabled", _enabled.ToString().ToLower());
		writer.WriteElement("Filename", _fname.ToString());
		writer.WriteElement("TimeOffset", TimeOffset.ToString());
		writer.WriteElement("SystemName", _sname.ToString());
		writer.WriteEndElement();
	}

	public override void FromXml(XmlNode node, bool bMerge)
	{
		XmlNodeConfigReader reader = new XmlNodeConfigReader(node);

		string value = null;

		// Get MAC address
		value = reader.SelectXmlElementValue(_mac.AsString.ToString(), "Mac");
		_mac.AsString = value;

		// Get IP address
		value = reader.SelectXmlElementValue(_ipaddr.ToString().ToString(), "IpAddress");
		System.Net.IPAddress ip = null;
		// Text that doesn't parse as an IP address leaves the current address in place.
		if (System.Net.IPAddress.TryParse(value, out ip))
		{
			_ipaddr = ip;
		}

		// Get Enabled
		_enabled = System.Convert.ToBoolean(reader.SelectXmlElementValue(_enabled.ToString(), "Enabled"));

		// Get fname
		_fname = reader.SelectXmlElementValue(_fname.ToString(), "Filename");

		// Get Time offset
		_time_offset = (int)TimeSpan.Parse(reader.SelectXmlElementValue(TimeOffset.ToString(), "TimeOffset")).TotalMinutes;

		// Get System name
		String s = reader.SelectXmlElementValue(_sname.ToString(), "SystemName");
		// An empty SystemName element keeps the current name, so the name never becomes empty.
		if (s != string.Empty)
		{
			_sname = s;
		}
	} // FromXml

	public String Mac
	{
		get { return _mac.AsString; }
		set { _mac.AsString = value; }
	} // MAC_get, MAC_set

	public String IpAddr
	{
		get { return _ipaddr.ToString(); }

		set
		{
			System.Net.IPAddress ip = null;
			if (System.Net.IPAddress.TryParse(value, out ip))
			{
				_ipaddr = ip;
			}
		}
	} //IP_get, IP_set

	public bool Enabled
	{
		get { return _enabled; }
		set { _enabled = value; }
	} //Enabled_get, Enabled_set

	public String Filename
	{
		get { return _fname; }
		set { _fname = value; }
	} // Filename_get, Filename_set

	public String TimeOffset
	{
		get
		{
			// Minutes become hours and minutes, e.g. 90 gives "01:30" and -90 gives "-01:30";
			// FromXml turns that text back into minutes with TimeSpan.Parse.
			return string.Format("{0:d2}:{1:d2}", _time_offset / 60, System.Math.Abs(_time_offset % 60));
		}
	} //TimeOffset_get

	public int IntTimeOffset
	{
		get { return _time_offset; }
		set { _time_offset = value; }
	} //IntTimeOffset_get, IntTimeOffset_set

	public String SystemName
	{
		get { return _sname; }

		set
		{
			// An empty string is ignored, keeping the current name.
			if (value != string.Empty)
			{
				_sname = value;
			}
		}
	} //Sname_get, Sname_set

	/// <summary>
	/// Copies every field from source; the IP goes through a string round trip, and an empty source
	/// name leaves this entry's name unchanged.
	/// </summary>
	public void CopyFrom(ManagedCfgBootP source)
	{
		string s;

		string mac = source._mac.AsString;
		_mac.AsString = mac;

		string ipAddress = source._ipaddr.ToString();
		System.Net.IPAddress ip = null;
		if (System.Net.IPAddress.TryParse(ipAddress, out ip))
		{
			_ipaddr = ip;
		}

		_enabled = source._enabled;
		_fname = source._fname;
		_time_offset = source._time_offset;

		s = source._sname;
		if (s != string.Empty)
		{
			_sname = s;
		}
	}

	public override Object Clone()
	{
		// The new record starts from constructor defaults, so an empty name here leaves the clone
		// with the localised default name.
		ManagedCfgBootP mCfgBootP = new ManagedCfgBootP(ObjectsManagedSystem());

		string mac = _mac.AsString;
		mCfgBootP._mac.AsString = mac;

		string ipAddress = _ipaddr.ToString();
		System.Net.IPAddress ip = null;
		if (System.Net.IPAddress.TryParse(ipAddress, out ip))
		{
			mCfgBootP._ipaddr = ip;
		}

		mCfgBootP._enabled = _enabled;
		mCfgBootP._fname = _fname;
		mCfgBootP._time_offset = _time_offset;

		string sysname = _sname;
		if (sysname != string.Empty)
		{
			mCfgBootP._sname = sysname;
		}

		return mCfgBootP;
	} // Clone

	public override String ToString()
	{
		const string SPACE = " ";
		return _mac.AsString + SPACE + _ipaddr.ToString() + SPACE + _fname;
	}

	public override String GetKeyFieldValue()
	{
		// The MAC address is the only key field, and Update uses it to find the matching stored
		// entry.
		return _mac.AsString;
	}

	public override int GetDefaultDisplayFieldCount()
	{
		// Matches the three columns built by GetDefaultDisplayFields.
		return 3;
	}

	public override ManagedFieldInfo[] GetDefaultDisplayFields()
	{
		ManagedFieldInfo[] info = new ManagedFieldInfo[3];

		info[0] = new ManagedFieldInfo("Mac", GetDisplayName("Mac Address"));
		info[1] = new ManagedFieldInfo("IpAddr", GetDisplayName("IP Address"));
		info[2] = new ManagedFieldInfo("Filename", GetDisplayName("File Name"));

		return info;
	}

	public override ManagedFieldInfo[] GetKeyFields()
	{
		ManagedFieldInfo[] info = new ManagedFieldInfo[1];
		info[0] = new ManagedFieldInfo("Mac", GetDisplayName("Mac Address"));
		return info;
	}

	public override bool IsKeyField(String fieldName)
	{
		return fieldName == "Mac";
	}

	public override bool Update()
	{
		// Looks up the system's entry with this MAC and copies this record into it; returns false
		// when none has that MAC.
		ManagedCfgBootP record = ManagedCfgSystem.GetBootPByMac(_mac.AsString);
		if (record != null)
		{
			record.CopyFrom(this);
			return true;
		}
		return false;
	} // Update

	public bool Update(ManagedCfgBootP source)
	{
		CopyFrom(source);
		return true;

	} // Update

	public override bool IsForDisplay(String fieldName)
	{
		// IntTimeOffset is hidden because the same value is shown formatted through TimeOffset.
		if (fieldName == "IntTimeOffset")
		{
			return false;
		}
		else
		{
			return base.IsForDisplay(fieldName);
		}
	}

	public static string ParameterNames(string delimiter)
	{
		string headerString = string.Empty;
		headerString = headerString + "BT_NAME" + delimiter;
		headerString = headerString + "BT_IPADDRESS" + delimiter;
		headerString = headerString + "BT_MAC" + delimiter;
		headerString = headerString + "BT_ENABLED" + delimiter;
		headerString = headerString + "BT_TIMEOFFSET" + delimiter;
		headerString = headerString + "BT_SYSTEMNAME";

		return headerString;
	} // ParameterNames

	public override string WriteDelimitedText(string header, string delimiter)
	{
		string s = string.Empty;
		s = s + _fname;
		s = s + delimiter;
		s = s + _ipaddr.ToString();
		s = s + delimiter;
		s = s + _mac.AsString;
		s = s + delimiter;
		// Appends the bool as "True" or "False".
		s = s + _enabled;
		s = s + delimiter;
		s = s + TimeOffset;
		s = s + delimiter;
		s = s + _sname;

		return s;
	} // WriteDelimitedText

	public override bool SkipFieldValidation(string prop)
	{
		return _enabled ? false : true;
	}

	public override ArrayList Validate(string prop)
	{
		bool skipFieldValidation = true;
		ArrayList failedResults = new ArrayList();

		// When the entry is disabled SkipFieldValidation returns true, so an empty list comes back
		// and no field is checked.
		if (skipFieldValidation == SkipFieldValidation(prop))
		{
			return failedResults;
		}

		failedResults.AddRange(base.Validate(prop));

		// Only the IpAddr property gets the extra IP address check on top of the base validation.
		if (prop == "IpAddr")
		{
			failedResults.AddRange(ValidationHelpers.ValidateIPAddress(this, prop, _ipaddr.ToString(), false));
		}

		return failedResults;
	}
}
