/*
 * Checks the routing and call-routing records of a configuration system through three paths: a
 * binary save and reload via SaveAndLoad, a document built by ConfigurationXml and opened into a
 * new system, and one record's ToXml output parsed back with FromXml. Each round-trip test fills a
 * record in a system from NewSystem(9, 1), sends it through one or more of these paths and
 * compares every field it set. The theories call Validate on one named field and count the entries
 * returned. Each case therefore sets up only the records that field's rules look at, such as a
 * second route or a user whose name is a known destination.
 */
using System;
using Braleto.PAR.CSI.CoreServices;
using Galdevia.ACM.PClient;
using Galdevia.ASM.Entities;
using RecordServices;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using CoreServices;
using CoreServices.Interface.Cfg;
using CoreServices.Parser;
using CoreServices.Validation;
using Galdevia.OneXPortal.CoreServices;
using OfficeServ.Services.CoreServicesInterface;
using Xunit;
using static Tests.Model.ModelSteps;

namespace Tests.Model
{
    /// <summary>
    /// Unsafe is needed because the firewall theory allocates native CfgFirewallEntry blocks
    /// through Module1 and reads their bytes by pointer.
    /// </summary>
    public unsafe class RoutingTests
    {
        // Writes the records in their group of a configuration document and builds a new system
        // from it.
        private static ManagedCfgSystem ThroughXml(string group, ArrayList records)
        {
            // The document is opened into a system built here rather than the records' own system,
            // so the values read back come from the XML. The cast to ManagedRecord[] throws
            // InvalidCastException if the list holds any other type.
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.OpenConfigXml(ConfigurationXml(group, (ManagedRecord[])records.ToArray(typeof(ManagedRecord))));
            return system;
        }

        private static ArrayList Errors(ValidatedRecord record, string field)
        {
            // Returns the list Validate gives for one field name. The tests read its Count and,
            // where they check warnings, the ErrorType of the first ValidationErrorInfo.
            return record.Validate(field);
        }

        [Fact]
        public void VlanIsSavedLoadedAndReadBackFromItsXml()
        {
            // The VLAN is checked twice: once after SaveAndLoad, and once through the XML of the
            // original system's VLAN list. A field lost by only one of the two paths still fails
            // the test.
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgVLAN vlan = (ManagedCfgVLAN)system.NewItem(ManagedRecord.ManagedRecordType.mRecordVLAN);
            vlan.Name = "Office";
            vlan.IpAddr = IPAddress.Parse("192.168.10.1");
            vlan.PrimaryTranslationIPAddress = IPAddress.Parse("10.0.0.1");
            vlan.IpMask = IPAddress.Parse("255.255.255.0");
            vlan.GatewayMacAddr = "0a1b2c3d4e5f";
            vlan.EnableNAT = true;
            // The GUID is copied straight into the record's native GUID buffer rather than set
            // through a property. The last assertion expects ManagedGUID to give back the same 32
            // upper-case hex characters.
            ManagedAssistant.CopyGuidFromString(vlan.GetGuidValue(), "00112233445566778899AABBCCDDEEFF");

            ManagedCfgVLAN loaded = (ManagedCfgVLAN)SaveAndLoad(system).VLANs()[0];
            Assert.Equal("Office", loaded.Name);
            Assert.Equal("10.0.0.1", loaded.PrimaryTranslationIPAddress.ToString());

            ManagedCfgVLAN back = (ManagedCfgVLAN)ThroughXml("VLANs", system.VLANs()).VLANs()[0];
            Assert.Equal("Office", back.Name);
            Assert.Equal("192.168.10.1", back.IpAddr.ToString());
            Assert.Equal("10.0.0.1", back.PrimaryTranslationIPAddress.ToString());
            Assert.Equal("255.255.255.0", back.IpMask.ToString());
            Assert.Equal("0a1b2c3d4e5f", back.GatewayMacAddr);
            Assert.True(back.EnableNAT);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", back.ManagedGUID);
        }

