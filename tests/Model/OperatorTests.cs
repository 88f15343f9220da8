/*
 * Checks operator records and BOOTP entries. It covers the built-in operator groups, how the Group
 * text is built, how rights are shared by category slot, how selected categories are kept, how
 * rights and BOOTP entries read back from their own XML, how BOOTP addresses are validated, and
 * how bad XML values are handled. Two helpers produce an XmlElement for FromXml to read. One runs
 * a record's ToXml on a fresh writer and the other parses literal text. xUnit creates a new
 * instance for each test and calls Dispose after it, so operator records never carry over from one
 * test to the next.
 */
using System;
using System.Collections;
using System.Xml;
using CoreServices;
using Xunit;
using RecordKind = CManagedRecordBase.ManagedRecordType;

namespace Tests.Model
{
    // Operators and BOOTP entries: the operator list is shared by every system, so each test leaves
    // it empty.
    public class OperatorTests : IDisposable
    {
        /// <summary>
        /// Removes the record at index 0 and checks the count again on each pass, so it empties the
        /// list whatever count the test left behind.
        /// </summary>
        public void Dispose()
        {
            DummyManagedCfgSystem system = new DummyManagedCfgSystem();
            while (system.GetRecordCount(RecordKind.mRecordOperator) > 0)
                system.DeleteItem(system.GetRecordByIndex(RecordKind.mRecordOperator, 0));
        }

        /// <summary>
        /// Runs any ToXml method, passed as a delegate, on an opened writer, then closes the writer
        /// and parses its string, so the element the method wrote becomes the document element.
        /// </summary>
        private static XmlElement WriteXml(Action<ManagedXMLWriter> toXml)
        {
            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            // The delegate must write exactly one top-level element, because LoadXml rejects a
            // document with more than one root.
            toXml(writer);
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            return doc.DocumentElement;
        }

        /// <summary>
        /// Parses hand-written text so FromXml can be given values that no ToXml call would write.
        /// </summary>
        private static XmlElement Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc.DocumentElement;
        }

        [Fact]
        public void BuiltinOperatorGroupsAreListedFoundAndDeleted()
        {
            DummyManagedCfgSystem system = new DummyManagedCfgSystem();
            ManagedCfgOperator.CreateOperator(system);

            // Index 9 is one past the last of the nine records, so GetRecordByIndex returns null
            // rather than throwing.
            Assert.Equal(9, system.GetRecordCount(RecordKind.mRecordOperator));
            Assert.Equal("Builtin ReadOnly Group", system.GetRecordByIndex(RecordKind.mRecordOperator, 0).ToString());
            Assert.Null(system.GetRecordByIndex(RecordKind.mRecordOperator, 9));
            ManagedCfgOperator admin = (ManagedCfgOperator)system.GetRecord(RecordKind.mRecordOperator, "Builtin Administrator Group");
            Assert.True(admin.IsAdministrator());
            Assert.False(admin.IsManager());
            // After the delete the count drops from 9 to 8, and a lookup by the same name finds
            // nothing.
            Assert.True(system.DeleteItem(admin));
            Assert.Equal(8, system.GetRecordCount(RecordKind.mRecordOperator));
            Assert.Null(system.GetRecord(RecordKind.mRecordOperator, "Builtin Administrator Group"));
        }

        [Theory]
        [InlineData(OperatorGroup.ConfigOpRightUnknown, "Config Op Right Unknown")]
        [InlineData(OperatorGroup.ConfigOpRightAdministrator | OperatorGroup.ConfigOpRightManager, "Config Op Right Administrator|Config Op Right Manager")]
        public void GroupNamesEveryRightOfTheOperator(OperatorGroup group, string expected)
        {
            // Group turns the flags into text: a single right gives its spaced name, and two
            // rights give both names joined by '|', Administrator first.
            ManagedCfgOperator opr = new ManagedCfgOperator(new DummyManagedCfgSystem(), "op", group);

            Assert.Equal(expected, opr.Group);
        }

        // Record types that share a category slot share their rights.
        [Theory]
        [InlineData(RecordKind.mRecordTunnel, RecordKind.mRecordL2TP, true)]
        [InlineData(RecordKind.mRecordARS, RecordKind.mRecordLCR, true)]
        [InlineData(RecordKind.mRecordUnknown, RecordKind.mRecordSystem, true)]
        [InlineData(RecordKind.mRecordOperator, RecordKind.mRecordBootp, false)]
        public void RightsAreKeptPerCategorySlot(RecordKind set, RecordKind read, bool shared)
        {
            // Edit is turned on and view off for one kind, then read through another kind.
            // Operator and Bootp are in different slots, so the Bootp read still shows the
            // defaults: CanEdit false and CanView true.
            ManagedCfgOperator opr = new ManagedCfgOperator(new DummyManagedCfgSystem());
            PermissionInfo rights = opr.get_Permission(set);
            rights.CanEdit = true;
            rights.CanView = false;
            // The changed PermissionInfo is passed back through set_Permission before anything is
            // read.
            opr.set_Permission(set, rights);

            Assert.True(opr.get_Permission(set).CanEdit);
            Assert.Equal(shared, opr.get_Permission(read).CanEdit);
            Assert.Equal(!shared, opr.get_Permission(read).CanView);
        }

