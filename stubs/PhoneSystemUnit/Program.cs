// STAND-IN: the console program of the phone-system unit stand-in (see PhoneSystemUnit.cs).
// Usage: mono PhoneSystemUnit.exe [configuration file]; settings in PhoneSystemUnit.exe.config.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Threading;

namespace Stubs
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            PhoneSystemUnit unit = new PhoneSystemUnit();
            unit.Address = IPAddress.Parse(settings["Address"] ?? unit.Address.ToString());
            unit.DiscoveryPort = int.Parse(settings["DiscoveryPort"] ?? unit.DiscoveryPort.ToString());
            unit.ManagementPort = int.Parse(settings["ManagementPort"] ?? unit.ManagementPort.ToString());
            unit.Name = settings["Name"] ?? unit.Name;
            unit.Type = settings["Type"] ?? unit.Type;
            unit.Version = settings["Version"] ?? unit.Version;
            unit.Mac = settings["Mac"] ?? unit.Mac;
            unit.Mode = settings["Mode"] ?? unit.Mode;
            unit.Account = settings["Account"] ?? unit.Account;
            unit.Password = settings["Password"] ?? unit.Password;
            unit.ConfigurationFile = args.Length > 0 ? args[0] : null;
            unit.Start();
            Console.WriteLine("Unit '" + unit.Name + "' on " + unit.Address + ": discovery udp/" + unit.DiscoveryPort
                              + ", management tcp/" + unit.ManagementPort + ". Press Ctrl+C to stop.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
