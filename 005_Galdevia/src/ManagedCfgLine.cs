using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// A line of the system over its native CfgLine record: the settings every kind of line has. The
/// kinds (analogue, BRI, PRI, VoIP, IP Office, ADMM) add their own settings and wrap this part's
/// XML, a Line element, in an element of their own.
/// </summary>
public class ManagedCfgLine : ManagedRecord
{
	protected unsafe CfgLine* _cfgLine;

	public unsafe ManagedCfgLine(ManagedCfgSystem mSystem, CfgLine* line)
		: base(mSystem, ManagedRecordType.mRecordLine, (ConfigObj*)line)
	{
		_cfgLine = line;
	}

	/// <summary>
	/// The kinds of record of a line; IP Office lines report SubTypeIPOLine.
	/// </summary>
	public virtual ManagedRecordSubType SubType
	{
		get { return ManagedRecordSubType.SubTypeNone; }
	}

	/// <summary>
	/// Only the IP lines have an address; the others report none and ignore one that is set.
	/// </summary>
	public virtual IPAddress IPAddr
	{
		get { return null; }
		set { }
	}

	public virtual unsafe uint Location
	{
		get { return _cfgLine->Location; }
		set { _cfgLine->Location = value; }
	}

	public unsafe ManagedLineTypeId line_type
	{
		get { return new ManagedLineTypeId(_cfgLine->line_type); }
	}

	public virtual unsafe ManagedLineSubTypeId line_subtype
	{
		get
		{
			ManagedLineSubTypeId id = new ManagedLineSubTypeId();
			id.SetValue(_cfgLine->line_subtype);
			return id;
		}
	}

	public unsafe int line_number
	{
		get { return _cfgLine->line_number; }
		set { _cfgLine->line_number = value; }
	}

	public int LineNumber
	{
		get { return line_number; }
	}

	/// <summary>
	/// The outgoing group of the line.
	/// </summary>
	public unsafe int line_group_id
	{
		get { return _cfgLine->line_group_id; }
		set { _cfgLine->line_group_id = value; }
	}

	public unsafe int incoming_group_id
	{
		get { return _cfgLine->incoming_group_id; }
		set { _cfgLine->incoming_group_id = value; }
	}

	public override string GetKeyFieldValue()
	{
		return Convert.ToString(line_number);
	}

	public override string ToString()
	{
		return Convert.ToString(line_number);
	}

	/// <summary>
	/// Writes the Line element; the kinds of line write it inside their own element.
	/// </summary>
	public override unsafe void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("Line");
		writer.WriteAttribute("GUID", GetGuidValueAsHexStr());
		writer.WriteElement("line_number", line_number.ToString());
		writer.WriteElement("line_type", _cfgLine->line_type.ToString());
		writer.WriteElement("line_subtype", _cfgLine->line_subtype.ToString());
		writer.WriteElement("line_group_id", line_group_id.ToString());
		writer.WriteElement("incoming_group_id", incoming_group_id.ToString());
		writer.WriteElement("adminStatus", _cfgLine->adminStatus.ToString());
		writer.WriteEndElement();
	}

	/// <summary>
	/// Reads the Line element ToXml writes; missing values stay. A null node reads nothing.
	/// </summary>
	public override unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		if (node == null)
			return;

		XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
		ManagedAssistant.CopyGuidFromString(GetGuidValue(), reader.SelectXmlAttributeValue(GetGuidValueAsHexStr(), "GUID"));
		line_number = int.Parse(reader.SelectXmlElementValue(line_number.ToString(), "line_number"));
		_cfgLine->line_type = GenericEnumClass<LineTypeInfo>.FromEnumString(reader.SelectXmlElementValue(_cfgLine->line_type.ToString(), "line_type"));
		_cfgLine->line_subtype = int.Parse(reader.SelectXmlElementValue(_cfgLine->line_subtype.ToString(), "line_subtype"));
		line_group_id = int.Parse(reader.SelectXmlElementValue(line_group_id.ToString(), "line_group_id"));
		incoming_group_id = int.Parse(reader.SelectXmlElementValue(incoming_group_id.ToString(), "incoming_group_id"));
		_cfgLine->adminStatus = byte.Parse(reader.SelectXmlElementValue(_cfgLine->adminStatus.ToString(), "adminStatus"));
	}
}

/// <summary>
/// The type of a line (LineTypeInfo).
/// </summary>
public class ManagedLineTypeId
{
	public LineTypeInfo line_type;

	public ManagedLineTypeId(LineTypeInfo lineType)
	{
		line_type = lineType;
	}
}