        [Fact]
        public void SelectedCategoriesOfASlotStayWhenARightIsCleared()
        {
            ManagedCfgOperator opr = new ManagedCfgOperator(new DummyManagedCfgSystem());
            ArrayList offered = opr.get_Categories(RecordKind.mRecordSystem);
            ArrayList selected = new ArrayList();
            foreach (Category c in offered)
            {
                // VoIP must not be among the categories offered for System.
                Assert.NotEqual("VoIP", c.DisplayName);
                if (c.DisplayName == "DNS" || c.DisplayName == "CDR")
                {
                    c.Selected = true;
                    selected.Add(c);
                }
            }
            // Only DNS and CDR are stored, in the order they were offered.
            opr.set_Categories(RecordKind.mRecordSystem, selected);
            PermissionInfo rights = opr.get_Permission(RecordKind.mRecordSystem);
            rights.CanView = false;
            opr.set_Permission(RecordKind.mRecordSystem, rights);

            // The indexer joins the selected display names with commas, so the categories survive
            // the View right being cleared.
            Assert.Equal("DNS,CDR", opr[RecordKind.mRecordSystem]);
            Assert.Equal("", opr.get_Permission(RecordKind.mRecordSystem).ToString());
            // AuthorizationCode rights also print empty although only System's were changed, while
            // User rights keep the default View.
            Assert.Equal("", opr.get_Permission(RecordKind.mRecordAuthorizationCode).ToString());
            Assert.Equal("View", opr.get_Permission(RecordKind.mRecordUser).ToString());
        }

        [Fact]
        public void PermissionsReadBackFromTheirXml()
        {
            PermissionInfo rights = new PermissionInfo(OperatorStatus.osview | OperatorStatus.osdelete);
            PermissionInfo read = new PermissionInfo(OperatorStatus.osedit | OperatorStatus.osnew);

            // read starts with Edit and New set but ends as View,Delete, so FromXml replaces every
            // right rather than merging with the rights already held.
            read.FromXml(WriteXml(rights.ToXml), false);

            Assert.Equal("View,Delete", read.ToString());
        }

        [Fact]
        public void BootPEntryReadsBackFromItsXml()
        {
            DummyManagedCfgSystem system = new DummyManagedCfgSystem();
            ManagedCfgBootP entry = (ManagedCfgBootP)system.NewItem(RecordKind.mRecordBootp);
            entry.Mac = "00a0b1c2d3e4";
            entry.IpAddr = "192.168.42.7";
            entry.Enabled = false;
            entry.Filename = "phone.bin";
            entry.IntTimeOffset = -90;
            entry.SystemName = "unit1";

            ManagedCfgBootP read = (ManagedCfgBootP)system.CreateTemporary(RecordKind.mRecordBootp);
            read.FromXml(WriteXml(entry.ToXml), false);

            // The delimited text lists filename, address, MAC, enabled flag, time offset and
            // system name in that order. The offset of -90 minutes prints as -01:30 (one hour
            // thirty), yet IntTimeOffset still reads back as -90.
            Assert.Equal("phone.bin,192.168.42.7,00a0b1c2d3e4,False,-01:30,unit1", read.WriteDelimitedText("", ","));
            Assert.Equal(-90, read.IntTimeOffset);
        }

        // An enabled entry's address is checked: no multicast address, and from 2.1 a dotted
        // IPv4 address.
        [Theory]
        [InlineData("10.1.2.3", true, 9, 1, 0)]
        [InlineData("239.1.2.3", true, 9, 1, 1)]
        [InlineData("239.1.2.3", false, 9, 1, 0)]
        [InlineData("fe80::1", true, 9, 1, 1)]
        [InlineData("fe80::1", true, 2, 0, 0)]
        public unsafe void BootPValidationChecksTheAddressOfEnabledEntries(string ip, bool enabled, int major, int minor, int errors)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = major;
            system.GodSystem->MinorVersion = minor;
            ManagedCfgBootP entry = (ManagedCfgBootP)system.NewItem(RecordKind.mRecordBootp);
            entry.IpAddr = ip;
            entry.Enabled = enabled;

            // Errors are counted over the whole system, so the passing cases also show that a
            // fresh system reports none of its own.
            ArrayList found = system.ValidateAllFields();

            Assert.Equal(errors, found.Count);
            if (errors > 0)
                Assert.Equal("IpAddr", ((ValidationErrorInfo)found[0]).Field);
        }

        [Fact]
        public void BadXmlValuesAreKeptOutOrRejected()
        {
            ManagedCfgBootP entry = new ManagedCfgBootP(new DummyManagedCfgSystem());
            entry.IpAddr = "10.0.0.5";
            entry.FromXml(Xml("<BootP><IpAddress>not-an-address</IpAddress></BootP>"), false);
            Assert.Equal("10.0.0.5", entry.IpAddr);

            PermissionInfo rights = new PermissionInfo(OperatorStatus.osview);
            // A boolean field holding "maybe" makes PermissionInfo throw FormatException instead,
            // so the two record types handle bad values differently.
            Assert.Throws<FormatException>(() =>
                rights.FromXml(Xml("<PermissionInformation><CanEdit>maybe</CanEdit></PermissionInformation>"), false));
        }
    }
}
