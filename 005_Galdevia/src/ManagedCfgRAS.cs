/*
 * Exposes one unmanaged RAS configuration record to managed code and converts it to and from XML.
 * Each property reads or writes the record's memory directly through the pointer kept by the
 * constructor, so a change is visible at once to anything else that holds the same record. ToXml
 * and FromXml go through the fields in the same order, handing the embedded PPP sub-record to
 * ManagedCfgPPP. Merge updates ICR entries and IP routes that use the name when a rename is
 * detected, before handing off to the base class. The remaining overrides tell the base class that
 * Name is the key and which fields to display.
 */
using System;
using System.Xml;
using System.Net;
using System.Runtime.InteropServices;

[TemplateConfigItem(TemplateType.ABGSystem)]
[RecordType(RecordTypeEnum.mRecordRAS)]
public unsafe class ManagedCfgRAS : ManagedRecord
{
	/// <summary>
	/// The record is passed to the base as a ConfigObj pointer and also kept here as a CfgRAS
	/// pointer, so both refer to the same memory.
	/// </summary>
	public unsafe ManagedCfgRAS(ManagedCfgSystem managedParent, CfgRAS* record) 
		: base(managedParent, ManagedRecordType.mRecordRAS, (ConfigObj*)record)
	{
		try
		{
			_cfgRAS = record;
		}
		catch
		{
			// If storing the pointer fails, the base part that is already built is disposed before
			// the exception is rethrown, so a failed construction leaves nothing half set up.
			base.Dispose(true);
			throw;
		}
	}// ctor

	//*****************************************************************************
	//*************  Public properties
#region Public properties
	//*****************************************************************************
	
	//*****************************************************************************
	// AutoGUID
	//*****************************************************************************
	public string ManagedGUID
	{
		get
		{
			return ManagedAssistant.GuidAsString(_cfgRAS->ManagedGUID_);
		}
		set
		{
			ManagedAssistant.CopyGuidFromString(_cfgRAS->ManagedGUID_, value);
		}
	}// autoguid
	//*****************************************************************************
	// Name
	//*****************************************************************************
	public string Name
	{
		get
		{
			return new string(_cfgRAS->szName_);
		}
		set
		{
			// Passes 16 as the buffer size for the Name field; Extn and ComPort below use the same
			// size.
			ManagedAssistant.CopyManagedString(_cfgRAS->szName_, value, 16);
		}
	}// Name
	//*****************************************************************************
	// Extn
	//*****************************************************************************
	public string Extn
	{
		get
		{
			return new string(_cfgRAS->szExtn_);
		}
		set
		{
			ManagedAssistant.CopyManagedString(_cfgRAS->szExtn_, value, 16);
		}
	}// Extn
	//*****************************************************************************
	// COM Port
	//*****************************************************************************
	public string ComPort
	{
		get
		{
			return new string(_cfgRAS->szComPort_);
		}
		set
		{
			ManagedAssistant.CopyManagedString(_cfgRAS->szComPort_, value, 16);
		}
	}// ComPort

	//*****************************************************************************
	// TA Enabled boolean
	//*****************************************************************************
	public bool TAEnable
	{
		get
		{
			// Only a stored value of exactly 1 reads as true; any other value, including other
			// nonzero values, reads as false.
			return (_cfgRAS->bTAEnable_ == 1) ? true : false;
		}
		set
		{
			_cfgRAS->bTAEnable_ = value;
		}
	}// TAEnable boolean

	//*****************************************************************************
	// Fax Enabled boolean
	//*****************************************************************************
	public bool FaxEnable
	{
		get
		{
			return (_cfgRAS->bFaxEnable_ == 1) ? true : false;
		}
		set
		{
			_cfgRAS->bFaxEnable_ = value;
		}
	}// FaxEnable boolean

