/*
 * Tests line records in systems whose major version is set to 10. Lines of each kind are built
 * from hand-written Lines XML, sent through the binary stream, then written with their own ToXml
 * and read into a new system, and the fields are compared on both copies. A local
 * NewSystem(string) parses the Lines XML, Line wraps one line in its group and element, and
 * ReadBack writes one record under the same wrappers. Other tests validate IP Office and analogue
 * line fields and the business edition SCN rule. They also round-trip line channels, SIP call
 * descriptors and PPP settings, building some of them straight in native memory.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using CoreServices;
using IPOfficeAPI2;
using com.welralin.radplan;
using Galdevia.ACM.PClient;
using Galdevia.OneXPortal.CoreServices;
using OfficeServ.Services.CoreServicesInterface;
using Xunit;
using static Tests.Model.ModelSteps;

namespace Tests.Model
{
    /// <summary>
    /// Marked unsafe because the tests reach native structures through pointers, such as GodSystem,
    /// CfgChannel and CfgPPP.
    /// </summary>
    public unsafe class LinesTests
    {
        /// <summary>
        /// Sets major version 10 and minor version 0 on the native system record before opening the
        /// XML, then loads only the given lines.
        /// </summary>
        private static ManagedCfgSystem NewSystem(string lines)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = 10;
            system.GodSystem->MinorVersion = 0;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<ipOfficeConfiguration><Lines>" + lines + "</Lines></ipOfficeConfiguration>");
            system.OpenConfigXml(doc);
            return system;
        }

        /// <summary>
        /// Puts line_number first and appends the extra child XML after it. For example,
        /// Line("BRILines", "BRILine", 1, "") gives
        /// &lt;BRILines&gt;&lt;BRILine&gt;&lt;Line&gt;&lt;line_number&gt;1&lt;/line_number&gt;&lt;/Line&gt;&lt;/BRILine&gt;&lt;/BRILines&gt;.
        /// </summary>
        private static string Line(string group, string element, int number, string more)
        {
            return "<" + group + "><" + element + "><Line><line_number>" + number + "</line_number>" + more +
                "</Line></" + element + "></" + group + ">";
        }

        // The record's XML inside its group, as XmlConfigWriter writes it, read into a new system.
        private static ManagedCfgSystem ReadBack(ManagedRecord record, string group, bool t38)
        {
            // The writer is opened, given three start elements around the record and three
            // matching end elements, and closed before its string is taken.
            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            writer.WriteStartElement("ipOfficeConfiguration");
            writer.WriteStartElement("Lines");
            writer.WriteStartElement(group);
            record.ToXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = 10;
            // The VoIP test passes true where it checks the T38 fax rate; the other tests pass
            // false.
            system.SupportsT38Fax = t38;
            system.OpenConfigXml(doc);
            return system;
        }

        /// <summary>
        /// There is one row per kind of line. The group and element names decide which managed
        /// class the line is read as. Both copies must keep that class, line number 5, the line
        /// group id 50 and the incoming group id 60.
        /// </summary>
        [Theory]
        [InlineData("AnalogueLines", "AnalogueLine", typeof(ManagedCfgAnalogueLine))]
        [InlineData("BRILines", "BRILine", typeof(ManagedCfgBRILine))]
        [InlineData("PRILines", "PRILine", typeof(ManagedCfgPRILine))]
        [InlineData("VoIPLines", "VoIPLine", typeof(ManagedCfgVoIPLine))]
        [InlineData("IPOfficeLines", "IPOfficeLine", typeof(ManagedCfgIPOLine))]
        public void EachKindOfLineKeepsItsKindAndNumbersThroughStreamAndXml(string group, string element, Type kind)
        {
            ManagedCfgSystem system = NewSystem(Line(group, element, 5, "<line_group_id>50</line_group_id><incoming_group_id>60</incoming_group_id>"));

            // ReadBack takes the binary copy rather than the original through XML, so a field lost
            // in either step makes the loop fail.
            ManagedCfgLine loaded = (ManagedCfgLine)SaveAndLoad(system).Lines()[0];
            ManagedCfgLine back = (ManagedCfgLine)ReadBack(loaded, group, false).Lines()[0];

            foreach (ManagedCfgLine line in new[] { loaded, back })
            {
                Assert.IsType(kind, line);
                Assert.Equal(5, line.line_number);
                Assert.Equal(50, line.line_group_id);
                Assert.Equal(60, line.incoming_group_id);
            }
        }

        [Fact]
        public void AnalogueLineSettingsSurviveStreamAndXml()
        {
            // The line is built with no extra fields, and its settings are then set through the
            // managed properties before saving.
            ManagedCfgSystem system = NewSystem(Line("AnalogueLines", "AnalogueLine", 3, "") );
            ManagedCfgAnalogueLine line = (ManagedCfgAnalogueLine)system.Lines()[0];
            line.Name = "Front desk";
            line.LineAppearanceId = "705";
            line.RingPersistency = 250;
            line.AwaitDialTone = 1200;

            // The same loop checks both copies, so each setting must survive the stream and also
            // the later XML step.
            ManagedCfgAnalogueLine loaded = (ManagedCfgAnalogueLine)SaveAndLoad(system).Lines()[0];
            ManagedCfgAnalogueLine back = (ManagedCfgAnalogueLine)ReadBack(loaded, "AnalogueLines", false).Lines()[0];

            foreach (ManagedCfgAnalogueLine read in new[] { loaded, back })
            {
                Assert.Equal("Front desk", read.Name);
                Assert.Equal("705", read.LineAppearanceId);
                Assert.Equal(250, read.RingPersistency);
                Assert.Equal(1200, read.AwaitDialTone);
            }
        }

        [Fact]
        public void VoIPSettingsOfSipAndIPOfficeLinesSurviveStreamAndXml()
        {
            // Two lines, each in its own group: a VoIP line whose line_type is LineSIP, and an IP
            // Office line.
            ManagedCfgSystem system = NewSystem(Line("VoIPLines", "VoIPLine", 1, "<line_type>LineSIP</line_type>") +
                Line("IPOfficeLines", "IPOfficeLine", 2, ""));
            // T38 support is switched on before the fax fields are used. It is set again on the
            // loaded system before its SIP line is written out.
            system.SupportsT38Fax = true;
            ManagedCfgVoIPLine sip = (ManagedCfgVoIPLine)system.VoipLines()[0];
            sip.IPAddr = IPAddress.Parse("192.168.42.7");
            sip.CallTimeout = 9;
            sip.RFC2833 = true;
            // The fax rate is a value object filled with SetValue(2) and later read through Value.
            ManagedMaxFaxRate rate = new ManagedMaxFaxRate();
            rate.SetValue(2);
            sip.T38FaxFields.MaxFaxRate = rate;
            ManagedCfgIPOLine ipo = (ManagedCfgIPOLine)system.IPOfficeLines()[0];
            ipo.IPAddr = IPAddress.Parse("10.0.0.9");
            ipo.GatewayAddress = "gw-1.example";
            ipo.Password = "secret12";
            ipo.SupportsFallback = true;
            // BackupPhones is checked after the round trips through IsProvidingBackup rather than
            // through the property itself.
            ipo.BackupPhones = true;

            ManagedCfgSystem loaded = SaveAndLoad(system);
            loaded.SupportsT38Fax = true;
            ManagedCfgVoIPLine sipLoaded = (ManagedCfgVoIPLine)loaded.VoipLines()[0];
            ManagedCfgIPOLine ipoLoaded = (ManagedCfgIPOLine)loaded.IPOfficeLines()[0];
            // Each loaded line is read back inside its own group, VoIPLines or IPOfficeLines, with
            // T38 on.
            ManagedCfgVoIPLine sipBack = (ManagedCfgVoIPLine)ReadBack(sipLoaded, "VoIPLines", true).VoipLines()[0];
            ManagedCfgIPOLine ipoBack = (ManagedCfgIPOLine)ReadBack(ipoLoaded, "IPOfficeLines", true).IPOfficeLines()[0];

            foreach (ManagedCfgVoIPLine read in new[] { sipLoaded, sipBack })
            {
                Assert.Equal(LineTypeInfo.LineSIP, read.line_type.line_type);
                Assert.Equal("192.168.42.7", read.IPAddr.ToString());
                Assert.Equal(9, read.CallTimeout);
                Assert.True(read.RFC2833);
                Assert.Equal(2, read.T38FaxFields.MaxFaxRate.Value);
            }
            foreach (ManagedCfgIPOLine read in new[] { ipoLoaded, ipoBack })
            {
                Assert.Equal("10.0.0.9", read.IPAddr.ToString());
                Assert.Equal("gw-1.example", read.GatewayAddress);
                Assert.Equal("secret12", read.Password);
                Assert.True(read.SupportsFallback);
                Assert.True(read.IsProvidingBackup());
            }
        }

        // Two SCN lines of a business edition manager may not share an outgoing group.
        [Theory]
        [InlineData(true, 7, true)]
        [InlineData(true, 8, false)]
        [InlineData(false, 7, false)]
        public void ScnLinesSharingAnOutgoingGroupAreReported(bool businessEdition, int otherGroup, bool reported)
        {
            ManagedCfgSystem system = NewSystem(Line("IPOfficeLines", "IPOfficeLine", 1, "<line_group_id>7</line_group_id>") +
                Line("IPOfficeLines", "IPOfficeLine", 2, "<line_group_id>" + otherGroup + "</line_group_id>"));
            // The same SCN level object is assigned to both lines.
            ManagedLineIPONtwkingLevel scn = new ManagedLineIPONtwkingLevel();
            scn.SetValue((int)LineIPONtwkingLevel.LINEIPO_NTWK_LEVEL_SCN);
            foreach (ManagedCfgIPOLine line in system.IPOfficeLines())
                line.IPOVoiceNetworking = scn;

            // IsBusinessEditionManager is static and set on the class rather than on a system. It
            // is reset in finally so later tests do not run as business edition, even when an
            // assert fails.
            ManagedCfgSystem.IsBusinessEditionManager = businessEdition;
            try
            {
                ArrayList errors = ((ManagedCfgIPOLine)system.IPOfficeLines()[0]).Validate("line_group_id");

                Assert.Equal(reported ? 1 : 0, errors.Count);
                if (reported)
                    Assert.Equal("SCN lines same outgoing group ID: line 2", ((ValidationErrorInfo)errors[0]).Error);
            }
            finally
            {
                ManagedCfgSystem.IsBusinessEditionManager = false;
            }
        }

        [Theory]
        [InlineData("Password", 13, "short", "IP Office line password min length error")]
        [InlineData("Password", 13, "longenough", null)]
        [InlineData("Password", 0, "", null)]
        [InlineData("GatewayAddress", 0, "bad address", "Gateway address error")]
        [InlineData("GatewayAddress", 0, "gw-1.example", null)]
        [InlineData("GatewayAddress", 14, "gw-1.example", "IP Office duplicate gateway address")]
        public void IPOfficeLinePasswordAndGatewayRules(string field, int subtype, string value, string error)
        {
            // Both lines get the row's line_subtype.
            string more = "<line_subtype>" + subtype + "</line_subtype>";
            ManagedCfgSystem system = NewSystem(Line("IPOfficeLines", "IPOfficeLine", 1, more) + Line("IPOfficeLines", "IPOfficeLine", 2, more));
            ManagedCfgIPOLine line = (ManagedCfgIPOLine)system.IPOfficeLines()[0];
            foreach (ManagedCfgIPOLine each in system.IPOfficeLines())
            {
                each.Password = value;
                each.GatewayAddress = value;
            }

            ArrayList errors = line.Validate(field);

            Assert.Equal(error == null ? 0 : 1, errors.Count);
            if (error != null)
                Assert.Equal(error, ((ValidationErrorInfo)errors[0]).Error);
        }

        [Theory]
        [InlineData("", "Line appearance ID empty", ValidationErrorType.Information)]
        [InlineData("70a", "Line appearance ID not digits", ValidationErrorType.Error)]
        [InlineData("801", "Line appearance ID in use: line 2", ValidationErrorType.Error)]
        [InlineData("705", null, ValidationErrorType.Error)]
        public void AnalogueLineAppearanceIdRules(string id, string error, ValidationErrorType type)
        {
            ManagedCfgSystem system = NewSystem(Line("AnalogueLines", "AnalogueLine", 1, "") + Line("AnalogueLines", "AnalogueLine", 2, ""));
            ((ManagedCfgAnalogueLine)system.Lines()[1]).LineAppearanceId = "801";
            ManagedCfgAnalogueLine line = (ManagedCfgAnalogueLine)system.Lines()[0];
            line.LineAppearanceId = id;

            // A blank id is only Information, while a letter in the id and an id in use are
            // Errors. "705" gives no message.
            ArrayList errors = line.Validate("LineAppearanceId");

            Assert.Equal(error == null ? 0 : 1, errors.Count);
            if (error != null)
            {
                Assert.Equal(error, ((ValidationErrorInfo)errors[0]).Error);
                Assert.Equal(type, ((ValidationErrorInfo)errors[0]).ErrorType);
            }
        }

        private static ManagedLineChannels AddLineChannels(ManagedCfgSystem system, int count)
        {
            // The record is created through NewItem. Each CfgChannel is allocated with
            // NativeHeap.New, constructed by Module1.ConstructCfgChannel and appended to the
            // record's ConfigObject, count times.
            ManagedLineChannels channels = (ManagedLineChannels)system.NewItem(ManagedRecord.ManagedRecordType.mRecordLineChannels);
            for (int i = 0; i < count; i++)
                Module1.AddChannel(channels.ConfigObject, Module1.ConstructCfgChannel((CfgChannel*)NativeHeap.New((uint)sizeof(CfgChannel))));
            return channels;
        }

        [Fact]
        public void ChannelsOfALineSurviveStreamAndTheirText()
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            ManagedLineChannels channels = AddLineChannels(system, 2);
            // The text has one '|'-separated entry for each of the two channels added, with
            // ';'-separated values inside each entry.
            channels.FromSingleBarString("5;7;701|6;8;702");
            channels.GetChannel(1).LocalNumber = "2002";

            ManagedLineChannels loaded = (ManagedLineChannels)SaveAndLoad(system).GetRecordByIndex(ManagedRecord.ManagedRecordType.mRecordLineChannels, 0);
            // The original is changed after saving, and the loaded copy still holds "2002", so the
            // two records do not share channel data.
            channels.GetChannel(1).LocalNumber = "9999";

            Assert.Equal(2, loaded.Count);
            // The text still equals the input although the first channel's LocalNumber was set to
            // "2002", so LocalNumber is not part of this text form.
            Assert.Equal("5;7;701|6;8;702", loaded.ToSingleBarString());
            Assert.Equal("2002", loaded.GetChannel(1).LocalNumber);
            Assert.Null(loaded.GetChannel(2));
        }

        private static ManagedSIPFieldDescriptor Field(ManagedCfgSystem system, string content)
        {
            // Reads a <F><Content>...</Content></F> element into a descriptor that belongs to the
            // system. Content does the reverse, writing the field under <F> and taking the Content
            // child's text.
            ManagedSIPFieldDescriptor field = new ManagedSIPFieldDescriptor(system);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<F><Content>" + content + "</Content></F>");
            field.FromXml(doc.DocumentElement, false);
            return field;
        }

        private static string Content(ManagedSIPFieldDescriptor field)
        {
            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            writer.WriteStartElement("F");
            field.ToXml(writer);
            writer.WriteEndElement();
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            return doc.DocumentElement["Content"].InnerText;
        }

        [Fact]
        public void SipCallDescriptorKeepsItsOptionalFieldsThroughStreamAndXml()
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            ManagedCfgSIPCallDescriptor descriptor = (ManagedCfgSIPCallDescriptor)system.NewItem(ManagedRecord.ManagedRecordType.mRecordSIPCallDescriptor);
            descriptor.LineNumber = 12;
            descriptor.Pai = Field(system, "sip:ann@example");
            descriptor.Rpid = Field(system, "sip:bob@example");

            // The binary copy is taken before the original's Pai is replaced, so the loaded copy
            // must still hold the first content.
            ManagedCfgSIPCallDescriptor loaded = (ManagedCfgSIPCallDescriptor)SaveAndLoad(system).GetRecordByIndex(ManagedRecord.ManagedRecordType.mRecordSIPCallDescriptor, 0);
            descriptor.Pai = Field(system, "sip:changed");
            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            // The loaded descriptor is written as an element named "LineAppearance" and read into
            // a descriptor created with false. The last assert expects that copy to report
            // IsLineAppearance.
            loaded.ToXml(writer, "LineAppearance");
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            ManagedCfgSIPCallDescriptor back = new ManagedCfgSIPCallDescriptor(system, false);
            back.FromXml(doc.DocumentElement, false, system);

            foreach (ManagedCfgSIPCallDescriptor read in new[] { loaded, back })
            {
                Assert.Equal(12, read.LineNumber);
                Assert.Equal("sip:ann@example", Content(read.Pai));
                Assert.Equal("sip:bob@example", Content(read.Rpid));
                // Ppi was never set, and it stays null in both copies.
                Assert.Null(read.Ppi);
            }
            Assert.True(back.IsLineAppearance);
        }

        // A stream that ends inside the items a record holds throws; the records before stay.
        [Theory]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordLineChannels)]
        [InlineData(ManagedRecord.ManagedRecordType.mRecordSIPCallDescriptor)]
        public void StreamEndingInsideContainedItemsThrows(ManagedRecord.ManagedRecordType type)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            // Each case holds one contained item: a single channel, or a descriptor whose Pai
            // field is set.
            if (type == ManagedRecord.ManagedRecordType.mRecordLineChannels)
                AddLineChannels(system, 1);
            else
                ((ManagedCfgSIPCallDescriptor)system.NewItem(type)).Pai = Field(system, "sip:x");
            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            byte[] bytes = stream.ToArray();

            ManagedCfgSystem loaded = new ManagedCfgSystem();
            Assert.Throws<EndOfStreamException>(() => loaded.OpenConfigStream(new MemoryStream(bytes, 0, bytes.Length - 1)));
            // After the exception the loaded system has no record of the tested type.
            Assert.Equal(0, loaded.GetRecordCount(type));
        }

        // PPP settings go out as XML and come back; the header compression bits combine and the
        // CHAP timeout is held in milliseconds but written in seconds.
        [Theory]
        [InlineData(true, true, ESECPWS_PPPHeaderCompressionMode.mPPPBothEnable)]
        [InlineData(false, true, ESECPWS_PPPHeaderCompressionMode.mPPPVJEnable)]
        [InlineData(false, false, ESECPWS_PPPHeaderCompressionMode.mPPPNoHeaderCompression)]
        public void PppSettingsRoundTripThroughTheirXml(bool iphc, bool vj, ESECPWS_PPPHeaderCompressionMode mode)
        {
            ManagedCfgSystem system = NewSystem(Line("BRILines", "BRILine", 1, ""));
            ManagedRecord owner = (ManagedRecord)system.Lines()[0];
            // Both CfgPPP blocks come from Module1.@new and are given back with Module1.delete at
            // the end. The wrappers read and write these blocks directly.
            CfgPPP* native = (CfgPPP*)Module1.@new((uint)sizeof(CfgPPP));
            CfgPPP* copy = (CfgPPP*)Module1.@new((uint)sizeof(CfgPPP));
            // The BRI line serves as the owner of both wrappers.
            ManagedCfgPPP ppp = new ManagedCfgPPP(native, owner);
            ppp.HeaderCompressionIPHCEnabled = iphc;
            ppp.HeaderCompressionVJEnabled = vj;
            // A timeout of 30 here is found as 30000 in the native copy after the XML step.
            ppp.ChapChallengeTimeout = 30;
            ppp.BiDirectionalChap = true;

            ManagedXMLWriter writer = new ManagedXMLWriter();
            writer.Open();
            ppp.ToXml(writer);
            writer.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            // A new wrapper reads the XML into the second block. The asserts then read its native
            // fields directly, and BiDirectionalChap through yet another wrapper.
            new ManagedCfgPPP(copy, owner).FromXml(doc.DocumentElement, false);

            // Rows: both bits give mPPPBothEnable, VJ alone gives mPPPVJEnable, and neither gives
            // mPPPNoHeaderCompression.
            Assert.Equal(mode, copy->eHeaderCompressionMode);
            Assert.Equal(30000, copy->nChapChallengeTimeout);
            Assert.True(new ManagedCfgPPP(copy, owner).BiDirectionalChap);
            Module1.delete(native);
            Module1.delete(copy);
        }
    }
}
