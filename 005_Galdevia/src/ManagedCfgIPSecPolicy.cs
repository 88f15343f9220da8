/*
 * Wraps a native IPSec policy record held by pointer and exposes only its GUID, kept at byte
 * offset 68 of the record. XML export writes an IPSecPolicy element carrying just that GUID as an
 * attribute, import replaces it only when not merging, and the delimited-text pair produce and
 * consume nothing.
 */
using System;
using System.Xml;

public class ManagedCfgIPSecPolicy : ManagedRecord
{
    private unsafe CfgIPSecPolicy* _cfgIPSecPolicy;

    public unsafe ManagedCfgIPSecPolicy(ManagedCfgSystem sys, CfgIPSecPolicy* cfgIPSecPolicy)
        : base(sys, ManagedRecordType.mRecordIPSecPolicy, (ConfigObj*)cfgIPSecPolicy)
    {
        bool constructed = false;
        try
        {
            _cfgIPSecPolicy = cfgIPSecPolicy;
            constructed = true;
        }
        finally
        {
            // If the assignment above throws, constructed stays false and the base part is
            // disposed before the exception leaves the constructor.
            if (!constructed)
            {
                base.Dispose(true);
            }
        }
    }

    public override string WriteDelimitedText(string header, string delimiter)
    {
        return String.Empty;
    }

    public override void ReadDelimitedText(string header, string value, string delimiter)
    {
    }

    public override unsafe void ToXml(ManagedXMLWriter writer)
    {
        writer.WriteStartElement("IPSecPolicy");
        writer.WriteAttribute("GUID", ManagedAssistant.GuidAsString((byte*)_cfgIPSecPolicy + 68).ToString());
        writer.WriteEndElement();
    }

    public override unsafe void FromXml(XmlNode node, bool bMerge)
    {
        XmlNodeConfigReader xmlNodeConfigReader = new XmlNodeConfigReader(node);

        // A merge keeps the existing GUID; otherwise the GUID attribute is looked up, with the
        // current GUID passed in too, and copied over the stored one.
        if (bMerge != true)
        {
            var xmlAttributeValue = xmlNodeConfigReader.SelectXmlAttributeValue(ManagedAssistant.GuidAsString((byte*)_cfgIPSecPolicy + 68), "GUID");
            ManagedAssistant.CopyGuidFromString((byte*)_cfgIPSecPolicy + 68, xmlAttributeValue);
        }
    }

    public unsafe string ManagedGUID
    {
        get { return ManagedAssistant.GuidAsString((byte*)_cfgIPSecPolicy + 68); }
        set { ManagedAssistant.CopyGuidFromString((byte*)_cfgIPSecPolicy + 68, value); }
    }
}
