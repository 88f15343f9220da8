using System.IO;
using System.Xml;
using CoreServices;
using Xunit;

namespace Tests.Model
{
    public unsafe class UsersTests
    {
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
            ManagedAssistant.CopyGuidFromString(user.GetGuidValue(), "00112233445566778899AABBCCDDEEFF");

            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            ManagedCfgSystem loaded = new ManagedCfgSystem();
            loaded.OpenConfigStream(stream);
            ManagedCfgUser read = loaded.GetUserRecordByExtn("201");
            Assert.Equal("Ann", read.Name);
            Assert.Equal(3, read.Priority);
            Assert.True(read.OutgoingCallBar);

            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            writer.WriteStartElement("ipOfficeConfiguration");
            writer.WriteStartElement("Users");
            read.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            ManagedCfgSystem fromXml = new ManagedCfgSystem();
            fromXml.OpenConfigXml(doc);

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
        [InlineData("name", "ann", false)]
        [InlineData("text", "Ann", true)]
        public void UserIsFoundByItsExtensionNameOrText(string by, string key, bool found)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            AddUser(system, "Bob", "200");
            ManagedCfgUser ann = AddUser(system, "Ann", "201");

            ManagedCfgUser user = by == "extn" ? system.GetUserRecordByExtn(key)
                : by == "name" ? system.GetUserRecordByName(key) : system.GetUserRecordByString(key);

            Assert.Equal(found ? ann : null, user);
        }
    }
}
