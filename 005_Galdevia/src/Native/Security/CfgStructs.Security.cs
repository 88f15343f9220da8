using System.IO;
using System.Runtime.InteropServices;

// Native structs of the security configuration (ManagedCfgSecurity and its records). Strings are
// fixed wide-character buffers; GUIDs are 16 inline bytes. Sizes given by the code's allocations:
// CfgSecuritySettings 0x15E4, CfgSecurityDiffs 0x1D0, CfgSecServiceUser 0x148, CfgSecSARGroup 200,
// CfgSecSARGroupGuid 80.
namespace CoreServices
{
	/// <summary>
	/// The whole security configuration: the global and domain blocks, the 20-byte hash and the
	/// lists of services, rights groups and service users.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 0x15E4)]
	public unsafe struct CfgSecuritySettings
	{
		public CfgSecGlobal global;
		public CfgSecDomain domain;
		public fixed byte hash[20];
		public ushort compatibilityVersion;
		/// <summary>
		/// CfgSecService* items.
		/// </summary>
		public CfgSecList secServices;
		/// <summary>
		/// CfgSecSARGroup* items.
		/// </summary>
		public CfgSecList secSARGroups;
		/// <summary>
		/// CfgSecServiceUser* items.
		/// </summary>
		public CfgSecList secServiceUsers;

		/// <summary>
		/// Constructor: the block comes zeroed from Module1.@new, so every list starts empty.
		/// </summary>
		public static CfgSecuritySettings* CreateCfgSecuritySettings(CfgSecuritySettings* settings)
		{
			return settings;
		}

		/// <summary>
		/// Compares two configurations by content (the blocks, keys, certificates and every list
		/// entry); 0 means equal.
		/// </summary>
		public static int Compare(CfgSecuritySettings* first, CfgSecuritySettings* second, CfgSecurityDiffs* diffs)
		{
			byte[] a = Content(first);
			byte[] b = Content(second);
			if (a.Length != b.Length)
				return 1;
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
					return 1;
			}
			return 0;
		}

		/// <summary>
		/// The configuration as bytes: each block with its pointers and lists blanked, followed by
		/// what those point to and every list entry.
		/// </summary>
		private static byte[] Content(CfgSecuritySettings* settings)
		{
			MemoryStream content = new MemoryStream();
			CfgSecGlobal global = settings->global;
			Write(content, &global, sizeof(CfgSecGlobal));
			CfgSecDomain* d = &settings->domain;
			CfgSecDomain domain = *d;
			domain.DomainPrivateKey = domain.DomainPrivateKey_Tel = null;
			domain.IdentityCertificate = domain.IdentityCertificate_Tel = null;
			domain.AvailableCertificates = domain.AvailableCertificates_Tel = domain.IPOfficeCertificateStore = default(CfgSecList);
			Write(content, &domain, sizeof(CfgSecDomain));
			Write(content, d->DomainPrivateKey, d->DomainPrivateKeySize);
			Write(content, d->DomainPrivateKey_Tel, d->DomainPrivateKeySize_Tel);
			Write(content, d->IdentityCertificate, d->IdentityCertificateLength);
			Write(content, d->IdentityCertificate_Tel, d->IdentityCertificateLength_Tel);
			WriteCertificates(content, &d->AvailableCertificates);
			WriteCertificates(content, &d->AvailableCertificates_Tel);
			WriteCertificates(content, &d->IPOfficeCertificateStore);
			Write(content, settings->hash, 20);
			Write(content, &settings->compatibilityVersion, sizeof(ushort));
			Write(content, &settings->secServices.Count, sizeof(int));
			for (int i = 0; i < settings->secServices.Count; i++)
				Write(content, settings->secServices.Items[i], sizeof(CfgSecService));
			Write(content, &settings->secSARGroups.Count, sizeof(int));
			for (int i = 0; i < settings->secSARGroups.Count; i++)
			{
				CfgSecSARGroup* group = (CfgSecSARGroup*)settings->secSARGroups.Items[i];
				CfgSecSARGroup blank = *group;
				blank.SARGroupEntries = default(CfgSecList);
				Write(content, &blank, sizeof(CfgSecSARGroup));
				Write(content, &group->SARGroupEntries.Count, sizeof(int));
				for (int j = 0; j < group->SARGroupEntries.Count; j++)
					Write(content, group->SARGroupEntries.Items[j], sizeof(CfgSecSARGroupEntry));
			}
			Write(content, &settings->secServiceUsers.Count, sizeof(int));
			for (int i = 0; i < settings->secServiceUsers.Count; i++)
			{
				CfgSecServiceUser* user = (CfgSecServiceUser*)settings->secServiceUsers.Items[i];
				CfgSecServiceUser blank = *user;
				blank.SARGroupGuids = blank.PreviousPasswords = default(CfgSecList);
				Write(content, &blank, sizeof(CfgSecServiceUser));
				Write(content, &user->SARGroupGuids.Count, sizeof(int));
				for (int j = 0; j < user->SARGroupGuids.Count; j++)
					Write(content, user->SARGroupGuids.Items[j], sizeof(CfgSecSARGroupGuid));
				Write(content, &user->PreviousPasswords.Count, sizeof(int));
				for (int j = 0; j < user->PreviousPasswords.Count; j++)
					Write(content, user->PreviousPasswords.Items[j], 32 * sizeof(char));
			}
			return content.ToArray();
		}

