/*
 * Wraps native partner configuration records in managed classes that hold raw pointers to them.
 * The time-profile wrapper exposes the record's Valid flag and its auto-attendant key actions as a
 * list of action wrappers built from addresses inside the native record. It moves that state to
 * and from XML and a bar-and-tilde delimited string. KeyActions is rebuilt on every read, so
 * ToXml, FromXml, ReadAAActions and ToSingleBarString each work on newly built wrappers over the
 * same record, and the fax action is included only when the parent system reports
 * Version40AndHigher.
 */
using System;

public class ManagedCfgPartnerNumberList
{
	protected unsafe CfgPartnerNumberList* _cfgPartnerNumberList;

	public unsafe ManagedCfgPartnerNumberList(CfgPartnerNumberList* cfgPartnerNumberList)
	{
		// Allocates a separate native list and fills it from the passed one through clrCopy, so
		// the wrapper keeps its own list rather than the caller's pointer.
		_cfgPartnerNumberList = Module.new_CfgPartnerNumberList();
		Module.CfgPartnerNumberList_clrCopy(_cfgPartnerNumberList, cfgPartnerNumberList);
	}
}

public class ManagedCfgPartnerNumber
{
	protected unsafe CfgPartnerNumber* _cfgPartnerNumber;

	public unsafe ManagedCfgPartnerNumber(CfgPartnerNumber* cfgPartnerNumber)
	{
	}
}

public partial class ManagedCfgPartnerTimeProfile : ContainedValidatedRecord
{
	/// <summary>
	/// Byte offset from ResultActionFax to the fax action's type field, which KeyActions reads and
	/// checks as an int.
	/// </summary>
	private const int FaxActionTypeOffset = 64;

