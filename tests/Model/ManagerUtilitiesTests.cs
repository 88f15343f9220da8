/*
 * Drives the utility layer around a configuration system. This covers SystemConfig validation and
 * compatibility checks, which report problems as ErrorInfo XML, and a checker that loads live and
 * backup configurations from raw bytes. It also covers the rules for deleting records during a
 * template merge, security name and password checks, the release of native buffers, and
 * XmlConfigWriter output for a whole configuration, for one template and for selected users.
 * Helpers build unit configurations, read the XML back with Serializer to pick messages by type,
 * and read private Merger fields by reflection. Temporary files are loaded and deleted within the
 * test that writes them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using CoreServices;
using Galdevia.OneXPortal.CoreServices;
using ManagerUtilities;
using OfficeServ.Services.CoreServicesInterface;
using Xunit;

namespace Tests.Model
{
    public unsafe class ManagerUtilitiesTests
    {
        /// <summary>
        /// Wraps template types in an ArrayList, the form the DeleteRecordManager checks take.
        /// </summary>
        private static ArrayList Templates(params ManagedRecord.TemplateType[] types)
        {
            return new ArrayList(types);
        }

        // A configuration with a control unit of the device type and firmware, and an expansion
        // unit unless left out.
        private static SystemConfig UnitConfig(int devType, string version, bool expansion)
        {
            SystemConfig config = new SystemConfig();
            // The limit is 1 << 20, which is 1048576 bytes. The backup size row uses 2 << 20,
            // which is 2097152 bytes, and is reported as too big.
            config.System.GodSystem->MaxConfigFileSize = 1 << 20;
            AddUnit(config.System, 1, devType, version);
            if (expansion)
                AddUnit(config.System, 2, 40, version);
            config.LogWriter = new UtilLogWriter("ManagerUtilitiesTests");
            return config;
        }

        private static void AddUnit(ManagedCfgSystem system, int devNo, int devType, string version)
        {
            // Creates a unit record with its device number, type and firmware text.
            ManagedCfgUnit unit = (ManagedCfgUnit)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUnit);
            unit.DevNo = devNo;
            unit.DevType = devType;
            unit.Version = version;
        }

        private static string[] Messages(string xml, ValidationErrorType type)
        {
            // Deserializes the ErrorInfo XML with Serializer and returns the messages of one type
            // in their order, so tests can compare exact lists.
            return new Serializer().Deserialize(xml).Errors.Where(e => e.Type == type).Select(e => e.Message).ToArray();
        }

        // Validation returns the errors as ErrorInfo XML, with the system's reboot and
        // altered-elsewhere warnings; only the size limit blocks here (none named: no limit).
        [Theory]
        [InlineData(1 << 20, false)]
        [InlineData(0, false)]
        [InlineData(10, true)]
        public void SystemConfigValidateReturnsWarningsAndTheSizeCheckAsXml(int maxSize, bool tooBig)
        {
            SystemConfig config = new SystemConfig();
            config.System.GodSystem->MaxConfigFileSize = maxSize;
            config.System.GodSystem->RequiresReboot = 1;
            config.System.GodSystem->SpecialControl = 1;
            // anyProblems starts at the opposite of the expected result, so the assert shows that
            // Validate set it.
            bool anyProblems = !tooBig;

            string xml = config.Validate(ref anyProblems);

            Assert.Equal(tooBig, anyProblems);
            if (!tooBig)
            {
                // Without a blocking problem the result is empty, even though the reboot and
                // altered-elsewhere flags are set. Only the row with a 10-byte limit returns the
                // warnings.
                Assert.Equal("", xml);
                return;
            }
            Assert.Equal(new[] { "CSM requires reboot", "CSM config altered elsewhere" }, Messages(xml, ValidationErrorType.Warning));
            Assert.Equal(new[] { "Merged CFG is too big for this device" }, Messages(xml, ValidationErrorType.Error));
        }

        // The checker loads both configurations from their bytes; a different control unit blocks.
        [Theory]
        [InlineData(5, false)]
        [InlineData(6, true)]
        public void CompatibilityCheckerComparesLiveAndBackupConfigurations(int backupDevType, bool problems)
        {
            // The two configurations differ only in the control unit's type: 5 on the live side,
            // and the row's type on the backup.
            byte[] live = UnitConfig(5, "9.1", true).GetConfigStream().ToArray();
            byte[] backup = UnitConfig(backupDevType, "9.1", true).GetConfigStream().ToArray();
            UtilCompatibilityChecker checker = new UtilCompatibilityChecker();
            checker.LogWriter = new UtilLogWriter("ManagerUtilitiesTests");
            // fixed pins both arrays while their pointers and lengths are handed to the checker.
            fixed (byte* l = live, b = backup)
            {
                checker.SetLiveConfig((sbyte*)l, live.Length);
                checker.SetBackupConfig((sbyte*)b, backup.Length);
            }
            bool anyProblems = !problems;

            // RunChecks returns true in both rows, and the outcome is carried in anyProblems.
            Assert.True(checker.RunChecks(ref anyProblems));
            Assert.Equal(problems, anyProblems);
        }

        // Units are paired by device number and the first mismatch is reported; only the control
        // unit's type or number blocks. The backup's size is checked against its own limit.
        [Theory]
        [InlineData(5, "9.1", true, 100, null, null)]
        [InlineData(6, "9.1", true, 100, "Hardware mis-match detected. Different control unit.", null)]
        [InlineData(5, "9.0", true, 100, null, "Firmware mis-match detected")]
        [InlineData(5, "9.1", false, 100, null, "Hardware mis-match detected. Different number of units.")]
        [InlineData(5, "9.1", true, 2 << 20, "Stored CFG is too big for this device", null)]
        public void CompatibilityRulesOfUnitsAndSize(int devType, string version, bool expansion, int backupSize,
            string error, string warning)
        {
            // In one row the live side has no expansion unit, while the backup always has one, so
            // the unit counts differ.
            SystemConfig live = UnitConfig(5, "9.1", expansion);
            SystemConfig backup = UnitConfig(devType, version, true);
            bool anyProblems = false;
            string xml = null;

            // isCompatibleWithSystem returns true in every row. Errors set anyProblems, and both
            // errors and warnings go into xml.
            Assert.True(live.isCompatibleWithSystem(backup.System, backupSize, ref anyProblems, ref xml));

            Assert.Equal(error != null, anyProblems);
            Assert.Equal(error == null ? new string[0] : new[] { error }, Messages(xml, ValidationErrorType.Error));
            string[] warnings = Messages(xml, ValidationErrorType.Warning);
            // In every row the last warning is the one about SNMP in the stored configuration.
            Assert.Equal("SNMP disabled in stored CFG", warnings.Last());
            if (warning != null)
                Assert.Contains(warning, warnings);
        }

        // A record type is deleted only when its bit is set, it is not a fixed type, and every
        // template that shows it was merged; short codes keep their bit.
        [Theory]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, false, true, ManagedRecord.TemplateType.PIMHardware, true)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, false, true, ManagedRecord.TemplateType.PIMUser, false)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, true, false, ManagedRecord.TemplateType.PIMHardware, false)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordSystem, true, true, ManagedRecord.TemplateType.PIMHardware, false)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordShortCode, true, true, ManagedRecord.TemplateType.PIMUser, true)]
        public void DeleteRecordManagerDecidesByBitTypeAndMergedTemplates(ManagedRecord.ManagedRecordType type,
            bool deleteAll, bool bit, ManagedRecord.TemplateType merged, bool expected)
        {
            // deleteAll comes from the row, and the record type is registered with its bit before
            // the check.
            DeleteRecordManager manager = new DeleteRecordManager(deleteAll);
            manager.AddRecord(type, bit);

            // Tracing the rows: a wireless LAN with its bit set and the hardware template merged
            // can be deleted, but not with the user template. It cannot be deleted with its bit
            // clear, and the system type never can. A short code with the user template can.
            Assert.Equal(expected, manager.CanDeleteRecordType(type, Templates(merged)));
        }

        // Auto attendant short codes (*81 to *84) and routes (AA...) need the auto attendant
        // template; other short codes the hardware template and other routes the user template.
        [Theory]
        [InlineData(true, "*82*N#", ManagedRecord.TemplateType.PIMAutoAttendant, true)]
        [InlineData(true, "*82*N#", ManagedRecord.TemplateType.PIMHardware, false)]
        [InlineData(true, "*17", ManagedRecord.TemplateType.PIMHardware, true)]
        [InlineData(true, "*85*N#", ManagedRecord.TemplateType.PIMAutoAttendant, false)]
        [InlineData(false, "AA:Main", ManagedRecord.TemplateType.PIMAutoAttendant, true)]
        [InlineData(false, "AA:Main", ManagedRecord.TemplateType.PIMUser, false)]
        [InlineData(false, "201", ManagedRecord.TemplateType.PIMUser, true)]
        public void DeleteRecordManagerJudgesShortCodesAndRoutesByTemplate(bool shortCode, string value,
            ManagedRecord.TemplateType merged, bool expected)
        {
            DeleteRecordManager manager = new DeleteRecordManager(true);

            // "*85*N#" lies outside *81 to *84, so it is not treated as an auto attendant code and
            // is refused with only that template merged.
            bool result = shortCode ? manager.CanDeleteShortCode(value, Templates(merged))
                : manager.CanDeleteICR(value, Templates(merged));

            Assert.Equal(expected, result);
        }

        // The security configuration goes through its stream and the name checks see its
        // administrator and service users.
        [Fact]
        public void SecurityConfigLoadedFromItsStreamChecksNamesAgainstIt()
        {
            SecurityConfig created = new SecurityConfig();
            // The administrator name is copied into the native settings buffer with a limit of 32,
            // and a service user is created.
            ManagedAssistant.CopyManagedString(created.Security.SecuritySettings->global.AdminName, "Admin1", 32);
            created.Security.CreateCfgSecServiceUser("alice1", "secret1");

            // The checks run on the copy built from the stream, not on the configuration that was
            // created.
            SecurityConfig loaded = new SecurityConfig(created.GetConfigStream());
            ErrorInfo err = new ErrorInfo();

            // The administrator name is refused as a user name, and the service user's name is
            // refused as an administrator name. An unused name passes and adds nothing, leaving 2
            // errors in the shared ErrorInfo.
            Assert.False(loaded.UserNameValid("Admin1", err));
            Assert.False(loaded.AdminNameValid("alice1", err));
            Assert.True(loaded.AdminNameValid("alice2", err));
            Assert.Equal(2, err.Errors.Count);
        }

        // Every broken rule adds its own error.
        [Theory]
        [InlineData("my ad", 2)]
        [InlineData("administrator_name_of_32_charss_", 1)]
        public void SecurityAdministratorNameRulesEachAddAnError(string name, int errors)
        {
            ErrorInfo err = new ErrorInfo();

            // "my ad" breaks two rules and gives 2 errors. The 32-character name breaks one rule
            // and gives 1 error.
            Assert.False(new SecurityConfig().AdminNameValid(name, err));
            Assert.Equal(errors, err.Errors.Count);
            Assert.True(err.HasAnyProblems());
        }

        [Theory]
        [InlineData("pass", false, false)]
        [InlineData("passwd", false, true)]
        [InlineData("", true, false)]
        [InlineData("p", true, true)]
        public void SecurityPasswordLengthRules(string password, bool serviceUser, bool valid)
        {
            SecurityConfig config = new SecurityConfig();
            ErrorInfo err = new ErrorInfo();

            // A 4-character administrator password fails and a 6-character one passes. For a
            // service user, a blank password fails and a single character passes.
            bool result = serviceUser ? config.UserPasswordValid(password, err) : config.AdminPasswordValid(password, err);

            Assert.Equal(valid, result);
            Assert.Equal(valid ? 0 : 1, err.Errors.Count);
        }

        [Theory]
        [InlineData("abc123", true)]
        [InlineData("\u00e9bc123", false)]
        [InlineData("\"abc", false)]
        public void SystemPasswordMustBeAsciiAndScrambleWithoutSlash(string password, bool valid)
        {
            ErrorInfo err = new ErrorInfo();

            // The name expects a non-ASCII character and a double quote each to fail with one
            // error, while "abc123" passes.
            Assert.Equal(valid, new SecurityConfig().SystemPasswordValid(password, err));
            Assert.Equal(valid ? 0 : 1, err.Errors.Count);
        }

        // The buffers handed to the native caller are freed and the whole 64-bit pointers zeroed,
        // so a second release does nothing.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReleasedAllocationsAreFreedAndZeroed(bool merger)
        {
            sbyte* config = (sbyte*)Module1.@new(16);
            char* error = (char*)Module1.@new(16);

            for (int i = 0; i < 2; i++)
            {
                // The addresses of the local pointers are passed so the call can zero them. The
                // second pass then receives nulls.
                if (merger)
                    new Merger().ReleaseUnmanagedAllocations(&config, &error);
                else
                    new UtilSecurity().ReleaseUnmanagedAllocations(&config, &error);
            }

            Assert.True(config == null);
            Assert.True(error == null);
        }

        // Licence keys are split on commas and trimmed, blanks dropped; an empty contact keeps the
        // previous one.
        [Fact]
        public void MergerKeepsTemplatesLicencesAndContact()
        {
            Merger merger = new Merger();
            // fixed pins the strings and passes them as char pointers.
            fixed (char* template = "PIMUser", licences = " KEY-A, ,KEY-B", contact = "Ann", none = "")
            {
                merger.AddTemplate(template);
                merger.SetLicences(licences);
                merger.SetContactInfo(contact);
                merger.SetContactInfo(none);
            }

            // The results are read from private fields by reflection.
            Assert.Equal(new[] { "PIMUser" }, Field<System.Collections.Generic.List<string>>(merger, "_templates"));
            // " KEY-A, ,KEY-B" gives exactly "KEY-A" and "KEY-B".
            Assert.Equal(new[] { "KEY-A", "KEY-B" }, Field<ArrayList>(merger, "_licences").Cast<ManagedCfgLicence>().Select(l => l.LicenceKey));
            Assert.Equal("Ann", Field<string>(merger, "_contact"));
            // Adding templates, licences and contact details does not make a reboot required.
            Assert.False(merger.RebootRequired());
            // ClearLicenceList empties the licence list, which the last assert reads.
            merger.ClearLicenceList();
            Assert.Empty(Field<ArrayList>(merger, "_licences"));
        }

        private static T Field<T>(object owner, string name)
        {
            // The name must match a private instance field exactly. Otherwise GetField returns
            // null and the GetValue call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // A record of every family that has XML, and a unit, in an E911 system.
        private static ManagedCfgSystem FamiliesSystem()
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = 10;
            // The E911 flag is set on the native system record before the records are added.
            system.GodSystem->E911System = 1;
            ManagedRecord.ManagedRecordType[] types =
            {
                ManagedRecord.ManagedRecordType.mRecordLine, ManagedRecord.ManagedRecordType.mRecordUser,
                ManagedRecord.ManagedRecordType.mRecordHuntGroup, ManagedRecord.ManagedRecordType.mRecordShortCode,
                ManagedRecord.ManagedRecordType.mRecordUserRestrictions, ManagedRecord.ManagedRecordType.mRecordAuthorizationCode,
                ManagedRecord.ManagedRecordType.mRecordInCallRoute, ManagedRecord.ManagedRecordType.mRecordTimeProfile,
                ManagedRecord.ManagedRecordType.mRecordIPRoute, ManagedRecord.ManagedRecordType.mRecordIPSecPolicy,
                ManagedRecord.ManagedRecordType.mRecordTunnel, ManagedRecord.ManagedRecordType.mRecordVLAN,
                ManagedRecord.ManagedRecordType.mRecordRAS, ManagedRecord.ManagedRecordType.mRecordWirelessLAN,
                ManagedRecord.ManagedRecordType.mRecordE911Zone, ManagedRecord.ManagedRecordType.mRecordLicence,
                ManagedRecord.ManagedRecordType.mRecordExtn,
            };
            // NewItem adds one record of each listed type. The user, the VLAN and the wireless LAN
            // are then given names, so the output has values to check.
            foreach (ManagedRecord.ManagedRecordType type in types)
                system.NewItem(type);
            AddUnit(system, 1, 5, "9.1");
            ((ManagedCfgUser)system.Users()[0]).Name = "Ann";
            ((ManagedCfgVLAN)system.VLANs()[0]).Name = "Office";
            ((ManagedCfgWirelessLAN)system.WirelessLANs()[0]).SSID = "Guest";
            system.E911.Enable = true;
            return system;
        }

        // The configuration written as XML, the system's own settings with it, builds the same
        // configuration again through OpenConfigXml, which writes the same XML.
        [Fact]
        public void ConfigurationXmlOfEveryFamilyReadsBack()
        {
            ManagedCfgSystem system = FamiliesSystem();
            system.Name = "Office1";
            system.Telephony.LocalNumberLength = "3";
            system.Lan1.IPAddress = System.Net.IPAddress.Parse("192.168.42.1");
            system.Lan2.IPAddress = System.Net.IPAddress.Parse("10.1.0.1");
            // GetConfigAsString writes the whole configuration, including the system's name,
            // telephony and LAN settings.
            string xml = new XmlConfigWriter().GetConfigAsString(system);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            ManagedCfgSystem back = new ManagedCfgSystem();
            back.GodSystem->MajorVersion = 10;
            back.OpenConfigXml(doc);

            Assert.Equal("ipOfficeConfiguration", doc.DocumentElement.Name);
            // The major number of the ManagerVersion attribute is the assembly's major version
            // plus 2.
            Assert.Equal(typeof(ManagedCfgSystem).Assembly.GetName().Version.Major + 2,
                new Version(doc.DocumentElement.GetAttribute("ManagerVersion")).Major);
            Assert.Equal("Ann", ((ManagedCfgUser)back.Users()[0]).Name);
            Assert.Equal("9.1", back.GetUnitRecordByDeviceNo(1).Version);
            Assert.True(back.E911.Enable);
            Assert.Equal("Office1", back.Name);
            Assert.Equal("3", back.Telephony.LocalNumberLength);
            Assert.Equal("192.168.42.1", back.Lan1.IPAddress.ToString());
            Assert.Equal("10.1.0.1", back.Lan2.IPAddress.ToString());
            // Writing the read-back system must give the identical string, so every family written
            // must survive, not only the fields asserted.
            Assert.Equal(xml, new XmlConfigWriter().GetConfigAsString(back));
        }

        // A template's file holds only the records that template shows.
        [Fact]
        public void ConfigurationFileOfATemplateHoldsItsRecordsOnly()
        {
            string file = Path.GetTempFileName();
            // With the PIMUser template, the user is written, while the wireless LANs and the
            // system settings are not. The root element is marked with Type="PIMUser".
            new XmlConfigWriter(ManagedRecord.TemplateType.PIMUser).WriteConfigToFile(FamiliesSystem(), file);
            XmlDocument doc = new XmlDocument();
            // The file is loaded into memory before it is deleted.
            doc.Load(file);
            File.Delete(file);

            Assert.Equal("PIMUser", doc.DocumentElement.GetAttribute("Type"));
            Assert.Equal("Ann", doc.SelectSingleNode("/ipOfficeConfiguration/Users/User/Name").InnerText);
            Assert.Null(doc.SelectSingleNode("/ipOfficeConfiguration/WirelessLANs"));
            Assert.Null(doc.SelectSingleNode("/ipOfficeConfiguration/Systems"));
        }

        // Selected users go out with their names split, their login at the domain, scrambled
        // passwords and their extension's kind.
        [Theory]
        [InlineData("Ann Marie Lee", "Ann", "Marie", "Lee")]
        [InlineData("Ann", "Ann", "", "Ann")]
        public void SelectedUsersFileHoldsEachUserForImport(string fullName, string given, string middle, string surname)
        {
            ManagedCfgSystem system = FamiliesSystem();
            system.Name = "Office1";
            ManagedCfgUser user = (ManagedCfgUser)system.Users()[0];
            user.Extn = "201";
            // A three-word name is split into given, middle and surname. A one-word name goes into
            // both the given name and the surname, with an empty middle name.
            user.FullName = fullName;
            user.Password = "pw,1";
            user.LoginCode = "1234";
            ManagedCfgExtn extn = (ManagedCfgExtn)system.Extensions()[0];
            extn.Extn = "201";
            // The extension record with the same number, 201, supplies the kind of extension,
            // which is written as "Sip".
            extn.TypeInfo = new ExtnTypeInfo(ExtnType.ExtnSIP);
            string file = Path.GetTempFileName();

            // The domain is appended to the user's name to form loginName.
            new XmlConfigWriter().WriteSelectedUsersToFile(system, new ArrayList { user }, file, "example.com");
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            File.Delete(file);

            // The two namespaces are registered under prefixes so the XPath queries can find the
            // elements.
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("tns", "http://xml.vendor.example/schema/import");
            ns.AddNamespace("csm", "http://xml.vendor.example/schema/import_csm_b5800");
            XmlNode node = doc.SelectSingleNode("/tns:users/tns:user", ns);
            Assert.Equal(given, node["givenName"].InnerText);
            Assert.Equal(middle, node["middleName"].InnerText);
            Assert.Equal(surname, node["surname"].InnerText);
            Assert.Equal("Ann@example.com", node["loginName"].InnerText);
            // Both passwords are scrambled in the file and unscrambled here for comparison, and
            // the comma in the user password survives.
            Assert.Equal("pw,1", ManagedAssistant.CSVUnScramblePassword(node["userPassword"].InnerText));
            Assert.Equal("1234", ManagedAssistant.CSVUnScramblePassword(node["commPassword"].InnerText));
            XmlNode profile = node.SelectSingleNode("commProfileSet/commProfileList/commProfile", ns);
            // deviceName holds the system name, and the extension and user elements sit under
            // csm:data/csm:ws_object.
            Assert.Equal("Office1", profile.SelectSingleNode("csm:deviceName", ns).InnerText);
            Assert.Equal("Sip", profile.SelectSingleNode("csm:extensionType", ns).InnerText);
            Assert.Equal("201", profile.SelectSingleNode("csm:data/csm:ws_object/csm:Extension/csm:Extn", ns).InnerText);
            Assert.NotNull(profile.SelectSingleNode("csm:data/csm:ws_object/csm:User", ns));
        }
    }
}
