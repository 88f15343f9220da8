/*
 * Wraps a native CfgApplicationProactive record through a pointer, so every property reads or
 * writes the native fields directly rather than a managed copy. Enum-like byte fields are returned
 * as freshly built Id objects, and the string fields are copied in and out of fixed-size native
 * buffers with capacities of 34 and 16. The dialer settings, followed by each entry of ServerList
 * as a ManagedCfgProactiveIPOfficeServer, can be rendered as a bar-delimited string or as XML
 * elements, and they can be read back from XML. ValidateRemoteExt checks ExtnStart against the
 * system's local number length and against existing extensions, using the system object passed to
 * the constructor.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;

public partial class ManagedCfgApplicationProactive
{
	/// <summary>
	/// The system object that ValidateRemoteExt uses for the telephony local number length and the
	/// extension list. ManagedSystemObj also exposes it.
	/// </summary>
	ManagedCfgSystem _mSystem;
	
	/// <summary>
	/// Every property dereferences this pointer. Only the ExtnStart getter checks it for null, so
	/// the other accessors require a valid native record.
	/// </summary>
	unsafe CfgApplicationProactive *_mApplicationProactive;
	
	/// <summary>
	/// Both arguments are stored as given, so changes made through this wrapper land in the
	/// caller's native record.
	/// </summary>
	public unsafe ManagedCfgApplicationProactive( ManagedCfgSystem sys, CfgApplicationProactive *mApplicationProactive )
	{
		_mSystem = sys;
		_mApplicationProactive = mApplicationProactive;
	}
	public unsafe ManagedOutDialerModeTypeId OutDialerModeType
	{
		// Each read builds a new Id object from the stored byte. Each write stores only
		// value.Value, cast to byte.
		get { ManagedOutDialerModeTypeId tmp = new ManagedOutDialerModeTypeId();tmp.SetValue( _mApplicationProactive->OutDialerModeType ); return tmp;}
		set { _mApplicationProactive->OutDialerModeType = (byte)value.Value;}
	}
	public unsafe ManagedDialModeTypeId DialModeType
	{
		get { ManagedDialModeTypeId tmp = new ManagedDialModeTypeId();tmp.SetValue( _mApplicationProactive->DialModeType ); return tmp;}
		set { _mApplicationProactive->DialModeType = (byte)value.Value;}
	}
	public unsafe ManagedRecordModeTypeId RecordModeType
	{
		get { ManagedRecordModeTypeId tmp = new ManagedRecordModeTypeId();tmp.SetValue( _mApplicationProactive->RecordModeType ); return tmp;}
		set { _mApplicationProactive->RecordModeType = (byte)value.Value;}
	}
	public unsafe ManagedRecordManualControlsTypeId RecordManualControlsType
	{
		get { ManagedRecordManualControlsTypeId tmp = new ManagedRecordManualControlsTypeId();tmp.SetValue( _mApplicationProactive->RecordManualControlsType ); return tmp;}
		set { _mApplicationProactive->RecordManualControlsType = (byte)value.Value;}
	}
	public unsafe ManagedHoldMusicModeTypeId HoldMusicModeType
	{
		get { ManagedHoldMusicModeTypeId tmp = new ManagedHoldMusicModeTypeId();tmp.SetValue( _mApplicationProactive->HoldMusicModeType ); return tmp;}
		set { _mApplicationProactive->HoldMusicModeType = (byte)value.Value;}
	}
	public unsafe string DisplayName
	{
		get {return new string( _mApplicationProactive->DisplayName);}
		// CopyManagedString writes into the native buffer with a capacity of 34. The same capacity
		// is used for DisplayString and VMProCallFlow.
		set {ManagedAssistant.CopyManagedString( _mApplicationProactive->DisplayName, value, 34);}
	}
	public unsafe string DisplayString
	{
		get {return new string( _mApplicationProactive->DisplayString);}
		set {ManagedAssistant.CopyManagedString( _mApplicationProactive->DisplayString, value, 34);}
	}
	public unsafe string VMProCallFlow
	{
		get {return new string( _mApplicationProactive->VMProCallFlow);}
		set {ManagedAssistant.CopyManagedString( _mApplicationProactive->VMProCallFlow, value, 34);}
	}
	public unsafe string ExtnStart
	{
		// Returns null when the wrapper pointer or the ExtnStart buffer address is zero. Callers
		// treat that null as empty through string.IsNullOrEmpty, and string concatenation renders
		// it as nothing.
		get { if(_mApplicationProactive != null && (CfgApplicationProactive *)(_mApplicationProactive->ExtnStart) != (CfgApplicationProactive *)0){
            return new string( _mApplicationProactive->ExtnStart);}
        return null;}
		// ExtnStart has a smaller buffer than the other strings, with a capacity of 16.
		set {ManagedAssistant.CopyManagedString( _mApplicationProactive->ExtnStart, value, 16);}
	}
	public unsafe uint ExtnRange
	{
		// The native field is 16 bits wide, so the range read back is always between 0 and 65535.
		get {return Convert.ToUInt16(_mApplicationProactive->ExtnRange);}
		set {_mApplicationProactive->ExtnRange = (ushort)(value);}
	}
	public unsafe CfgApplicationProactive* CfgApplication
	{
		get {return _mApplicationProactive;}
	}
	public ManagedCfgSystem ManagedSystemObj
	{
		get {return _mSystem;}
	}
	public unsafe ushort CallBackTimer
	{
		get {return _mApplicationProactive->CallBackTimer;}
		set {_mApplicationProactive->CallBackTimer = value;}
	}

	public unsafe string ToSingleBarDialerString_v9onwards()
	{
		String toSingleBarStr;
		String delim= "|";
		toSingleBarStr = "";
		// Enum fields are written as the text that GetTypeText gives for their native value, not
		// as the raw number.
		toSingleBarStr += ManagedOutDialerModeType.GetTypeText(OutDialerModeType.Native) + delim;
		toSingleBarStr += ManagedDialModeType.GetTypeText(DialModeType.Native) + delim;
		toSingleBarStr += ManagedRecordModeType.GetTypeText(RecordModeType.Native) + delim;
		toSingleBarStr += ManagedRecordManualControlsType.GetTypeText(RecordManualControlsType.Native) + delim;
		toSingleBarStr += Convert.ToUInt16(_mApplicationProactive->CallBackTimer) + delim;
		toSingleBarStr += ManagedHoldMusicModeType.GetTypeText(HoldMusicModeType.Native) + delim;
		string displayName = new string( _mApplicationProactive->DisplayName);
		toSingleBarStr += displayName + delim;
		string displayString = new string( _mApplicationProactive->DisplayString);
		toSingleBarStr += displayString + delim;
		string VMProCallFlow = new string( _mApplicationProactive->VMProCallFlow);
		toSingleBarStr += VMProCallFlow + delim;
		toSingleBarStr += ExtnStart + delim;
		toSingleBarStr += Convert.ToUInt16(_mApplicationProactive->ExtnRange);

		toSingleBarStr += "!";
		// The direct cast throws InvalidCastException if ServerList holds any item of another
		// type.
		for(int inx=0; inx<ServerList.Count; inx++) 
		{
			ManagedCfgProactiveIPOfficeServer MS = (ManagedCfgProactiveIPOfficeServer)ServerList[inx];
			toSingleBarStr += MS.FirstTrunk + delim;
			toSingleBarStr += MS.LastTrunk	 + delim;
			toSingleBarStr += MS.LineGroupId + delim;
			toSingleBarStr += MS.Marked + delim;
			toSingleBarStr += MS.RemoteIP.ToString();
			toSingleBarStr += "~";
		}
		return toSingleBarStr;
	}
	/// <summary>
	/// Produces a header whose layout mirrors ToSingleBarDialerString: settings names, then "!",
	/// then one server's field names ending with "~". The header names the server fields once,
	/// however many servers the data string has. Any change to field order must be made in both
	/// methods.
	/// </summary>
	public static string DialerParameterNames(string delimiter)
	{
		string names = string.Empty;
		names += "OutDialerModeType" + delimiter;
		names += "DialModeType" + delimiter;
		names += "RecordModeType" + delimiter;
		names += "RecordManualControlsType" + delimiter;
		names += "CallBackTimer" + delimiter;
		names += "HoldMusicModeType" + delimiter;
		names += "DisplayName" + delimiter;
		names += "DisplayString" + delimiter;
		names += "VMProCallFlow" + delimiter;
		names += "ExtnStart" + delimiter;
		names += "ExtnRange";

		names += "!";
		names += "FirstTrunk" + delimiter;
		names += "LastTrunk" + delimiter;
		names += "LineGroupId" + delimiter;
		names += "Marked" + delimiter;
		names += "RemoteIP";
		names += "~";
		return names;
	}

	/// <summary>
	/// Writes the settings as sibling elements at the writer's current position, followed by one
	/// ServerList element with a Server child per entry. The writer's current object is swapped to
	/// this wrapper for the duration and then put back.
	/// </summary>
	public unsafe void DialerToXml( ManagedXMLWriter writer )
	{
        object previousSetObject = writer.GetObject();
        writer.SetObject( this );
        writer.WriteElement("OutDialerModeType", ManagedOutDialerModeType.GetTypeText(OutDialerModeType.Native));
        writer.WriteElement("DialModeType", ManagedDialModeType.GetTypeText(DialModeType.Native));
        writer.WriteElement("RecordModeType", ManagedRecordModeType.GetTypeText(RecordModeType.Native));
        writer.WriteElement("RecordManualControlsType", ManagedRecordManualControlsType.GetTypeText(RecordManualControlsType.Native));
        writer.WriteElement("CallBackTimer", Convert.ToUInt16(_mApplicationProactive->CallBackTimer).ToString());
        writer.WriteElement("HoldMusicModeType", ManagedHoldMusicModeType.GetTypeText(HoldMusicModeType.Native));
        string displayName = new string( _mApplicationProactive->DisplayName);
        writer.WriteElement("DisplayName", displayName);
        string displayString = new string( _mApplicationProactive->DisplayString);
        writer.WriteElement("DisplayString", displayString);
        string VMProCallFlow = new string( _mApplicationProactive->VMProCallFlow);
        writer.WriteElement("VMProCallFlow", VMProCallFlow);
        writer.WriteElement("ExtnStart", ExtnStart);
        writer.WriteElement("ExtnRange", Convert.ToUInt16(_mApplicationProactive->ExtnRange).ToString());


        writer.WriteStartElement("ServerList");
        for(int inx=0; inx<ServerList.Count; inx++) 
        {
            // With the "as" cast, an item of another type yields null, and reading its properties
            // then throws NullReferenceException.
            ManagedCfgProactiveIPOfficeServer primaryServer = ServerList[inx] as ManagedCfgProactiveIPOfficeServer;
            writer.WriteStartElement("Server");
            writer.WriteElement("FirstTrunk", primaryServer.FirstTrunk.ToString());
            writer.WriteElement("LastTrunk", primaryServer.LastTrunk.ToString());
            writer.WriteElement("LineGroupId", primaryServer.LineGroupId.ToString());
            writer.WriteElement("Marked", primaryServer.Marked.ToString());
            writer.WriteElement("RemoteIP", primaryServer.RemoteIP.ToString());
            writer.WriteEndElement();  // </Server> 
        } // for
        writer.WriteEndElement(); // </ServerList>

        writer.SetObject(previousSetObject);
    } // DialerToXml

	/// <summary>
	/// Each element falls back to the current value when absent, so missing elements leave fields
	/// unchanged. A server list in the XML replaces the current one, never merged, whatever
	/// bMerge says.
	/// </summary>
	public unsafe void DialerFromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
        // A null node leaves every field untouched.
        if(node != null)
        {
            XmlNodeConfigReader nodeReader = new XmlNodeConfigReader(node); 
            ManagedCfgProactiveIPOfficeServer primaryServer;
            string val;
            // The current value's text is passed as the default, so an absent element rewrites the
            // same value. The text is converted through FromEnumString and stored as a byte.
            val = nodeReader.SelectXmlElementValue(OutDialerModeType.GetTypeText(), "OutDialerModeType");
            ManagedOutDialerModeTypeId OutDialerModeTypeVal = new ManagedOutDialerModeTypeId();
            ManagedOutDialerModeTypeId tempManagedOutDialerModeTypeId = OutDialerModeType;
            OutDialerModeTypeVal.SetValue(GenericEnumClass<OutDialerModeType>.FromEnumString(val));
            _mApplicationProactive->OutDialerModeType = (byte)OutDialerModeTypeVal.Value;
            
            val = nodeReader.SelectXmlElementValue(DialModeType.GetTypeText(), "DialModeType");
            ManagedDialModeTypeId DialModeTypeVal = new ManagedDialModeTypeId();
            ManagedDialModeTypeId tempManagedDialModeType = DialModeType;
            DialModeTypeVal.SetValue(GenericEnumClass<DialModeType>.FromEnumString(val));
            _mApplicationProactive->DialModeType = (byte)DialModeTypeVal.Value;

            val = nodeReader.SelectXmlElementValue(RecordModeType.GetTypeText(), "RecordModeType");
            ManagedRecordModeTypeId RecordModeTypeVal = new ManagedRecordModeTypeId();
            ManagedRecordModeTypeId tempManagedRecordModeType = RecordModeType;
            RecordModeTypeVal.SetValue(GenericEnumClass<RecordModeType>.FromEnumString(val));
            _mApplicationProactive->RecordModeType = (byte)RecordModeTypeVal.Value;

            val = nodeReader.SelectXmlElementValue(RecordManualControlsType.GetTypeText(), "RecordManualControlsType");
            ManagedRecordManualControlsTypeId RecordManualControlsTypeVal = new ManagedRecordManualControlsTypeId();
            ManagedRecordManualControlsTypeId tempManagedRecordManualControlType = RecordManualControlsType;
            RecordManualControlsTypeVal.SetValue(GenericEnumClass<RecordManualControlsType>.FromEnumString(val));
            _mApplicationProactive->RecordManualControlsType = (byte)RecordManualControlsTypeVal.Value;
            
            ushort f_ushort;
            // Convert.ToUInt16 throws on non-numeric text or values above 65535. Any fields
            // already assigned above keep their new values.
            f_ushort = Convert.ToUInt16(nodeReader.SelectXmlElementValue(_mApplicationProactive->CallBackTimer.ToString(),"CallBackTimer"));
            _mApplicationProactive->CallBackTimer=f_ushort;

            val = nodeReader.SelectXmlElementValue(HoldMusicModeType.GetTypeText(), "HoldMusicModeType");
            ManagedHoldMusicModeTypeId HoldMusicModeTypeVal = new ManagedHoldMusicModeTypeId();
            ManagedHoldMusicModeTypeId tempManagedHoldMusicType = HoldMusicModeType;
            HoldMusicModeTypeVal.SetValue(GenericEnumClass<HoldMusicModeType>.FromEnumString(val));
            _mApplicationProactive->HoldMusicModeType = (byte)HoldMusicModeTypeVal.Value;

            // Each string field reads its current buffer first to serve as the default, then
            // copies the result back with the same capacity as its setter.
            string displayName = new string( _mApplicationProactive->DisplayName);
            string val1 = nodeReader.SelectXmlElementValue(displayName,"DisplayName");
            ManagedAssistant.CopyManagedString( _mApplicationProactive->DisplayName, val1, 34);

            string displayString = new string( _mApplicationProactive->DisplayString);
            string val2 = nodeReader.SelectXmlElementValue(displayString,"DisplayString");
            ManagedAssistant.CopyManagedString( _mApplicationProactive->DisplayString, val2, 34);

            string VMProCallFlow = new string( _mApplicationProactive->VMProCallFlow);
            string val3 = nodeReader.SelectXmlElementValue(VMProCallFlow, "VMProCallFlow");
            ManagedAssistant.CopyManagedString( _mApplicationProactive->VMProCallFlow, val3, 34);

            // The default may be null when the ExtnStart getter finds no buffer.
            string val4 = nodeReader.SelectXmlElementValue(ExtnStart, "ExtnStart");
            ManagedAssistant.CopyManagedString( _mApplicationProactive->ExtnStart, val4, 16);

            uint f_uint = Convert.ToUInt16(_mApplicationProactive->ExtnRange);
            // Parsed as UInt32, then narrowed to the 16-bit native field.
            f_uint = Convert.ToUInt32(nodeReader.SelectXmlElementValue(f_uint.ToString(), "ExtnRange"));
            _mApplicationProactive->ExtnRange = (ushort) f_uint;
            
            // Without a ServerList element the current servers are kept.
            XmlNode serverListNode = node.SelectSingleNode("ServerList");
            if (serverListNode == null)
                return;
            // Each Server child becomes a newly allocated server, so any child element that is
            // missing takes the fresh object's defaults. For RemoteIP that default is 0.0.0.0.
            XmlNodeList cnodes = serverListNode.SelectNodes("Server");
            ArrayList tempServerList = new ArrayList();
            foreach (XmlNode cnode in cnodes) 
            {
                primaryServer = new ManagedCfgProactiveIPOfficeServer();
                nodeReader = new XmlNodeConfigReader(cnode);
                int f_int;
                f_int = primaryServer.FirstTrunk;
                primaryServer.FirstTrunk = Convert.ToInt32((nodeReader.SelectXmlElementValue(f_int.ToString(),"FirstTrunk")));
                f_int = primaryServer.LastTrunk;
                primaryServer.LastTrunk = Convert.ToInt32((nodeReader.SelectXmlElementValue(f_int.ToString(),"LastTrunk")));
                long f_long=primaryServer.LineGroupId;
                primaryServer.LineGroupId = Convert.ToInt64((nodeReader.SelectXmlElementValue(f_long.ToString(),"LineGroupId")));
                bool f_bool = primaryServer.Marked;
                primaryServer.Marked = Convert.ToBoolean(nodeReader.SelectXmlElementValue(f_bool.ToString(),"Marked"));
                // IPAddress.Parse throws FormatException on malformed text.
                primaryServer.RemoteIP = IPAddress.Parse(nodeReader.SelectXmlElementValue(primaryServer.RemoteIP.ToString(),"RemoteIP"));
                tempServerList.Add(primaryServer);
            }
                // The list is assigned only after every Server child has parsed, so an exception
                // part way through leaves the previous ServerList in place.
                ServerList = tempServerList;

        } // if
    }//DialerFromXml

	/// <summary>
	/// Builds the inclusive block from ExtnStart to ExtnStart + ExtnRange - 1, where a range of 0
	/// means the single number. The method returns true as soon as any system extension falls
	/// inside that block. For example, start "200" with range 10 covers 200 to 209, so an extension
	/// "205" returns true. An empty ExtnStart gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsDuplicateExtnFromDialerRange(ManagedCfgSystem msystem)
	{
        bool tmp = true;
		uint range_val;
		uint end_val,start_val;
        bool retValue=false;
        if(this == null)
			return false;
		if (string.IsNullOrEmpty(ExtnStart) == tmp)
			return false;
		// Convert.ToUInt32 throws FormatException if ExtnStart is not numeric.
		start_val = Convert.ToUInt32(ExtnStart);
		if (Convert.ToUInt16(_mApplicationProactive->ExtnRange) == 0)
			end_val = start_val;

		else
		{
			uint range = Convert.ToUInt16(_mApplicationProactive->ExtnRange);
			// The sum is formed in 64 bits, and Convert.ToUInt32 throws OverflowException if the
			// end exceeds the UInt32 range.
			end_val = Convert.ToUInt32(Convert.ToUInt64(ExtnStart) + range - 1);
		}

   		foreach (ManagedCfgExtn ext in msystem.Extensions())
		{
			range_val = 0;
			// An extension with an empty number is compared as 0, so it matches only a block that
			// starts at 0.
			if (string.IsNullOrEmpty(ext.Extn) == false)
				range_val = Convert.ToUInt32(ext.Extn);
			if((range_val >= start_val) && (range_val <= end_val))
			{
				retValue = true;
				break;
			}
		}
        return retValue;
	}// IsDuplicateExtnFromDialerRange

	/// <summary>
	/// Returns true when LocalNumberLength is empty or zero, meaning no length is enforced.
	/// Otherwise extn must have exactly that many characters. For example, with a length of "4",
	/// "2001" passes and "201" fails. A non-numeric LocalNumberLength makes Convert.ToInt32 throw.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsExtnNumberLengthConformance(ManagedCfgSystem msystem, string extn)
	{
        bool tmp = true;

		if (this == null)
			return false;
		if (msystem.Telephony.LocalNumberLength == string.Empty)
			return tmp;
		int tel_localnolength;

		tel_localnolength = Convert.ToInt32(msystem.Telephony.LocalNumberLength);
		if (Convert.ToInt32(tel_localnolength) == 0)
			return tmp;

		if (extn.Length == tel_localnolength)
			return tmp;
		else
			return false;
	}// IsExtnNumberLengthConformance

	/// <summary>
	/// Returns a list holding at most one ValidationErrorInfo, or an empty list when ExtnStart
	/// passes. With no local number length set, ExtnStart must be 2 to 9 characters long. Otherwise
	/// it must match that length. Only if it passes these checks is it tested for clashes with
	/// existing extensions.
	/// </summary>
	public ArrayList ValidateRemoteExt()
	{
		ArrayList alErrorList = new ArrayList();
        int tel_localnolength = 0;
		// An empty or null LocalNumberLength counts as 0, which means no length is enforced.
		if (!string.IsNullOrEmpty(_mSystem.Telephony.LocalNumberLength))
			tel_localnolength = Convert.ToInt32(_mSystem.Telephony.LocalNumberLength);
        if (this != null)
		if (!string.IsNullOrEmpty(ExtnStart) && (tel_localnolength == 0))
		{
			// Checks the number of characters, not the numeric value: "5" fails, "12345" passes.
			if ((ExtnStart.Length < 2) || (ExtnStart.Length > 9))
			{
				ValidationErrorInfo vi = new ValidationErrorInfo(
						_mSystem, ValidationErrorType.Error, "ExtnStart",
						ValidationHelpers.GetLocalisedString("REMOTE_DIALER_EXTN_LEN_ERR"));
				alErrorList.Add(vi);
				return alErrorList;
			}
				
		}

		// When tel_localnolength is 0, the conformance check always passes. This branch therefore
		// reports only when a nonzero length is configured, and it formats that length into the
		// message.
		if (!string.IsNullOrEmpty(ExtnStart) && (IsExtnNumberLengthConformance(_mSystem, ExtnStart) == false))
		{
            String strErrMsg = string.Format(ValidationException.ErrorMessage("ExtnNumberNonConformance"),
                tel_localnolength);

				ValidationErrorInfo vi = new ValidationErrorInfo(
						_mSystem, ValidationErrorType.Error, "ExtnStart",strErrMsg);
				alErrorList.Add(vi);
		}
		else if (IsDuplicateExtnFromDialerRange(_mSystem))
		{
            ValidationErrorInfo vi = new ValidationErrorInfo(
                _mSystem, ValidationErrorType.Error, "ExtnStart",
                ValidationHelpers.GetLocalisedString("EXISTING_EXTN_IN_DIALER_RANGE"));
            alErrorList.Add(vi);
		}
        
        return alErrorList;
	} // ValidateRemoteExt
} // class ManagedCfgApplicationProactive
