using System;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// The kind of the extension, and the extension's XML, as the configuration and a user export
/// write them.
/// </summary>
public unsafe partial class ManagedCfgExtn
{
	public ExtnTypeInfo TypeInfo
	{
		get { return new ExtnTypeInfo((ExtnType)_cfgExtn->Type); }
		set { _cfgExtn->Type = (int)value.Type; }
	}

	/// <summary>
	/// Writes the Extension element: the GUID as an attribute, the number and kind as elements.
	/// </summary>
	public override void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("Extension");
		writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
		writer.WriteElement("Extn", Extn);
		writer.WriteElement("Type", TypeInfo.Type.ToString());
		writer.WriteEndElement();
	}

	/// <summary>
	/// Reads the element ToXml writes; missing values stay.
	/// </summary>
	public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
		ManagedAssistant.CopyGuidFromString(GetGuidValue(), reader.SelectXmlAttributeValue(GetGuidValueAsHexStr(), "GUID"));
		Extn = reader.SelectXmlElementValue(Extn, "Extn");
		TypeInfo = new ExtnTypeInfo((ExtnType)Enum.Parse(typeof(ExtnType), reader.SelectXmlElementValue(TypeInfo.Type.ToString(), "Type")));
	}
}