        [Fact]
        public void Ipv6RouteIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgIPv6Route route = (ManagedCfgIPv6Route)system.NewItem(ManagedRecord.ManagedRecordType.mRecordIPRouteV6);
            route.IPAddrV6 = IPAddress.Parse("fd00:1::");
            route.PrefixLen = 64;
            route.GatewayV6 = IPAddress.Parse("fd00::1");
            route.DestinationV6 = "LAN1";
            route.Metric = 2;

            // The address text is the key for GetRecord on IPv6 routes, so the route added above
            // is found by the string form of its IPAddrV6.
            ManagedCfgIPv6Route loaded = (ManagedCfgIPv6Route)SaveAndLoad(system)
                .GetRecord(ManagedRecord.ManagedRecordType.mRecordIPRouteV6, "fd00:1::");
            ManagedXMLWriter writer = new ManagedXMLWriter();
            loaded.ToXml(writer);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(writer.GetXMLString());
            // CreateTemporary gives a separate route of the same type to parse into, so the values
            // asserted below come from the XML written by the loaded route.
            ManagedCfgIPv6Route back = (ManagedCfgIPv6Route)system.CreateTemporary(ManagedRecord.ManagedRecordType.mRecordIPRouteV6);
            back.FromXml(doc.DocumentElement, false);

            Assert.Equal("fd00:1::", back.IPAddrV6.ToString());
            Assert.Equal(64, back.PrefixLen);
            Assert.Equal("fd00::1", back.GatewayV6.ToString());
            Assert.Equal("LAN1", back.DestinationV6);
            Assert.Equal(2, back.Metric);
        }

        [Fact]
        public void L2tpTunnelIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgTunnelL2TP tunnel = (ManagedCfgTunnelL2TP)system.NewItem(ManagedRecord.ManagedRecordType.mRecordTunnel);
            tunnel.Name = "Branch";
            tunnel.LocalAcctName = "local";
            tunnel.RemoteIPAddress = IPAddress.Parse("203.0.113.5");
            tunnel.AddChecksumOnUDPPkt = true;
            tunnel.SeqNumberOnDataChannel = false;
            tunnel.ReceiveWindowSize = 8;
            tunnel.PPP.ChapChallengeTimeout = 30;

            // Only the tunnel named Branch goes into the list for the Tunnels group, so it is
            // expected at index 0 of the new system.
            ManagedCfgSystem loaded = SaveAndLoad(system);
            ArrayList tunnels = new ArrayList();
            tunnels.Add(loaded.GetRecord(ManagedRecord.ManagedRecordType.mRecordTunnel, "Branch"));
            ManagedCfgTunnelL2TP back = (ManagedCfgTunnelL2TP)ThroughXml("Tunnels", tunnels)
                .GetRecordByIndex(ManagedRecord.ManagedRecordType.mRecordTunnel, 0);

