/*
 * Tests ManagedCfgSecurity by building its native records directly. Helpers allocate native
 * services and rights-group entries with Module1, append them to the settings' native lists and
 * then use the managed wrappers that appear for them. The tests save to a MemoryStream and reopen
 * it, and cover naming of new groups and users, the rules for a unique administrator and for
 * changing group rights, and the access rights offered per configuration version. They also cover
 * how password limits move expiry times, and the exceptions a damaged stream gives.
 */
using System;
using System.Collections;
using System.IO;
using CoreServices;
using OfficeServ.Services.CoreServicesInterface;
using Xunit;

namespace Tests.Model
{
    /// <summary>
    /// Unsafe is needed because the helpers and tests allocate native security structures and write
    /// through pointers to them.
    /// </summary>
    public unsafe class SecurityTests
    {
        private static ManagedCfgSecService AddService(ManagedCfgSecurity security, ManagedCfgSecService.ServiceId type)
        {
            // The service is added only to the native secServices list, with a fresh GUID in
            // 32-digit form. The return relies on the managed ManagedCfgSecServices collection
            // showing it as its last item.
            CfgSecService* service = (CfgSecService*)Module1.@new((uint)sizeof(CfgSecService));
            service->ServiceType = (int)type;
            ManagedAssistant.CopyGuidFromString(service->Guid, Guid.NewGuid().ToString("N"));
            CfgSecList.Add(&security.SecuritySettings->secServices, service);
            return (ManagedCfgSecService)security.ManagedCfgSecServices[security.ManagedCfgSecServices.Count - 1];
        }

        // A rights group granting the flags on the service, and a user in that group.
        private static ManagedCfgSecSARGroup AddRights(ManagedCfgSecurity security, ManagedCfgSecService service, uint flags, bool withUser)
        {
            ManagedCfgSecSARGroup group = security.CreateCfgSecSARGroup();
            // CreateCfgSecSARGroup appends to the native group list, so its last item is the group
            // just made. The rights entry is attached to that group natively and then wrapped to
            // set its service and flags.
            CfgSecSARGroup* native = (CfgSecSARGroup*)security.SecuritySettings->secSARGroups.Items[security.SecuritySettings->secSARGroups.Count - 1];
            CfgSecSARGroupEntry* entry = (CfgSecSARGroupEntry*)Module1.@new((uint)sizeof(CfgSecSARGroupEntry));
            CfgSecList.Add(&native->SARGroupEntries, entry);
            ManagedCfgSecSARGroupEntry rights = new ManagedCfgSecSARGroupEntry(entry);
            rights.ServiceGuid = service.GUID;
            rights.ServiceAccessFlags = flags;
            if (withUser)
                security.CreateCfgSecServiceUser("alice", "secret1").AddSARGroup(group.GUID);
            return group;
        }

        private static MemoryStream Save(ManagedCfgSecurity security)
        {
            MemoryStream stream = new MemoryStream();
            // The stream is returned as written. Callers pass it straight to OpenConfigStream or
            // copy its bytes with ToArray.
            security.SaveConfigStream(stream);
            return stream;
        }

        [Fact]
        public void SavedSecurityConfigurationLoadsBackWithItsRecordsAndValues()
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();
            security.SecurityConfigVer = 17;
            ManagedCfgSecDomain domain = security.DomainSecurity;
            domain.TcpBasePort = 50812;
            domain.DomainPrivateKey = "KEYDATA";
            // The certificate is a four-byte native buffer with only its last byte set; the size
            // field gives the 4 read back as CertificateSize.
            CfgSecCertificateEntry* cert = (CfgSecCertificateEntry*)Module1.@new((uint)sizeof(CfgSecCertificateEntry));
            cert->CertificateData = (byte*)Module1.@new(4);
            cert->CertificateData[3] = 0x5A;
            cert->size = 4;
            ManagedCfgSecCertificateEntry certificate = new ManagedCfgSecCertificateEntry(cert);
            // The certificate has to be both added to the store and assigned, and each call is
            // expected to report success.
            Assert.True(domain.AddIPOCertificate(certificate));
            Assert.True(domain.AssignCertificate(certificate));
            ManagedCfgSecService service = AddService(security, ManagedCfgSecService.ServiceId.SecurityAdministration);
            ManagedCfgSecSARGroup group = AddRights(security, service, 0x7, true);

