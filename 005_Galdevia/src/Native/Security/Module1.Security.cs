// Native functions of the security records (ManagedCfgSecDomain, ManagedCfgSecServiceUser,
// ManagedCfgSecSARGroupGuid). The names are the native ones; what each does is read from its call.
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
		public static void xrw(CfgSecDomain* domain, ushort port) { domain->TCPBasePort = port; }
		public static void xrx(CfgSecDomain* domain, ushort count) { domain->Default.MaximumCoresidentServiceUsers = count; }
		public static void xry(CfgSecDomain* domain, ushort count) { domain->Default.MaximumCoresidentSARGroups = count; }
		public static void xrz(CfgSecDomain* domain, int on) { domain->Default.WhoIs2Active = on != 0; }
		public static void xsv(CfgSecDomain* domain, int on) { domain->TftpServer = on != 0; }
		public static void xsc(CfgSecDomain* domain, int on) { domain->Default.LegacyConfigRead = on != 0; }
		public static void xsd(CfgSecDomain* domain, int on) { domain->Default.LegacyConfigWrite = on != 0; }
		public static void xse(CfgSecDomain* domain, int on) { domain->Default.LegacyDirRead = on != 0; }
		public static void xsf(CfgSecDomain* domain, int on) { domain->Default.LegacyVMProActive = on != 0; }
		public static void xsu(CfgSecDomain* domain, int on) { domain->SysMonActive = on != 0; }
		public static void xsg(CfgSecDomain* domain, int on) { domain->Default.LegacyRebootActive = on != 0; }
		public static void xsh(CfgSecDomain* domain, int on) { domain->Default.LegacyTapiActive = on != 0; }
		public static void xsi(CfgSecDomain* domain, int on) { domain->Default.LegacyEconfActive = on != 0; }
		public static void xsj(CfgSecDomain* domain, int on) { domain->Default.LegacyPCPartner = on != 0; }
		public static void xsk(CfgSecDomain* domain, int on) { domain->Default.LegacyProgramCode = on != 0; }
		public static void xsl(CfgSecDomain* domain, int on) { domain->Default.LegacyWhoIsActive = on != 0; }
		public static void xsw(CfgSecDomain* domain, int on) { domain->UseServiceUserCreds = on != 0; }
		public static void xsa(CfgSecDomain* domain, int on) { domain->Default.DirectoryReadActive = on != 0; }
		public static void xsb(CfgSecDomain* domain, int on) { domain->Default.DirectoryWriteActive = on != 0; }
		public static void xsr(CfgSecDomain* domain, int on) { domain->AllowHTTPS = on != 0; }
		public static void xsq(CfgSecDomain* domain, uint seconds) { domain->SessionIDLifetime = seconds; }
		public static void xss(CfgSecDomain* domain, uint milliseconds) { domain->HttpChallengeExpiryTime = milliseconds; }
		public static void xst(CfgSecDomain* domain, uint seconds) { domain->HttpAuthSessionTime = seconds; }
		public static void xsp(CfgSecDomain* domain, byte version) { domain->MinimumProtocol = version; }
		public static void xsx(CfgSecDomain* domain, uint seconds) { domain->CertificateExpiryWarning = seconds; }
		public static void xsy(CfgSecDomain* domain, int on) { domain->EnterpriseAccountIsEnabled = on; }
		public static void xsz(CfgSecDomain* domain, uint time) { domain->TimeTermAccepted = time; }
		public static void xta(CfgSecDomain* domain, ushort port) { domain->EnterpriseAccountPort = port; }
		public static void xtb(CfgSecDomain* domain, uint count) { domain->NumberOfEasgInterfaces = count; }
		public static void xtc(CfgSecDomain* domain, byte usage) { domain->TelIdentityCertificateUsage = usage; }
		public static byte xtd(CfgSecDomain* domain) { return domain->TelIdentityCertificateUsage; }

		/// <summary>
		/// Sets the domain private key: a native copy of length bytes, with its type. Length 0
		/// leaves no key.
		/// </summary>
		public static void xrt(CfgSecDomain* domain, byte* key, ushort length, PrivateKeyType type)
		{
			domain->DomainPrivateKey = SecCopyBytes(domain->DomainPrivateKey, key, length);
			domain->DomainPrivateKeySize = length;
			domain->DomainPrivateKeyType = type;
		}

		/// <summary>
		/// xrt for the telephony private key.
		/// </summary>
		public static void xrv(CfgSecDomain* domain, byte* key, ushort length, PrivateKeyType type)
		{
			domain->DomainPrivateKey_Tel = SecCopyBytes(domain->DomainPrivateKey_Tel, key, length);
			domain->DomainPrivateKeySize_Tel = length;
			domain->DomainPrivateKeyType_Tel = type;
		}

		/// <summary>
		/// Makes a certificate the domain's identity certificate (a native copy of its data);
		/// returns 1. The last argument is 1 from the only caller.
		/// </summary>
		public static int xrs(CfgSecDomain* domain, X509CertificateEncoding type, byte* data, ushort length, int flag)
		{
			domain->IdentityCertificate = SecCopyBytes(domain->IdentityCertificate, data, length);
			domain->IdentityCertificateLength = length;
			domain->IdentityCertificateType = type;
			return 1;
		}

		/// <summary>
		/// xrs for the telephony identity certificate.
		/// </summary>
		public static int xru(CfgSecDomain* domain, X509CertificateEncoding type, byte* data, ushort length)
		{
			domain->IdentityCertificate_Tel = SecCopyBytes(domain->IdentityCertificate_Tel, data, length);
			domain->IdentityCertificateLength_Tel = length;
			domain->IdentityCertificateType_Tel = type;
			return 1;
		}

		/// <summary>
		/// Removes the domain's identity certificate; false when there was none.
		/// </summary>
		public static bool xrf(CfgSecDomain* domain)
		{
			if (domain->IdentityCertificate == null)
				return false;
			delete(domain->IdentityCertificate);
			domain->IdentityCertificate = null;
			domain->IdentityCertificateLength = 0;
			return true;
		}

		/// <summary>
		/// xrf for the telephony identity certificate.
		/// </summary>
		public static bool xrg(CfgSecDomain* domain)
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
		public static bool xrd(CfgSecDomain* domain, CfgSecCertificateEntry* certificate)
		{
			return CfgSecList.Remove(&domain->IPOfficeCertificateStore, certificate);
		}

		/// <summary>
		/// Adds a certificate to the IP Office certificate store, which then holds it. The last
		/// argument is false from the only caller.
		/// </summary>
		public static bool xre(CfgSecDomain* domain, CfgSecCertificateEntry* certificate, bool flag)
		{
			CfgSecList.Add(&domain->IPOfficeCertificateStore, certificate);
			return true;
		}

		// CfgSecServiceUser setters.
		public static void xua(CfgSecServiceUser* user, CfgSecServiceUser.UserAccountStatus status) { user->StatusFlag = status; }
		public static void xub(CfgSecServiceUser* user, uint time) { user->UserAccountTimeExpiry = time; }
		public static void xuc(CfgSecServiceUser* user, uint time) { user->UserAccountIdleExpiry = time; }
		public static void xud(CfgSecServiceUser* user, uint time) { user->UserPasswordExpiry = time; }

		/// <summary>
		/// CfgSecSARGroupGuid constructor; the block comes zeroed from @new.
		/// </summary>
		public static CfgSecSARGroupGuid* xuf(CfgSecSARGroupGuid* group)
		{
			return group;
		}

		/// <summary>
		/// Adds a rights group membership to the user, which then holds it.
		/// </summary>
		public static void xty(CfgSecServiceUser* user, CfgSecSARGroupGuid* group)
		{
			CfgSecList.Add(&user->SARGroupGuids, group);
		}

		/// <summary>
		/// Keeps the newest size previous passwords of the user and frees the rest; size 0 clears
		/// them all. The middle argument is 0 from every caller.
		/// </summary>
		public static void xue(CfgSecServiceUser* user, int flag, int size)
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
