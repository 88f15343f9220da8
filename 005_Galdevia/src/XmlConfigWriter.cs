/*
 * Serializes a configuration system to XML: as a string, as a file, or as a user-import document
 * for a chosen set of users. The constructor fixes the template type and the visibility manager.
 * Each public method then stores the system, puts a new ManagedXMLWriter in _writer and hands off
 * to DoWrite or DoWriteUsers, which drive that writer. DoWrite emits one section per record
 * category in a fixed order. It asks the visibility manager whether each category belongs in the
 * template and reads static flags on ManagedCfgSystem that change the root layout and drop some
 * sections. Individual records are written by their own ToXml, which decides their inner elements.
 */
using System; 
using System.Collections;
using System.Reflection;



public class XmlConfigWriter
{
	///<summary>create xml writer with IVisibilityManager with TemplateType
	///</summary>	
		public XmlConfigWriter(TemplateType type)
		{
			// The type is kept for the visibility checks and for the file writer, and it becomes
			// the root Type attribute unless it is None.
			_type = type;
			_visManager = new ManagedTemplateVisibilityManager();
		}
		
		///<summary>create xml writer with IVisibilityManager without TemplateType
		///</summary>
		public XmlConfigWriter()
		{
			// With None, DoWrite leaves out the Type attribute, and None is the type the
			// visibility manager is asked about for every category.
			_type = TemplateType.None;
			_visManager = new ManagedDefaultVisibilityManager();
		}
		
	///<summary>Gets a XML string representation of the configuration</summary>
	///<param name="system">System to use</param>
	///<returns>XmlString</returns>
	public string GetConfigAsString(ManagedCfgSystem system)
	{
		// This must be set before DoWrite, which reads _system directly for the E911 checks; it is
		// the same object as the argument.
		_system = system;
		
		// This writer is given neither the visibility manager nor the type, but DoWrite still
		// filters sections through _visManager.
		_writer = new ManagedXMLWriter();
		
		DoWrite(system);
		
		// The string is read only after DoWrite has closed the writer.
		return _writer.GetXMLString();
	}
	
	
	///<summary>Writes the configuration to file</summary>
	///<param name="system">System to use</param>
	///<param name="file">File to write to</param>
	public void WriteConfigToFile(ManagedCfgSystem system, string file)
	{
		_system = system;
		
		// Unlike the string path, the file writer also receives the visibility manager and the
		// template type.
		_writer = new ManagedXMLWriter(file, _visManager, _type);
		
		DoWrite(system);
	}

	
	///<summary>Write Users to file</summary>
	///<param name="system">Cfg System</param>
	///<param name="records">Users list</param>
	///<param name="file">File</param>
	public void WriteSelectedUsersToFile(ManagedCfgSystem system, ArrayList records, string file, string domainname)
	{
		_system = system;
		
		_writer = new ManagedXMLWriter(file);
		// Sets the prefix text for the writer's namespace mode, which DoWriteUsers turns on only
		// around each user's record dump.
		_writer.SetNamespaceText("csm:");
		
		DoWriteUsers(system, records, domainname);
	}
	