            ManagedCfgSecurity loaded = new ManagedCfgSecurity();
            loaded.OpenConfigStream(Save(security));

            // Equals compares the whole loaded configuration with the original, and the assertions
            // after it check single values.
            Assert.True(loaded.Equals(security));
            Assert.Equal(17, loaded.SecurityConfigVer);
            Assert.Equal(50812, loaded.DomainSecurity.TcpBasePort);
            // The private key size of 7 is the length of KEYDATA.
            Assert.Equal(7, loaded.DomainSecurity.DomainPrivateKeySize);
            Assert.Equal(4, ((ManagedCfgSecCertificateEntry)loaded.DomainSecurity.IPOfficeCertificateStore[0]).CertificateSize);
            ManagedCfgSecServiceUser user = loaded.GetCfgSecServiceUser("alice");
            Assert.Equal("secret1", user.Password);
            Assert.Equal(group.GUID, ((ManagedCfgSecSARGroupGuid)user.ManagedCfgSecSARGroupGuids[0]).SarGroupGuid);
            ManagedCfgSecSARGroup loadedGroup = (ManagedCfgSecSARGroup)loaded.ManagedCfgSecSARGroups[0];
            Assert.Equal("RightsGroup", loadedGroup.GroupName);
            Assert.Equal(7u, ((ManagedCfgSecSARGroupEntry)loadedGroup.ManagedCfgSecSARGroupEntries[0]).ServiceAccessFlags);
            // alice holds 0x7 on security administration. That includes the 0x4 bit that the
            // theory below shows blocking, so a unique administrator cannot be set.
            Assert.False(loaded.CanSetUniqueAdministrator());
        }

        [Fact]
        public void NewGroupsAndUsersGetUniqueNames()
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();