	protected unsafe CfgPartnerTimeProfile* _cfgPartnerTimeProfile;
	public unsafe CfgPartnerTimeProfile* PartnerTimeProfileProp
	{
		get
		{
			return _cfgPartnerTimeProfile;
		}
		set
		{
			_cfgPartnerTimeProfile = value;
		}
	}
	public unsafe bool Valid
	{
		get
		{
			return _cfgPartnerTimeProfile->Valid ? true : false;
		}
		set
		{
			_cfgPartnerTimeProfile->Valid = value;
		}
	}
	public unsafe System.Collections.ArrayList KeyActions
	{
		get
		{
			var array = new System.Collections.ArrayList();
			string key;
			ManagedCfgAutoAttAction action;
			// Twelve slots, one per phone key: indices 0 to 9 become "0" to "9" via character code
			// 48 + i (i = 7 gives '7'), 10 is "*" and 11 is "#"; each wrapper gets the address
			// KeyActions1 + i, so the record must hold twelve consecutive actions.
			for (int i = 0; i < 12; i++)
			{
				switch (i)
				{
					case 10:
						key = "*";
						action = new ManagedCfgAutoAttAction(_parent.ObjectsManagedSystem(), &_cfgPartnerTimeProfile->KeyActions1 + i, key);
						array.Add(action);
						break;
					case 11:
						key = "#";
						action = new ManagedCfgAutoAttAction(_parent.ObjectsManagedSystem(), &_cfgPartnerTimeProfile->KeyActions1 + i, key);
						array.Add(action);
						break;
					default:
						key = Convert.ToChar(48 + i).ToString();
						action = new ManagedCfgAutoAttAction(_parent.ObjectsManagedSystem(), &_cfgPartnerTimeProfile->KeyActions1 + i, key);
						array.Add(action);
						break;
				}
			}
			if (_parent.ObjectsManagedSystem().Version40AndHigher)
			{
				key = "Fax";
				var faxActionType = (int*)((byte*)&_cfgPartnerTimeProfile->ResultActionFax + FaxActionTypeOffset);
				var resultAction = *faxActionType;
				// A type outside 0 to 7 is reset to 0 in the native record before wrapping, so
				// merely reading this property can write to native memory.
				if (resultAction < 0 || resultAction > 7)
				{
					*faxActionType = 0;
				}
				action = new ManagedCfgAutoAttAction(_parent.ObjectsManagedSystem(), &_cfgPartnerTimeProfile->ResultActionFax, key);
				array.Add(action);
			}
			return array;
		}
		set
		{
			// Needs at least 12 ManagedCfgAutoAttAction entries, or 13 when the fax slot applies;
			// a shorter list or another element type throws.
			for (int i = 0; i < 12; i++)
			{
				Module.CfgAutoAttAction_clrCopy((value[i] as ManagedCfgAutoAttAction).ConfigObject, &_cfgPartnerTimeProfile->KeyActions1 + i, false);
			}
			if (_parent.ObjectsManagedSystem().Version40AndHigher)
			{
				Module.CfgAutoAttAction_clrCopy((value[12] as ManagedCfgAutoAttAction).ConfigObject, &_cfgPartnerTimeProfile->ResultActionFax, false);
			}
		}
	}
	/// <summary>
	/// Each action is written with "|" between its fields and followed by "~", so two actions give
	/// "a|b~c|d~" with a trailing tilde, and an empty list gives an empty string.
	/// </summary>
	public string WriteAAActions(System.Collections.ArrayList value)
	{
		var result = string.Empty;
		var innerDelimiter = "|";
		var outerDelimiter = "~";
		if (value.Count > 0)
		{
			for (int i = 0; i < value.Count; i++)
			{
				result += ((ManagedCfgAutoAttAction)value[i]).WriteDelimitedText(innerDelimiter);
				result += outerDelimiter;
			}
		}
		return result;
	}
	/// <summary>
	/// Splits on "~" and gives the i-th piece to the i-th current action; missing or empty pieces,
	/// such as the trailing one WriteAAActions leaves, leave that action unchanged, and null input
	/// returns the actions as they are.
	/// </summary>
	public System.Collections.ArrayList ReadAAActions(string value)
	{
		var array = KeyActions;
		var innerDelimiter = "|";
		var outerDelimiter = "~";
		if (value != null)
		{
			var splitDelimiters = new char[1];
			splitDelimiters[0] = Convert.ToChar(outerDelimiter);
			var strArgs_Array_Size = value.Split(splitDelimiters);
			var count = strArgs_Array_Size.Length;
			var count2 = array.Count;
			for (int i = 0; i < count2; i++)
			{
				if (i < count && (strArgs_Array_Size[i] != null) && strArgs_Array_Size[i].Length > 0)
				{
					((ManagedCfgAutoAttAction)array[i]).ReadDelimitedText(strArgs_Array_Size[i], innerDelimiter);
				}
			}
		}
		return array;
	}
	public virtual unsafe object Clone()
	{
		var cfgPartnerTimeProfile = Module.new_CfgPartnerTimeProfile();
		Module.CfgPartnerTimeProfile_clrCopy(cfgPartnerTimeProfile, _cfgPartnerTimeProfile);
		// The clone gets its own native record filled from this one but shares the same _parent.
		return new ManagedCfgPartnerTimeProfile(cfgPartnerTimeProfile, _parent);
	}
	public virtual unsafe void ToXml(ManagedXMLWriter writer)
	{
		writer.WriteStartElement("PartnerTimeProfile");
		var valid = _cfgPartnerTimeProfile->Valid ? true : false;
		writer.WriteElement("Valid", valid.ToString().ToLower());
		writer.WriteStartElement("Actions");
		// KeyActions is evaluated anew for the count and for each index, so every pass builds a
		// fresh list of wrappers.
		for (int i = 0; i < KeyActions.Count; i++)
		{
			((ManagedCfgAutoAttAction)KeyActions[i]).ToXml(writer);
		}
		writer.WriteEndElement();
		writer.WriteEndElement();
	}
	public virtual unsafe void FromXml(System.Xml.XmlNode node, bool bMerge)
	{
		if (node != null)
		{
			var xmlReader = new XmlNodeConfigReader(node);
			var valid = _cfgPartnerTimeProfile->Valid ? true : false;
			_cfgPartnerTimeProfile->Valid = Convert.ToBoolean(xmlReader.SelectXmlElementValue(valid.ToString(), "PartnerTimeProfile/Valid"));
			var keyActions = KeyActions;
			// Requires a PartnerTimeProfile/Actions child; each child element is matched to an
			// action by its Key attribute, and keys with no matching action are ignored.
			var enumerator = node.SelectSingleNode("PartnerTimeProfile/Actions").ChildNodes.GetEnumerator();
			if (enumerator.MoveNext())
			{
				// keyActions.Count never changes here, so the loop ends only when the enumerator
				// runs out of child nodes, or never starts on an empty list.
				while (0 < keyActions.Count)
				{
					var element = enumerator.Current as System.Xml.XmlElement;
					var key = new XmlNodeConfigReader(element).SelectXmlAttributeValue("", "Key");
					var num = keyActions.Count;
					for (int i = 0; i < num; i++)
					{
						var action = keyActions[i] as ManagedCfgAutoAttAction;
						if (action.Key == key)
						{
							action.FromXml(element, bMerge);
							break;
						}
					}
					if (!enumerator.MoveNext())
					{
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Header names for the bar string, e.g. "Valid|KeyActions" when the delimiter is "|".
	/// </summary>
	public static string ParameterNames(string delimiter)
	{
		var result = string.Empty;
		result = result + "Valid" + delimiter;
		result += "KeyActions";
		return result;
	}
	/// <summary>
	/// Produces "True|" or "False|" followed by the WriteAAActions text; bool.ToString gives
	/// capitalised text here, unlike the lowercase value ToXml writes.
	/// </summary>
	public unsafe string ToSingleBarString()
	{
		var text = string.Empty;
		var delimiter = "|";
		text = string.Empty;
		var valid = _cfgPartnerTimeProfile->Valid ? true : false;
		text += string.Concat(valid.ToString(), delimiter);
		return text + WriteAAActions(KeyActions);
	}
}
