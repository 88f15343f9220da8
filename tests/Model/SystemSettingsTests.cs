/*
 * Round-trip and validation tests for the system-wide settings objects. Each test builds a fresh
 * system with NewSystem, sets values, and reads them back in one or more of three ways: through
 * SaveAndLoad, through a settings object's ToXml and FromXml pair, or by placing the written XML
 * inside an ipOfficeConfiguration document passed to OpenConfigXml. The validation tests call
 * Validate with a property name and check the returned error list against a message key from
 * ValidationException.ErrorMessage. The class is unsafe because several tests point a managed
 * wrapper at a native struct with & and ->, and one measures struct sizes with sizeof.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using CoreServices;
using CoreServices.Validation;
using Galdevia.OneXPortal.CoreServices;
using Steamboat.DataAccess;
using Xunit;
using static Tests.Model.ModelSteps;

namespace Tests.Model
{
    public unsafe class SystemSettingsTests
    {
        /// <summary>
        /// Runs the callback between Open and Close, so the string taken from GetXMLString
        /// afterwards holds everything the callback wrote. That string is then parsed into a fresh
        /// XmlDocument, and its root element is what the FromXml readers and the assertions work
        /// on.
        /// </summary>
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

        /// <summary>
        /// SNMP settings are reached through system.SNMP and are not created with NewItem. The port
        /// is compared as 161u because the property is unsigned, and the trap address is compared
        /// through ToString.
        /// </summary>
        [Fact]
        public void SnmpSettingsAreSavedAndLoadedWithTheSystem()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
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

        /// <summary>
        /// Checks a list record both ways: through a save and load, and through its own XML loaded
        /// into a second system.
        /// </summary>
        [Fact]
        public void WirelessLanIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // NewItem adds the record to the system by its record type. GetRecord below finds it
            // again by the key "office", which is the SSID set here.
            ManagedCfgWirelessLAN lan = (ManagedCfgWirelessLAN)system.NewItem(ManagedRecord.ManagedRecordType.mRecordWirelessLAN);
            lan.SSID = "office";
            lan.Channel = "6";
            lan.KeyIndex = 2;
            // The GUID is set as a 32-character hex string so it can be compared as text after the
            // XML read.
            lan.ManagedGUID = "00112233445566778899AABBCCDDEEFF";

            ManagedCfgWirelessLAN loaded = (ManagedCfgWirelessLAN)SaveAndLoad(system).GetRecord(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, "office");
            Assert.Equal("6", loaded.Channel);
            Assert.Equal(2, loaded.KeyIndex);

            // The record's XML is placed under a WirelessLANs element inside an
            // ipOfficeConfiguration root, so OpenConfigXml reads it as a whole configuration.
            XmlElement element = Xml(writer => loaded.ToXml(writer));
            XmlDocument config = new XmlDocument();
            config.LoadXml("<ipOfficeConfiguration><WirelessLANs>" + element.OuterXml + "</WirelessLANs></ipOfficeConfiguration>");
            ManagedCfgSystem fromXml = NewSystem(9, 1);
            fromXml.OpenConfigXml(config);

            // Index 0 is used because the fresh system should hold only the one LAN read from the
            // XML.
            ManagedCfgWirelessLAN read = (ManagedCfgWirelessLAN)fromXml.WirelessLANs()[0];
            Assert.Equal("office", read.SSID);
            Assert.Equal("6", read.Channel);
            Assert.Equal(2, read.KeyIndex);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", read.ManagedGUID);
        }

        /// <summary>
        /// E911 system settings go straight from ToXml to FromXml on another system's E911 object,
        /// with no save step.
        /// </summary>
        [Fact]
        public void E911SystemIsWrittenAsXmlAndReadBack()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgE911System e911 = system.E911;
            e911.Enable = true;
            e911.AlarmExtn = "201";
            // AdjuntTrunks is an ArrayList of strings. The equality check below compares the two
            // lists element by element and in order.
            e911.AdjuntTrunks = new ArrayList { "3", "7" };

            XmlElement element = Xml(writer => e911.ToXml(writer));
            ManagedCfgE911System read = NewSystem(9, 1).E911;
            read.FromXml(element, false);

            Assert.True(read.Enable);
            Assert.Equal("201", read.AlarmExtn);
            Assert.Equal(new ArrayList { "3", "7" }, read.AdjuntTrunks);
        }

        /// <summary>
        /// ManagedCfgTimeHandling is built empty and then pointed at a native TimeHandling struct
        /// before use. The reader points at a second system's struct, so the values it reports can
        /// only have come from the XML.
        /// </summary>
        [Fact]
        public void TimeSettingsWithTheirDaylightSavingPeriodsAreReadBackFromXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgTimeHandling time = new ManagedCfgTimeHandling();
            // Takes the address of the struct inside the native system record. Writes through the
            // wrapper therefore land in that system.
            time.TimeHandling = &system.GodSystem->TimeHandling;
            time.TimeZoneString = "Europe/London";
            time.NtpServers = new ArrayList { "10.0.0.1", "10.0.0.2" };
            // One daylight-saving date pair: day 29, month 3, with an offset kept as a signed
            // "-01:30" string. After the read, the day and month come back as unsigned values 29u
            // and 3u.
            ManagedTimeADSTDatePair pair = new ManagedTimeADSTDatePair();
            pair.FDay = 29;
            pair.FMonth = 3;
            pair.AdstOffset = "-01:30";
            time.TimeADSTDatePairList = new ArrayList { pair };

            XmlElement element = Xml(writer => time.ToXml(writer));
            ManagedCfgSystem other = NewSystem(9, 1);
            ManagedCfgTimeHandling read = new ManagedCfgTimeHandling();
            read.TimeHandling = &other.GodSystem->TimeHandling;
            read.FromXml(element, false);

            Assert.Equal("Europe/London", read.TimeZoneString);
            Assert.Equal(new ArrayList { "10.0.0.1", "10.0.0.2" }, read.NtpServers);
            // Assert.Single also checks that the XML did not duplicate or drop the pair.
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
            ManagedCfgSystem system = NewSystem(9, 1);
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
            // The native struct is a local here. The wrapper writes through &native, so
            // native.maxCalls shows the value as stored. Trace: MaxCalls = 0 stores 99999, and the
            // getter still reports 0. MaxCalls = 40 stores 40 and reports 40.
            CfgLocationRestriction native = new CfgLocationRestriction();
            ManagedCfgLocationRestriction restriction = new ManagedCfgLocationRestriction(&native, NewSystem(9, 1));
            restriction.MaxCalls = maxCalls;

            Assert.Equal(stored, native.maxCalls);
            Assert.Equal(maxCalls, restriction.MaxCalls);
        }

        /// <summary>
        /// Each check adds a struct's size to a fixed starting number and requires the sum not to
        /// pass a second fixed number. The first check compares the size alone. Growing any of
        /// these structs past its bound fails this test.
        /// </summary>
        [Fact]
        public void SettingsLaidOutInTheSystemRecordFitBeforeTheNextAndInsideIt()
        {
            Assert.True(sizeof(CfgLANSettings) <= 1024);
            Assert.True(10240 + sizeof(CfgSNMPSettings) <= 15360);
            Assert.True(15820 + sizeof(CfgTimeHandling) <= 16820);
            Assert.True(17768 + sizeof(CfgApplicationZangAccountSync) <= 18768);
            Assert.True(19408 + sizeof(CfgApplicationProactive) <= 19860);
            Assert.True(4000 + sizeof(CfgTelephonySettings) <= 8140);
        }
    

        /// <summary>
        /// Writes the callback's output inside one element called name. The FromXml readers then
        /// get that element as the root and read its children. Telephony, LAN and dialer settings
        /// are written this way.
        /// </summary>
        private static XmlElement Wrapped(string name, Action<ManagedXMLWriter> write)
        {
            return Xml(writer =>
            {
                writer.WriteStartElement(name);
                write(writer);
                writer.WriteEndElement();
            });
        }

        [Fact]
        public void TelephonySettingsAreSavedLoadedAndReadBackFromTheirXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgTelephonySettings telephony = system.Telephony;
            XmlDocument doc = new XmlDocument();
            // Starts from hand-written XML, not from property setters. InsideCallSequence is given
            // by name, and SystemVoiceCompressionPrefs as the comma list "3,1", which should read
            // back as two entries.
            doc.LoadXml("<T><DialDelayTime>4</DialDelayTime><NoAnswerTime>15</NoAnswerTime><InsideCallSequence>mRingType2</InsideCallSequence>"
                + "<SystemVoiceCompressionPrefs>3,1</SystemVoiceCompressionPrefs></T>");
            telephony.FromXml(doc.DocumentElement, false);
            telephony.LocalNumberLength = "3";
            telephony.SIPUABlackList = new ArrayList { "badua" };
            // MOH sources are nested AltMOHSource objects, each with a name and a file.
            telephony.MOHSources = new ArrayList { new ManagedCfgTelephonySettings.AltMOHSource { SourceName = "Jazz", SourceFile = "jazz.wav" } };

            ManagedCfgTelephonySettings loaded = SaveAndLoad(system).Telephony;
            Assert.Equal(15u, loaded.NoAnswerTime);
            Assert.Equal("3", loaded.LocalNumberLength);

            XmlElement element = Wrapped("TelephonySettings", writer => loaded.ToXml(writer));
            // Checks the written form: the ring type is written back as the name "mRingType2", the
            // same form it was read in.
            Assert.Equal("mRingType2", element["InsideCallSequence"].InnerText);
            ManagedCfgTelephonySettings read = NewSystem(9, 1).Telephony;
            read.FromXml(element, false);

            // DialDelayTime compares as a signed int and NoAnswerTime as unsigned, matching their
            // property types.
            Assert.Equal(4, read.DialDelayTime);
            Assert.Equal(15u, read.NoAnswerTime);
            Assert.Equal("3", read.LocalNumberLength);
            Assert.Equal(new ArrayList { "badua" }, read.SIPUABlackList);
            Assert.Equal("Jazz", ((ManagedCfgTelephonySettings.AltMOHSource)Assert.Single(read.MOHSources)).SourceName);
            Assert.Equal(2, read.SystemVoiceCompressionPrefs.Count);
        }

        [Fact]
        public void LanSettingsAreSavedLoadedAndReadBackFromTheirXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // LAN 1 and LAN 2 are set separately on the same system. The save and load must keep
            // them apart, so the two addresses are checked independently.
            system.Lan1.IPAddress = IPAddress.Parse("192.168.42.1");
            system.Lan1.IPMask = IPAddress.Parse("255.255.255.0");
            system.Lan2.IPAddress = IPAddress.Parse("10.1.0.1");

            ManagedCfgSystem loaded = SaveAndLoad(system);
            Assert.Equal("192.168.42.1", loaded.Lan1.IPAddress.ToString());
            Assert.Equal("10.1.0.1", loaded.Lan2.IPAddress.ToString());

            // Only Lan1 is written and read back. The mask is checked as well, because it was set
            // before the save but not asserted after it.
            XmlElement element = Wrapped("LANSettings", writer => loaded.Lan1.ToXml(writer));
            ManagedCfgSystem read = NewSystem(9, 1);
            read.Lan1.FromXml(element, false);

            Assert.Equal("192.168.42.1", read.Lan1.IPAddress.ToString());
            Assert.Equal("255.255.255.0", read.Lan1.IPMask.ToString());
        }

        [Theory]
        [InlineData("255.255.255.0", 0)]
        [InlineData("255.0.255.0", 1)]
        public void LanMaskMustBeOnesFollowedByZeros(string mask, int errors)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            system.Lan1.IPAddress = IPAddress.Parse("192.168.42.1");
            system.Lan1.IPMask = IPAddress.Parse(mask);

            Assert.Equal(errors, system.Lan1.Validate("IPMask").Count);
        }

        // With a second LAN, its address must neither equal nor overlap the first's.
        [Theory]
        [InlineData("10.1.0.1", null)]
        [InlineData("192.168.42.1", "SameIPAddressForLAN1AndLAN2")]
        [InlineData("192.168.42.9", "IPAddressOverlapped")]
        public void SecondLanAddressMustNotClashWithTheFirst(string lan2, string message)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // IsLan2Applicable is set first. The data rows expect the LAN 2 address checks to
            // report clashes with LAN 1 only in this state.
            system.IsLan2Applicable = true;
            system.Lan1.IPAddress = IPAddress.Parse("192.168.42.1");
            system.Lan1.IPMask = IPAddress.Parse("255.255.255.0");
            system.Lan2.IPAddress = IPAddress.Parse(lan2);
            system.Lan2.IPMask = IPAddress.Parse("255.255.255.0");

            ArrayList errors = system.Lan2.Validate("IPAddress");

            if (message == null)
                Assert.Empty(errors);
            else
                Assert.Equal(ValidationException.ErrorMessage(message), ((ValidationErrorInfo)Assert.Single(errors)).Error);
        }

        [Fact]
        public void LocationWithItsCivicAddressIsSavedAndLoaded()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgLocation location = (ManagedCfgLocation)system.NewItem(ManagedRecord.ManagedRecordType.mRecordLocation);
            location.Name = "Leeds";
            location.SubnetAddress = IPAddress.Parse("10.2.0.0");
            // The civic address is given as a bar-separated list of number;text pairs. After a
            // save and load, WriteCivicAddressList must return the same string, trailing bar
            // included.
            location.ReadCivicAddressList("1;Yorkshire|3;Leeds|");

            ManagedCfgLocation loaded = (ManagedCfgLocation)SaveAndLoad(system).GetRecord(ManagedRecord.ManagedRecordType.mRecordLocation, "Leeds");

            Assert.Equal("10.2.0.0", loaded.SubnetAddress.ToString());
            Assert.Equal("1;Yorkshire|3;Leeds|", loaded.WriteCivicAddressList());
        }

        [Fact]
        public void LocationSubnetOverlappingAnotherIsAnError()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            foreach (string name in new[] { "Leeds", "York" })
            {
                ManagedCfgLocation location = (ManagedCfgLocation)system.NewItem(ManagedRecord.ManagedRecordType.mRecordLocation);
                location.Name = name;
                location.SubnetAddress = IPAddress.Parse(name == "Leeds" ? "10.2.0.0" : "10.2.3.0");
                location.SubnetMask = IPAddress.Parse(name == "Leeds" ? "255.255.0.0" : "255.255.255.0");
            }

            // Index 1 is York, the second location created. Its error is expected to name the
            // other location.
            ArrayList errors = ((ManagedCfgLocation)system.Locations()[1]).Validate("SubnetAddress");

            // The message key has a placeholder that string.Format fills with "Leeds". So the
            // expected text is the formatted message, not the raw key text.
            Assert.Equal(string.Format(ValidationException.ErrorMessage("LocationOverlappingSubnet"), "Leeds"),
                ((ValidationErrorInfo)Assert.Single(errors)).Error);
        }

        /// <summary>
        /// Creates a named E911 zone and, for each given number, a new extension record in the same
        /// system, which is then added to the zone. With no numbers the zone is left empty. The
        /// extension records stay in the system, so a later zone can clash with them.
        /// </summary>
        private static ManagedCfgE911Zone NewZone(ManagedCfgSystem system, string name, params string[] extns)
        {
            ManagedCfgE911Zone zone = (ManagedCfgE911Zone)system.NewItem(ManagedRecord.ManagedRecordType.mRecordE911Zone);
            zone.Name = name;
            foreach (string number in extns)
            {
                ManagedCfgExtn extn = (ManagedCfgExtn)system.NewItem(ManagedRecord.ManagedRecordType.mRecordExtn);
                extn.Extn = number;
                zone.AddExtn(extn);
            }
            return zone;
        }

        [Fact]
        public void E911ZoneIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgE911Zone zone = NewZone(system, "North", "201", "202");
            // The zone's GUID is written straight into the native cfg_guid field, so there is a
            // known value to compare after the XML read.
            ManagedAssistant.CopyGuidFromString(zone.ConfigObj->cfg_guid, "00112233445566778899AABBCCDDEEFF");
            ManagedCfgLine line = (ManagedCfgLine)system.NewItem(ManagedRecord.ManagedRecordType.mRecordLine);
            // The line number is set through the native field line_number and read back through
            // the property LineNumber.
            line.line_number = 5;
            zone.AddLine(line);

            ManagedCfgSystem loaded = SaveAndLoad(system);
            // Looks the loaded zone up by name, then checks its extension numbers, its one trunk,
            // and that its name passes validation.
            ManagedCfgE911Zone loadedZone = ManagedCfgE911Zone.ZoneByName(loaded, "North");
            Assert.Equal(new ArrayList { "201", "202" }, loadedZone.Extns);
            Assert.Equal(5, ((ManagedCfgLine)Assert.Single(loadedZone.Trunks)).LineNumber);
            Assert.Empty(loadedZone.Validate("Name"));

            XmlDocument config = new XmlDocument();
            // The zone's XML is placed under E911Zones, so OpenConfigXml builds the zone into a
            // fresh system. Assert.Single then requires exactly one zone there.
            config.LoadXml("<ipOfficeConfiguration><E911Zones>" + Xml(writer => loadedZone.ToXml(writer)).OuterXml + "</E911Zones></ipOfficeConfiguration>");
            ManagedCfgSystem fromXml = NewSystem(9, 1);
            fromXml.OpenConfigXml(config);

            ManagedCfgE911Zone read = (ManagedCfgE911Zone)Assert.Single(fromXml.E911Zones());
            Assert.Equal("North", read.Name);
            Assert.Equal(new ArrayList { "201", "202" }, read.Extns);
            // The GUID is compared as hex strings between the loaded zone and the zone read from
            // XML.
            Assert.Equal(loadedZone.GetGuidValueAsHexStr(), read.GetGuidValueAsHexStr());
        }

        // Only the default zone may be empty, and a station belongs to one zone only.
        [Theory]
        [InlineData("North", "", "E911ZoneStations-ErrorMsg")]
        [InlineData("Default", "", null)]
        [InlineData("North", "202", null)]
        [InlineData("North", "201", "E911ZoneStationInOtherZone")]
        public void E911ZoneStationRules(string name, string extn, string message)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // Every case starts with a zone South that holds extension 201. Trace: an empty North
            // is an error, and an empty Default is not. North with 202 is fine, while North with
            // 201 clashes with South.
            NewZone(system, "South", "201");
            ManagedCfgE911Zone zone = extn == "" ? NewZone(system, name) : NewZone(system, name, extn);

            ArrayList errors = zone.Validate("Stations");

            if (message == null)
                Assert.Empty(errors);
            else
                Assert.StartsWith(ValidationException.ErrorMessage(message).Split('{')[0], ((ValidationErrorInfo)Assert.Single(errors)).Error);
        }

        [Fact]
        public void LicenceKeyIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgLicence licence = (ManagedCfgLicence)system.NewItem(ManagedRecord.ManagedRecordType.mRecordLicence);
            // The key is a plain marker string. The test checks only that the text survives the
            // save and load and the XML round trip, not that it decodes.
            licence.LicenceKey = "NOT-A-LICENCE-KEY";

            ManagedCfgLicence loaded = (ManagedCfgLicence)SaveAndLoad(system).Licenses()[0];
            Assert.Equal("NOT-A-LICENCE-KEY", loaded.LicenceKey);

            // The reader is a new licence record in another system. FromXml fills it from the XML
            // written by the loaded licence.
            ManagedCfgLicence read = (ManagedCfgLicence)NewSystem(9, 1).NewItem(ManagedRecord.ManagedRecordType.mRecordLicence);
            read.FromXml(Xml(writer => loaded.ToXml(writer)), false);
            Assert.Equal("NOT-A-LICENCE-KEY", read.LicenceKey);
        }

        // A licence counts only as the configuration holds it: an absent one does not exist, and
        // one that is not held valid (a key nobody decodes leaves it so) is not valid.
        [Theory]
        [InlineData(false, LicenceStatus.eINVALID, false)]
        [InlineData(true, LicenceStatus.eINVALID, true)]
        public void LicenceCheckRefusesAnAbsentOrNotValidLicence(bool present, LicenceStatus status, bool exists)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            if (present)
            {
                ManagedCfgLicence licence = (ManagedCfgLicence)system.NewItem(ManagedRecord.ManagedRecordType.mRecordLicence);
                // Type and Status are written directly into the native licence struct, so the
                // state checked below comes from these fields rather than from a decoded key.
                licence.ConfigObject->Type = (byte)LicenceID.LICENCE_VMPRO;
                licence.ConfigObject->Status = (int)status;
                licence.LicenceKey = "NOT-A-LICENCE-KEY";
                licence.DecodeLicences();
            }

            Assert.Equal(exists, system.LicenceExists(LicenceID.LICENCE_VMPRO));
            // Neither row makes VMPRO valid, because both set eINVALID. TAPI is never added, so it
            // is not valid in either case.
            Assert.False(system.LicenceIsValid(LicenceID.LICENCE_VMPRO));
            Assert.False(system.LicenceIsValid(LicenceID.LICENCE_TAPI));
        }

        // A dormant licence names what it depends on.
        [Theory]
        [InlineData(7, LicenceID.LICENCE_ADVANCED_CALLING_FEATURES, "DormantLicenseDependsOnPreferred")]
        [InlineData(7, LicenceID.LICENCE_SVM_PORTS, "DormantLicense")]
        [InlineData(8, LicenceID.LICENCE_SVM_PORTS, "DormantDependsOnEssentialEdition")]
        [InlineData(8, LicenceID.LICENCE_VMPRO, "DormantDependsOnPreferredEdition")]
        public void DormantLicenceIsAnError(int major, LicenceID type, string message)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // The major version is written into the native system record. The expected message
            // depends on it: for example, SVM ports give "DormantLicense" at major 7 but
            // "DormantDependsOnEssentialEdition" at major 8.
            system.GodSystem->MajorVersion = major;
            ManagedCfgLicence licence = (ManagedCfgLicence)system.NewItem(ManagedRecord.ManagedRecordType.mRecordLicence);
            licence.ConfigObject->Type = (byte)type;
            // The Status field is set to eDORMANT directly, and Validate("Status") is expected to
            // return exactly one error.
            licence.ConfigObject->Status = (int)LicenceStatus.eDORMANT;

            ArrayList errors = licence.Validate("Status");

            Assert.Equal(ValidationException.ErrorMessage(message), ((ValidationErrorInfo)Assert.Single(errors)).Error);
        }

        [Fact]
        public void ProactiveDialerServersAreReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // The dialer wrapper takes both the system and the address of its native Proactive
            // struct. The reader below is built the same way over a second system.
            ManagedCfgApplicationProactive dialer = new ManagedCfgApplicationProactive(system, &system.GodSystem->Proactive);
            ManagedCfgProactiveIPOfficeServer server = new ManagedCfgProactiveIPOfficeServer();
            server.FirstTrunk = 3;
            server.RemoteIP = IPAddress.Parse("10.0.0.9");
            dialer.ServerList = new ArrayList { server };
            dialer.ExtnStart = "700";

            // The dialer writes with DialerToXml, not ToXml. Its output is wrapped in a Dialer
            // element so DialerFromXml can read the children.
            XmlElement element = Wrapped("Dialer", writer => dialer.DialerToXml(writer));
            ManagedCfgSystem other = NewSystem(9, 1);
            ManagedCfgApplicationProactive read = new ManagedCfgApplicationProactive(other, &other.GodSystem->Proactive);
            read.DialerFromXml(element, false);

            ManagedCfgProactiveIPOfficeServer readServer = (ManagedCfgProactiveIPOfficeServer)Assert.Single(read.ServerList);
            Assert.Equal(3, readServer.FirstTrunk);
            Assert.Equal("10.0.0.9", readServer.RemoteIP.ToString());
            Assert.Equal("700", read.ExtnStart);

            // Without a ServerList element the other fields are read and the servers kept.
            element.RemoveChild(element.SelectSingleNode("ServerList"));
            // The same read object is used again, so it still holds the one server from the first
            // read. Its ExtnStart is changed to 800, which shows whether the field was read again.
            element.SelectSingleNode("ExtnStart").InnerText = "800";
            read.DialerFromXml(element, false);
            Assert.Equal("800", read.ExtnStart);
            Assert.Single(read.ServerList);
        }

        // The dialer's extension range: 2 to 9 digits, as long as the local number length when
        // one is set, and clear of existing extensions.
        [Theory]
        [InlineData("", "7", "REMOTE_DIALER_EXTN_LEN_ERR")]
        [InlineData("", "300", "EXISTING_EXTN_IN_DIALER_RANGE")]
        [InlineData("4", "700", "ExtnNumberNonConformance")]
        [InlineData("", "700", null)]
        public void ProactiveDialerRangeRules(string localNumberLength, string start, string message)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            system.Telephony.LocalNumberLength = localNumberLength;
            ((ManagedCfgExtn)system.NewItem(ManagedRecord.ManagedRecordType.mRecordExtn)).Extn = "305";
            ManagedCfgApplicationProactive dialer = new ManagedCfgApplicationProactive(system, &system.GodSystem->Proactive);
            dialer.ExtnStart = start;
            // With a range of 10, a start of 300 reaches 305, which gives the existing-extension
            // error. A start of "7" has one digit, which gives the length error. With a local
            // number length of 4, the three-digit "700" fails conformance. With no length set,
            // "700" passes.
            dialer.ExtnRange = 10;

            ArrayList errors = dialer.ValidateRemoteExt();

            if (message == null)
                Assert.Empty(errors);
            else
                Assert.StartsWith((ValidationException.ErrorMessage(message) ?? ValidationHelpers.GetLocalisedString(message)).Split('{')[0],
                    ((ValidationErrorInfo)Assert.Single(errors)).Error);
        }

        // What the settings' XML readers refuse.
        [Fact]
        public void UnknownNamesInSettingsXmlAreRefused()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<T><OutsideCallSequence>NoSuchRing</OutsideCallSequence></T>");
            // An OutsideCallSequence name that is not a known ring type makes the telephony reader
            // throw ArgumentException.
            Assert.Throws<ArgumentException>(() => NewSystem(9, 1).Telephony.FromXml(doc.DocumentElement, false));

            doc.LoadXml("<E911Zone><Name>North</Name><LineType>NoSuchType</LineType></E911Zone>");
            ManagedCfgE911Zone zone = (ManagedCfgE911Zone)NewSystem(9, 1).NewItem(ManagedRecord.ManagedRecordType.mRecordE911Zone);
            // An unknown LineType in zone XML also throws ArgumentException, here from the zone's
            // FromXml.
            Assert.Throws<ArgumentException>(() => zone.FromXml(doc.DocumentElement, false));
        }
    }
}