            // A name is given as the base name first, then as the base name with 1 appended.
            Assert.Equal("RightsGroup", security.CreateCfgSecSARGroup().GroupName);
            Assert.Equal("RightsGroup1", security.CreateCfgSecSARGroup().GroupName);
            ManagedCfgSecServiceUser user = security.CreateCfgSecServiceUser();
            // A user made without arguments is expected to have ServiceUser as its password, the
            // same text as the base user name.
            Assert.Equal("ServiceUser", user.Password);
            Assert.Equal("ServiceUser1", security.CreateCfgSecServiceUser().UserName);
        }

        // Only the security administration rights read, write and reset block a unique administrator.
        [Theory]
        [InlineData(true, 0x4u, false)]
        [InlineData(true, 0x8u, true)]
        [InlineData(false, 0x1u, true)]
        public void UniqueAdministratorIsBlockedByAUserWithSecurityRights(bool onSecurityAdministration, uint flags, bool canSet)
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();
            ManagedCfgSecService administration = AddService(security, ManagedCfgSecService.ServiceId.SecurityAdministration);
            ManagedCfgSecService configuration = AddService(security, ManagedCfgSecService.ServiceId.Configuration);
            AddRights(security, onSecurityAdministration ? administration : configuration, flags, true);

            Assert.Equal(canSet, security.CanSetUniqueAdministrator());
        }

        [Theory]
        [InlineData(true, true, false)]
        [InlineData(true, false, true)]
        [InlineData(false, true, true)]
        public void GroupRightsAreLockedForAUniqueAdministratorWhileUsersHoldThem(bool unique, bool withUser, bool canSet)
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();
            security.GlobalSecurity.UniqueAdministratorFlag = unique;
            ManagedCfgSecSARGroup group = AddRights(security, AddService(security, ManagedCfgSecService.ServiceId.Configuration), 0x1, withUser);

            Assert.Equal(canSet, security.CanSetSecurityRights(group));
        }

        [Theory]
        [InlineData(2, 3)]
        [InlineData(3, 4)]
        public void AccessRightsOfferedFollowTheConfigurationVersion(ushort version, int count)
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();
            security.SecurityConfigVer = version;

            // Version 2 offers three rights and version 3 four, and in both the first is the
            // read-all right.
            ArrayList rights = AddService(security, ManagedCfgSecService.ServiceId.SecurityAdministration).PermissibleAccessRights;

            Assert.Equal(count, rights.Count);
            Assert.Equal("Read All Security Settings", ((ServiceAccessDetails)rights[0]).Description);
        }

        // A new limit starts every expiry afresh, a changed one shifts it, none clears it.
        [Fact]
        public void PasswordTimeLimitChangesMoveEveryUsersExpiry()
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();
            ManagedCfgSecGlobal global = security.GlobalSecurity;
            ManagedCfgSecServiceUser user = security.CreateCfgSecServiceUser("alice", "secret1");
            // now is in time_t seconds, the unit PasswordTimeExpiry is compared in, and 86400
            // seconds is one day.
            long now = ManagedAssistant.DateTimeTicks2Time_T(DateTime.Now.Ticks);

            global.ServiceUserPasswordTimeLimit = 30;
            long first = user.PasswordTimeExpiry;
            global.ServiceUserPasswordTimeLimit = 45;

            // The first expiry lies 30 days from now within five seconds. Raising the limit to 45
            // moves it on by 15 days, with an hour allowed either way.
            Assert.InRange(first - now, 30 * 86400 - 5, 30 * 86400 + 5);
            Assert.InRange(user.PasswordTimeExpiry - first, 15 * 86400 - 3600, 15 * 86400 + 3600);
            Assert.Equal(45u, global.ServiceUserPasswordTimeLimit);
            global.ServiceUserPasswordTimeLimit = 0;
            Assert.Equal(0, user.PasswordTimeExpiry);
        }

        // A service user wrapped without its security is enabled again, its expiry kept.
        [Fact]
        public void ServiceUserWithoutItsSecurityIsEnabledAgain()
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();
            // The user is wrapped again from its native pointer alone, so the new wrapper has no
            // security object. Setting Enabled after a timed lock must still leave
            // PasswordTimeExpiry at 1234.
            ManagedCfgSecServiceUser user = new ManagedCfgSecServiceUser(security.CreateCfgSecServiceUser("alice", "secret1").m_CfgSecServiceUser);
            user.PasswordTimeExpiry = 1234;
            user.UserAccountStatus = eManagedUserAccountStatus.AccStatusLockedTime;

            user.UserAccountStatus = eManagedUserAccountStatus.AccStatusEnabled;

            Assert.Equal(eManagedUserAccountStatus.AccStatusEnabled, user.UserAccountStatus);
            Assert.Equal(1234, user.PasswordTimeExpiry);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BrokenSecurityStreamThrows(bool unknownType)
        {
            ManagedCfgSecurity security = new ManagedCfgSecurity();
            AddService(security, ManagedCfgSecService.ServiceId.Configuration);
            byte[] bytes = Save(security).ToArray();
            MemoryStream broken;
            if (unknownType)
            {
                // Skips one leading byte and the CfgSecuritySettings block; the test expects the
                // saved service's record type at that offset and overwrites it with
                // mRecordUnknown.
                bytes[1 + sizeof(CfgSecuritySettings)] = (byte)CManagedRecordBase.ManagedRecordType.mRecordUnknown;
                broken = new MemoryStream(bytes);
            }
            else
            {
                // The other case keeps every byte but the last, so the reader runs out of data
                // partway through.
                broken = new MemoryStream(bytes, 0, bytes.Length - 1);
            }

            ManagedCfgSecurity loaded = new ManagedCfgSecurity();
            // A bad record type is expected to throw InvalidDataException, and a short stream
            // EndOfStreamException.
            if (unknownType)
                Assert.Throws<InvalidDataException>(() => loaded.OpenConfigStream(broken));
            else
                Assert.Throws<EndOfStreamException>(() => loaded.OpenConfigStream(broken));
        }
    }
}