    //*****************************************************************************
	// PPTP IP Address
	//*****************************************************************************
	public IPAddress PPTPIPAddress
	{
		get
		{
			return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_cfgRAS->dwPPTPIPAddress_));
		}
		set
		{
			uint ip = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
			_cfgRAS->dwPPTPIPAddress_ = ip;
		}
	}// PPTPIPAddress

	//*****************************************************************************
	// RAS RIP Mode
	//*****************************************************************************
	public RIPModeInfo RASRipMode
	{
		get
		{
			return new RIPModeInfo(_cfgRAS->sRIPMode_);
		}
		set
		{
			// Only the Mode value is kept in the record; the RIPModeInfo object itself is not
			// stored.
			_cfgRAS->sRIPMode_ = value.Mode;
		}
	}// RASRIPMode
  
	//*****************************************************************************
	// WINS IP Address
	//*****************************************************************************
	public IPAddress WINSIPAddress
	{
		get
		{
			return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_cfgRAS->dwWINSIPAddress_));
		}
		set
		{
			uint ip = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
			_cfgRAS->dwWINSIPAddress_ = ip;
		}
	}// WINSIPAddress

	//*****************************************************************************
	// DNS IP Address
	//*****************************************************************************
	public IPAddress DNSIPAddress
	{
		get
		{
			return new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)_cfgRAS->dwDNSIPAddress_));
		}
		set
		{
			uint ip = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
			_cfgRAS->dwDNSIPAddress_ = ip;
		}
	}// DNSIPAddress

	//*****************************************************************************
	// MaxChannels
	//*****************************************************************************
	public int MaxChannels
	{
		get
		{
			return _cfgRAS->nMaxChannels_;
		}
		set
		{
			_cfgRAS->nMaxChannels_ = value;
		}
	}// MaxChannels

	//*****************************************************************************
	// MaxModems
	//*****************************************************************************
	public int MaxModems
	{
		get
		{
			return _cfgRAS->nMaxModems_;
		}
		set
		{
			_cfgRAS->nMaxModems_ = value;
		}
	}// MaxModems

	//*******************************************************************
	//
	//                      PPP.    
	// Description : Provides Get and Set access to the PPP in this RAS
	//               sub record.
	//
	//*******************************************************************
	public ManagedCfgPPP PPP
	{
		set
		{
			// The setter copies the contents of the given PPP record into the embedded Ppp_ field
			// and does not repoint it, so the value passed in stays separate afterwards.
			Module1.CopyCfgPPP(&(_cfgRAS->Ppp_), value.PPP, 0xffffffff);
		}		
		get
		{
			// Every get builds a new wrapper over the embedded Ppp_ field, so two wrappers
			// obtained this way edit the same memory.
			return new ManagedCfgPPP(&(_cfgRAS->Ppp_),this);
		}
	}// PPP


	#endregion

	// *****************************************************************************
	//		Inherited methods
	// *****************************************************************************
	#region Inherited methods

	public override unsafe void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("RAS");
		string strGUID = ManagedAssistant.GuidAsString(_cfgRAS->ManagedGUID_);
		// The GUID is written as an attribute of the RAS element, and FromXml reads it from the
		// same place.
		writer.WriteAttribute("GUID", strGUID.ToString());
		string strName = new string(_cfgRAS->szName_);
		writer.WriteElement("Name", strName.ToString());
		string strExt = new string(_cfgRAS->szExtn_);
		writer.WriteElement("Extension", strExt.ToString());
		string strComPort = new string(_cfgRAS->szComPort_);
		writer.WriteElement("ComPort", strComPort.ToString());
		bool bTAEnable = ((_cfgRAS->bTAEnable_ == 1) ? true : false);
		// Booleans are written in lowercase, for example "true"; Convert.ToBoolean in FromXml
		// reads either case.
		writer.WriteElement("TAEnable", bTAEnable.ToString().ToLower());
		bool bFaxEnable = ((_cfgRAS->bFaxEnable_ == 1) ? true : false);
		writer.WriteElement("FaxEnable", bFaxEnable.ToString().ToLower());
		writer.WriteElement("PPTPIPAddress", PPTPIPAddress.ToString());
		RIPModeInfo ri = new RIPModeInfo(_cfgRAS->sRIPMode_);
		// FromXml looks this value up under the element name "RIPMode" and parses it with
		// Enum.Parse, so the text written here must be an enum member name.
		writer.WriteElement("RASRipMode", "RIPMode", ri.Mode.ToString());
		writer.WriteElement("WINSIPAddress", WINSIPAddress.ToString());
		writer.WriteElement("DNSIPAddress", DNSIPAddress.ToString());
		int nMaxChannels = _cfgRAS->nMaxChannels_;
		writer.WriteElement("MaxChannels", nMaxChannels.ToString());
		int nMaxModems = _cfgRAS->nMaxModems_;
		writer.WriteElement("MaxModems", nMaxModems.ToString());
		// The PPP sub-record writes its own XML inside the RAS element, so it has to come before
		// WriteEndElement.
		new ManagedCfgPPP(&(_cfgRAS->Ppp_), this).ToXml(writer);
		writer.WriteEndElement();
	}

	public override unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		// isMerge is always true, so the GUID block runs only for a full load (bMerge false); a
		// merge keeps the record's existing GUID.
		bool isMerge = true;
		XmlNodeConfigReader cr = new XmlNodeConfigReader(node);
		string strAttrValue;
		if (bMerge != isMerge)
		{
			string strGUIDIn = ManagedAssistant.GuidAsString(_cfgRAS->ManagedGUID_);
			string strGUID = cr.SelectXmlAttributeValue(strGUIDIn, "GUID");
			ManagedAssistant.CopyGuidFromString(_cfgRAS->ManagedGUID_, strGUID);
		}
		// Each field passes its current value along with the element name and then writes the
		// returned string back into the record.
		string strNameIn = new string(_cfgRAS->szName_);
		string strName = cr.SelectXmlElementValue(strNameIn, "Name");
		ManagedAssistant.CopyManagedString(_cfgRAS->szName_, strName, 16);
		string strExtnIn = new string(_cfgRAS->szExtn_);
		string strExtn = cr.SelectXmlElementValue(strExtnIn, "Extension");
		ManagedAssistant.CopyManagedString(_cfgRAS->szExtn_, strExtn, 16);
		string strComPortIn = new string(_cfgRAS->szComPort_);
		string strComPort = cr.SelectXmlElementValue(strComPortIn, "ComPort");
		ManagedAssistant.CopyManagedString(_cfgRAS->szComPort_, strComPort, 16);
		bool bTAEnableIn = ((_cfgRAS->bTAEnable_ == 1) ? true : false);
		// Convert.ToBoolean throws a FormatException for text other than "true" or "false"; any
		// fields already written above stay changed.
		bool bTAEnable = Convert.ToBoolean(cr.SelectXmlElementValue(bTAEnableIn.ToString(), "TAEnable"));
		_cfgRAS->bTAEnable_ = bTAEnable;
		bool FaxEnableIn = ((_cfgRAS->bFaxEnable_ == 1) ? true : false);
		bool bFaxEnable = Convert.ToBoolean(cr.SelectXmlElementValue(FaxEnableIn.ToString(), "FaxEnable"));
		_cfgRAS->bFaxEnable_ = bFaxEnable;
		// IPAddress.Parse throws on text that is not an address. Otherwise the result is converted
		// to network order the same way as the PPTPIPAddress setter.
		uint nAddr = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(cr.SelectXmlElementValue(this.PPTPIPAddress.ToString(), "PPTPIPAddress")).Address);
		_cfgRAS->dwPPTPIPAddress_ = nAddr;
		RIPModeInfo inRIPMode = new RIPModeInfo(_cfgRAS->sRIPMode_);
		string strRIPMode = cr.SelectXmlElementValue(inRIPMode.Mode.ToString(), "RIPMode");
		// Enum.Parse is case-sensitive here and throws for a name that is not an RIPModeEnum
		// member.
		RIPModeInfo value = new RIPModeInfo((RIPModeEnum)Enum.Parse(typeof(RIPModeEnum), strRIPMode));
		_cfgRAS->sRIPMode_ = value.Mode;
		uint nWINSAddr = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(cr.SelectXmlElementValue(this.WINSIPAddress.ToString(), "WINSIPAddress")).Address);
		_cfgRAS->dwWINSIPAddress_ = nWINSAddr;
		uint nDNSAddr = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(cr.SelectXmlElementValue(this.DNSIPAddress.ToString(), "DNSIPAddress")).Address);
		_cfgRAS->dwDNSIPAddress_ = nDNSAddr;
		int nMaxChannelsIn = _cfgRAS->nMaxChannels_;
		// Convert.ToInt32 throws on non-numeric text or a value outside the int range.
		int nMaxChannels = Convert.ToInt32(cr.SelectXmlElementValue(nMaxChannelsIn.ToString(), "MaxChannels"));
		_cfgRAS->nMaxChannels_ = nMaxChannels;
		int nMaxModemsIn = _cfgRAS->nMaxModems_;
		int nMaxModems = Convert.ToInt32(cr.SelectXmlElementValue(nMaxModemsIn.ToString(), "MaxModems"));
		_cfgRAS->nMaxModems_ = nMaxModems;
		// The PPP child is searched for directly under this node and passed on with the same
		// bMerge flag.
		XmlNode PPPNode = node.SelectSingleNode("PPP");
		new ManagedCfgPPP(&(_cfgRAS->Ppp_), this).FromXml(PPPNode, bMerge);
	}

	// *****************************************************************************
	//	Merge
	// *****************************************************************************
    [return: MarshalAs(UnmanagedType.U1)]
	public override unsafe bool Merge(CfgGUIDListObj* destination, uint* differences)
	{
		// Rename handling runs only when the differences mask has the Name bit set.
		if (((*differences) & (uint)RecordField.fldName) != 0)
		{
			// The destination is treated as a CfgRAS record so its name can be read; an empty name
			// there means there is no earlier name to replace.
			string copyRASName = new string(((CfgRAS*)destination)->szName_);
			string currrentRASName = new string(_cfgRAS->szName_);
			if (!string.IsNullOrEmpty(copyRASName))// This is an update
			{
				// References are updated from the destination's name to the current name. This
				// happens before base.Merge is called.
				UpdateICR(copyRASName, currrentRASName, this.Type);
				UpdateIPRoutes(copyRASName, currrentRASName, this.Type);
			}
		}
		return base.Merge(destination, differences);
	}// Merge

	public override string ToString()
	{
		return new string(_cfgRAS->szName_);
	}

	/// <summary>
	/// The record's name is its key, matching GetKeyFields and IsKeyField.
	/// </summary>
	public override string GetKeyFieldValue()
	{
		return ToString();
	}

	public override int GetDefaultDisplayFieldCount()
	{
		// This count must match the length of the array from GetDefaultDisplayFields.
		return 3;	// Name, Extn, ComPort
	}

	public override ManagedFieldInfo[] GetDefaultDisplayFields()
	{
		ManagedFieldInfo[] rtn = new ManagedFieldInfo[3];
		rtn[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
		rtn[1] = new ManagedFieldInfo("Extn", GetDisplayName("Extn"));
		rtn[2] = new ManagedFieldInfo("ComPort", GetDisplayName("ComPort"));
		return rtn;
	}

	public override ManagedFieldInfo[] GetKeyFields()
	{
		ManagedFieldInfo[] rtn = new ManagedFieldInfo[1];
		rtn[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
		return rtn;
	}


	//*****************************************************************************
	//	IsKeyField
	//*****************************************************************************

    [return: MarshalAs(UnmanagedType.U1)]
	public override bool IsKeyField(string fieldName)
	{
		// The comparison is exact and case-sensitive, so "name" returns false.
		return (fieldName == "Name");
	}

	//*****************************************************************************
	//	IsForDisplay
	//*****************************************************************************

    [return: MarshalAs(UnmanagedType.U1)]
	public override bool IsForDisplay(string fieldName)
	{
		// TAEnable counts as a display field here even though GetDefaultDisplayFields does not
		// include it.
		if (	fieldName == "Name" || 
				fieldName == "Extn" ||
				fieldName == "ComPort"||
                fieldName == "TAEnable")
			return true;
		return false;
	}

	// *****************************************************************************
	//	ParameterNames
	// *****************************************************************************
	public static string ParameterNames(string delimiter)
	{
		// Builds 13 names, each followed by the delimiter except the last. For example, "," gives
		// "RAS_Name,RAS_Extn,...,RAS_Guid". The order differs from the XML element order.
		string paramNames = string.Empty;
		paramNames = paramNames + "RAS_Name" + delimiter;
		paramNames = paramNames + "RAS_Extn" + delimiter;
		paramNames = paramNames + "RAS_TAEnabled" + delimiter;
		paramNames = paramNames + "RAS_FaxEnabled" + delimiter;
		paramNames = paramNames + "RAS_ComName" + delimiter;
		paramNames = paramNames + "RAS_RIP" + delimiter;
		paramNames = paramNames + "RAS_PPTPIPADDR" + delimiter;
		paramNames = paramNames + "RAS_WINSIPADDR" + delimiter;
		paramNames = paramNames + "RAS_DNSIPADDR" + delimiter;
		paramNames = paramNames + "RAS_MAXCHANNELS" + delimiter;
		paramNames = paramNames + "RAS_MAXMODEMS" + delimiter;
		paramNames = paramNames + "RAS_PPP" + delimiter;
		paramNames = paramNames + "RAS_Guid";
		return paramNames;
	}// ParameterNames
#endregion

	// *****************************************************************************
	//	Local Declarations
	// *****************************************************************************
	private unsafe CfgRAS* _cfgRAS;

}// ManagedCfgRAS
