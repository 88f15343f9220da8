/*
 * Tests hunt groups, account codes and authorization codes in a configuration system. Each test
 * creates records through NewItem and then either validates a single field or sends the records
 * through the binary stream (SaveAndLoad) and through the XML built by ConfigurationXml, reading
 * the result back into a new system. Every test builds its own system through the shared NewSystem
 * step, so tests share no state. Validation results are narrowed to one error type with Errors
 * before their messages are compared.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Braleto.PAR.CSI.CoreServices;
using Galdevia.IPOffice;
using OfficeServ.Services.CoreServicesInterface;
using CoreServices;
using Xunit;
using static Tests.Model.ModelSteps;

namespace Tests.Model
{
    public unsafe class HuntGroupTests
    {
        /// <summary>
        /// Creates the user through the system's NewItem, so the record belongs to that system and
        /// later checks on it can see it, such as the duplicate name and duplicate extension rows
        /// below. Only the name and extension are set.
        /// </summary>
        private static ManagedCfgUser AddUser(ManagedCfgSystem system, string name, string extn)
        {
            ManagedCfgUser user = (ManagedCfgUser)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUser);
            user.Name = name;
            user.Extn = extn;
            return user;
        }

        /// <summary>
        /// Works like AddUser but for a hunt group. Only the name and extension are set; every
        /// other setting keeps the value a new record has.
        /// </summary>
        private static ManagedCfgHuntGroup AddGroup(ManagedCfgSystem system, string name, string extn)
        {
            ManagedCfgHuntGroup group = (ManagedCfgHuntGroup)system.NewItem(ManagedRecord.ManagedRecordType.mRecordHuntGroup);
            group.Name = name;
            group.Extn = extn;
            return group;
        }

        /// <summary>
        /// Keeps the text of each message whose type matches, in the order Validate returned them,
        /// and drops the rest. A row that expects an Error therefore ignores warnings on the same
        /// field, and an empty result means no message of that type.
        /// </summary>
        private static ArrayList Errors(ArrayList messages, ValidationErrorType type)
        {
            ArrayList errors = new ArrayList();
            foreach (ValidationErrorInfo info in messages)
            {
                if (info.ErrorType == type)
                    errors.Add(info.Error);
            }
            return errors;
        }

        [Fact]
        public void HuntGroupWithMembersIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgUser ann = AddUser(system, "Ann", "201");
            ManagedCfgUser bob = AddUser(system, "Bob", "202");
            ManagedCfgHuntGroup group = AddGroup(system, "Sales", "3001");
            // AddGroupMember returns true when the user joins the group; both members are added
            // the same way.
            Assert.True(group.AddGroupMember(ann, true));
            Assert.True(group.AddGroupMember(bob, true));
            // The second member stays in the group but is disabled. MembersAsStringList writes a
            // disabled member with a leading '*', so the lists below are "201" then "*202".
            Assert.True(group.EnableMember(bob, false));
            group.OverflowGroups = new ArrayList { "Support" };
            group.QueuingOn = true;
            group.IsRotaryGroup = true;
            // Writes a fixed GUID into the group's GUID buffer so it can be compared as hex text
            // after the XML step.
            ManagedAssistant.CopyGuidFromString(group.GetGuidValue(), "00112233445566778899AABBCCDDEEFF");

            // The binary round trip comes first. Assert.Same shows that a member comes back linked
            // to the loaded system's own user record, found by its extension, rather than as a
            // separate user.
            ManagedCfgSystem loaded = SaveAndLoad(system);
            ManagedCfgHuntGroup read = loaded.GetHuntGroupRecord("Sales");
            Assert.Equal(new ArrayList { "201", "*202" }, read.MembersAsStringList());
            ManagedGroupMember member = (ManagedGroupMember)read.GroupMembers[0];
            Assert.Same(loaded.GetUserRecordByExtn("201"), member.User);
            Assert.False(((ManagedGroupMember)read.GroupMembers[1]).Enabled);
            Assert.True(read.IsMember(loaded.GetUserRecordByExtn("202")));

            // The second round trip writes only the loaded group as HuntGroups XML and opens it in
            // another new system. The member list still reads back as "201" and "*202", and the
            // overflow list, the queuing and rotary flags and the GUID all survive.
            ManagedCfgSystem fromXml = NewSystem(9, 1);
            fromXml.OpenConfigXml(ConfigurationXml("HuntGroups", read));
            ManagedCfgHuntGroup back = fromXml.GetHuntGroupRecord("Sales");
            Assert.Equal("3001", back.Extn);
            Assert.Equal(new ArrayList { "201", "*202" }, back.MembersAsStringList());
            Assert.Equal(new ArrayList { "Support" }, back.OverflowGroups);
            Assert.True(back.QueuingOn);
            Assert.True(back.IsRotaryGroup);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", back.GetGuidValueAsHexStr());
        }

        // A group is found by its extension through the native lookup until it is deleted.
        [Fact]
        public void DeletedHuntGroupIsNoLongerFoundByItsExtension()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgHuntGroup group = AddGroup(system, "Gone", "3999");
            // FindGloballyByExtn is static and takes the system to search. It finds the group by
            // "3999" while the group exists and returns null after DeleteItem.
            Assert.Equal("Gone", ManagedCfgHuntGroup.FindGloballyByExtn(system, "3999").Name);

            // DeleteItem returns true when it removes the record.
            Assert.True(system.DeleteItem(group));

            Assert.Null(ManagedCfgHuntGroup.FindGloballyByExtn(system, "3999"));
        }

        /// <summary>
        /// Each row sets a name and an extension and validates only the named field. The user with
        /// extension 201, added first, is what makes the duplicate name and duplicate extension
        /// rows fail. "3" has one digit, below the stated 2 to 15 range. "30A" is only a Warning. A
        /// blank name is Critical. The last row expects no Error.
        /// </summary>
        [Theory]
        [InlineData("Name", "", "3002", ValidationErrorType.Critical, "Invalid blank hunt group name")]
        [InlineData("Name", "Ann", "3002", ValidationErrorType.Error, "Duplicate name")]
        [InlineData("Name", "Sa|es", "3002", ValidationErrorType.Error, "Invalid name character")]
        [InlineData("Extn", "Sales", "201", ValidationErrorType.Error, "Duplicate extension")]
        [InlineData("Extn", "Sales", "3", ValidationErrorType.Error, "Extension number length must be from 2 to 15")]
        [InlineData("Extn", "Sales", "30A", ValidationErrorType.Warning, "Extension not numeric")]
        [InlineData("Name", "Sales", "3002", ValidationErrorType.Error, null)]
        public void HuntGroupNameAndExtensionAreChecked(string field, string name, string extn, ValidationErrorType type, string message)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            AddUser(system, "Ann", "201");
            ManagedCfgHuntGroup group = AddGroup(system, name, extn);

            // Validate(field) checks one field, and the result is then cut down to the row's type,
            // so "30A" would give nothing under an Error filter.
            ArrayList errors = Errors(group.Validate(field), type);

            // A null message means the row expects no message of that type at all.
            if (message == null)
                Assert.Empty(errors);
            else
                Assert.Equal(new ArrayList { message }, errors);
        }

        // The queuing limit counts only while queuing is on; an overflow time needs a group.
        [Theory]
        [InlineData("QueuingLimit", true, 100, null, ValidationErrorType.Error, 1)]
        [InlineData("QueuingLimit", false, 100, null, ValidationErrorType.Error, 0)]
        [InlineData("QueuingLimit", true, 99, null, ValidationErrorType.Error, 0)]
        [InlineData("intOverflowTime", false, 0, null, ValidationErrorType.Warning, 1)]
        [InlineData("intOverflowTime", false, 0, "Support", ValidationErrorType.Warning, 0)]
        [InlineData("OverflowTime", false, 0, null, ValidationErrorType.Error, 1)]
        public void QueuingAndOverflowSettingsAreChecked(string field, bool queuing, int limit, string overflowGroup, ValidationErrorType type, int count)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgHuntGroup group = AddGroup(system, "Sales", "3003");
            group.QueuingOn = queuing;
            // The limit is cast to uint. With queuing on, 100 gives one Error and 99 gives none;
            // with queuing off, 100 gives none.
            group.QueuingLimit = (uint)limit;
            // Only the row that validates "OverflowTime" gets "4000", and that row expects one
            // Error. Every other row uses "30", which the overflow time rows do not report as an
            // Error.
            group.OverflowTime = field == "OverflowTime" ? "4000" : "30";
            // With no overflow group, validating intOverflowTime gives one Warning; with "Support"
            // set, it gives none.
            if (overflowGroup != null)
                group.OverflowGroups = new ArrayList { overflowGroup };

            Assert.Equal(count, Errors(group.Validate(field), type).Count);
        }

        [Theory]
        [InlineData("", "Blank account code")]
        [InlineData("12A", "Invalid account code")]
        [InlineData("77", "Duplicate account code")]
        [InlineData("12NX", null)]
        public void AccountCodeIsChecked(string code, string message)
        {
            // An account code "77" is created first, so the "77" row is a duplicate. Of the other
            // rows, "12NX" passes, while "12A" and a blank code each give their own message. Only
            // Error messages are compared.
            ManagedCfgSystem system = NewSystem(9, 1);
            ((ManagedCfgAccountCode)system.NewItem(ManagedRecord.ManagedRecordType.mRecordAccountCode)).AccountCode = "77";
            ManagedCfgAccountCode account = (ManagedCfgAccountCode)system.NewItem(ManagedRecord.ManagedRecordType.mRecordAccountCode);
            account.AccountCode = code;

            ArrayList errors = Errors(account.Validate("AccountCode"), ValidationErrorType.Error);

            Assert.Equal(message == null ? new ArrayList() : new ArrayList { message }, errors);
        }

        [Theory]
        [InlineData("AuthorizationCode", "12a", "Ann", 9, 1, "Authorization code not numeric")]
        [InlineData("AuthorizationCode", "55", "Ann", 9, 1, "Duplicate authorization code")]
        [InlineData("user_name", "12", "", 9, 1, "The authorization code has no user")]
        [InlineData("user_name", "12", "", 9, 0, "The authorization code has no user or user rights group")]
        [InlineData("user_name", "12", "Ann", 9, 1, null)]
        public void AuthorizationCodeIsChecked(string field, string code, string user, int major, int minor, string message)
        {
            // NewSystem gets the row's major and minor numbers. With minor 1, a code without a
            // user reports that it has no user; with minor 0, the message also names the user
            // rights group. A code "55" is created first for the duplicate row.
            ManagedCfgSystem system = NewSystem(major, minor);
            ((ManagedCfgAuthorizationCode)system.NewItem(ManagedRecord.ManagedRecordType.mRecordAuthorizationCode)).AuthorizationCode = "55";
            ManagedCfgAuthorizationCode auth = (ManagedCfgAuthorizationCode)system.NewItem(ManagedRecord.ManagedRecordType.mRecordAuthorizationCode);
            auth.AuthorizationCode = code;
            // The rows that test for a missing user set the user name to "".
            auth.user_name = user;

            ArrayList errors = Errors(auth.Validate(field), ValidationErrorType.Error);

            Assert.Equal(message == null ? new ArrayList() : new ArrayList { message }, errors);
        }

        // A code belongs to a user or to a user rights group; the mailbox is written by its display
        // text and read back to the name it stands for.
        [Fact]
        public void AuthorizationCodeIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            AddUser(system, "Ann", "201");
            AddGroup(system, "Sales", "3004");
            ManagedCfgAuthorizationCode auth = (ManagedCfgAuthorizationCode)system.NewItem(ManagedRecord.ManagedRecordType.mRecordAuthorizationCode);
            auth.AuthorizationCode = "1234";
            auth.user_restrictions_group = "Sales";
            // Setting the user empties user_restrictions_group, as the assert below shows, so the
            // code ends up owned by the user alone.
            auth.user_name = "Ann";
            auth.AutoRecMailBox = "3004 Sales";
            // The native mAutoRec value is cast to AutoRecording and wrapped. After the round
            // trips it is read back through Native.
            auth.RecordInbound = new ManagedAutoRecInfoId((AutoRecording)mAutoRec.AutoRecOn);
            Assert.Equal("", auth.user_restrictions_group);

            // The loaded system holds this one authorization code, so index 0 is this code.
            ManagedCfgAuthorizationCode read = (ManagedCfgAuthorizationCode)SaveAndLoad(system).AuthorizationCodes()[0];
            ManagedCfgSystem fromXml = NewSystem(9, 1);
            // The receiving system gets the same group, with extension 3004, before the XML is
            // opened. "3004 Sales" is then read back against that group.
            AddGroup(fromXml, "Sales", "3004");
            fromXml.OpenConfigXml(ConfigurationXml("AuthorizationCodes", read));

            ManagedCfgAuthorizationCode back = (ManagedCfgAuthorizationCode)fromXml.AuthorizationCodes()[0];
            Assert.Equal("1234", back.AuthorizationCode);
            Assert.Equal("Ann", back.user_name);
            Assert.Equal("3004 Sales", back.AutoRecMailBox);
            Assert.Equal(mAutoRec.AutoRecOn, back.RecordInbound.Native);
        }

        // A stream that ends inside a hunt group's members is refused.
        [Fact]
        public void ConfigurationEndingInsideTheMembersThrows()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // One group with one member, so the saved stream contains a member list.
            AddGroup(system, "Sales", "3005").AddGroupMember(AddUser(system, "Ann", "201"), true);
            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            byte[] bytes = stream.ToArray();

            ManagedCfgSystem loaded = new ManagedCfgSystem();
            // Only the last byte is dropped. OpenConfigStream throws EndOfStreamException rather
            // than returning with a partly read system.
            Assert.Throws<EndOfStreamException>(() => loaded.OpenConfigStream(new MemoryStream(bytes, 0, bytes.Length - 1)));
        }
    }
}
