/*
 * Tests user, user-rights, short-code and alternate-route records held in a ManagedCfgSystem.
 * Round-trip tests pass a record through SaveAndLoad on the configuration stream, then write the
 * loaded copy as XML under ipOfficeConfiguration and its group and open it in a further system, so
 * each field must survive both steps. Helpers add users and rights through NewItem, build
 * short-code lists tied to a parent record, and write a single record as configuration XML.
 * Validation tests change one field and call Validate with that field's name, expecting no error
 * or exactly one error with a given message.
 */
using System.Collections;
using System.IO;
using System.Xml;
using CoreServices;
using Galdevia.IPOffice;
using Xunit;
using static Tests.Model.ModelSteps;

namespace Tests.Model
{
    public unsafe class UsersTests
    {
        /// <summary>
        /// NewItem creates the user inside the system, which is what lets the lookups and the save
        /// find it; only the name and extension are set.
        /// </summary>
        private static ManagedCfgUser AddUser(ManagedCfgSystem system, string name, string extn)
        {
            ManagedCfgUser user = (ManagedCfgUser)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUser);
            user.Name = name;
            user.Extn = extn;
            return user;
        }

        [Fact]
        public void UserIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            ManagedCfgUser user = AddUser(system, "Ann", "201");
            user.Priority = 3;
            user.OutgoingCallBar = true;
            user.NoAnswerTime = "15";
            // The GUID is copied from 32 hex digits into the user's own GUID storage, and after
            // both round trips GetGuidValueAsHexStr must return the same digits.
            ManagedAssistant.CopyGuidFromString(user.GetGuidValue(), "00112233445566778899AABBCCDDEEFF");

            // The loaded copy is found by extension 201 in the new system built from the saved
            // stream.
            ManagedCfgUser read = SaveAndLoad(system).GetUserRecordByExtn("201");
            Assert.Equal("Ann", read.Name);
            Assert.Equal(3, read.Priority);
            Assert.True(read.OutgoingCallBar);

            ManagedCfgSystem fromXml = new ManagedCfgSystem();
            // The loaded record, not the original, is written out, so the XML step starts from
            // what the stream kept.
            fromXml.OpenConfigXml(ConfigurationXml("Users", read));

