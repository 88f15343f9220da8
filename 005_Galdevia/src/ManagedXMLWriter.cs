/*
 * Wraps an XmlTextWriter that writes either to an in-memory StringWriter or to a file, filtering
 * output through an optional IVisibilityManager. Callers set the object being written with
 * SetObject, and element names are then checked against that object for the configured template. A
 * namespace prefix string can be prepended to element names when enabled. Open starts the
 * document, Close ends and closes it, and GetXMLString returns the text only for the in-memory
 * constructors.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

public class ManagedXMLWriter
{
	public ManagedXMLWriter(IVisibilityManager visManager, TemplateType templateType)
	{
		_stream = new StringWriter();
		_writer = new XmlTextWriter(_stream);
		_visManager = visManager;
		_templateType = templateType;
	}

	public ManagedXMLWriter(string fileName, IVisibilityManager visManager, 
		TemplateType templateType)
	{
		// With a null encoding, XmlTextWriter writes UTF-8 and omits the encoding attribute;
		// _stream stays null here.
		_writer = new XmlTextWriter(fileName, null);
		_visManager = visManager;
		_templateType = templateType;
	}

	/// <summary>
	/// Without a visibility manager, the WriteElement methods write everything, but the
	/// three-argument WriteAttribute and WriteElementAndAttribute write nothing.
	/// </summary>
	public ManagedXMLWriter()
	{
		_stream = new StringWriter();
		_writer = new XmlTextWriter(_stream);
	}

	public ManagedXMLWriter(string fileName)
	{
		// Only this constructor indents its output.
		_writer = new XmlTextWriter(fileName, Encoding.UTF8);
		_writer.Formatting = Formatting.Indented;
	}

	public void WriteStartElement(string elementName)
	{
		if (_visManager == null ||
			_visManager.IsVisible(_obj, elementName, _templateType))
		{
			// The prefix is concatenated directly, so prefix "a" with name "B" writes element
			// "aB"; a null or empty prefix is ignored.
			if (_writeNamespace && !string.IsNullOrEmpty(_namespaceText))
				_writer.WriteStartElement(_namespaceText + elementName);
			else
				_writer.WriteStartElement(elementName);
		}
	}

	public void WriteEndElement()
	{
		// Written without a visibility check, so call it only when the matching WriteStartElement
		// actually wrote, for example after ShouldWrite returns true for the same name.
		_writer.WriteEndElement();
	}

	public void WriteElement(string elementName, string elementFriendlyName, string elementText)
	{
		// Visibility is checked on elementName, the property name, while elementFriendlyName is
		// the tag that is written.
		if (_visManager == null ||
			_visManager.IsVisible(_obj, elementName, _templateType))
		{
			if (_writeNamespace && !string.IsNullOrEmpty(_namespaceText))
				_writer.WriteElementString(_namespaceText + elementFriendlyName, elementText);
			else
				_writer.WriteElementString(elementFriendlyName, elementText);
		}
	}

	public void WriteElement(string elementName, string elementText)
	{
		if (_visManager == null ||
			_visManager.IsVisible(_obj, elementName, _templateType))
		{
			if (_writeNamespace && !string.IsNullOrEmpty(_namespaceText))
				_writer.WriteElementString(_namespaceText + elementName, elementText);
			else
				_writer.WriteElementString(elementName, elementText);
		}
	}

	public void WriteAttribute(string name, string friendlyName, string value)
	{
		// Unlike the element methods, this requires a manager; with none, the attribute is
		// dropped.
		if (_visManager != null &&
			_visManager.IsVisible(_obj, name, _templateType))
		{
			_writer.WriteAttributeString(friendlyName, value);
		}
	}

	public void WriteAttribute(string name, string value)
	{
		_writer.WriteAttributeString(name, value);
	}

	public void Open()
	{
		_writer.WriteStartDocument();
	}

	public void Close()
	{
		// WriteEndDocument closes any elements still open before the writer itself is closed.
		_writer.WriteEndDocument();
		_writer.Close();
	}

	public void SetObject(object obj)
	{
		_obj = obj;
	}

	public object GetObject()
	{
		return _obj;
	}

	public bool ShouldWrite(string @string)
	{
		if (_visManager != null)
			return _visManager.IsVisible(_obj, @string, _templateType);

		return true;
	}

	public string GetXMLString()
	{
		// _stream exists only when one of the in-memory constructors was used.
		return _stream.ToString();
	}

	public void WriteElementAndAttribute(string elementName, string elementFriendlyName, string elementText, string attributeName, string attributeValue)
	{
		if (_visManager != null && _visManager.IsVisible(_obj, elementName, _templateType))
		{
			if (_writeNamespace && !string.IsNullOrEmpty(_namespaceText))
				_writer.WriteStartElement(_namespaceText + elementFriendlyName);
			else
				_writer.WriteStartElement(elementFriendlyName);
			_writer.WriteAttributeString(attributeName, attributeValue);
			_writer.WriteString(elementText);
			_writer.WriteEndElement();
		}
	}

	public void WriteElementAndAttribute(string elementName, string elementText, string attributeName, string attributeValue)
	{
		if (_visManager != null && _visManager.IsVisible(_obj, elementName, _templateType))
		{
			if (_writeNamespace && !string.IsNullOrEmpty(_namespaceText))
				_writer.WriteStartElement(_namespaceText + elementName);
			else
				_writer.WriteStartElement(elementName);
			_writer.WriteAttributeString(attributeName, attributeValue);
			_writer.WriteString(elementText);
			_writer.WriteEndElement();
		}
	}

	public void SetNamespaceWriting(bool value)
	{
		_writeNamespace = value;
	}

	public void SetNamespaceText(string value)
	{
		_namespaceText = value;
	}

	private void startDocument()
	{
		_writer.WriteStartDocument();
	}

	private XmlTextWriter _writer;
	private StringWriter _stream;
	private IVisibilityManager _visManager;
	/// <summary>
	/// The object whose properties element names are checked against; it stays null until SetObject
	/// is called.
	/// </summary>
	private object _obj;
	private TemplateType _templateType;
	private bool _writeNamespace;
	private string _namespaceText;
}
