using System.IO;
using System.Xml;

namespace Tests.Model
{
    /// <summary>
    /// Steps the model's tests share: a system of a given version, a system saved to its
    /// configuration stream and loaded into a new one, and records written in their group of a
    /// configuration document.
    /// </summary>
    internal static unsafe class ModelSteps
    {
        internal static ManagedCfgSystem NewSystem(int major, int minor)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = major;
            system.GodSystem->MinorVersion = minor;
            return system;
        }

        internal static ManagedCfgSystem SaveAndLoad(ManagedCfgSystem system)
        {
            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            ManagedCfgSystem loaded = new ManagedCfgSystem();
            loaded.OpenConfigStream(stream);
            return loaded;
        }

        internal static XmlDocument ConfigurationXml(string group, params ManagedRecord[] records)
        {
            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            writer.WriteStartElement("ipOfficeConfiguration");
            writer.WriteStartElement(group);
            foreach (ManagedRecord record in records)
                record.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            return doc;
        }
    }
}
