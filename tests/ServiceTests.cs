/*
 * Runs the configuration service end to end: each test gets a fresh class instance, whose
 * constructor starts a unit on the configured discovery port and a free management port, hosts
 * IPOfficeService over BasicHttpBinding on another free loopback port, and opens a client channel
 * to it. Tests call the service only through that channel. They check either the XML it returns
 * against the unit's own properties and stored configuration, or the ProblemType carried in a
 * ConnectivityFault. Dispose undoes the setup in reverse order.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Xml.Linq;
using IPOConfigService.Service;
using IPOConfigService.Service.FaultContracts;
using FaultCode = IPOConfigService.Service.FaultContracts.FaultCode;
using IPOConfigService.Service.Interface;
using Galdevia.IPOffice;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The configuration service as its clients reach it: IPOfficeService hosted over
    /// BasicHttpBinding on loopback, talking to the phone-system unit stand-in on 127.0.0.1.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Its Name, Type, Version, Mac, Mode, Account and Password are the values the assertions
        /// compare the service's answers against.
        /// </summary>
        private readonly PhoneSystemUnit unit = new PhoneSystemUnit();
        private readonly ServiceHost host = new ServiceHost(typeof(IPOfficeService));
        private readonly ChannelFactory<IConfigurationService> factory;
        private readonly IConfigurationService service;

        public ServiceTests()
        {
            // int.Parse throws if the DiscoveryPort setting is missing, so every test would fail
            // in the constructor.
            unit.DiscoveryPort = int.Parse(ConfigurationManager.AppSettings["DiscoveryPort"]);
            unit.ManagementPort = FreePort();
            // Both ports must be set before Start, so the unit listens where the tests later point
            // the service.
            unit.Start();
            string address = "http://127.0.0.1:" + FreePort() + "/IPOConfigService";
            host.AddServiceEndpoint(typeof(IConfigurationService), new BasicHttpBinding(), address);
            host.Open();
            // The client factory uses the same binding type and address as the hosted endpoint, so
            // the two match.
            factory = new ChannelFactory<IConfigurationService>(new BasicHttpBinding(), address);
            service = factory.CreateChannel();
        }

        public void Dispose()
        {
            // Abort drops the client side without a graceful close; the host and then the unit are
            // shut down after it.
            factory.Abort();
            host.Close();
            unit.Stop();
        }

        [Fact]
        public void GetUnitDetailsReturnsTheUnitsDetails()
        {
            // The assertion compares sequences in order, so the child elements must come back in
            // exactly this order; a child such as UnitName with value X maps to "UnitName=X".
            XElement details = XElement.Parse(service.GetUnitDetails("127.0.0.1"));

            Assert.Equal(new[] { "UnitName=" + unit.Name, "IPAddress=127.0.0.1", "Type=" + unit.Type, "Version=" + unit.Version,
                                 "MacAddress=" + unit.Mac, "Mode=" + unit.Mode },
                         details.Elements().Select(e => e.Name + "=" + e.Value));
        }

        [Theory]
        [InlineData("not an address", FaultCode.IPFormatFault)]
        [InlineData(null, FaultCode.SettingNull)]
        [InlineData("127.0.0.2", FaultCode.UnitNotReachable)]   // nothing answers there
        public void GetUnitDetailsFaults(string address, FaultCode expected)
        {
            // Service errors reach the client as typed faults, and ProblemType is the only thing
            // that tells the cases apart.
            FaultException<ConnectivityFault> fault =
                Assert.Throws<FaultException<ConnectivityFault>>(() => service.GetUnitDetails(address));
            Assert.Equal(expected, fault.Detail.ProblemType);
        }

        [Theory]
        [InlineData("127.0.0.1", true, "wrong", FaultCode.FailedToConnect)]                            // the unit refuses
        [InlineData("127.0.0.1", false, "Administrator", FaultCode.ConnectionFailedToBeEstablished)]   // no management port there
        [InlineData("127.0.0.2", true, "Administrator", FaultCode.UnitNotReachable)]
        public void GetUnitConfigurationFaults(string address, bool unitsPort, string password, FaultCode expected)
        {
            // With false, the port comes from FreePort and nothing listens on it, so the
            // connection can't be made even with the correct password.
            int port = unitsPort ? unit.ManagementPort : FreePort();
            FaultException<ConnectivityFault> fault = Assert.Throws<FaultException<ConnectivityFault>>(
                () => service.GetUnitConfiguration(address, port, unit.Account, password));
            Assert.Equal(expected, fault.Detail.ProblemType);
        }

        [Fact]
        public void ConfigurationSetOnTheUnitComesBackFromIt()
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            // NewItem returns the base record type, and the cast depends on the record type passed
            // in.
            ManagedCfgUser user = (ManagedCfgUser)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUser);
            user.Name = "Alice";
            user.Extn = "201";
            system.Name = "Office1";

            string answer = service.SetUnitConfiguration("127.0.0.1", unit.ManagementPort, unit.Account, unit.Password,
                                                         new XmlConfigWriter().GetConfigAsString(system), true);
            XElement back = XElement.Parse(service.GetUnitConfiguration("127.0.0.1", unit.ManagementPort, unit.Account, unit.Password, "SE"));

            Assert.NotEmpty(answer);
            // Single throws if there is no user named Alice, or more than one, in the
            // configuration read back.
            Assert.Equal("201", back.Descendants("User").Single(u => (string)u.Element("Name") == "Alice").Element("Extn").Value);
            Assert.Equal("Office1", back.Element("Systems").Element("System").Element("Name").Value);
        }

        [Fact]
        public unsafe void ConfigurationThatFailsValidationIsNotSentAndItsErrorsAreReturned()
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            // The method is unsafe because GodSystem is a pointer, written through directly here.
            system.GodSystem->MajorVersion = 10;   // the version the validators check against
            ManagedCfgHuntGroup group = (ManagedCfgHuntGroup)system.NewItem(ManagedRecord.ManagedRecordType.mRecordHuntGroup);
            // The '|' in the name is what validation is expected to reject.
            group.Name = "Sa|es";
            group.Extn = "300";

            string answer = service.SetUnitConfiguration("127.0.0.1", unit.ManagementPort, unit.Account, unit.Password,
                                                         new XmlConfigWriter().GetConfigAsString(system), false, "SE");

            Assert.Contains("Invalid name character", XElement.Parse(answer).Elements("Error").Select(e => e.Value));
            // An empty unit configuration shows the failed validation stopped the upload.
            Assert.Empty(unit.Configuration);
        }

        private static int FreePort()
        {
            // Port 0 makes the OS choose an unused port; stopping the listener releases it for the
            // caller to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
