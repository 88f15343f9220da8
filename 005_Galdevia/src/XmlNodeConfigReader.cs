/*
 * Reads settings from one XmlNode with a fallback: every lookup returns the caller's currentValue
 * when the node, query, element or attribute is missing, so callers pass the existing setting and
 * get it back unchanged. Element queries are XPath relative to the node and yield InnerText;
 * attribute lookups go by name.
 */
using System.Xml;
using System;
using System.Collections;

internal class XmlNodeConfigReader
{
	public XmlNodeConfigReader(XmlNode node) : base()
	{
		_node = node;
	}

	#region Member Variables

	private XmlNode _node;

	#endregion

	#region Virtual Methods

	public virtual string SelectXmlElementValue(string currentValue, string query)
	{
		return SelectXmlValue(currentValue, query, XmlNodeType.Element);
	}

	/// <summary>
	/// Finds the first element matching elementName and reads the named attribute on it, falling
	/// back at either step.
	/// </summary>
	public virtual string SelectXmlAttributeValue(string currentValue, string attributeName, string elementName)
	{
		string retVal = currentValue;

		if (_node != null)
		{
			XmlNode elementNode = _node.SelectSingleNode(elementName);
			if (elementNode != null)
			{
				XmlAttribute attribute = elementNode.Attributes[attributeName];
				if (attribute != null)
				{
					retVal = attribute.Value;
				}
			}
		}
		return retVal;
	}

	public virtual string SelectXmlAttributeValue(string currentValue, string attributeName)
	{
		return SelectXmlValue(currentValue, attributeName, XmlNodeType.Attribute);
	}

	public virtual string SelectXmlValue(string currentValue, string query, XmlNodeType queryType)
	{
		// A found but empty element returns "", not currentValue; node types other than Element
		// and Attribute throw NotSupportedException.
		if (_node != null && query != null && query.Length > 0)
		{
			if (queryType == XmlNodeType.Element)
			{
				XmlNode nodeToSearch = _node.SelectSingleNode(query);
				if (nodeToSearch != null)
				{
					return nodeToSearch.InnerText;
				}
			}
			else if (queryType == XmlNodeType.Attribute)
			{
				XmlAttribute attribute = _node.Attributes[query];
				if (attribute != null)
				{
					return attribute.Value;
				}
			}
			else
			{
                throw new NotSupportedException("The type : " + queryType.ToString() + " is not supported.");
			}

			return currentValue;
		}

		return currentValue;
	}

	public virtual ArrayList GetChildNodes(string elementName)
	{
		ArrayList retVal = new ArrayList();

		if (_node != null)
		{
			// All matches in document order; without a node the list is empty.
			foreach (XmlNode node in _node.SelectNodes(elementName))
			{
				retVal.Add(node);
			}
		}

		return retVal;
	}
	#endregion
}
