// The configuration model's side of ConfigBaseServices. Replaced when 005's XmlConfigWriter
// compiles: ConfigurationToXml loads the bytes into a ManagedCfgSystem and returns
// XmlConfigWriter.GetConfigAsString(system); ConfigurationFromXml builds a ManagedCfgSystem from
// the XML through the records' FromXml, validates it and returns its SaveConfigStream bytes, or
// null with the errors when something blocks.
using System;

namespace Galdevia.IPO.ConfigBaseServices
{
    public partial class ConfigBaseServices
    {
        private string ConfigurationToXml(byte[] configuration)
        {
            throw new NotSupportedException("the configuration model (005) is not in the build yet");
        }

        private byte[] ConfigurationFromXml(string xml, out string errors)
        {
            throw new NotSupportedException("the configuration model (005) is not in the build yet");
        }
    }
}