            ManagedCfgUser back = fromXml.GetUserRecordByName("Ann");
            Assert.Equal("201", back.Extn);
            Assert.Equal("15", back.NoAnswerTime);
            Assert.True(back.OutgoingCallBar);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", back.GetGuidValueAsHexStr());
        }

        [Theory]
        [InlineData("extn", "201", true)]
        [InlineData("extn", "Ann", false)]
        [InlineData("name", "Ann", true)]
        [InlineData("text", "Ann", true)]
        public void UserIsFoundByItsExtensionNameOrText(string by, string key, bool found)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            AddUser(system, "Bob", "200");
            ManagedCfgUser ann = AddUser(system, "Ann", "201");

            // Extension lookup matches only extensions, so "Ann" by extension finds nothing, while
            // the name and general string lookups both find Ann.
            ManagedCfgUser user = by == "extn" ? system.GetUserRecordByExtn(key)
                : by == "name" ? system.GetUserRecordByName(key) : system.GetUserRecordByString(key);

            Assert.Equal(found ? ann : null, user);
        }

        private static ManagedCfgUserRights AddRights(ManagedCfgSystem system, string name, string guid)
        {
            // Creates a user-rights record in the system with a name and a GUID copied from hex
            // text.
            ManagedCfgUserRights rights = (ManagedCfgUserRights)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUserRestrictions);
            rights.Name = name;
            ManagedAssistant.CopyGuidFromString(rights.GetGuidValue(), guid);
            return rights;
        }

        private static ArrayList ShortCodes(ManagedCfgSystem system, ManagedRecord parent, params string[] codes)
        {
            ArrayList list = new ArrayList();
            foreach (string code in codes)
            {
                // Each short code is built against the parent record and dials 201; the caller
                // attaches the finished list by assigning it to ShortCodes.
                ManagedCfgShortCode shortCode = new ManagedCfgShortCode(system, parent);
                shortCode.Code = code;
                shortCode.TelephoneNumber = "201";
                list.Add(shortCode);
            }
            return list;
        }

        private static XmlDocument AsXml(string group, ManagedRecord record)
        {
            // Same shape as ConfigurationXml, but the writer is given a default visibility manager
            // and TemplateType.None.
            ManagedXMLWriter writer = new ManagedXMLWriter(new ManagedDefaultVisibilityManager(), ManagedRecord.TemplateType.None);
            writer.Open();
            writer.WriteStartElement("ipOfficeConfiguration");
            writer.WriteStartElement(group);
            record.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            return doc;
        }

        [Fact]
        public void UserRightsWithShortCodesAreSavedLoadedAndReadBackFromTheirXml()
        {
            ManagedCfgSystem system = NewSystem(10, 1);
            ManagedCfgUserRights rights = AddRights(system, "Sales", "00112233445566778899AABBCCDDEEFF");
            rights.no_answer_time = "20";
            rights.ShortCodes = ShortCodes(system, rights, "*17", "*18");
            ManagedCfgHuntGroup group = (ManagedCfgHuntGroup)system.NewItem(ManagedRecord.ManagedRecordType.mRecordHuntGroup);
            group.Name = "Support";
            // ReadHuntGroups resolves a '|'-terminated name list against the system, so the
            // Support group must exist first. The result is stored as a GUID list and read back as
            // hunt-group records through LogMissedCallsForHG.
            rights.LogMissedCallsForHGGuidList = ManagedCfgUser.ReadHuntGroups("Support|", system);

            // Only one rights record was added, so index 0 is that record.
            ManagedCfgUserRights read = (ManagedCfgUserRights)SaveAndLoad(system).UserRights()[0];
            Assert.Equal("Sales", read.Name);
            Assert.Equal("20", read.no_answer_time);
            Assert.Equal(2, read.ShortCodes.Count);
            Assert.Equal("*18", ((ManagedCfgShortCode)read.ShortCodes[1]).Code);
            Assert.Equal("Support", ((ManagedCfgHuntGroup)read.LogMissedCallsForHG[0]).Name);

            ManagedCfgSystem fromXml = NewSystem(10, 1);
            ((ManagedCfgHuntGroup)fromXml.NewItem(ManagedRecord.ManagedRecordType.mRecordHuntGroup)).Name = "Support";
            fromXml.OpenConfigXml(AsXml("UserRights", read));
            ManagedCfgUserRights back = (ManagedCfgUserRights)fromXml.UserRights()[0];
            Assert.Equal("Sales", back.Name);
            Assert.Equal("20", back.no_answer_time);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", back.GetGuidValueAsHexStr());
            ManagedCfgShortCode shortCode = (ManagedCfgShortCode)back.ShortCodes[0];
            Assert.Equal("*17", shortCode.Code);
            Assert.Equal("201", shortCode.TelephoneNumber);
            // After the XML step only the number of hunt groups is checked.
            Assert.Single(back.LogMissedCallsForHG);
        }

        [Theory]
        [InlineData("*18", false, false)]
        [InlineData("*17", true, false)]
        [InlineData("", false, true)]
        public void ShortCodeCodeMustBeSetAndUniqueInItsList(string code, bool duplicate, bool empty)
        {
            ManagedCfgSystem system = NewSystem(10, 1);
            ManagedCfgUserRights rights = AddRights(system, "Sales", "00112233445566778899AABBCCDDEEFF");
            rights.ShortCodes = ShortCodes(system, rights, "*17", code);

            // Only the second short code is validated, and only its Code field. With *17 then *18
            // there is no error, *17 twice gives the duplicate message, and an empty code gives
            // the empty message, not a duplicate one.
            ArrayList errors = ((ManagedCfgShortCode)rights.ShortCodes[1]).Validate("Code");

            Assert.Equal(duplicate || empty ? 1 : 0, errors.Count);
            if (errors.Count > 0)
                Assert.Equal(empty ? "Short code empty code" : "Short code duplicate code", ((ValidationErrorInfo)errors[0]).Error);
        }

        [Theory]
        [InlineData("Name", "  ", "User rights empty name")]
        [InlineData("Name", "Sales", "User rights duplicate name")]
        [InlineData("coverage_time", "20", "User individual coverage time error")]
        [InlineData("coverage_time", "19", null)]
        public void UserRightsChecks(string field, string value, string error)
        {
            ManagedCfgSystem system = NewSystem(10, 1);
            AddRights(system, "Sales", "00112233445566778899AABBCCDDEEFF");
            // Support is the record under test and Sales is the other record whose name it may
            // collide with.
            ManagedCfgUserRights rights = AddRights(system, "Support", "FF112233445566778899AABBCCDDEEFF");
            rights.no_answer_time = "20";
            if (field == "Name")
                rights.Name = value;
            else
                rights.coverage_time = int.Parse(value);

            // Two spaces count as an empty name, and renaming to Sales collides with the other
            // record. With no_answer_time at 20, coverage time 19 passes and 20 gives the coverage
            // error.
            ArrayList errors = rights.Validate(field);

            Assert.Equal(error == null ? 0 : 1, errors.Count);
            if (error != null)
                Assert.Equal(error, ((ValidationErrorInfo)errors[0]).Error);
        }

        [Theory]
        [InlineData("Name", "Main,Route", "Comma in ARS name")]
        [InlineData("Id", "100000", "ARS invalid range")]
        [InlineData("ars_dial_delay_time", "31", "ARS dial delay over thirty")]
        [InlineData("ars_dial_delay_time", "30", null)]
        public void AlternateRouteChecks(string field, string value, string error)
        {
            ManagedCfgSystem system = NewSystem(10, 1);
            ManagedCfgARS route = (ManagedCfgARS)system.NewItem(ManagedRecord.ManagedRecordType.mRecordARS);
            route.Name = "Main";
            route.Id = 2;
            if (field == "Name")
                route.Name = value;
            else if (field == "Id")
                route.Id = uint.Parse(value);
            else
                route.ars_dial_delay_time = uint.Parse(value);

            // A comma in the name is refused, Id 100000 is out of range, and the dial delay
            // accepts 30 but not 31; each case validates only the field it changed.
            ArrayList errors = route.Validate(field);

            Assert.Equal(error == null ? 0 : 1, errors.Count);
            if (error != null)
                Assert.Equal(error, ((ValidationErrorInfo)errors[0]).Error);
        }
    }
}
