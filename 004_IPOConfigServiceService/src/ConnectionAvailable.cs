using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IPOConfigService.Utilities
{
    /// <summary>
    /// Asks the unit at an address who it is. Discovery is one UDP datagram ("WHOIS") to the unit's
    /// discovery port (setting DiscoveryPort); the unit answers with its name, type, version, MAC
    /// and mode, one per line in UTF-8.
    /// </summary>
    public class ConnectionAvailable
    {
        /// <summary>
        /// The details of a unit that answered discovery.
        /// </summary>
        public class LocatedIPOffice
        {
            public string Name { get; set; }
            public string IPAddress { get; set; }
            public string Type { get; set; }
            public string Version { get; set; }
            public string Mac { get; set; }
            public string Mode { get; set; }
        }

        /// <summary>
        /// Sends the discovery datagram to the address and waits for the answer (setting
        /// DiscoveryTimeout, milliseconds). False when none comes in time; true with the unit's
        /// details when one does, or with null details when the answer cannot be read.
        /// </summary>
        public bool IsUnitReachable(IPAddress address, out LocatedIPOffice locatedIPOffice)
        {
            locatedIPOffice = null;
            using (Socket socket = new Socket(address.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.ReceiveTimeout = Setting("DiscoveryTimeout", 1000);
                socket.SendTo(Encoding.ASCII.GetBytes("WHOIS"), new IPEndPoint(address, Setting("DiscoveryPort", 50800)));

                byte[] answer = new byte[1024];
                EndPoint from = new IPEndPoint(address.AddressFamily == AddressFamily.InterNetworkV6 ? System.Net.IPAddress.IPv6Any : System.Net.IPAddress.Any, 0);
                int length;
                try
                {
                    length = socket.ReceiveFrom(answer, ref from);
                }
                catch (SocketException se) when (se.SocketErrorCode == SocketError.TimedOut)
                {
                    return false;
                }

                string[] fields = Encoding.UTF8.GetString(answer, 0, length).Split('\n');
                if (fields.Length >= 5)
                {
                    locatedIPOffice = new LocatedIPOffice();
                    locatedIPOffice.Name = fields[0];
                    locatedIPOffice.IPAddress = ((IPEndPoint)from).Address.ToString();
                    locatedIPOffice.Type = fields[1];
                    locatedIPOffice.Version = fields[2];
                    locatedIPOffice.Mac = fields[3];
                    locatedIPOffice.Mode = fields[4];
                }
                return true;
            }
        }

        internal static int Setting(string name, int standard)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[name], out value) ? value : standard;
        }
    }
}
