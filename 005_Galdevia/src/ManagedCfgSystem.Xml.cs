using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// The system record as XML, as XmlConfigWriter writes it in its Systems group and OpenConfigXml
/// reads it back: one System element with the system's name, its version (which the version gates
/// of every record's XML and validation read, so it comes first) and the settings inside the system
/// record that write themselves as XML. Those settings write their values with no element of their
/// own, so each goes inside an element named after the system's property that holds it (the name
/// the writer's visibility check looks up on the system).
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	public override void ToXml(ManagedXMLWriter writer)
	{
		writer.SetObject(this);
		writer.WriteStartElement("System");
		writer.WriteElement("Name", Name);
		writer.WriteElement("MajorVersion", GodSystem->MajorVersion.ToString());
		writer.WriteElement("MinorVersion", GodSystem->MinorVersion.ToString());
		if (writer.ShouldWrite("Telephony"))
		{
			writer.WriteStartElement("Telephony");
			Telephony.ToXml(writer);
			writer.WriteEndElement();
		}
		if (writer.ShouldWrite("Lan1"))
		{
			writer.WriteStartElement("Lan1");
			Lan1.ToXml(writer);
			writer.WriteEndElement();
		}
		if (writer.ShouldWrite("Lan2"))
		{
			writer.WriteStartElement("Lan2");
			Lan2.ToXml(writer);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.SetObject(null);
	}

	/// <summary>
	/// Reads the System element ToXml writes; a value or settings element that is missing stays.
	/// </summary>
	public override void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
		Name = reader.SelectXmlElementValue(Name, "Name");
		GodSystem->MajorVersion = int.Parse(reader.SelectXmlElementValue(GodSystem->MajorVersion.ToString(), "MajorVersion"));
		GodSystem->MinorVersion = int.Parse(reader.SelectXmlElementValue(GodSystem->MinorVersion.ToString(), "MinorVersion"));
		Telephony.FromXml(node.SelectSingleNode("Telephony"), bMerge);
		Lan1.FromXml(node.SelectSingleNode("Lan1"), bMerge);
		Lan2.FromXml(node.SelectSingleNode("Lan2"), bMerge);
	}
}
