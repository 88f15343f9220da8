/*
 * Defines a small record type over a fixed 120-byte native struct and registers it with the
 * configuration system in the static constructor. The record is then used to check saving and
 * loading, XML import, range validation and broken streams. Further tests cover error-info XML
 * round trips, password scrambling and the password rule and level checks. The static constructor
 * runs once, before the first test instance is created, so every system built by NewSystem from
 * ModelSteps already knows the record type and its XML group.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using AvailabiltyValidationVisability;
using CoreServices;
using Galdevia.ACM.PClient;
using ManagerUtilities;
using OfficeServ.Services.CoreServicesInterface;
using Xunit;
using static Tests.Model.ModelSteps;

namespace Tests.Model
{
    // A small record over its own native struct, registered with the system the way a family of
    // records registers its types.
    [StructLayout(LayoutKind.Explicit, Size = 120)]
    public unsafe struct CfgTestItem
    {
        /// <summary>
        /// The shared header sits at offset 0 and the test fields start at 84. Number fills bytes
        /// 84 to 87, and Name's 16 chars take 32 bytes (88 to 119), exactly filling the declared
        /// 120-byte size.
        /// </summary>
        [FieldOffset(0)] public ConfigObj CommonObj;
        [FieldOffset(84)] public int Number;
        [FieldOffset(88)] public fixed char Name[16];
    }

    /// <summary>
    /// Wraps a CfgTestItem through a pointer. The base receives the record type and the raw object,
    /// and the properties read and write straight into the native struct.
    /// </summary>
    public unsafe class ManagedTestItem : ManagedRecord
    {
        public const ManagedRecordType TestType = ManagedRecordType.mRecordPatch;
        /// <summary>
        /// The validator takes a raw char pointer, so the text is copied into unmanaged memory once
        /// and held in a static field.
        /// </summary>
        private static readonly char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");

        private class NumberErrIntValidator2v1 : IntValidatorBase
        {
            /// <summary>
            /// Reports values outside 1 to 10 as errors and is tied to version 2.1. The validation
            /// theory shows a report at versions 2.1 and 9.0 but none at 2.0.
            /// </summary>
            public NumberErrIntValidator2v1() : base(Version21, ValidationErrorType.Error, 1, 10) { }
        }

        private readonly NumberErrIntValidator2v1 errInt21_Number = new NumberErrIntValidator2v1();
        private CfgTestItem* _item;

        public ManagedTestItem(ManagedCfgSystem system, ConfigObj* obj) : base(system, TestType, obj)
        {
            // The object pointer can be reused as the item pointer because the header starts at
            // offset 0 of CfgTestItem.
            _item = (CfgTestItem*)obj;
        }

        public int Number
        {
            get { return _item->Number; }
            set { _item->Number = value; }
        }

        public string Name
        {
            get { return new string(_item->Name); }
            // Writes at most 16 chars into the fixed buffer. The getter's new string(char*) stops
            // at the first null char.
            set { ManagedAssistant.CopyManagedString(_item->Name, value, 16); }
        }

        public override string GetKeyFieldValue()
        {
            // The name is the key: the tests find records by name through GetRecord.
            return Name;
        }

        public override void FromXml(XmlNode node, bool bMerge)
        {
            // Both attributes are read unconditionally. A missing attribute throws
            // NullReferenceException, and a non-numeric Number throws FormatException.
            Name = node.Attributes["Name"].Value;
            Number = int.Parse(node.Attributes["Number"].Value);
        }
    }

    public unsafe class CoreModelTests
    {
        static CoreModelTests()
        {
            // Registers the struct size and a factory that wraps raw objects in ManagedTestItem,
            // then maps the Group/TestItems element path to temporary records of this type for XML
            // loading.
            ManagedCfgSystem.RegisterRecordType(ManagedTestItem.TestType, sizeof(CfgTestItem),
                (system, obj) => new ManagedTestItem(system, obj), null);
            ManagedCfgSystem.RegisterXmlGroup("Group/TestItems", system => system.CreateTemporary(ManagedTestItem.TestType));
        }

        private static ManagedTestItem AddItem(ManagedCfgSystem system, string name, int number)
        {
            // The cast succeeds because the factory registered in the static constructor builds a
            // ManagedTestItem.
            ManagedTestItem item = (ManagedTestItem)system.NewItem(ManagedTestItem.TestType);
            item.Name = name;
            item.Number = number;
            return item;
        }

        private static MemoryStream Save(ManagedCfgSystem system)
        {
            // Hands back the written stream; callers either take its bytes with ToArray or pass it
            // straight to another system.
            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            return stream;
        }

        [Fact]
        public void SavedConfigurationLoadsBackWithTheSameRecordsAndValues()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            AddItem(system, "first", 3);
            ManagedTestItem deleted = AddItem(system, "gone", 4);
            ManagedTestItem second = AddItem(system, "second", 7);
            // Sets the GUID from 32 hex digits; after loading, the same text must come back from
            // GetGuidValueAsHexStr.
            ManagedAssistant.CopyGuidFromString(second.GetGuidValue(), "00112233445566778899AABBCCDDEEFF");
            // Deleting succeeds once, and the same record then reports false.
            Assert.True(system.DeleteItem(deleted));
            Assert.False(system.DeleteItem(deleted));

            ManagedCfgSystem loaded = new ManagedCfgSystem();
            loaded.OpenConfigStream(Save(system));

            Assert.Equal(9, loaded.MajorVersion);
            Assert.Equal(1, loaded.MinorVersion);
            // Two records survive the delete, and the first one added is still at index 0.
            Assert.Equal(2, loaded.GetRecordCount(ManagedTestItem.TestType));
            Assert.Equal("first", ((ManagedTestItem)loaded.GetRecordByIndex(ManagedTestItem.TestType, 0)).Name);
            ManagedTestItem item = (ManagedTestItem)loaded.GetRecord(ManagedTestItem.TestType, "second");
            Assert.Equal(7, item.Number);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", item.GetGuidValueAsHexStr());
            // The loaded record belongs to the system that loaded it, not the one that saved it.
            Assert.Same(loaded, item.ObjectsManagedSystem());
        }

        [Fact]
        public void ConfigurationXmlBuildsRecordsThroughTheirFromXml()
        {
            XmlDocument doc = new XmlDocument();
            // The unknown element must be skipped without error, and each Item under
            // Group/TestItems becomes one record.
            doc.LoadXml("<ipOfficeConfiguration SchemaVersion=\"1.0\"><Unknown><X/></Unknown>" +
                "<Group><TestItems><Item Name=\"a\" Number=\"2\"/><Item Name=\"b\" Number=\"5\"/></TestItems></Group>" +
                "</ipOfficeConfiguration>");
            ManagedCfgSystem system = NewSystem(9, 1);
            system.OpenConfigXml(doc);

            Assert.Equal(2, system.GetRecordCount(ManagedTestItem.TestType));
            Assert.Equal(5, ((ManagedTestItem)system.GetRecord(ManagedTestItem.TestType, "b")).Number);
        }

        // A value outside the validator's range is reported, unless the validator is newer than the
        // configuration's version.
        [Theory]
        [InlineData(0, 2, 1, true)]
        [InlineData(1, 2, 1, false)]
        [InlineData(11, 9, 0, true)]
        [InlineData(11, 2, 0, false)]
        public void ValidationReportsAValueOutOfItsRange(int number, int major, int minor, bool reported)
        {
            // Worked cases: 0 at version 2.1 is below 1 and is reported; 1 is in range; 11 is
            // reported at 9.0 but not at 2.0, which is older than the validator's 2.1.
            ManagedCfgSystem system = NewSystem(major, minor);
            AddItem(system, "item", number);

            ArrayList errors = system.ValidateAllFields();

            Assert.Equal(reported ? 1 : 0, errors.Count);
            if (reported)
            {
                ValidationErrorInfo error = (ValidationErrorInfo)errors[0];
                Assert.Equal("Number", error.Field);
                Assert.Equal(ValidationErrorType.Error, error.ErrorType);
                Assert.Equal("Restricted value: 1 to 10", error.Error);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BrokenConfigurationStreamThrows(bool unknownType)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            AddItem(system, "item", 3);
            byte[] bytes = Save(system).ToArray();
            MemoryStream broken;
            if (unknownType)
            {
                // Writes the unknown type code into byte 1 + sizeof(CfgSystem), which the test
                // treats as the first record's type, so loading must throw InvalidDataException.
                bytes[1 + sizeof(CfgSystem)] = (byte)ManagedRecord.ManagedRecordType.mRecordUnknown;
                broken = new MemoryStream(bytes);
            }
            else
            {
                // Dropping the last byte ends the stream early, so loading must throw
                // EndOfStreamException instead.
                broken = new MemoryStream(bytes, 0, bytes.Length - 1);
            }

            ManagedCfgSystem loaded = new ManagedCfgSystem();
            if (unknownType)
                Assert.Throws<InvalidDataException>(() => loaded.OpenConfigStream(broken));
            else
                Assert.Throws<EndOfStreamException>(() => loaded.OpenConfigStream(broken));
        }

        // Errors and warnings go out as XML and come back; only errors count as problems.
        [Theory]
        [InlineData(ValidationErrorType.Error, true)]
        [InlineData(ValidationErrorType.Warning, false)]
        public void ErrorInfoRoundTripsThroughItsXml(ValidationErrorType type, bool problem)
        {
            ErrorInfo info = new ErrorInfo();
            // The message and type must both survive serialising to XML and reading back.
            // HasAnyProblems is true for Error and false for Warning, and Clear leaves no
            // problems.
            info.AddError("Max size check", "Merged CFG is too big", type);

            string xml = new Serializer().Serialize(info);
            ErrorInfo read = new Serializer().Deserialize(xml);

            Assert.Equal(problem, read.HasAnyProblems());
            Assert.Equal("Merged CFG is too big", read.Errors[0].Message);
            Assert.Equal(type, read.Errors[0].Type);
            read.Clear();
            Assert.False(read.HasAnyProblems());
        }

        // Scrambled passwords that would break a comma or bar list are written as hex, and both
        // forms read back.
        [Theory]
        [InlineData("secret", false)]
        [InlineData("a,b|c", false)]
        [InlineData("secret", true)]
        public void ScrambledPasswordReadsBack(string password, bool forceHex)
        {
            // Each case must contain neither separator, differ from the input, and unscramble back
            // to the input.
            string written = ManagedAssistant.CSVScramblePassword(password, forceHex);

            Assert.DoesNotContain(",", written);
            Assert.DoesNotContain("|", written);
            Assert.NotEqual(password, written);
            Assert.Equal(password, ManagedAssistant.CSVUnScramblePassword(written));
        }

        [Theory]
        [InlineData("1111", "", PasswordError.PasswordSameChar)]
        [InlineData("3456", "", PasswordError.PasswordAscend)]
        [InlineData("6543", "", PasswordError.PasswordDescend)]
        [InlineData("7890", "", (PasswordError)0)]
        [InlineData("2015", "2015", PasswordError.PasswordPartOfExtension)]
        public void PasswordComplexityFlagsEachBrokenRule(string password, string extension, PasswordError expected)
        {
            // The level, the numbers 4 and 1 and the PIN type are the same in every case; only the
            // password and extension vary. The result is compared as a uint to one PasswordError
            // value, so each case breaks exactly one rule or none, as 7890 does.
            uint errors = ManagedAssistant.PasswordComplexityCheck(password, ValidationLevel.ExtensionDefault, 4, 1,
                extension, "", PinType.ExtensionDefault);

            Assert.Equal((uint)expected, errors);
        }

        [Theory]
        [InlineData("abcd", ManagedPwdComplexity.PwdComplexLevel1)]
        [InlineData("abc1", ManagedPwdComplexity.PwdComplexLevel2)]
        [InlineData("aB1!", ManagedPwdComplexity.PwdComplexLevel3)]
        [InlineData("aaaB1!", ManagedPwdComplexity.PwdComplexLevel1)]
        public void PasswordComplexityLevelCountsCharacterClasses(string password, ManagedPwdComplexity expected)
        {
            // aaaB1! has the same character classes as aB1! but gets level 1, so the level depends
            // on more than which classes are present.
            Assert.Equal(expected, ManagedAssistant.GetPwdComplexity(password));
        }
    }
}
