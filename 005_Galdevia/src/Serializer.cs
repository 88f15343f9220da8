/*
 * Converts an ErrorInfo to an XML string and back, using one XmlSerializer built for that type in
 * the constructor.
 */
using System.IO;
using System.Xml.Serialization;
using ManagerUtilities;

class Serializer
{
    private XmlSerializer _s;
    private System.Type _type;
    public Serializer()
    {
        System.Type type = typeof(ErrorInfo);            _type = type;
        _s = new XmlSerializer(type); 
    }
    public string Serialize(ErrorInfo errorInfo)
    {
        return StringSerialize(errorInfo);
    }
    public string StringSerialize(ErrorInfo errorInfo)
    {
        TextWriter tw = this.WriterSerialize(errorInfo);
        string xml = tw.ToString() ;
        tw.Close();
        return xml;
    }
    public TextWriter WriterSerialize(ErrorInfo errorInfo)
    {
        TextWriter writer = new StringWriter();
        _s.Serialize(writer, errorInfo);
        writer.Flush();
        return writer;
    }
    public ErrorInfo Deserialize(TextReader reader)
    {
        ErrorInfo e = (ErrorInfo)_s.Deserialize(reader);
        // The reader is closed here, so callers must not use it again after passing it in.
        reader.Close();
        return e;
    }
    public ErrorInfo Deserialize(string xml)
    {
        return Deserialize(new StringReader(xml));
    }
   
}