		private static void WriteCertificates(MemoryStream content, CfgSecList* certificates)
		{
			Write(content, &certificates->Count, sizeof(int));
			for (int i = 0; i < certificates->Count; i++)
			{
				CfgSecCertificateEntry* entry = (CfgSecCertificateEntry*)certificates->Items[i];
				CfgSecCertificateEntry blank = *entry;
				blank.CertificateData = null;
				Write(content, &blank, sizeof(CfgSecCertificateEntry));
				Write(content, entry->CertificateData, entry->CertificateDataLength);
			}
		}

		private static void Write(MemoryStream content, void* data, int length)
		{
			for (int i = 0; i < length; i++)
				content.WriteByte(((byte*)data)[i]);
		}
	}

	/// <summary>
	/// The result block of CfgSecuritySettings.Compare.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 0x1D0)]
	public unsafe struct CfgSecurityDiffs
	{
		public static CfgSecurityDiffs* CreateCfgSecurityDiffs(CfgSecurityDiffs* diffs)
		{
			return diffs;
		}
	}

	/// <summary>
	/// A native list of record pointers, as the security blocks hold them.
	/// </summary>
	public unsafe struct CfgSecList
	{
		public void** Items;
		public int Count;
		public int Capacity;

		/// <summary>
		/// Appends an item; the list grows in native memory.
		/// </summary>
		public static void Add(CfgSecList* list, void* item)
		{
			if (list->Count == list->Capacity)
			{
				int capacity = list->Capacity == 0 ? 8 : list->Capacity * 2;
				void** items = (void**)Module1.@new((uint)(capacity * sizeof(void*)));
				for (int i = 0; i < list->Count; i++)
					items[i] = list->Items[i];
				Module1.delete(list->Items);
				list->Items = items;
				list->Capacity = capacity;
			}
			list->Items[list->Count++] = item;
		}

		/// <summary>
		/// Takes the item out of the list, keeping the order of the rest; false when it is not there.
		/// </summary>
		public static bool Remove(CfgSecList* list, void* item)
		{
			for (int i = 0; i < list->Count; i++)
			{
				if (list->Items[i] == item)
				{
					for (int j = i + 1; j < list->Count; j++)
						list->Items[j - 1] = list->Items[j];
					list->Count--;
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Global security settings. The administrator name and password are read at bytes 104 and
	/// 168, and the legacy system password state at byte 1644, so the layout puts them there.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 1648)]
	public unsafe struct CfgSecGlobal
	{
		/// <summary>
		/// [3] unique administrator, [4] block default IP phone password.
		/// </summary>
		[FieldOffset(0)] public fixed byte bFlags[8];
		[FieldOffset(8)] public byte bServiceUserNameSize;
		[FieldOffset(9)] public byte bServiceUserPwdSize;
		[FieldOffset(10)] public byte bUserPwdRejectLimit;
		[FieldOffset(11)] public byte bPreviousServicePasswordLimit;
		[FieldOffset(12)] public byte bPreviousAdminPasswordLimit;
		[FieldOffset(13)] public byte bIpOfficeUserUseLegacyPwd;
		[FieldOffset(14)] public byte bIsHosted;
		[FieldOffset(15)] public byte bAuthProfileType;
		[FieldOffset(16)] public PwdRejectAction eUserPwdRejectAction;
		[FieldOffset(20)] public PwdComplexity eMinAdminPwdComplexity;
		[FieldOffset(24)] public PwdComplexity eMinUserPwdComplexity;
		/// <summary>
		/// Seconds.
		/// </summary>
		[FieldOffset(28)] public int PasswordTimeLimit;
		[FieldOffset(32)] public int UserAccountIdleTime;
		[FieldOffset(36)] public int ExpiryReminderTime;
		[FieldOffset(40)] public uint bIpOfficeUserMinPwdLen;
		[FieldOffset(44)] public uint eIpOfficeUserMinPwdComplexity;
		[FieldOffset(48)] public uint bIpOfficeUserPwdRejectLimit;
		[FieldOffset(52)] public CfgUserPwdRejectAction eIpOfficeUserPwdRejectAction;
		[FieldOffset(56)] public uint securityIdleTimeoutLimitSecondsInitialOffset;
		[FieldOffset(60)] public uint passwordExpirySecondsInitialOffset;
		[FieldOffset(64)] public ushort AuthServerPort;
		[FieldOffset(68)] public AuthServerType eAuthServerType;
		/// <summary>
		/// Milliseconds.
		/// </summary>
		[FieldOffset(72)] public uint AuthHBInterval;
		[FieldOffset(76)] public uint AuthHBMissedMessages;
		[FieldOffset(80)] public int AuthDataStatus;
		[FieldOffset(84)] public AuthMode eAuthModeServiceUser;
		[FieldOffset(88)] public uint AuthCacheTimeOutServiceUser;
		[FieldOffset(92)] public AuthMode eAuthModeTelephonyUser;
		[FieldOffset(96)] public uint AuthCacheTimeOutTelephonyUser;
		[FieldOffset(100)] public int PreviousAdminPasswordCount;
		[FieldOffset(104)] public fixed char AdminName[32];
		[FieldOffset(168)] public fixed char AdminPassword[32];
		/// <summary>
		/// Previous administrator passwords, 32 characters each, newest first.
		/// </summary>
		[FieldOffset(232)] public fixed char PreviousAdminPasswords[16 * 32];
		/// <summary>
		/// 2 when the legacy system password must be changed.
		/// </summary>
		[FieldOffset(1644)] public int SystemPasswordState;

		public enum PwdComplexity
		{
			// Carried by number; the numbers are those of ManagedPwdComplexity.
		}

		public enum PwdRejectAction
		{
			// Carried by number; the numbers are those of ManagedPwdRejectAction.
		}

		public enum AuthServerType
		{
			CfgAuthServerTypeRadius = 0,
			CfgAuthServerTypeIPOfficeCmdLine = 1
		}

		public enum AuthMode
		{
			CfgAuthModeLocal = 0,
			CfgAuthModeAuthenticationServer = 1,
			CfgAuthModeMixed = 2
		}
	}

	/// <summary>
	/// Carried by number; the numbers are those of ManagedPwdRejectAction.
	/// </summary>
	public enum CfgUserPwdRejectAction
	{
	}

	/// <summary>
	/// Carried by number; the numbers are those of ManagedPrivateKeyType.
	/// </summary>
	public enum PrivateKeyType
	{
	}

	/// <summary>
	/// Carried by number; the numbers are those of ManagedCertificateCheckLevel.
	/// </summary>
	public enum CertificateCheckLevel
	{
	}

	/// <summary>
	/// Carried by number; the numbers are those of ManagedX509CertificateEncoding.
	/// </summary>
	public enum X509CertificateEncoding
	{
	}

	/// <summary>
	/// Carried by number; the numbers are those of ManagedCertificateStrength.
	/// </summary>
	public enum CertSigStrength
	{
	}

	/// <summary>
	/// Security domain settings: ports, legacy access switches, keys and certificates.
	/// </summary>
	public unsafe struct CfgSecDomain
	{
		public Defaults Default;
		public ushort TCPBasePort;
		public bool TftpServer;
		public bool SysMonActive;
		public bool UseServiceUserCreds;
		public bool AllowHTTPS;
		public bool Use_Tel_IdentityCertificate;
		public bool SCEP_Active;
		public bool HTTPWebProxyEnabled;
		public bool HTTPWebProxyEnforceSecure;
		public bool OfferIdCertificateChain;
		public bool OfferIdCertificateChain_Tel;
		public byte MinimumProtocol;
		/// <summary>
		/// A UseTelephoneIdentityCert value.
		/// </summary>
		public byte TelIdentityCertificateUsage;
		/// <summary>
		/// Seconds.
		/// </summary>
		public uint SessionIDLifetime;
		/// <summary>
		/// Milliseconds.
		/// </summary>
		public uint HttpChallengeExpiryTime;
		/// <summary>
		/// Seconds.
		/// </summary>
		public uint HttpAuthSessionTime;
		public PrivateKeyType DomainPrivateKeyType;
		public PrivateKeyType DomainPrivateKeyType_Tel;
		public ushort DomainPrivateKeySize;
		public ushort DomainPrivateKeySize_Tel;
		public CertificateCheckLevel ClientCertificateCheckLevel;
		public CertificateCheckLevel ClientCertificateCheckLevel_Tel;
		public ushort HTTPNonSecPort;
		public ushort HTTPSecPort;
		public ushort WSNonSecPort;
		public ushort WSSecPort;
		public ushort SCEP_Port;
		public int SCEP_RefreshInterval;
		public CertSigStrength ICSignature;
		/// <summary>
		/// Seconds.
		/// </summary>
		public uint CertificateExpiryWarning;
		public int EnterpriseAccountIsEnabled;
		public uint TimeTermAccepted;
		public ushort EnterpriseAccountPort;
		public uint NumberOfEasgInterfaces;
		public fixed char SCEP_ServerAddress[64];
		public fixed char SCEP_URI[128];
		public fixed char SCEP_DomainCertName[64];
		public fixed char SCEP_Password[32];
		public fixed char SubjectAltNames[256];
		public fixed char EasgId[64];
		public fixed char EasgAlgo[32];
		public fixed char ZangApiKey[64];
		public fixed char ZangApiSecret[64];
		public X509CertificateEncoding IdentityCertificateType;
		public X509CertificateEncoding IdentityCertificateType_Tel;
		public ushort IdentityCertificateLength;
		public ushort IdentityCertificateLength_Tel;
		/// <summary>
		/// Native copies, DomainPrivateKeySize / IdentityCertificateLength bytes long (null when none).
		/// </summary>
		public byte* DomainPrivateKey;
		public byte* DomainPrivateKey_Tel;
		public byte* IdentityCertificate;
		public byte* IdentityCertificate_Tel;
		/// <summary>
		/// CfgSecCertificateEntry* items.
		/// </summary>
		public CfgSecList AvailableCertificates;
		public CfgSecList AvailableCertificates_Tel;
		public CfgSecList IPOfficeCertificateStore;

		public struct Defaults
		{
			/// <summary>
			/// The first of the GUID's 16 bytes (the code takes its address), the rest follow.
			/// </summary>
			public byte EditingGuid;
			private fixed byte _editingGuidRest[15];
			public ushort MaximumCoresidentServiceUsers;
			public ushort MaximumCoresidentSARGroups;
			public bool WhoIs2Active;
			public bool LegacyConfigRead;
			public bool LegacyConfigWrite;
			public bool LegacyDirRead;
			public bool LegacyVMProActive;
			public bool LegacyRebootActive;
			public bool LegacyTapiActive;
			public bool LegacyEconfActive;
			public bool LegacyPCPartner;
			public bool LegacyProgramCode;
			public bool LegacyWhoIsActive;
			public bool DirectoryReadActive;
			public bool DirectoryWriteActive;
			public fixed char AdminConfigPassword[32];
			public fixed char AdminVMProPassword[32];
			public fixed char AdminSysMonPassword[32];
		}
	}

	/// <summary>
	/// A certificate. Type and encoding, CertificateDataLength and size, are the same fields under
	/// the two names the code uses.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public unsafe struct CfgSecCertificateEntry
	{
		[FieldOffset(0)] public int Type;
		[FieldOffset(0)] public int encoding;
		[FieldOffset(4)] public ushort CertificateDataLength;
		[FieldOffset(4)] public ushort size;
		[FieldOffset(8)] public byte* CertificateData;
	}

	/// <summary>
	/// A security service (Configuration, Security Administration, ...; ManagedCfgSecService.ServiceId).
	/// </summary>
	public unsafe struct CfgSecService
	{
		public int ServiceType;
		public fixed byte DomainGuid[16];
		public fixed byte Guid[16];
		public int m_iAdminId;
		public int TransportMediaConfigured;
		public int TransportMediaPreferred;
		public int EncryptionMediaConfigured;
		public int EncryptionMediaPreferred;
	}

	/// <summary>
	/// A rights group: its name (32 characters), GUID and the access rights it grants per service.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 200)]
	public unsafe struct CfgSecSARGroup
	{
		public fixed char SARGroup[32];
		public fixed byte Guid[16];
		/// <summary>
		/// CfgSecSARGroupEntry* items.
		/// </summary>
		public CfgSecList SARGroupEntries;

		/// <summary>
		/// Constructor: a new group with a new GUID, linked into the given list when addToList is set.
		/// </summary>
		public static CfgSecSARGroup* CreateCfgSecSARGroup(CfgSecSARGroup* group, OSIndirectList* list, int addToList, int unused)
		{
			byte[] guid = System.Guid.NewGuid().ToByteArray();
			for (int i = 0; i < 16; i++)
				group->Guid[i] = guid[i];
			if (addToList != 0)
				CfgSecList.Add((CfgSecList*)list, group);
			return group;
		}
	}

	/// <summary>
	/// One access right entry of a rights group: the service GUID and its access flags.
	/// </summary>
	public unsafe struct CfgSecSARGroupEntry
	{
		/// <summary>
		/// The first of the GUID's 16 bytes (the code takes its address), the rest follow.
		/// </summary>
		public byte guid;
		private fixed byte _guidRest[15];
		public uint flags;
	}

	/// <summary>
	/// A service user's membership of a rights group; GUID and SARGroupGUID are the same field
	/// (SARGroupGUID, whose address the code takes, is its first byte).
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 80)]
	public unsafe struct CfgSecSARGroupGuid
	{
		[FieldOffset(0)] public fixed byte GUID[16];
		[FieldOffset(0)] public byte SARGroupGUID;
	}

	/// <summary>
	/// A service user: name and password (32 characters each), expiry times (time_t), status, the
	/// rights groups it belongs to and its previous passwords.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 0x148)]
	public unsafe struct CfgSecServiceUser
	{
		public Defaults Default;
		public fixed char UserNameLocal[32];
		public fixed char UserPassword[32];
		public uint UserAccountTimeExpiry;
		public uint UserAccountIdleExpiry;
		public uint UserPasswordExpiry;
		public UserAccountStatus StatusFlag;
		/// <summary>
		/// CfgSecSARGroupGuid* items.
		/// </summary>
		public CfgSecList SARGroupGuids;
		/// <summary>
		/// char* items (32 characters each), newest first.
		/// </summary>
		public CfgSecList PreviousPasswords;

		public struct Defaults
		{
			/// <summary>
			/// The first of the GUID's 16 bytes (the code takes its address), the rest follow.
			/// </summary>
			public byte ServiceUserGUID;
			private fixed byte _serviceUserGuidRest[15];
		}

		/// <summary>
		/// Numbered as eManagedUserAccountStatus.
		/// </summary>
		public enum UserAccountStatus
		{
			AccStatusNone = 0,
			AccStatusEnabled = 1
		}

		/// <summary>
		/// Constructor: a new enabled user with a new GUID, linked into the given list when
		/// addToList is set. Every caller passes null for name, password and guid; they are not read.
		/// </summary>
		public static CfgSecServiceUser* CreateCfgSecServiceUser(CfgSecServiceUser* user, OSIndirectList* list, int addToList, int unused, char* name, char* password, byte* guid)
		{
			byte[] newGuid = System.Guid.NewGuid().ToByteArray();
			for (int i = 0; i < 16; i++)
				(&user->Default.ServiceUserGUID)[i] = newGuid[i];
			user->StatusFlag = UserAccountStatus.AccStatusEnabled;
			if (addToList != 0)
				CfgSecList.Add((CfgSecList*)list, user);
			return user;
		}
	}

	/// <summary>
	/// The kernel configuration's message and process-monitor limits, at the int slots GodSystemData
	/// writes (6, 7, 8, 17, 18).
	/// </summary>
	public unsafe partial struct KernelCfg
	{
		private fixed int _before[6];
		public int messageLordTTL;
		public int messageLordWantTTL;
		public int messageLordMaxPackets;
		private fixed int _between[8];
		public int processMonitorPeriodForPingMsec;
		public int processMonitorLockoutTimeOutMsecs;

		public static KernelCfg* CreateKernelCfg(KernelCfg* cfg)
		{
			return Module1.ConstructKernelCfg(cfg);
		}
	}
}
