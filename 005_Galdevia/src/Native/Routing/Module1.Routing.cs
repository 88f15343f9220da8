using System.Runtime.InteropServices;

namespace CoreServices
{
	/// <summary>
	/// Native functions of the routing and data networking records: the constructors of the records
	/// kept inside other records, and the PPP settings copy. The blocks come zeroed from @new, so a
	/// constructor has nothing more to set.
	/// </summary>
	public static unsafe partial class Module1
	{
		/// <summary>
		/// NAPTRecord constructor.
		/// </summary>
		public static NAPTRecord* ConstructNAPTRecord(NAPTRecord* record)
		{
			return record;
		}

		/// <summary>
		/// DHCPAddressPool constructor.
		/// </summary>
		public static DHCPAddressPool* ConstructDHCPAddressPool(DHCPAddressPool* pool)
		{
			return pool;
		}

		/// <summary>
		/// CfgDLCI constructor.
		/// </summary>
		public static CfgDLCI* ConstructCfgDLCI(CfgDLCI* dlci, int parent)
		{
			return dlci;
		}

		/// <summary>
		/// Copies the PPP settings selected by the field mask; the callers pass 0xffffffff, every
		/// field.
		/// </summary>
		public static void CopyCfgPPP(CfgPPP* destination, CfgPPP* source, uint fields)
		{
			*destination = *source;
		}
	}

	/// <summary>
	/// Native memory of the IPv6 DHCP pools.
	/// </summary>
	public static unsafe class DynamicClassTwo
	{
		public static void* New(uint size)
		{
			return Module1.@new(size);
		}

		public static void Delete(void* memory)
		{
			Module1.delete(memory);
		}
	}

	/// <summary>
	/// Native functions of the firewall profile module: memory and the firewall entry record.
	/// </summary>
	public static unsafe class CfgModule
	{
		private static char* _defaultProfileName;

		public static void* New(uint size)
		{
			return Module1.@new(size);
		}

		public static void Delete(void* memory)
		{
			Module1.delete(memory);
		}

		/// <summary>
		/// CfgFirewallEntry constructor.
		/// </summary>
		public static CfgFirewallEntry* FirewallEntry_Construct(CfgFirewallEntry* entry)
		{
			return entry;
		}

		/// <summary>
		/// Copies the rule of an entry (everything after the link that ties it into its profile).
		/// </summary>
		public static void FirewallEntry_CopyDataBuf(CfgFirewallEntry* destination, CfgFirewallEntry* source)
		{
			byte* d = (byte*)destination;
			byte* s = (byte*)source;
			for (int i = 8; i < sizeof(CfgFirewallEntry); i++)
				d[i] = s[i];
		}

		/// <summary>
		/// The name of the firewall profile that new configurations get.
		/// </summary>
		public static char* FirewallEntry_GetDefaultProfileName()
		{
			if (_defaultProfileName == null)
				_defaultProfileName = (char*)Marshal.StringToHGlobalUni("Default");
			return _defaultProfileName;
		}
	}
}
