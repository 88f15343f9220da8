using System.IO;
using System.Xml;

using ManagerUtilities;

namespace Galdevia.IPO.ConfigBaseServices
{
    /// <summary>
    /// The configuration model's side of ConfigBaseServices: the unit's configuration bytes as XML,
    /// and XML back to configuration bytes.
    /// </summary>
    public partial class ConfigBaseServices
    {
        /// <summary>
        /// Loads the configuration bytes into a ManagedCfgSystem and returns it as XML.
        /// </summary>
        private string ConfigurationToXml(byte[] configuration)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.OpenConfigStream(new MemoryStream(configuration));
            return new XmlConfigWriter().GetConfigAsString(system);
        }

        /// <summary>
        /// Builds a configuration from the XML through its records' FromXml and validates it.
        /// Returns its configuration bytes, or null with the validation errors (ErrorInfo XML) when
        /// something blocks.
        /// </summary>
        private byte[] ConfigurationFromXml(string xml, out string errors)
        {
            SystemConfig systemConfig = new SystemConfig();
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            systemConfig.System.OpenConfigXml(document);

            bool anyProblems = false;
            errors = systemConfig.Validate(ref anyProblems);
            return anyProblems ? null : systemConfig.GetConfigStream().ToArray();
        }
    }
}
