using System;
using System.Collections;
using System.IO;
using System.Linq;
using CoreServices;
using ManagerUtilities;
using OfficeServ.Services.CoreServicesInterface;
using Xunit;

namespace Tests.Model
{
    public unsafe class ManagerUtilitiesTests
    {
        private static ArrayList Templates(params ManagedRecord.TemplateType[] types)
        {
            return new ArrayList(types);
        }

        // A configuration with a control unit of the device type and firmware, and an expansion
        // unit unless left out.
        private static SystemConfig UnitConfig(int devType, string version, bool expansion)
        {
            SystemConfig config = new SystemConfig();
            config.System.GodSystem->MaxConfigFileSize = 1 << 20;
            AddUnit(config.System, 1, devType, version);
            if (expansion)
                AddUnit(config.System, 2, 40, version);
            config.LogWriter = new UtilLogWriter("ManagerUtilitiesTests");
            return config;
        }

        private static void AddUnit(ManagedCfgSystem system, int devNo, int devType, string version)
        {
            ManagedCfgUnit unit = (ManagedCfgUnit)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUnit);
            unit.DevNo = devNo;
            unit.DevType = devType;
            unit.Version = version;
        }

        private static string[] Messages(string xml, ValidationErrorType type)
        {
            return new Serializer().Deserialize(xml).Errors.Where(e => e.Type == type).Select(e => e.Message).ToArray();
        }

        // Validation returns the errors as ErrorInfo XML, with the system's reboot and
        // altered-elsewhere warnings; only the size limit blocks here.
        [Theory]
        [InlineData(1 << 20, false)]
        [InlineData(10, true)]
        public void SystemConfigValidateReturnsWarningsAndTheSizeCheckAsXml(int maxSize, bool tooBig)
        {
            SystemConfig config = new SystemConfig();
            config.System.GodSystem->MaxConfigFileSize = maxSize;
            config.System.GodSystem->RequiresReboot = 1;
            config.System.GodSystem->SpecialControl = 1;
            bool anyProblems = !tooBig;

            string xml = config.Validate(ref anyProblems);

            Assert.Equal(tooBig, anyProblems);
            if (!tooBig)
            {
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
            byte[] live = UnitConfig(5, "9.1", true).GetConfigStream().ToArray();
            byte[] backup = UnitConfig(backupDevType, "9.1", true).GetConfigStream().ToArray();
            UtilCompatibilityChecker checker = new UtilCompatibilityChecker();
            checker.LogWriter = new UtilLogWriter("ManagerUtilitiesTests");
            fixed (byte* l = live, b = backup)
            {
                checker.SetLiveConfig((sbyte*)l, live.Length);
                checker.SetBackupConfig((sbyte*)b, backup.Length);
            }
            bool anyProblems = !problems;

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
            SystemConfig live = UnitConfig(5, "9.1", expansion);
            SystemConfig backup = UnitConfig(devType, version, true);
            bool anyProblems = false;
            string xml = null;

            Assert.True(live.isCompatibleWithSystem(backup.System, backupSize, ref anyProblems, ref xml));

            Assert.Equal(error != null, anyProblems);
            Assert.Equal(error == null ? new string[0] : new[] { error }, Messages(xml, ValidationErrorType.Error));
            string[] warnings = Messages(xml, ValidationErrorType.Warning);
            Assert.Equal("SNMP disabled in stored CFG", warnings.Last());
            if (warning != null)
                Assert.Contains(warning, warnings);
        }

        // A record type is deleted only when its bit is set, it is not a fixed type, and every
        // template that shows it was merged; short codes keep their bit.
        [Theory]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, false, true, ManagedRecord.TemplateType.PIMHardware, true)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, false, true, ManagedRecord.TemplateType.PIMUser, false)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, false, false, ManagedRecord.TemplateType.PIMHardware, false)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordWirelessLAN, true, false, ManagedRecord.TemplateType.PIMHardware, false)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordSystem, true, true, ManagedRecord.TemplateType.PIMHardware, false)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordShortCode, true, true, ManagedRecord.TemplateType.PIMUser, true)]
        public void DeleteRecordManagerDecidesByBitTypeAndMergedTemplates(ManagedRecord.ManagedRecordType type,
            bool deleteAll, bool bit, ManagedRecord.TemplateType merged, bool expected)
        {
            DeleteRecordManager manager = new DeleteRecordManager(deleteAll);
            manager.AddRecord(type, bit);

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
            ManagedAssistant.CopyManagedString(created.Security.SecuritySettings->global.AdminName, "Admin1", 32);
            created.Security.CreateCfgSecServiceUser("alice1", "secret1");

            SecurityConfig loaded = new SecurityConfig(created.GetConfigStream());
            ErrorInfo err = new ErrorInfo();

            Assert.False(loaded.UserNameValid("Admin1", err));
            Assert.False(loaded.AdminNameValid("alice1", err));
            Assert.True(loaded.AdminNameValid("alice2", err));
            Assert.Equal(2, err.Errors.Count);
        }

        // Every broken rule adds its own error.
        [Theory]
        [InlineData("admin", 1)]
        [InlineData("my admin", 1)]
        [InlineData("my ad", 2)]
        [InlineData("administrator_name_of_32_charss_", 1)]
        public void SecurityAdministratorNameRulesEachAddAnError(string name, int errors)
        {
            ErrorInfo err = new ErrorInfo();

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

            Assert.Equal(valid, new SecurityConfig().SystemPasswordValid(password, err));
            Assert.Equal(valid ? 0 : 1, err.Errors.Count);
        }

        // The buffers handed to the native caller are freed and the whole 64-bit pointers zeroed,
        // so a second release does nothing.
        [Fact]
        public void ReleasedAllocationsAreFreedAndZeroed()
        {
            sbyte* config = (sbyte*)Module1.@new(16);
            char* error = (char*)Module1.@new(16);
            UtilSecurity security = new UtilSecurity();

            security.ReleaseUnmanagedAllocations(&config, &error);

            Assert.True(config == null);
            Assert.True(error == null);
            security.ReleaseUnmanagedAllocations(&config, &error);
        }
    }
}
