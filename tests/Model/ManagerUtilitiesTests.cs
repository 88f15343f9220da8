using System;
using System.Collections;
using System.IO;
using CoreServices;
using ManagerUtilities;
using Xunit;

namespace Tests.Model
{
    public unsafe class ManagerUtilitiesTests
    {
        private static ArrayList Templates(params ManagedRecord.TemplateType[] types)
        {
            return new ArrayList(types);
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
