// Native functions of the security records (ManagedCfgSecDomain, ManagedCfgSecServiceUser,
// ManagedCfgSecSARGroupGuid). Each is named by what it does, as read from its call.
namespace CoreServices
{
	public static unsafe partial class Module1
	{
		/// <summary>
		/// os_startup with the block size as ManagedCfgSecurity passes it.
		/// </summary>
		public static void os_startup(void* memory, uint size, KernelCfg* cfg)
		{
			os_startup(memory, (int)size, cfg);
		}

		// CfgSecDomain setters, one field each.
		public static void SetSecDomainTCPBasePort(CfgSecDomain* domain, ushort port) { domain->TCPBasePort = port; }
		public static void SetSecDomainMaximumCoresidentServiceUsers(CfgSecDomain* domain, ushort count) { domain->Default.MaximumCoresidentServiceUsers = count; }
		public static void SetSecDomainMaximumCoresidentSARGroups(CfgSecDomain* domain, ushort count) { domain->Default.MaximumCoresidentSARGroups = count; }
		public static void SetSecDomainWhoIs2Active(CfgSecDomain* domain, int on) { domain->Default.WhoIs2Active = on != 0; }
		public static void SetSecDomainTftpServer(CfgSecDomain* domain, int on) { domain->TftpServer = on != 0; }
		public static void SetSecDomainLegacyConfigRead(CfgSecDomain* domain, int on) { domain->Default.LegacyConfigRead = on != 0; }
		public static void SetSecDomainLegacyConfigWrite(CfgSecDomain* domain, int on) { domain->Default.LegacyConfigWrite = on != 0; }
		public static void SetSecDomainLegacyDirRead(CfgSecDomain* domain, int on) { domain->Default.LegacyDirRead = on != 0; }
		public static void SetSecDomainLegacyVMProActive(CfgSecDomain* domain, int on) { domain->Default.LegacyVMProActive = on != 0; }
		public static void SetSecDomainSysMonActive(CfgSecDomain* domain, int on) { domain->SysMonActive = on != 0; }
		public static void SetSecDomainLegacyRebootActive(CfgSecDomain* domain, int on) { domain->Default.LegacyRebootActive = on != 0; }
		public static void SetSecDomainLegacyTapiActive(CfgSecDomain* domain, int on) { domain->Default.LegacyTapiActive = on != 0; }
		public static void SetSecDomainLegacyEconfActive(CfgSecDomain* domain, int on) { domain->Default.LegacyEconfActive = on != 0; }
		public static void SetSecDomainLegacyPCPartner(CfgSecDomain* domain, int on) { domain->Default.LegacyPCPartner = on != 0; }
		public static void SetSecDomainLegacyProgramCode(CfgSecDomain* domain, int on) { domain->Default.LegacyProgramCode = on != 0; }
		public static void SetSecDomainLegacyWhoIsActive(CfgSecDomain* domain, int on) { domain->Default.LegacyWhoIsActive = on != 0; }
		public static void SetSecDomainUseServiceUserCreds(CfgSecDomain* domain, int on) { domain->UseServiceUserCreds = on != 0; }
		public static void SetSecDomainDirectoryReadActive(CfgSecDomain* domain, int on) { domain->Default.DirectoryReadActive = on != 0; }
		public static void SetSecDomainDirectoryWriteActive(CfgSecDomain* domain, int on) { domain->Default.DirectoryWriteActive = on != 0; }
		public static void SetSecDomainAllowHTTPS(CfgSecDomain* domain, int on) { domain->AllowHTTPS = on != 0; }
		public static void SetSecDomainSessionIDLifetime(CfgSecDomain* domain, uint seconds) { domain->SessionIDLifetime = seconds; }
		public static void SetSecDomainHttpChallengeExpiryTime(CfgSecDomain* domain, uint milliseconds) { domain->HttpChallengeExpiryTime = milliseconds; }
		public static void SetSecDomainHttpAuthSessionTime(CfgSecDomain* domain, uint seconds) { domain->HttpAuthSessionTime = seconds; }
		public static void SetSecDomainMinimumProtocol(CfgSecDomain* domain, byte version) { domain->MinimumProtocol = version; }
		public static void SetSecDomainCertificateExpiryWarning(CfgSecDomain* domain, uint seconds) { domain->CertificateExpiryWarning = seconds; }
		public static void SetSecDomainEnterpriseAccountIsEnabled(CfgSecDomain* domain, int on) { domain->EnterpriseAccountIsEnabled = on; }
		public static void SetSecDomainTimeTermAccepted(CfgSecDomain* domain, uint time) { domain->TimeTermAccepted = time; }
		public static void SetSecDomainEnterpriseAccountPort(CfgSecDomain* domain, ushort port) { domain->EnterpriseAccountPort = port; }
		public static void SetSecDomainNumberOfEasgInterfaces(CfgSecDomain* domain, uint count) { domain->NumberOfEasgInterfaces = count; }
		public static void SetSecDomainTelIdentityCertificateUsage(CfgSecDomain* domain, byte usage) { domain->TelIdentityCertificateUsage = usage; }
		public static byte GetSecDomainTelIdentityCertificateUsage(CfgSecDomain* domain) { return domain->TelIdentityCertificateUsage; }

		/// <summary>
		/// Sets the domain private key: a native copy of length bytes, with its type. Length 0
		/// leaves no key.
		/// </summary>
		public static void SetSecDomainPrivateKey(CfgSecDomain* domain, byte* key, ushort length, PrivateKeyType type)
		{
			domain->DomainPrivateKey = SecCopyBytes(domain->DomainPrivateKey, key, length);
			domain->DomainPrivateKeySize = length;
			domain->DomainPrivateKeyType = type;
		}

