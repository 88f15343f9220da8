/*
 * Exposes one native security domain record to managed callers through a pointer held for the
 * object's whole life. Getters read the native struct fields directly, converting units or types
 * where the managed shape differs, while setters either call a matching Module1 function or write
 * the field in place. Certificate members pass native certificate entries to Module1 for store and
 * identity changes, and the list properties wrap each native list item in a fresh ArrayList on
 * every read. The private key setters read the matching key type field, so that type has to be set
 * before the key.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Collections;

public class ManagedCfgSecDomain : CManagedSecurityRecord
{
    /// <summary>
    /// Taken as given in the constructor and dereferenced by every member with no null check;
    /// nothing in this class frees it, so the native record must stay alive as long as the wrapper
    /// is used.
    /// </summary>
    private unsafe CfgSecDomain* m_CfgSecDomain;

    private ManagedCfgSecurity m_Security;

    /// <summary>
    /// The same native pointer goes to the base class, cast to ConfigObj* and tagged as a security
    /// domain record, so base and wrapper both work on one record.
    /// </summary>
    public unsafe ManagedCfgSecDomain(ManagedCfgSecurity security, CfgSecDomain* cfgSecDomain)
        : base(security, CManagedRecordBase.ManagedRecordType.mRecordSecDomain, (ConfigObj*)cfgSecDomain)
    {
        m_CfgSecDomain = cfgSecDomain;
        m_Security = security;
    }

    public unsafe CfgSecDomain* GetSecDomain()
    {
        return m_CfgSecDomain;
    }

    /// <summary>
    /// Returns the Module1 result unchanged, passing the native entry behind the wrapper; the
    /// wrapper object itself is not altered here.
    /// </summary>
    public unsafe bool DeleteIPOCertificate(ManagedCfgSecCertificateEntry cert)
    {
        return Module1.RemoveSecDomainStoreCertificate(m_CfgSecDomain, cert.CfgSecCertificate);
    }

    /// <summary>
    /// Counterpart of DeleteIPOCertificate; the third argument is always false from this method.
    /// </summary>
    public unsafe bool AddIPOCertificate(ManagedCfgSecCertificateEntry cert)
    {
        return Module1.AddSecDomainStoreCertificate(m_CfgSecDomain, cert.CfgSecCertificate, false);
    }

    /// <summary>
    /// Read-only: formats the GUID bytes under Default.EditingGuid as text each time it is read.
    /// </summary>
    public unsafe string Guid => ManagedAssistant.GuidAsString(&m_CfgSecDomain->Default.EditingGuid);

    /// <summary>
    /// Reads the field directly but writes through Module1, so any work the setter does beyond
    /// storing the value happens only on assignment.
    /// </summary>
    public unsafe ushort TcpBasePort
    {
        get
        {
            return m_CfgSecDomain->TCPBasePort;
        }
        set
        {
            Module1.SetSecDomainTCPBasePort(m_CfgSecDomain, value);
        }
    }

    /// <summary>
    /// The value lives under the Default sub-struct, unlike TcpBasePort, yet it is still set
    /// through a Module1 call.
    /// </summary>
    public unsafe ushort MaximumServiceUsers
    {
        get
        {
            return m_CfgSecDomain->Default.MaximumCoresidentServiceUsers;
        }
        set
        {
            Module1.SetSecDomainMaximumCoresidentServiceUsers(m_CfgSecDomain, value);
        }
    }

    public unsafe ushort MaximumSARgroups
    {
        get
        {
            return m_CfgSecDomain->Default.MaximumCoresidentSARGroups;
        }
        set
        {
            Module1.SetSecDomainMaximumCoresidentSARGroups(m_CfgSecDomain, value);
        }
    }

    /// <summary>
    /// Like the other flag properties below, the getter yields true only when the native field
    /// equals true, and the setter sends the integer 1 or 0 rather than the bool itself.
    /// </summary>
    public unsafe bool WhoIs2Active
    {
        get
        {
            return m_CfgSecDomain->Default.WhoIs2Active == true;
        }
        set
        {
            Module1.SetSecDomainWhoIs2Active(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool TftpServer
    {
        get
        {
            return m_CfgSecDomain->TftpServer == true;
        }
        set
        {
            Module1.SetSecDomainTftpServer(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyConfigRead
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyConfigRead == true;
        }
        set
        {
            Module1.SetSecDomainLegacyConfigRead(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyConfigWrite
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyConfigWrite == true;
        }
        set
        {
            Module1.SetSecDomainLegacyConfigWrite(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyDirRead
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyDirRead == true;
        }
        set
        {
            Module1.SetSecDomainLegacyDirRead(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyVMProActive
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyVMProActive == true;
        }
        set
        {
            Module1.SetSecDomainLegacyVMProActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool SysMonActive
    {
        get
        {
            return m_CfgSecDomain->SysMonActive == true;
        }
        set
        {
            Module1.SetSecDomainSysMonActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyRebootActive
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyRebootActive == true;
        }
        set
        {
            Module1.SetSecDomainLegacyRebootActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyTapiActive
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyTapiActive == true;
        }
        set
        {
            Module1.SetSecDomainLegacyTapiActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyEconfActive
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyEconfActive == true;
        }
        set
        {
            Module1.SetSecDomainLegacyEconfActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyPCPartner
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyPCPartner == true;
        }
        set
        {
            Module1.SetSecDomainLegacyPCPartner(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyProgramCode
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyProgramCode == true;
        }
        set
        {
            Module1.SetSecDomainLegacyProgramCode(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool LegacyWhoIsActive
    {
        get
        {
            return m_CfgSecDomain->Default.LegacyWhoIsActive == true;
        }
        set
        {
            Module1.SetSecDomainLegacyWhoIsActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    /// <summary>
    /// Read-only: builds a new string from the native character buffer up to its terminator, so
    /// each read gives a separate managed string and edits to it never reach the record.
    /// </summary>
    public unsafe string LegacyConfigPassword
    {
        get
        {
            return new string(m_CfgSecDomain->Default.AdminConfigPassword);
        }
    }

    public unsafe string LegacyVMProPassword
    {
        get
        {
            return new string(m_CfgSecDomain->Default.AdminVMProPassword);
        }
    }

    public unsafe string LegacyMonitorPassword
    {
        get
        {
            return new string(m_CfgSecDomain->Default.AdminSysMonPassword);
        }
    }

    public unsafe bool UseServiceUserCreds
    {
        get
        {
            return m_CfgSecDomain->UseServiceUserCreds == true;
        }
        set
        {
            Module1.SetSecDomainUseServiceUserCreds(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool DirectoryReadActive
    {
        get
        {
            return m_CfgSecDomain->Default.DirectoryReadActive == true;
        }
        set
        {
            Module1.SetSecDomainDirectoryReadActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    public unsafe bool DirectoryWriteActive
    {
        get
        {
            return m_CfgSecDomain->Default.DirectoryWriteActive == true;
        }
        set
        {
            Module1.SetSecDomainDirectoryWriteActive(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    /// <summary>
    /// The native value is 3600 times the property: setting 2 stores 7200, and a native 7199 reads
    /// back as 1 because integer division truncates. Values above 1193046 exceed the uint range
    /// when multiplied.
    /// </summary>
    public unsafe uint SessionIDLifetime
    {
        get
        {
            return m_CfgSecDomain->SessionIDLifetime / 3600u;
        }
        set
        {
            Module1.SetSecDomainSessionIDLifetime(m_CfgSecDomain, value * 3600u);
        }
    }

    /// <summary>
    /// The native value is 1000 times the property: setting 30 stores 30000, and a native 1999
    /// reads back as 1. The extra pointer cast has no effect on the read.
    /// </summary>
    public unsafe uint HttpChallengeExpiryTime
    {
        get
        {
            return (uint)((CfgSecDomain*)m_CfgSecDomain)->HttpChallengeExpiryTime / 1000u;
        }
        set
        {
            Module1.SetSecDomainHttpChallengeExpiryTime(m_CfgSecDomain, value * 1000u);
        }
    }

    /// <summary>
    /// Scale factor 60: setting 5 stores 300, and a native 119 reads back as 1.
    /// </summary>
    public unsafe uint HttpAuthSessionTime
    {
        get
        {
            return m_CfgSecDomain->HttpAuthSessionTime / 60u;
        }
        set
        {
            Module1.SetSecDomainHttpAuthSessionTime(m_CfgSecDomain, value * 60u);
        }
    }

    /// <summary>
    /// Unlike most properties, the setter writes the native field directly with a plain enum cast,
    /// so no Module1 function runs and any numeric value passes through.
    /// </summary>
    public unsafe ManagedPrivateKeyType DomainPrivateKeyType
    {
        get
        {
            return (ManagedPrivateKeyType)m_CfgSecDomain->DomainPrivateKeyType;
        }
        set
        {
            m_CfgSecDomain->DomainPrivateKeyType = (PrivateKeyType)value;
        }
    }

    public unsafe ManagedPrivateKeyType DomainPrivateKeyType_Tel
    {
        get
        {
            return (ManagedPrivateKeyType)m_CfgSecDomain->DomainPrivateKeyType_Tel;
        }
        set
        {
            m_CfgSecDomain->DomainPrivateKeyType_Tel = (PrivateKeyType)value;
        }
    }

    /// <summary>
    /// Written straight to the field; the DomainPrivateKey getter uses this size as its only test
    /// for whether a key is present.
    /// </summary>
    public unsafe ushort DomainPrivateKeySize
    {
        get
        {
            return m_CfgSecDomain->DomainPrivateKeySize;
        }
        set
        {
            m_CfgSecDomain->DomainPrivateKeySize = value;
        }
    }

    public unsafe ushort DomainPrivateKeySize_Tel
    {
        get
        {
            return m_CfgSecDomain->DomainPrivateKeySize_Tel;
        }
        set
        {
            m_CfgSecDomain->DomainPrivateKeySize_Tel= value;
        }
    }

    /// <summary>
    /// The key text is never returned. When a size is recorded, a resource string looked up under a
    /// fixed key stands in for it; otherwise the empty string comes back. A new ResourceManager is
    /// created on every read.
    /// </summary>
    public unsafe string DomainPrivateKey
    {
        get
        {
            if (m_CfgSecDomain->DomainPrivateKeySize != 0)
            {
                return new ResourceManager("CoreServices.CoreServicesResources", Assembly.GetExecutingAssembly()).GetString("PASSWORD_DODGE");
            }

            return "";
        }
        set
        {
            // Allocates one byte more than the character count, but only the count, cast to
            // ushort, is passed on, so a string longer than 65535 characters passes a wrapped
            // length.
            int length = value.Length;
            byte* ptr = (byte*)Module1.@new((uint)(length + 1));
            ManagedAssistant.CopyStringToByteArray(ptr, value, length);
            // Reads the current DomainPrivateKeyType, so assign the type before the key; doing it
            // in the other order pairs the new key with the old type.
            Module1.SetSecDomainPrivateKey(m_CfgSecDomain, ptr, (ushort)length, m_CfgSecDomain->DomainPrivateKeyType);
            // The buffer is deleted straight after the call, so whatever SetSecDomainPrivateKey
            // needs from it has to be used or copied during that call.
            if (ptr != null)
            {
                Module1.delete(ptr);
            }
        }
    }

    /// <summary>
    /// Same steps as DomainPrivateKey, but keyed on the _Tel size and type fields and stored
    /// through the Tel setter.
    /// </summary>
    public unsafe string DomainPrivateKey_Tel
    {
        get
        {
            if (m_CfgSecDomain->DomainPrivateKeySize_Tel != 0)
            {
                return new ResourceManager("CoreServices.CoreServicesResources", Assembly.GetExecutingAssembly()).GetString("PASSWORD_DODGE");
            }

            return "";
        }
        set
        {
            int length = value.Length;
            byte* ptr = (byte*)Module1.@new((uint)(length + 1));
            ManagedAssistant.CopyStringToByteArray(ptr, value, length);
            // Takes DomainPrivateKeyType_Tel, so set that property before this one.
            Module1.SetSecDomainTelPrivateKey(m_CfgSecDomain, ptr, (ushort)length, m_CfgSecDomain->DomainPrivateKeyType_Tel);
            if (ptr != null)
            {
                Module1.delete(ptr);
            }
        }
    }

    public unsafe bool AllowHTTPS
    {
        get
        {
            return m_CfgSecDomain->AllowHTTPS == true;
        }
        set
        {
            Module1.SetSecDomainAllowHTTPS(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    /// <summary>
    /// The setter casts to byte and keeps only the low 8 bits: 3 stays 3, while 256 would store 0
    /// and 257 would store 1.
    /// </summary>
    public unsafe int MinimumProtocolVersion
    {
        get
        {
            return m_CfgSecDomain->MinimumProtocol;
        }
        set
        {
            Module1.SetSecDomainMinimumProtocol(m_CfgSecDomain, (byte)value);
        }
    }

    /// <summary>
    /// Writes the field directly; no Module1 function runs, unlike Tel_IdentityCertificate_Usage.
    /// </summary>
    public unsafe bool Use_Tel_IdentityCertificate
    {
        get
        {
            return m_CfgSecDomain->Use_Tel_IdentityCertificate == true;
        }
        set
        {
            m_CfgSecDomain->Use_Tel_IdentityCertificate = value;
        }
    }

    public unsafe ManagedUseTelephoneIdentityCert Tel_IdentityCertificate_Usage
    {
        get
        {
            // Each read builds a new wrapper filled from the Module1 getter, so changing that
            // object has no effect until it is assigned back through the setter.
            ManagedUseTelephoneIdentityCert managedUseTelephoneIdentityCert = new ManagedUseTelephoneIdentityCert();
            managedUseTelephoneIdentityCert.SetValue((UseTelephoneIdentityCert)Module1.GetSecDomainTelIdentityCertificateUsage(m_CfgSecDomain));
            return managedUseTelephoneIdentityCert;
        }
        set
        {
            Module1.SetSecDomainTelIdentityCertificateUsage(m_CfgSecDomain, Convert.ToByte(value.Value));
        }
    }

    public unsafe bool DeleteCertificate()
    {
        return Module1.RemoveSecDomainIdentityCertificate(m_CfgSecDomain);
    }

    public unsafe bool DeleteCertificate_Tel()
    {
        return Module1.RemoveSecDomainTelIdentityCertificate(m_CfgSecDomain);
    }

    /// <summary>
    /// True only when Module1 returns exactly 1. The certificate's type, data pointer and length go
    /// as separate arguments, plus a final 1 that the Tel variant does not send.
    /// </summary>
    public unsafe bool AssignCertificate(ManagedCfgSecCertificateEntry cert)
    {
        CfgSecCertificateEntry* cfgSecCertificate = cert.CfgSecCertificate;
        return Module1.SetSecDomainIdentityCertificate(m_CfgSecDomain, (X509CertificateEncoding)cfgSecCertificate->Type, cfgSecCertificate->CertificateData, cfgSecCertificate->CertificateDataLength, 1) == 1;
    }

    public unsafe bool AssignCertificate_Tel(ManagedCfgSecCertificateEntry cert)
    {
        CfgSecCertificateEntry* cfgSecCertificate = cert.CfgSecCertificate;
        return Module1.SetSecDomainTelIdentityCertificate(m_CfgSecDomain, (X509CertificateEncoding)cfgSecCertificate->Type, cfgSecCertificate->CertificateData, cfgSecCertificate->CertificateDataLength) == 1;
    }

    /// <summary>
    /// Each read returns a new list built from AvailableCertificates; adding or removing items in
    /// it changes nothing native, so store changes go through the Module1-backed methods.
    /// </summary>
    public unsafe ArrayList ServerCertificates
    {
        get
        {
            return GetCertificateCol(&m_CfgSecDomain->AvailableCertificates);
        }
    }

    public unsafe ArrayList ServerCertificates_Tel
    {
        get
        {
            return GetCertificateCol(&m_CfgSecDomain->AvailableCertificates_Tel);
        }
    }

    public unsafe ArrayList IPOfficeCertificateStore
    {
        get
        {
            return GetCertificateCol(&m_CfgSecDomain->IPOfficeCertificateStore);
        }
    }

    /// <summary>
    /// One ManagedCfgSecCertificateEntry over each certificate of the native list.
    /// </summary>
    private unsafe ArrayList GetCertificateCol(CfgSecList* certificates)
    {
        // An empty native list (Count 0) gives an empty ArrayList, never null.
        ArrayList list = new ArrayList();
        for (int i = 0; i < certificates->Count; i++)
        {
            list.Add(new ManagedCfgSecCertificateEntry((CfgSecCertificateEntry*)certificates->Items[i]));
        }
        return list;
    }

    public unsafe ManagedCertificateCheckLevel ClientCertificateChecks
    {
        get
        {
            return (ManagedCertificateCheckLevel)m_CfgSecDomain->ClientCertificateCheckLevel;
        }
        set
        {
            m_CfgSecDomain->ClientCertificateCheckLevel = (CertificateCheckLevel)value;
        }
    }

    public unsafe ManagedCertificateCheckLevel TelClientCertificateChecks
    {
        get
        {
            return (ManagedCertificateCheckLevel)m_CfgSecDomain->ClientCertificateCheckLevel_Tel;
        }
        set
        {
            m_CfgSecDomain->ClientCertificateCheckLevel_Tel = (CertificateCheckLevel)value;
        }
    }

    /// <summary>
    /// Exposed as uint over a ushort field. The setter keeps only the low 16 bits, so 70000 stores
    /// 4464 and 65536 stores 0; the getter's Convert.ToUInt16 of a ushort always succeeds.
    /// </summary>
    public unsafe uint HTTPNonSecPort
    {
        get
        {
            return Convert.ToUInt16(m_CfgSecDomain->HTTPNonSecPort);
        }
        set
        {
            m_CfgSecDomain->HTTPNonSecPort = (ushort)value;
        }
    }

    public unsafe uint HTTPSecPort
    {
        get
        {
            return Convert.ToUInt16(m_CfgSecDomain->HTTPSecPort);
        }
        set
        {
            m_CfgSecDomain->HTTPSecPort = (ushort)value;
        }
    }

    public unsafe uint WSNonSecPort
    {
        get
        {
            return Convert.ToUInt16(m_CfgSecDomain->WSNonSecPort);
        }
        set
        {
            m_CfgSecDomain->WSNonSecPort = (ushort)value;
        }
    }

    public unsafe uint WSSecPort
    {
        get
        {
            return Convert.ToUInt16(m_CfgSecDomain->WSSecPort);
        }
        set
        {
            m_CfgSecDomain->WSSecPort = (ushort)value;
        }
    }

    public unsafe bool SCEP_Active
    {
        get
        {
            return m_CfgSecDomain->SCEP_Active == true;
        }
        set
        {
            m_CfgSecDomain->SCEP_Active = value;
        }
    }

    public unsafe ushort SCEP_Port
    {
        get
        {
            return Convert.ToUInt16(m_CfgSecDomain->SCEP_Port);
        }
        set
        {
            m_CfgSecDomain->SCEP_Port = (ushort)value;
        }
    }

    /// <summary>
    /// The native field is an int and both casts reinterpret its bits, so a native -1 reads as
    /// 4294967295 and setting 3000000000 stores a negative int.
    /// </summary>
    public unsafe uint SCEP_RefreshInterval
    {
        get
        {
            return (uint)m_CfgSecDomain->SCEP_RefreshInterval;
        }
        set
        {
            m_CfgSecDomain->SCEP_RefreshInterval = (int)value;
        }
    }

    public unsafe string SCEP_ServerAddress
    {
        get
        {
            return new string(m_CfgSecDomain->SCEP_ServerAddress);
        }
    }

    public unsafe string SCEP_URI
    {
        get
        {
            return new string(m_CfgSecDomain->SCEP_URI);
        }
    }

    public unsafe string SCEP_DomainCertName
    {
        get
        {
            return new string(m_CfgSecDomain->SCEP_DomainCertName);
        }
    }

    public unsafe string SCEP_Password
    {
        get
        {
            return new string(m_CfgSecDomain->SCEP_Password);
        }
    }

    public unsafe bool HTTPWebProxyEnabled
    {
        get
        {
            return m_CfgSecDomain->HTTPWebProxyEnabled == true;
        }
        set
        {
            m_CfgSecDomain->HTTPWebProxyEnabled = value;
        }
    }

    public unsafe bool HTTPWebProxyEnforceSecure
    {
        get
        {
            return m_CfgSecDomain->HTTPWebProxyEnforceSecure == true;
        }
        set
        {
            m_CfgSecDomain->HTTPWebProxyEnforceSecure = value;
        }
    }

    public unsafe bool OfferIdCertificateChain
    {
        get
        {
            return m_CfgSecDomain->OfferIdCertificateChain == true;
        }
        set
        {
            m_CfgSecDomain->OfferIdCertificateChain = value;
        }
    }

    public unsafe bool OfferIdCertificateChain_Tel
    {
        get
        {
            return m_CfgSecDomain->OfferIdCertificateChain_Tel == true;
        }
        set
        {
            m_CfgSecDomain->OfferIdCertificateChain_Tel = value;
        }
    }

    public unsafe ManagedCertificateStrength IC_Signature
    {
        get
        {
            return (ManagedCertificateStrength)m_CfgSecDomain->ICSignature;
        }
        set
        {
            m_CfgSecDomain->ICSignature = (CertSigStrength)value;
        }
    }

    public unsafe string SubjectAltNames
    {
        get
        {
            return new string(m_CfgSecDomain->SubjectAltNames);
        }
    }

    /// <summary>
    /// Scale factor 86400: setting 30 stores 2592000, and a native value one less than that reads
    /// back as 29.
    /// </summary>
    public unsafe uint CertificateExpiryWarningDays
    {
        get
        {
            return (uint)((CfgSecDomain*)m_CfgSecDomain)->CertificateExpiryWarning / 86400u;
        }
        set
        {
            Module1.SetSecDomainCertificateExpiryWarning(m_CfgSecDomain, value * 86400u);
        }
    }

    /// <summary>
    /// Unlike the flag properties above, any nonzero native value counts as enabled.
    /// </summary>
    public unsafe bool EASGEnabled
    {
        get
        {
            return m_CfgSecDomain->EnterpriseAccountIsEnabled != 0;
        }
        set
        {
            Module1.SetSecDomainEnterpriseAccountIsEnabled(m_CfgSecDomain, value ? 1 : 0);
        }
    }

    /// <summary>
    /// Exposed as long over a 32-bit field: reads span 0 to 4294967295, and the setter keeps only
    /// the low 32 bits of the value.
    /// </summary>
    public unsafe long EASGTermsAccepted
    {
        get
        {
            return (uint)((CfgSecDomain*)m_CfgSecDomain)->TimeTermAccepted;
        }
        set
        {
            Module1.SetSecDomainTimeTermAccepted(m_CfgSecDomain, (uint)value);
        }
    }

    public unsafe ushort EASGPort
    {
        get
        {
            return m_CfgSecDomain->EnterpriseAccountPort;
        }
        set
        {
            Module1.SetSecDomainEnterpriseAccountPort(m_CfgSecDomain, value);
        }
    }

    public unsafe int EASGInterfaces
    {
        get
        {
            // Only a native 1 reads as 1; every other native value, including the uint.MaxValue
            // written below, reads as 0.
            return m_CfgSecDomain->NumberOfEasgInterfaces == 1 ? 1 : 0;
        }
        set
        {
            // Any value other than 1 stores uint.MaxValue, so setting 0 or 5 both read back as 0.
            if (value == 1)
            {
                Module1.SetSecDomainNumberOfEasgInterfaces(m_CfgSecDomain, 1u);
            }
            else
            {
                Module1.SetSecDomainNumberOfEasgInterfaces(m_CfgSecDomain, uint.MaxValue);
            }
        }
    }

    public unsafe string EASGId
    {
        get
        {
            return new string(m_CfgSecDomain->EasgId);
        }
    }

    public unsafe string EASGAlgorithm
    {
        get
        {
            return new string(m_CfgSecDomain->EasgAlgo);
        }
    }

    public unsafe string ZangApiKey
    {
        get
        {
            return new string(m_CfgSecDomain->ZangApiKey);
        }
    }

    public unsafe string ZangApiSecret
    {
        get
        {
            return new string(m_CfgSecDomain->ZangApiSecret);
        }
    }
}
