using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

using Galdevia.IPO.ConfigBaseServices.Exceptions;
using IPOConfigService.Utilities;

namespace Galdevia.IPO.ConfigBaseServices
{
    /// <summary>
    /// Reads and writes a unit's configuration over its management port. The exchange is one TCP
    /// connection per request. The request: the command ("GET" or "SET"), the account and the
    /// password, and for SET the batch flag and the configuration bytes. The answer: whether the
    /// unit accepted, its message, and for GET the configuration bytes. Strings, flags and counts
    /// travel as BinaryWriter writes them (UTF-8); byte blocks as a count and the bytes.
    /// The conversions between the bytes and XML are the configuration model's
    /// (ConfigBaseServices.Model.cs).
    /// </summary>
    public partial class ConfigBaseServices
    {
        private string ipoType = string.Empty;

        /// <summary>
        /// The type of system configuration to load.
        /// </summary>
        public string IPOType
        {
            get { return ipoType; }
            set { ipoType = value; }
        }

        /// <summary>
        /// Reads the configuration from the unit and returns it as XML. Port 0 means the default
        /// management port (setting ManagementPort, 50804). The MAC address found by discovery is
        /// taken as the callers pass it; the exchange reaches the unit by its IP address.
        /// </summary>
        public string GetUnitConfiguration(IPAddress address, int port, string account, string password, string mac)
        {
            byte[] configuration;
            Exchange(address, port, "GET", account, password, false, null, out configuration);
            return ConfigurationToXml(configuration);
        }

        /// <summary>
        /// Builds the configuration from the XML and, when its validation blocks nothing, writes it
        /// to the unit. Returns the unit's answer, or the validation errors when the configuration
        /// was not sent.
        /// </summary>
        public string SetUnitConfiguration(string xml, IPAddress address, int port, string account, string password, string mac, bool batch)
        {
            string errors;
            byte[] configuration = ConfigurationFromXml(xml, out errors);
            if (configuration == null)
            {
                return errors;
            }
            byte[] none;
            return Exchange(address, port, "SET", account, password, batch, configuration, out none);
        }

        private static string Exchange(IPAddress address, int port, string command, string account, string password,
                                       bool batch, byte[] sent, out byte[] received)
        {
            received = null;
            if (port == 0)
            {
                port = ConnectionAvailable.Setting("ManagementPort", 50804);
            }
            using (TcpClient client = new TcpClient(address.AddressFamily))
            {
                client.SendTimeout = client.ReceiveTimeout = ConnectionAvailable.Setting("ManagementTimeout", 10000);
                client.Connect(address, port);
                try
                {
                    NetworkStream stream = client.GetStream();
                    BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
                    BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);

                    writer.Write(command);
                    writer.Write(account ?? string.Empty);
                    writer.Write(password ?? string.Empty);
                    if (sent != null)
                    {
                        writer.Write(batch);
                        writer.Write(sent.Length);
                        writer.Write(sent);
                    }
                    writer.Flush();

                    bool accepted = reader.ReadBoolean();
                    string message = reader.ReadString();
                    if (!accepted)
                    {
                        throw new IPOCommuncationException(message);
                    }
                    if (sent == null)
                    {
                        int length = reader.ReadInt32();
                        received = reader.ReadBytes(length);
                        if (received.Length != length)
                        {
                            throw new EndOfStreamException();
                        }
                    }
                    return message;
                }
                catch (IOException ioException)
                {
                    throw new IPOCommuncationException("The unit broke off the exchange: " + ioException.Message, ioException);
                }
            }
        }
    }
}