	///<summary>function that makes the actual writing</summary>
	///<param name="system">System to to write to</param>	
	private void DoWrite(ManagedCfgSystem system)
	{
		// The writer is opened before any element and closed at the end, after every start element
		// has its matching end.
		_writer.Open();

		// This is a static flag on ManagedCfgSystem, not on the passed system. When it is set, the
		// root is data with ws_object inside, there are no version or type attributes, and
		// Extensions and Users get no wrapper elements.
		if(ManagedCfgSystem.IsTemplateTypeABGUser == true)
		{
			_writer.WriteStartElement("data");
			_writer.WriteStartElement("ws_object");
		}
		else
		{
			// Root element
			_writer.WriteStartElement("ipOfficeConfiguration");
			_writer.WriteAttribute("SchemaVersion", "1.0");
			
			// version
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			version = new Version(version.Major + 2, version.Minor, version.Build, version.Revision); // the product is a long time after the wrench
			
			_writer.WriteAttribute("ManagerVersion", version.ToString());
			
			// Template type
			if (_type != TemplateType.None)
				_writer.WriteAttribute("Type", _type.ToString());
		}
		
		// A null system still yields the root element with its attributes, but no sections.
		if (system != null) 
		{
			// List items
			if ( _visManager.IsVisible( typeof(ManagedCfgUnit), _type ) )
				WriteRecords(system.Units(), "Units");	
				
			// The system is wrapped in a one-item list so it goes through the same WriteRecords
			// path as the real lists.
			if ( _visManager.IsVisible( typeof(ManagedCfgSystem), _type) )
			{
				ArrayList temp = new ArrayList();
				temp.Add(system);
					
				WriteRecords(temp, "Systems");
			}
				
			// Write lines first by type, hence seperate them
			if ( _visManager.IsVisible( typeof(ManagedCfgLine), _type) && !ManagedCfgSystem.IsSystemTypeABGLinux)
			{
				ArrayList lines = system.Lines();
				ArrayList ADMMLines, AnaLines, BRILines, E1R2Lines, PRILines, S0Lines, SIPLines, USPRILines, VoIPLines,IPOlines;
					
				ADMMLines = new ArrayList();
				AnaLines  = new ArrayList();
				BRILines  = new ArrayList();
				E1R2Lines = new ArrayList();
				PRILines  = new ArrayList();
				S0Lines   = new ArrayList();
				SIPLines  = new ArrayList();
				USPRILines= new ArrayList();
				VoIPLines = new ArrayList();
				IPOlines = new ArrayList();
					
				// Lines are bucketed by exact runtime type, so a subclass of one of these types,
				// or any other line type, falls in no bucket and is not written.
				foreach ( ManagedCfgLine line in lines )
				{
					if ( line.GetType() == typeof(ManagedCfgADMMLine))
						ADMMLines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgAnalogueLine))
						AnaLines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgBRILine))
						BRILines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgE1R2Line))
						E1R2Lines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgPRILine))
						PRILines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgS0Line))
						S0Lines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgSIPLine))
						SIPLines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgUSPRILine))
						USPRILines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgVoIPLine))
						VoIPLines.Add(line);
					else if ( line.GetType() == typeof(ManagedCfgIPOLine))
						IPOlines.Add(line);
				}
					
				// The Lines wrapper is written whenever lines are visible, even if there are none.
				// Empty buckets get no sub-element, unlike the sections below, which are written
				// even when their list is empty.
				_writer.WriteStartElement("Lines");
					
					// Now write each line type seperate
				if ( ADMMLines.Count != 0 )
					WriteRecords(ADMMLines, "ADMMLines");
				if ( AnaLines.Count != 0 )
					WriteRecords(AnaLines, "AnalogueLines");
				if ( BRILines.Count != 0 )
					WriteRecords(BRILines, "BRILines");
				if ( E1R2Lines.Count != 0 )
					WriteRecords(E1R2Lines, "E1R2Lines");
				if ( PRILines.Count != 0 )
					WriteRecords(PRILines, "PRILines");
				if ( S0Lines.Count != 0 )
					WriteRecords(S0Lines, "S0Lines");
				if ( SIPLines.Count != 0 )
					WriteRecords(SIPLines, "SIPLines");
				if ( USPRILines.Count != 0 )
					WriteRecords(USPRILines, "USPRILines");
				if ( VoIPLines.Count != 0 )
					WriteRecords(VoIPLines, "VoIPLines");
				if ( IPOlines.Count != 0 )
					WriteRecords(IPOlines, "IPOfficeLines");
						
				_writer.WriteEndElement();
			}
				
			if ( _visManager.IsVisible( typeof( ManagedCfgExtn ), _type) )
			{
				// In ABG user mode, extensions go straight under ws_object with no Extensions
				// element, and Users below follow the same rule.
				if(ManagedCfgSystem.IsTemplateTypeABGUser == true)
					WriteRecords(system.Extensions());
				else
					WriteRecords(system.Extensions(), "Extensions");
			}
				
			if ( _visManager.IsVisible( typeof( ManagedCfgShortCode), _type) )
				WriteRecords(system.ShortCodes(), "ShortCodes");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgUserRights), _type) )
				WriteRecords(system.UserRights(), "UserRights");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgHuntGroup), _type) )
				WriteRecords(system.HuntGroups(), "HuntGroups");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgUser), _type) )
			{
				if(ManagedCfgSystem.IsTemplateTypeABGUser == true)
					WriteRecords(system.Users());
				else
					WriteRecords(system.Users(), "Users");
			}
				
			if ( _visManager.IsVisible( typeof( ManagedCfgInCallRoute), _type)  && !ManagedCfgSystem.IsSystemTypeABGLinux)
				WriteRecords(system.InCallRoutes(), "IncomingCallRoutes");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgLCR), _type) )
				WriteRecords(system.LCRs(), "LCRs");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgARS), _type) )
				WriteRecords(system.AlternateRoutes(), "AlternateRoutes");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgAccountCode), _type) )
				WriteRecords(system.AccountCodes(), "AccountCodes");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgDirectory), _type) )
				WriteRecords(system.Directories(true), "Directories");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgTimeProfile), _type)  && !ManagedCfgSystem.IsSystemTypeABGLinux)
				WriteRecords(system.TimeProfiles(), "TimeProfiles");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgFirewallProfile), _type) )
				WriteRecords(system.FirewallProfiles(), "FirewallProfiles");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgWirelessLAN), _type) )
				WriteRecords(system.WirelessLANs(), "WirelessLANs");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgAutoAttendant), _type) )
				WriteRecords(system.AutoAttendants(), "AutoAttendants");
				
			// The E911 system is written only when the system reports IsE911System, and the single
			// object is wrapped in a list like the system above.
			if ( _visManager.IsVisible( typeof( ManagedCfgE911System), _type)  && !ManagedCfgSystem.IsSystemTypeABGLinux && _system.IsE911System)
			{
				ArrayList temp = new ArrayList(1);
				temp.Add(_system.E911);
					
				WriteRecords(temp, "E911Systems");
			}
				
			// Zones also depend on IsE911System, but not on the ABG Linux flag.
			if ( _visManager.IsVisible( typeof( ManagedCfgE911Zone), _type) && _system.IsE911System)
				WriteRecords(system.E911Zones(), "E911Zones");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgLicence), _type) )
				WriteRecords(system.Licenses(), "Licenses");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgIPRoute), _type) && !ManagedCfgSystem.IsSystemTypeABGLinux)
				WriteRecords(system.IPRoutes(), "IPRoutes");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgIPSecPolicy), _type) )
				WriteRecords(system.IPSecPolicies(), "IPSecPolicies");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgTunnel), _type) && !ManagedCfgSystem.IsSystemTypeABGLinux)
			{
				// Tunnels are collected by record-type index instead of a list accessor:
				// GetRecordCount gives n, and indices 0 to n-1 are fetched.
				int count = system.GetRecordCount(ManagedRecord.ManagedRecordType.mRecordTunnel);
				ArrayList temp = new ArrayList();
					
				for(int i = 0; i < count; ++i)
					temp.Add(system.GetRecordByIndex(ManagedRecord.ManagedRecordType.mRecordTunnel, i));
					
				WriteRecords(temp, "Tunnels");
			}
				
			if ( _visManager.IsVisible( typeof( ManagedCfgVLAN), _type) )
				WriteRecords(system.VLANs(), "VLANs");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgService), _type)  && !ManagedCfgSystem.IsSystemTypeABGLinux)
				WriteRecords(system.Services(), "Services");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgWANPort), _type)  && !ManagedCfgSystem.IsSystemTypeABGLinux)
				WriteRecords(system.WANPorts(), "WANPorts");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgRAS), _type)  && !ManagedCfgSystem.IsSystemTypeABGLinux)
				WriteRecords(system.RASs(), "RASs");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgAuthorizationCode), _type) )
				WriteRecords(system.AuthorizationCodes(), "AuthorizationCodes");
				
			if ( _visManager.IsVisible( typeof( ManagedCfgAuthorizationCode), _type) )
				WriteRecords(system.Locations(), "Locations");
				
				
		}
		
		// Closes ws_object and data in ABG user mode, or the single configuration root otherwise,
		// matching what was opened at the top.
		if(ManagedCfgSystem.IsTemplateTypeABGUser == true)
		{
			_writer.WriteEndElement();
			_writer.WriteEndElement();
		}
		else
			_writer.WriteEndElement();
		
		_writer.Close();
	}
	///<summary>function which writes each user in list into xml file</summary>
	///<param name="records">user list</param>
	private void DoWriteUsers(ManagedCfgSystem system, ArrayList records, string domainname)
	{
		// If system is null or records is empty, nothing is opened or written. records itself must
		// not be null, because its Count is read.
		if( system != null && records.Count > 0)
		{
			
			
			string _extensionType;
			ManagedRecord r;
			string _fullname;
			string[] _full;
			string _surname;
			// The middle name is reset for every user below, so it does not carry over from the
			// previous one.
			string _middlename = string.Empty;
			
			_writer.Open();
			
			_writer.WriteStartElement("tns:users");
			_writer.WriteAttribute("xmlns:tns", "http://xml.vendor.example/schema/import");
			_writer.WriteAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
			_writer.WriteAttribute("xsi:schemaLocation", "http://xml.vendor.example/schema/import userimport.xsd");
			
			
			for(int i=0; i<records.Count; i++)
			{
				// Each record is cast to ManagedCfgUser below, so the list must hold only users.
				r = (ManagedRecord) records[i];
				ManagedRecord ext = null;
				
				// A user with an empty extension number keeps ext null. Otherwise a linear scan
				// finds the first extension, in system order, whose number equals the user's.
				if(!string.IsNullOrEmpty(((ManagedCfgUser)r).Extn))
				{
					foreach(ManagedRecord t in _system.Extensions())
					{
						if(((ManagedCfgExtn)t).Extn == ((ManagedCfgUser)r).Extn)
						{
							ext = t;
							break;
						}
					}
				}
				
				// Each user gets a tns:user element with fixed authentication, name parts, login,
				// passwords and one primary commProfileSet.
				_writer.WriteStartElement("tns:user");
				_writer.WriteElement("authenticationType", "basic");
				
				if(string.IsNullOrEmpty(((ManagedCfgUser)r).FullName))
				{
					_fullname = string.Empty;
					_surname = string.Empty;
					_middlename = string.Empty;
				}
				else
				{
					int no = 0;
					_middlename = string.Empty;
					// The trimmed full name is split on single spaces: "First Middle Other Last"
					// gives givenName First, middleName "Middle Other" and surname Last. A
					// one-word name becomes both givenName and surname with an empty middle name,
					// and a double space adds an empty piece that Trim removes.
					_full = ((ManagedCfgUser)r).FullName.Trim().ToString().Split(Convert.ToChar(" "));
					int count = _full.Length;
					_fullname = _full[0];
					no = count - 1;
					_surname = _full[no];
					for(int j=1; j < count-1; j++)
					{
						_middlename += _full[j] + " ";
					}
					_middlename = _middlename.Trim().ToString();
				}
				
				_writer.WriteElement("givenName", _fullname);
				_writer.WriteElement("loginName", ((ManagedCfgUser)r).Name.ToString() + "@" + domainname);
				_writer.WriteElement("middleName", _middlename);
				_writer.WriteElement("surname", _surname);
				// Both the password and the login code pass through
				// ManagedAssistant.CSVScramblePassword with true before they are written.
				_writer.WriteElement("userPassword", ManagedAssistant.CSVScramblePassword(((ManagedCfgUser)r).Password.ToString(), true));
				_writer.WriteElement("commPassword", ManagedAssistant.CSVScramblePassword(((ManagedCfgUser)r).LoginCode.ToString(), true));
				
				_writer.WriteStartElement("commProfileSet");
				_writer.WriteElement("commProfileSetName", "Primary");
				_writer.WriteElement("isPrimary", "true");
				_writer.WriteStartElement("commProfileList");
				_writer.WriteStartElement("commProfile");
				_writer.WriteAttribute("xsi:type", "csm:xmlB5800UserProfile");
				_writer.WriteAttribute("xmlns:csm", "http://xml.vendor.example/schema/import_csm_b5800");
				_writer.WriteElement("commProfileType", "IP Office");
				_writer.WriteElement("csm:deviceName", _system.Name.ToString());
				_writer.WriteElement("csm:extension", ((ManagedCfgUser)r).Extn);
				if(ext != null)
				{
					_extensionType = "";
					ManagedCfgExtn _SIPEXT = (ManagedCfgExtn)ext;
					// The extension type's integer value selects a fixed label for cases 1, 2, 3,
					// 4, 9 and 10; any other value falls back to the TypeInfo's own ToString.
					switch ((int)_SIPEXT.TypeInfo.Type)
						{
							case 1: _extensionType = "H323";break;
							case 2: _extensionType = "IPDECT";break;
							case 3: _extensionType = "Sip";break;
							case 4: _extensionType = "SIPDECT";break;
							case 9: _extensionType = "Digital";break;
							case 10: _extensionType = "Analog";break;
							default: _extensionType = _SIPEXT.TypeInfo.ToString();break;
						}
					_writer.WriteElement("csm:extensionType", _extensionType);
				}
				else
				{
					// Without a matching extension, the element is still written, with empty text.
					_writer.WriteElement("csm:extensionType", "");
				}
				
				_writer.WriteElement("csm:deleteExtOnUserDelete", "true");
				
				// Namespace writing is on only while the extension and user records are dumped,
				// and it is switched off again before the next user's fixed elements.
				_writer.SetNamespaceWriting(true);
				_writer.WriteStartElement("data");
				_writer.WriteStartElement("ws_object");
				
				if( ext != null)
				{
					// A matched extension is dumped before the user record, inside the same
					// ws_object.
					ext.ToXml(_writer);
				}
				
				r.ToXml(_writer);
				
				// These six end elements close, in order, ws_object, data, commProfile,
				// commProfileList, commProfileSet and tns:user; with one missing, the next user
				// would nest inside this one.
				_writer.WriteEndElement();
				_writer.WriteEndElement();
				
				_writer.WriteEndElement();
				_writer.WriteEndElement();
				_writer.WriteEndElement();
				_writer.WriteEndElement();
				_writer.SetNamespaceWriting(false);
				
			}//for(int i=0; i<records.Count; i++)
			
			// Closes the tns:users root after the last user.
			_writer.WriteEndElement();
			
			_writer.SetNamespaceWriting(false);
			
			_writer.Close();
		}
	}
	
	/// <summary>
	/// Write a list of specific type of line to the XML file...
	/// </summary>
	/// <param name="records"></param>
	private void WriteRecords(ArrayList records)
	{
		// This unwrapped variant is used only in ABG user mode, so the records sit directly under
		// the current element.
		for (int i = 0; i < records.Count; ++i)
			((ManagedRecord)records[i]).ToXml(_writer);
	}
	
	///<summary>Write a list of specific type of line to the XML file...</summary>
	private void WriteRecords(ArrayList records, string name)
	{
		// The named element is always emitted, so an empty list gives an empty section; any item
		// that is not a ManagedRecord makes the cast throw.
		_writer.WriteStartElement(name);
		for (int i = 0; i < records.Count; ++i)
			((ManagedRecord)records[i]).ToXml(_writer);
		_writer.WriteEndElement();
	}
	
	

	//this class writes xml
	private ManagedCfgSystem _system;
	private TemplateType _type;
	/// <summary>
	/// Replaced by every public call; DoWrite, DoWriteUsers and WriteRecords all write through
	/// whichever writer was set last.
	/// </summary>
	private ManagedXMLWriter _writer;
	/// <summary>
	/// Fixed by the constructor: the template manager when a type is given, the default manager
	/// otherwise.
	/// </summary>
	private IVisibilityManager _visManager;
}
