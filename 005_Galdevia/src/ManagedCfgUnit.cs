using System;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// A unit of the system, found by its device number; device 1 is the control unit.
/// </summary>
public unsafe class ManagedCfgUnit : ManagedRecord
{
	private CfgUnit* _unit;

	public ManagedCfgUnit(ManagedCfgSystem system, CfgUnit* unit)
		: base(system, ManagedRecordType.mRecordUnit, (ConfigObj*)unit)
	{
		_unit = unit;
	}

	public int DevNo
	{
		get { return _unit->DevNo; }
		set { _unit->DevNo = value; }
	}

	public int DevType
	{
		get { return _unit->DevType; }
		set { _unit->DevType = value; }
	}

	public String Version
	{
		get { return new String(_unit->Version); }
		set { ManagedAssistant.CopyManagedString(_unit->Version, value, 32); }
	}

	/// <summary>
	/// Writes the Unit element: the GUID as an attribute, the other fields as elements.
	/// </summary>
	public override void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("Unit");
		writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
		writer.WriteElement("DevNo", DevNo.ToString());
		writer.WriteElement("DevType", DevType.ToString());
		writer.WriteElement("Version", Version);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Reads the element ToXml writes; missing values stay.
	/// </summary>
	public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
		ManagedAssistant.CopyGuidFromString(GetGuidValue(), reader.SelectXmlAttributeValue(GetGuidValueAsHexStr(), "GUID"));
		DevNo = int.Parse(reader.SelectXmlElementValue(DevNo.ToString(), "DevNo"));
		DevType = int.Parse(reader.SelectXmlElementValue(DevType.ToString(), "DevType"));
		Version = reader.SelectXmlElementValue(Version, "Version");
	}
}