		/// <summary>
		/// SetSecDomainPrivateKey for the telephony private key.
		/// </summary>
		public static void SetSecDomainTelPrivateKey(CfgSecDomain* domain, byte* key, ushort length, PrivateKeyType type)
		{
			domain->DomainPrivateKey_Tel = SecCopyBytes(domain->DomainPrivateKey_Tel, key, length);
			domain->DomainPrivateKeySize_Tel = length;
			domain->DomainPrivateKeyType_Tel = type;
		}

		/// <summary>
		/// Makes a certificate the domain's identity certificate (a native copy of its data);
		/// returns 1. The last argument is 1 from the only caller.
		/// </summary>
		public static int SetSecDomainIdentityCertificate(CfgSecDomain* domain, X509CertificateEncoding type, byte* data, ushort length, int flag)
		{
			domain->IdentityCertificate = SecCopyBytes(domain->IdentityCertificate, data, length);
			domain->IdentityCertificateLength = length;
			domain->IdentityCertificateType = type;
			return 1;
		}

		/// <summary>
		/// SetSecDomainIdentityCertificate for the telephony identity certificate.
		/// </summary>
		public static int SetSecDomainTelIdentityCertificate(CfgSecDomain* domain, X509CertificateEncoding type, byte* data, ushort length)
		{
			domain->IdentityCertificate_Tel = SecCopyBytes(domain->IdentityCertificate_Tel, data, length);
			domain->IdentityCertificateLength_Tel = length;
			domain->IdentityCertificateType_Tel = type;
			return 1;
		}

		/// <summary>
		/// Removes the domain's identity certificate; false when there was none.
		/// </summary>
		public static bool RemoveSecDomainIdentityCertificate(CfgSecDomain* domain)
		{
			if (domain->IdentityCertificate == null)
				return false;
			delete(domain->IdentityCertificate);
			domain->IdentityCertificate = null;
			domain->IdentityCertificateLength = 0;
			return true;
		}

		/// <summary>
		/// RemoveSecDomainIdentityCertificate for the telephony identity certificate.
		/// </summary>
		public static bool RemoveSecDomainTelIdentityCertificate(CfgSecDomain* domain)
		{
			if (domain->IdentityCertificate_Tel == null)
				return false;
			delete(domain->IdentityCertificate_Tel);
			domain->IdentityCertificate_Tel = null;
			domain->IdentityCertificateLength_Tel = 0;
			return true;
		}

		/// <summary>
		/// Takes a certificate out of the IP Office certificate store; false when it is not there.
		/// </summary>
		public static bool RemoveSecDomainStoreCertificate(CfgSecDomain* domain, CfgSecCertificateEntry* certificate)
		{
			return CfgSecList.Remove(&domain->IPOfficeCertificateStore, certificate);
		}

		/// <summary>
		/// Adds a certificate to the IP Office certificate store, which then holds it. The last
		/// argument is false from the only caller.
		/// </summary>
		public static bool AddSecDomainStoreCertificate(CfgSecDomain* domain, CfgSecCertificateEntry* certificate, bool flag)
		{
			CfgSecList.Add(&domain->IPOfficeCertificateStore, certificate);
			return true;
		}

		// CfgSecServiceUser setters.
		public static void SetSecServiceUserStatus(CfgSecServiceUser* user, CfgSecServiceUser.UserAccountStatus status) { user->StatusFlag = status; }
		public static void SetSecServiceUserAccountTimeExpiry(CfgSecServiceUser* user, uint time) { user->UserAccountTimeExpiry = time; }
		public static void SetSecServiceUserAccountIdleExpiry(CfgSecServiceUser* user, uint time) { user->UserAccountIdleExpiry = time; }
		public static void SetSecServiceUserPasswordExpiry(CfgSecServiceUser* user, uint time) { user->UserPasswordExpiry = time; }

		/// <summary>
		/// CfgSecSARGroupGuid constructor; the block comes zeroed from @new.
		/// </summary>
		public static CfgSecSARGroupGuid* ConstructCfgSecSARGroupGuid(CfgSecSARGroupGuid* group)
		{
			return group;
		}

		/// <summary>
		/// Adds a rights group membership to the user, which then holds it.
		/// </summary>
		public static void AddSecServiceUserSARGroup(CfgSecServiceUser* user, CfgSecSARGroupGuid* group)
		{
			CfgSecList.Add(&user->SARGroupGuids, group);
		}

		/// <summary>
		/// Keeps the newest size previous passwords of the user and frees the rest; size 0 clears
		/// them all. The middle argument is 0 from every caller.
		/// </summary>
		public static void TrimSecServiceUserPreviousPasswords(CfgSecServiceUser* user, int flag, int size)
		{
			while (user->PreviousPasswords.Count > size)
			{
				user->PreviousPasswords.Count--;
				delete(user->PreviousPasswords.Items[user->PreviousPasswords.Count]);
			}
		}

		/// <summary>
		/// Replaces a native byte block with a copy of length bytes from source (null for length 0).
		/// </summary>
		private static byte* SecCopyBytes(byte* old, byte* source, ushort length)
		{
			delete(old);
			if (length == 0)
				return null;
			byte* copy = (byte*)@new(length);
			for (int i = 0; i < length; i++)
				copy[i] = source[i];
			return copy;
		}
	}
}
