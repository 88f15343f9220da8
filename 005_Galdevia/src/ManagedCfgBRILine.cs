/*
 * Wraps a line record as a BRI line: XML output puts the base line's elements inside a BRILine
 * element, and reading hands the inner Line node to the base class.
 */
using System.Xml;

public class ManagedCfgBRILine : ManagedCfgLine
{
	public unsafe ManagedCfgBRILine(ManagedCfgSystem mSystem, CfgLine* AlogLine) : base(mSystem, AlogLine)
	{
	}


	public override void ToXml(ManagedXMLWriter writer)
	{
		writer.SetObject(this);

		writer.WriteStartElement("BRILine");
		base.ToXml(writer);
		writer.WriteEndElement();

		writer.SetObject(null);
	}

	public override void FromXml(XmlNode node, bool bMerge)
	{
		XmlNode lineNode = node.SelectSingleNode("Line");
		base.FromXml(lineNode, bMerge);
	} // FromXml
} // ManagedCfgBRILine
