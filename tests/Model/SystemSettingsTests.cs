using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using CoreServices;
using Xunit;

namespace Tests.Model
{
    public unsafe class SystemSettingsTests
    {
        private static ManagedCfgSystem NewSystem()
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = 9;
            system.GodSystem->MinorVersion = 1;
            return system;
        }

        private static ManagedCfgSystem SaveAndLoad(ManagedCfgSystem system)
        {
            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            ManagedCfgSystem loaded = new ManagedCfgSystem();
            loaded.OpenConfigStream(stream);
            return loaded;
        }

        private static XmlElement Xml(Action<ManagedXMLWriter> write)
        {
            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            write(writer);
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            return doc.DocumentElement;
        }

        [Fact]
        public void SnmpSettingsAreSavedAndLoadedWithTheSystem()
        {
            ManagedCfgSystem system = NewSystem();
            ManagedCfgSNMPSettings snmp = system.SNMP;
            snmp.SNMPServerEnable = true;
            snmp.SNMPServerPort = 161;
            snmp.SNMPServerROCommunity = "public";
            snmp.SNMPTrapDest1IPAddress = IPAddress.Parse("192.168.42.7");

            ManagedCfgSNMPSettings loaded = SaveAndLoad(system).SNMP;

            Assert.True(loaded.SNMPServerEnable);
            Assert.Equal(161u, loaded.SNMPServerPort);
            Assert.Equal("public", loaded.SNMPServerROCommunity);
            Assert.Equal("192.168.42.7", loaded.SNMPTrapDest1IPAddress.ToString());
        }

        [Fact]
        public void WirelessLanIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem();
            ManagedCfgWirelessLAN lan = (ManagedCfgWirelessLAN)system.NewItem(ManagedRecord.ManagedRecordType.mRecordWirelessLAN);
            lan.SSID = "office";
            lan.Channel = "6";
            lan.KeyIndex = 2;
            lan.ManagedGUID = "00112233445566778899AABBCCDDEEFF";

            ManagedCfgWirelessLAN loaded = (ManagedCfgWirelessLAN)SaveAndLoad(system).GetRecord(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, "office");
            Assert.Equal("6", loaded.Channel);
            Assert.Equal(2, loaded.KeyIndex);

            XmlElement element = Xml(writer => loaded.ToXml(writer));
            XmlDocument config = new XmlDocument();
            config.LoadXml("<ipOfficeConfiguration><WirelessLANs>" + element.OuterXml + "</WirelessLANs></ipOfficeConfiguration>");
            ManagedCfgSystem fromXml = NewSystem();
            fromXml.OpenConfigXml(config);

            ManagedCfgWirelessLAN read = (ManagedCfgWirelessLAN)fromXml.WirelessLANs()[0];
            Assert.Equal("office", read.SSID);
            Assert.Equal("6", read.Channel);
            Assert.Equal(2, read.KeyIndex);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", read.ManagedGUID);
        }

        [Fact]
        public void E911SystemIsWrittenAsXmlAndReadBack()
        {
            ManagedCfgSystem system = NewSystem();
            ManagedCfgE911System e911 = system.E911;
            e911.Enable = true;
            e911.AlarmExtn = "201";
            e911.AdjuntTrunks = new ArrayList { "3", "7" };

            XmlElement element = Xml(writer => e911.ToXml(writer));
            ManagedCfgE911System read = NewSystem().E911;
            read.FromXml(element, false);

            Assert.True(read.Enable);
            Assert.Equal("201", read.AlarmExtn);
            Assert.Equal(new ArrayList { "3", "7" }, read.AdjuntTrunks);
        }

        [Fact]
        public void TimeSettingsWithTheirDaylightSavingPeriodsAreReadBackFromXml()
        {
            ManagedCfgSystem system = NewSystem();
            ManagedCfgTimeHandling time = new ManagedCfgTimeHandling();
            time.TimeHandling = &system.GodSystem->TimeHandling;
            time.TimeZoneString = "Europe/London";
            time.NtpServers = new ArrayList { "10.0.0.1", "10.0.0.2" };
            ManagedTimeADSTDatePair pair = new ManagedTimeADSTDatePair();
            pair.FDay = 29;
            pair.FMonth = 3;
            pair.AdstOffset = "-01:30";
            time.TimeADSTDatePairList = new ArrayList { pair };

            XmlElement element = Xml(writer => time.ToXml(writer));
            ManagedCfgSystem other = NewSystem();
            ManagedCfgTimeHandling read = new ManagedCfgTimeHandling();
            read.TimeHandling = &other.GodSystem->TimeHandling;
            read.FromXml(element, false);

            Assert.Equal("Europe/London", read.TimeZoneString);
            Assert.Equal(new ArrayList { "10.0.0.1", "10.0.0.2" }, read.NtpServers);
            ManagedTimeADSTDatePair readPair = (ManagedTimeADSTDatePair)Assert.Single(read.TimeADSTDatePairList);
            Assert.Equal(29u, readPair.FDay);
            Assert.Equal(3u, readPair.FMonth);
            Assert.Equal("-01:30", readPair.AdstOffset);
        }

        // The CDR collector address must be a unicast address.
        [Theory]
        [InlineData("192.168.1.10", 0)]
        [InlineData("224.0.0.1", 1)]
        public void CdrAddressValidationRejectsANonUnicastAddress(string address, int errors)
        {
            ManagedCfgSystem system = NewSystem();
            ManagedCfgCDRSettings cdr = new ManagedCfgCDRSettings();
            cdr.CDRSettings = &system.GodSystem->CDR;
            cdr.CDRIPAddress = IPAddress.Parse(address);

            Assert.Equal(errors, cdr.Validate("CDRIPAddress").Count);
        }

        // A location's call limit 0 means none, stored as 99999.
        [Theory]
        [InlineData(0, 99999)]
        [InlineData(40, 40)]
        public void LocationCallLimitZeroIsStoredAsNoLimit(int maxCalls, int stored)
        {
            CfgLocationRestriction native = new CfgLocationRestriction();
            ManagedCfgLocationRestriction restriction = new ManagedCfgLocationRestriction(&native, NewSystem());
            restriction.MaxCalls = maxCalls;

            Assert.Equal(stored, native.maxCalls);
            Assert.Equal(maxCalls, restriction.MaxCalls);
        }

        [Fact]
        public void SettingsLaidOutInTheSystemRecordFitBeforeTheNextAndInsideIt()
        {
            Assert.True(sizeof(CfgLANSettings) <= 1024);
            Assert.True(10240 + sizeof(CfgSNMPSettings) <= 15360);
            Assert.True(15820 + sizeof(CfgTimeHandling) <= 16820);
            Assert.True(17768 + sizeof(CfgApplicationZangAccountSync) <= 18768);
            Assert.True(19408 + sizeof(CfgApplicationProactive) <= 19860);
            Assert.True(20236 + sizeof(CfgTelephonySettings) <= 25600);
        }
    }
}