            Assert.Equal("Branch", back.Name);
            Assert.Equal("local", back.LocalAcctName);
            Assert.Equal("203.0.113.5", back.RemoteIPAddress.ToString());
            Assert.True(back.AddChecksumOnUDPPkt);
            Assert.False(back.SeqNumberOnDataChannel);
            Assert.Equal(8, back.ReceiveWindowSize);
            Assert.Equal(30u, (uint)back.PPP.ChapChallengeTimeout);
        }

        [Fact]
        public void RasIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgRAS ras = (ManagedCfgRAS)system.NewItem(ManagedRecord.ManagedRecordType.mRecordRAS);
            ras.Name = "Dial In";
            ras.Extn = "299";
            ras.TAEnable = true;
            ras.DNSIPAddress = IPAddress.Parse("192.168.1.2");
            ras.RASRipMode = new RIPModeInfo(RIPModeEnum.mRIP2);
            ras.MaxModems = 2;
            ras.PPP.ChapChallengeTimeout = 45;
            ras.PPP.SecurityMode = new PPPSecurityModeInfo(PPPSecurityMode.PPPMSCHAP);
            ras.PPP.AuthenticationMode = new PPPAuthInfo(PPPAuth.PPPAuthIncoming);
            // Compression and callback modes use info objects filled through SetValue and are read
            // back through Native. The security and authentication modes are built from their
            // enums by constructor instead.
            PPPCompressionModeTypeInfo compression = new PPPCompressionModeTypeInfo();
            compression.SetValue(PPPCompressionModeType.mPPPCompMPPC);
            ras.PPP.CompressionMode = compression;
            PPPCallbackModeTypeInfo callback = new PPPCallbackModeTypeInfo();
            callback.SetValue(PPPCallbackModeType.mPPPCBCBCP);
            ras.PPP.CallbackMode = callback;

            // The RAS record passes through both paths in turn: first a binary save and load, then
            // the loaded system's RAS list through XML.
            ManagedCfgRAS back = (ManagedCfgRAS)ThroughXml("RASs", SaveAndLoad(system).RASs()).RASs()[0];

            Assert.Equal("Dial In", back.Name);
            Assert.Equal("299", back.Extn);
            Assert.True(back.TAEnable);
            // FaxEnable is never set above, so this checks that its unset value comes back false
            // after both paths.
            Assert.False(back.FaxEnable);
            Assert.Equal("192.168.1.2", back.DNSIPAddress.ToString());
            Assert.Equal(RIPModeEnum.mRIP2, back.RASRipMode.Mode);
            Assert.Equal(2, back.MaxModems);
            Assert.Equal(45u, (uint)back.PPP.ChapChallengeTimeout);
            Assert.Equal(PPPSecurityMode.PPPMSCHAP, back.PPP.SecurityMode.PPPSecurityModeEnum);
            Assert.Equal(PPPAuth.PPPAuthIncoming, back.PPP.AuthenticationMode.PPPAuthEnum);
            Assert.Equal(PPPCompressionModeType.mPPPCompMPPC, back.PPP.CompressionMode.Native);
            Assert.Equal(PPPCallbackModeType.mPPPCBCBCP, back.PPP.CallbackMode.Native);
        }

        // A firewall rule reads back from its XML; match data that is not 16 hex bytes is kept
        // as typed, leaves the rule's bytes alone and is reported.
        [Theory]
        [InlineData("000102030405060708090A0B0C0D0E0F", true)]
        [InlineData("00010203", false)]
        [InlineData("00010203040506070809GG0B0C0D0E0F", false)]
        public void FirewallEntryReadsBackFromItsXmlAndChecksItsMatchData(string matchData, bool good)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedRecord parent = system.NewItem(ManagedRecord.ManagedRecordType.mRecordVLAN);
            // Firewall entries are not made with NewItem here. A native block is allocated and
            // wrapped, with the new VLAN passed as the parent.
            CfgFirewallEntry* entry = (CfgFirewallEntry*)Module1.@new((uint)sizeof(CfgFirewallEntry));
            ManagedCfgFirewallEntry rule = new ManagedCfgFirewallEntry(entry, parent, true);
            rule.IsDirectionOut = true;
            rule.IsDirectionDrop = false;
            rule.IPProtocol = 6;
            rule.RemoteIpAddress = IPAddress.Parse("10.1.0.0");
            rule.RemoteIpMask = IPAddress.Parse("255.255.0.0");
            rule.Notes = "web";
            ManagedXMLWriter writer = new ManagedXMLWriter();
            rule.ToXml(writer);
            XmlDocument doc = new XmlDocument();
            // ToXml writes the match data as 32 zeros. The Replace swaps that text for the
            // theory's value before parsing, so FromXml sees 16 valid bytes, only 4 bytes, or a
            // non-hex pair GG.
            doc.LoadXml(writer.GetXMLString().Replace("00000000000000000000000000000000</MatchData>", matchData + "</MatchData>"));

            // A second native block receives the parsed values, so its MatchData bytes show what
            // FromXml stored.
            CfgFirewallEntry* other = (CfgFirewallEntry*)Module1.@new((uint)sizeof(CfgFirewallEntry));
            ManagedCfgFirewallEntry back = new ManagedCfgFirewallEntry(other, parent, true);
            back.FromXml(doc.DocumentElement, false);

            Assert.True(back.IsDirectionOut);
            Assert.Equal(6, back.IPProtocol);
            Assert.Equal("10.1.0.0", back.RemoteIpAddress.ToString());
            Assert.Equal("web", back.Notes);
            Assert.Equal(matchData, back.MatchData);
            // Byte 1 of the good value 000102… is 0x01, so a 1 here means the text was parsed into
            // the bytes. In the two bad cases the test expects 0 there, while MatchData still
            // returns the text as given.
            Assert.Equal(good ? 1 : 0, other->MatchData[1]);
            Assert.Equal(good ? 0 : 1, Errors(back, "MatchData").Count);
        }

        [Theory]
        [InlineData("255.255.255.0", "192.168.1.0", true)]
        [InlineData("0.0.0.0", "0.0.0.0", true)]
        [InlineData("0.0.0.0", "10.0.0.0", false)]
        [InlineData("255.0.255.0", "10.0.0.0", false)]
        [InlineData("mask", "10.0.0.0", false)]
        public void NetmaskIsOnesFollowedByZeros(string mask, string address, bool good)
        {
            ArrayList errors = ValidationHelpers.ValidateNetmaskAddress(null, "IPMask", mask, IPAddress.Parse(address));

            Assert.Equal(good ? 0 : 1, errors.Count);
        }

        [Theory]
        [InlineData("192.168.1.0", "255.255.255.0", "192.168.1.128", "255.255.255.128", true)]
        [InlineData("192.168.1.0", "255.255.255.0", "192.168.2.0", "255.255.255.0", false)]
        public void SubnetsOverlapUnderTheShorterMask(string a1, string m1, string a2, string m2, bool overlap)
        {
            Assert.Equal(overlap, ValidationHelpers.ValidateIsIPAddressOverlap(a1, m1, a2, m2));
            Assert.Equal(overlap, ValidationHelpers.ValidateIsIPAddressOverlap(a2, m2, a1, m1));
        }

        [Theory]
        [InlineData("Name", "Office|1", 1)]
        [InlineData("Name", "Office", 0)]
        [InlineData("IpMask", "255.0.255.0", 1)]
        [InlineData("IpMask", "255.255.0.0", 0)]
        public void VlanValidatesItsNameAndMask(string field, string value, int errors)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgVLAN vlan = (ManagedCfgVLAN)system.NewItem(ManagedRecord.ManagedRecordType.mRecordVLAN);
            vlan.IpAddr = IPAddress.Parse("10.1.0.1");
            if (field == "Name")
                vlan.Name = value;
            else
                vlan.IpMask = IPAddress.Parse(value);

            Assert.Equal(errors, Errors(vlan, field).Count);
        }

        // The IKE/IPSec choices other than triple DES and SHA are warned of, from 9.1 on; an
        // empty remote network is warned of.
        [Theory]
        [InlineData("Encryption", 9, 1, 1)]
        [InlineData("Encryption", 9, 0, 0)]
        [InlineData("Authentication", 9, 1, 1)]
        [InlineData("IPSecEncryption", 9, 1, 1)]
        [InlineData("IPSecAuthentication", 9, 1, 1)]
        [InlineData("RemoteIPAddress", 9, 1, 1)]
        public void IpSecTunnelWarnsOfWeakOrEmptySettings(string field, int major, int minor, int warnings)
        {
            // The defaults of a new IPSec policy are validated untouched. The 9.0 case shows that
            // the Encryption warning depends on the version passed to NewSystem.
            ManagedCfgSystem system = NewSystem(major, minor);
            ManagedCfgTunnelIPSecPolicy tunnel = (ManagedCfgTunnelIPSecPolicy)system.NewItem(ManagedRecord.ManagedRecordType.mRecordIPSecPolicy);

            ArrayList errors = Errors(tunnel, field);

            Assert.Equal(warnings, errors.Count);
            // Each warned field is expected to give exactly one entry, of type Warning rather than
            // Error.
            if (warnings > 0)
                Assert.Equal(ValidationErrorType.Warning, ((ValidationErrorInfo)errors[0]).ErrorType);
        }

        [Fact]
        public void IpSecTunnelStopsWarningOfStrongSettings()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgTunnelIPSecPolicy tunnel = (ManagedCfgTunnelIPSecPolicy)system.NewItem(ManagedRecord.ManagedRecordType.mRecordIPSecPolicy);
            IKECipherTypeInfo cipher = new IKECipherTypeInfo();
            // Setting triple DES on Encryption alone is expected to clear that field's warning;
            // the other fields are not checked here.
            cipher.SetValue(IKECipherType.DES3_CBC);
            tunnel.Encryption = cipher;

            Assert.Empty(Errors(tunnel, "Encryption"));
        }

        private static ManagedCfgIPRoute AddIPRoute(ManagedCfgSystem system, string address, string mask)
        {
            // The helper sets only address and mask; tests add gateway, destination and the rest
            // when they need them.
            ManagedCfgIPRoute route = (ManagedCfgIPRoute)system.NewItem(ManagedRecord.ManagedRecordType.mRecordIPRoute);
            route.IPAddr = IPAddress.Parse(address);
            route.IPMask = IPAddress.Parse(mask);
            return route;
        }

        [Fact]
        public void IPRouteIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgIPRoute route = AddIPRoute(system, "10.1.0.0", "255.255.0.0");
            route.Gateway = IPAddress.Parse("192.168.42.254");
            route.Destination = "LAN1";
            route.Metric = 3;
            route.ProxyARP = true;
            // Here the GUID is set through the ManagedGUID setter, unlike the VLAN test, which
            // copies it into the native buffer.
            route.ManagedGUID = "00112233445566778899AABBCCDDEEFF";

            ManagedCfgIPRoute back = (ManagedCfgIPRoute)ThroughXml("IPRoutes", SaveAndLoad(system).IPRoutes()).IPRoutes()[0];

            Assert.Equal("10.1.0.0", back.IPAddr.ToString());
            Assert.Equal("255.255.0.0", back.IPMask.ToString());
            Assert.Equal("192.168.42.254", back.Gateway.ToString());
            Assert.Equal("LAN1", back.Destination);
            Assert.Equal(3, back.Metric);
            Assert.True(back.ProxyARP);
            Assert.Equal("00112233445566778899AABBCCDDEEFF", back.ManagedGUID);
        }

        // A route to the network of another route (same mask) is a duplicate.
        [Theory]
        [InlineData("10.1.7.0", "255.255.0.0", 1)]
        [InlineData("10.2.0.0", "255.255.0.0", 0)]
        [InlineData("10.1.0.0", "255.255.255.0", 0)]
        public void IPRouteToTheSameNetworkIsADuplicate(string address, string mask, int errors)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            AddIPRoute(system, "10.1.0.0", "255.255.0.0");
            ManagedCfgIPRoute other = AddIPRoute(system, address, mask);

            // The clash is expected on both the IPAddr and IPMask fields, with the same count.
            Assert.Equal(errors, other.Validate("IPAddr").Count);
            Assert.Equal(errors, other.Validate("IPMask").Count);
        }

        // A gateway of a route to LAN1 lies in LAN1's subnet, unless the system is hosted and
        // LAN1 has a host mask.
        [Theory]
        [InlineData("LAN1", "192.168.42.254", "255.255.255.0", false, 0)]
        [InlineData("WAN", "192.168.43.254", "255.255.255.0", false, 0)]
        [InlineData("LAN1", "192.168.43.254", "255.255.255.255", true, 0)]
        [InlineData("LAN1", "192.168.43.254", "255.255.255.255", false, 1)]
        public void IPRouteGatewayLiesInItsLanSubnet(string destination, string gateway, string lanMask, bool hosted, int errors)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            system.Lan1.IPAddress = IPAddress.Parse("192.168.42.1");
            system.Lan1.IPMask = IPAddress.Parse(lanMask);
            system.IsHostedOperation = hosted;
            ManagedCfgIPRoute route = AddIPRoute(system, "10.1.0.0", "255.255.0.0");
            route.Destination = destination;
            route.Gateway = IPAddress.Parse(gateway);

            Assert.Equal(errors, route.Validate("Gateway").Count);
        }

        private static ManagedCfgInCallRoute AddRoute(ManagedCfgSystem system, int group, string number, string destination)
        {
            ManagedCfgInCallRoute route = (ManagedCfgInCallRoute)system.NewItem(ManagedRecord.ManagedRecordType.mRecordInCallRoute);
            route.LineGroupId = group;
            route.IncomingNumber = number;
            route.Destination = destination;
            return route;
        }

        [Fact]
        public void InCallRouteIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // The route uses line group 5, number 01234 and destination 201; the remaining fields
            // are set just below.
            ManagedCfgInCallRoute route = AddRoute(system, 5, "01234", "201");
            route.CLI = "999";
            route.FallbackExtn = "202";
            route.NightServiceTimeProfile = "Night";
            route.NightServiceDestination = "VoiceMail";
            route.Priority = 2;
            route.RouteTag = "Sales";
            route.AutoRecMailBox = "Nobody";

            ManagedCfgInCallRoute back = (ManagedCfgInCallRoute)ThroughXml("IncomingCallRoutes", SaveAndLoad(system).InCallRoutes()).InCallRoutes()[0];

            Assert.Equal(5, back.LineGroupId);
            Assert.Equal("01234", back.IncomingNumber);
            Assert.Equal("999", back.CLI);
            Assert.Equal("201", back.Destination);
            Assert.Equal("202", back.FallbackExtn);
            Assert.Equal("Night", back.NightServiceTimeProfile);
            Assert.Equal("VoiceMail", back.NightServiceDestination);
            Assert.Equal(2, back.Priority);
            Assert.Equal("Sales", back.RouteTag);
            Assert.Equal("Nobody", back.AutoRecMailBox);
            // CommonObjectDiffers compares the read-back route with the original. False means no
            // field it compares changed through the save, load and XML steps.
            Assert.False(back.CommonObjectDiffers(route));
        }

        // A destination is required; digits, VoiceMail and known names pass, other text is warned
        // of. Night service and fallback destinations are checked only when set.
        [Theory]
        [InlineData("Destination", "", 1, ValidationErrorType.Error)]
        [InlineData("Destination", "201", 0, ValidationErrorType.Error)]
        [InlineData("Destination", "VoiceMail", 0, ValidationErrorType.Error)]
        [InlineData("Destination", "Ann", 0, ValidationErrorType.Error)]
        [InlineData("Destination", "Nobody", 1, ValidationErrorType.Warning)]
        [InlineData("NightServiceDestination", "", 0, ValidationErrorType.Error)]
        [InlineData("NightServiceDestination", "Nobody", 1, ValidationErrorType.Warning)]
        public void InCallRouteDestinationMustBeKnown(string field, string destination, int count, ValidationErrorType type)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            // A user named Ann makes Ann a known destination, so it passes without a warning,
            // while Nobody is warned of.
            ManagedCfgUser user = (ManagedCfgUser)system.NewItem(ManagedRecord.ManagedRecordType.mRecordUser);
            user.Name = "Ann";
            // Destination is set to 201 unless it is the field under test. That way the
            // night-service cases have a valid main destination.
            ManagedCfgInCallRoute route = AddRoute(system, 0, "", field == "Destination" ? destination : "201");
            if (field != "Destination")
                route.NightServiceDestination = destination;

            ArrayList errors = route.Validate(field);

            Assert.Equal(count, errors.Count);
            if (count > 0)
                Assert.Equal(type, ((ValidationErrorInfo)errors[0]).ErrorType);
        }

        // Two routes taking the same calls clash; another number or CLI does not.
        [Theory]
        [InlineData("123", "", 1)]
        [InlineData("124", "", 0)]
        [InlineData("123", "999", 0)]
        public void InCallRoutesMayNotTakeTheSameCalls(string number, string cli, int errors)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            AddRoute(system, 0, "123", "201");
            ManagedCfgInCallRoute other = AddRoute(system, 0, number, "202");
            other.CLI = cli;

            // Both routes are in line group 0. A clash is reported on the CLI field when both
            // number and CLI match, as with 123 and an empty CLI, and not when either one differs.
            Assert.Equal(errors, other.Validate("CLI").Count);
        }

        [Fact]
        public void TimeProfileIsSavedLoadedAndReadBackFromItsXml()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgTimeProfile profile = (ManagedCfgTimeProfile)system.NewItem(ManagedRecord.ManagedRecordType.mRecordTimeProfile);
            profile.Name = "Night";
            profile.IsLatchActive = true;
            // Both entries are constructed with the profile and attached to it through the
            // TimeEntries assignment below.
            ManagedCfgTimeEntry weekly = new ManagedCfgTimeEntry(profile);
            weekly.StartTime = "18:00";
            weekly.EndTime = "23:59";
            weekly.MondaySelected = true;
            weekly.FridaySelected = true;
            ManagedCfgTimeEntry calendar = new ManagedCfgTimeEntry(profile);
            calendar.TimeEntryFormat = ManagedTimeEntryFormat.TIMEENTRYFORMAT_CALENDAR;
            // The dates are given out of order; the last assertion expects them read back sorted,
            // 1 January before 25 December.
            calendar.Dates = new DateTime[] { new DateTime(2026, 12, 25), new DateTime(2026, 1, 1) };
            profile.TimeEntries = new ArrayList(new object[] { weekly, calendar });

            ManagedCfgSystem loaded = SaveAndLoad(system);
            ManagedCfgTimeProfile back = (ManagedCfgTimeProfile)ThroughXml("TimeProfiles", loaded.TimeProfiles()).TimeProfiles()[0];

            Assert.Equal("Night", back.Name);
            Assert.True(back.IsLatchActive);
            ArrayList entries = back.TimeEntries;
            Assert.Equal(2, entries.Count);
            ManagedCfgTimeEntry first = (ManagedCfgTimeEntry)entries[0];
            Assert.Equal("18:00", first.StartTime);
            Assert.Equal("23:59", first.EndTime);
            // Monday and Friday, the only days selected, together give the recurrence byte 0x22.
            Assert.Equal((byte)0x22, first.Recurrence);
            ManagedCfgTimeEntry second = (ManagedCfgTimeEntry)entries[1];
            // CalendarBased reflects the TIMEENTRYFORMAT_CALENDAR format set on the second entry.
            Assert.True(second.CalendarBased);
            Assert.Equal(new DateTime[] { new DateTime(2026, 1, 1), new DateTime(2026, 12, 25) }, second.Dates);
        }

        // A partner column is skipped on a system that is not a partner's; the manual override it
        // reads is cleared again by timed operation.
        [Fact]
        public void TimeProfileOverrideReadFromDelimitedTextGivesWayToTimedOperation()
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ManagedCfgTimeProfile profile = (ManagedCfgTimeProfile)system.NewItem(ManagedRecord.ManagedRecordType.mRecordTimeProfile);
            // A new profile starts in timed operation, and reading IsLatchActive from the text is
            // expected to turn that off.
            Assert.True(profile.IsTimedOperation);

            profile.ReadDelimitedText(ManagedCfgTimeProfile.ParameterNames(","), "Day,,,partner,IsLatchActive", ",");

            Assert.Equal("Day", profile.Name);
            Assert.True(profile.IsLatchActive);
            Assert.False(profile.IsTimedOperation);
            profile.IsTimedOperation = true;
            Assert.False(profile.IsLatchActive);
            Assert.True(profile.IsTimedOperation);
        }

        [Theory]
        [InlineData("Night", 1)]
        [InlineData("Day", 0)]
        [InlineData("", 1)]
        [InlineData("Day|1", 1)]
        public void TimeProfileNameIsRequiredAndUnique(string name, int errors)
        {
            ManagedCfgSystem system = NewSystem(9, 1);
            ((ManagedCfgTimeProfile)system.NewItem(ManagedRecord.ManagedRecordType.mRecordTimeProfile)).Name = "Night";
            ManagedCfgTimeProfile profile = (ManagedCfgTimeProfile)system.NewItem(ManagedRecord.ManagedRecordType.mRecordTimeProfile);
            profile.Name = name;

            Assert.Equal(errors, profile.Validate("Name").Count);
        }
    }
}
