// STAND-IN: plays one phone-system unit (the device the configuration service talks to; the device
// itself is not part of this tree and is not rebuilt). It listens on loopback and speaks the
// service's own small exchange (see ConnectionAvailable and ConfigBaseServices in 004): it answers
// a discovery datagram with its name, type, version, MAC and mode; on its management port it checks
// account and password, serves the configuration bytes it holds and stores the bytes it is sent
// (in ConfigurationFile when one is given). It does not parse configurations.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    public class PhoneSystemUnit
    {
        public IPAddress Address = IPAddress.Loopback;
        public int DiscoveryPort = 50800;
        public int ManagementPort = 50804;
        public string Name = "Stand-in unit";
        public string Type = "Stand-in";
        public string Version = "1.0";
        public string Mac = "00-00-00-00-00-01";
        public string Mode = "Standard";
        public string Account = "Administrator";
        public string Password = "Administrator";
        /// <summary>Where the configuration bytes are kept; null keeps them in memory only.</summary>
        public string ConfigurationFile;
        public byte[] Configuration = new byte[0];

        private UdpClient discovery;
        private TcpListener management;

        public void Start()
        {
            if (ConfigurationFile != null && File.Exists(ConfigurationFile))
            {
                Configuration = File.ReadAllBytes(ConfigurationFile);
            }
            discovery = new UdpClient(new IPEndPoint(Address, DiscoveryPort));
            management = new TcpListener(Address, ManagementPort);
            management.Start();
            new Thread(AnswerDiscovery) { IsBackground = true }.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            discovery.Close();
            management.Stop();
        }

        private void AnswerDiscovery()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    discovery.Receive(ref from);
                    byte[] answer = Encoding.UTF8.GetBytes(string.Join("\n", Name, Type, Version, Mac, Mode));
                    discovery.Send(answer, answer.Length, from);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = management.AcceptTcpClient();
                }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client)
                {
                    try
                    {
                        Answer(client.GetStream());
                    }
                    catch (IOException) { }
                }
            }
        }

        // Reads the whole request first, so that a refusal never leaves unread bytes behind.
        private void Answer(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);
            BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
            string command = reader.ReadString();
            string account = reader.ReadString();
            string password = reader.ReadString();
            bool batch = false;
            byte[] received = null;
            if (command == "SET")
            {
                batch = reader.ReadBoolean();
                received = reader.ReadBytes(reader.ReadInt32());
            }

            if (account != Account || password != Password)
            {
                writer.Write(false);
                writer.Write("Invalid account name or password");
            }
            else if (received == null)
            {
                writer.Write(true);
                writer.Write("Configuration read");
                writer.Write(Configuration.Length);
                writer.Write(Configuration);
            }
            else
            {
                Configuration = received;
                if (ConfigurationFile != null)
                {
                    File.WriteAllBytes(ConfigurationFile, received);
                }
                writer.Write(true);
                writer.Write(batch ? "Configuration stored (batch)" : "Configuration stored");
            }
            writer.Flush();
        }
    }
}
