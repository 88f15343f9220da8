using System;
using System.Xml;

/// <summary>
/// The action of one auto attendant key (0-9, *, # or Fax): what the key does and where it goes,
/// over the action's native data in its auto attendant or partner settings.
/// </summary>
public unsafe class ManagedCfgAutoAttAction
{
	private ManagedCfgSystem _system;
	private CfgAutoAttAction* _cfgAutoAttAction;
	private string _key;

	public ManagedCfgAutoAttAction(ManagedCfgSystem system, CfgAutoAttAction* action, string key)
	{
		_system = system;
		_cfgAutoAttAction = action;
		_key = key;
	}

	public string Key
	{
		get { return _key; }
	}

	public CfgAutoAttAction* ConfigObject
	{
		get { return _cfgAutoAttAction; }
	}

	public string Destination
	{
		get { return new string(_cfgAutoAttAction->Destination); }
		set { ManagedAssistant.CopyManagedString(_cfgAutoAttAction->Destination, value, 34); }
	}

	/// <summary>
	/// The action and the destination, in that order; the key is the action's place in its list.
	/// </summary>
	public string WriteDelimitedText(string delimiter)
	{
		return ((CfgAutoAttAction.ActionType)_cfgAutoAttAction->Action).ToString() + delimiter + Destination;
	}

	/// <summary>
	/// Reads the text WriteDelimitedText writes; an empty item keeps its value.
	/// </summary>
	public void ReadDelimitedText(string value, string delimiter)
	{
		string[] items = value.Split(Convert.ToChar(delimiter));
		if (items.Length > 0 && items[0].Length > 0)
			_cfgAutoAttAction->Action = (int)(CfgAutoAttAction.ActionType)Enum.Parse(typeof(CfgAutoAttAction.ActionType), items[0]);
		if (items.Length > 1 && items[1].Length > 0)
			Destination = items[1];
	}

	public void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("Action");
		writer.WriteAttribute("Key", _key);
		writer.WriteElement("ActionType", ((CfgAutoAttAction.ActionType)_cfgAutoAttAction->Action).ToString());
		writer.WriteElement("Destination", Destination);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Reads the element ToXml writes; a missing element keeps its value.
	/// </summary>
	public void FromXml(XmlNode node, bool bMerge)
	{
		XmlNodeConfigReader reader = new XmlNodeConfigReader(node);
		string action = reader.SelectXmlElementValue(((CfgAutoAttAction.ActionType)_cfgAutoAttAction->Action).ToString(), "ActionType");
		_cfgAutoAttAction->Action = (int)(CfgAutoAttAction.ActionType)Enum.Parse(typeof(CfgAutoAttAction.ActionType), action);
		Destination = reader.SelectXmlElementValue(Destination, "Destination");
	}
}
