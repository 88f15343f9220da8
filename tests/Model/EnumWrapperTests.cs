/*
 * Checks that the enum wrappers turn values into text and back. SetValue followed by GetTypeText
 * or ToString produces the text, and FromEnumString and FromString parse it, ignoring case and
 * throwing ArgumentException on unknown text.
 */
using System;
using CfgVoIP;
using CoreServices;
using OfficeServ.Services.CoreServicesInterface;
using Xunit;

namespace Tests.Model
{
    // The enum wrappers of the configuration model: a value goes out as text (the member name in
    // XML, the localised name on screen) and comes back through the wrapper.
    public class EnumWrapperTests
    {
        [Fact]
        public void WrapperWritesItsValueAsTheMemberNameAndReadsItBack()
        {
            ManagedVoiceCompId written = new ManagedVoiceCompId();
            // SetValue takes the int form. After the text round trip, Native must give the enum
            // member and Value the same number as the written wrapper.
            written.SetValue((int)VoiceComp.G729A8K);
            string text = written.GetTypeText();
            Assert.Equal("G729A8K", text);
            Assert.Equal("G729A8K", written.ToString());

            ManagedVoiceCompId read = new ManagedVoiceCompId();
            read.SetValue(GenericEnumClass<VoiceComp>.FromEnumString(text));
            Assert.Equal(VoiceComp.G729A8K, read.Native);
            Assert.Equal(written.Value, read.Value);
        }

        [Fact]
        public void InfoShowsTheLocalisedNameAndReadsItBack()
        {
            LDAPAuthMethodInfo info = new LDAPAuthMethodInfo(LDAPAuthMethod.LDAPAuthKerberos4DSA);
            Assert.Equal("Kerberos 4 for DSA", info.ToString());
            // The parser accepts both the shown localised label and the member-style name
            // mLDAPKerberos4DSA.
            Assert.Equal(LDAPAuthMethod.LDAPAuthKerberos4DSA, LDAPAuthMethodInfo.LDAPAuthMethodFromString(info.ToString()));
            Assert.Equal(LDAPAuthMethod.LDAPAuthKerberos4DSA, LDAPAuthMethodInfo.LDAPAuthMethodFromString("mLDAPKerberos4DSA"));
        }

        [Theory]
        [InlineData("STY_V1")]
        [InlineData("sty_v1")]
        public void FromStringTakesTheShownTextOrTheMemberNameInAnyCase(string text)
        {
            // Upper and lower case map to the same member.
            Assert.Equal(AnalogueImpedanceType.STY_V1, new ManagedImpedanceTypeId().FromString(text));
        }

        [Fact]
        public void UnknownTextThrows()
        {
            Assert.Throws<ArgumentException>(() => GenericEnumClass<VoiceComp>.FromEnumString("NoSuchCodec"));
            Assert.Throws<ArgumentException>(() => new ManagedVoiceCompId().FromString("NoSuchCodec"));
        }
    }
}
