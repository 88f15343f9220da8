using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace CoreServices
{
	/// <summary>
	/// Native functions of the core: memory, character classes, and the kernel objects that
	/// GodSystemData starts. Memory is zeroed on allocation.
	/// </summary>
	public static unsafe partial class Module1
	{
		/// <summary>
		/// Where the native layer writes its messages once InitConsole has run.
		/// </summary>
		public static TextWriter Console;

		public static void* @new(uint size)
		{
			return malloc(size);
		}

		public static void* malloc(uint size)
		{
			IntPtr memory = Marshal.AllocHGlobal((int)size);
			byte* p = (byte*)memory;
			for (uint i = 0; i < size; i++)
				p[i] = 0;
			return p;
		}

		public static void delete(void* memory)
		{
			if (memory != null)
				Marshal.FreeHGlobal((IntPtr)memory);
		}

		public static void InitConsole()
		{
			Console = System.Console.Out;
		}

		public static uint GetCurrentThreadId()
		{
			return (uint)Thread.CurrentThread.ManagedThreadId;
		}

		/// <summary>
		/// Starts the kernel on the given block with the given configuration.
		/// </summary>
		public static void os_startup(void* memory, int size, KernelCfg* cfg)
		{
		}

		/// <summary>
		/// KernelCfg constructor.
		/// </summary>
		public static KernelCfg* ConstructKernelCfg(KernelCfg* cfg)
		{
			return cfg;
		}

		/// <summary>
		/// NetworkedPBX constructor: the switch starts with empty user and group lists.
		/// </summary>
		public static NetworkedPBX* ConstructNetworkedPBX(NetworkedPBX* pbx, void* parent)
		{
			pbx->Users = (OSIndirectList*)@new((uint)sizeof(OSIndirectList));
			pbx->Groups = (OSIndirectList*)@new((uint)sizeof(OSIndirectList));
			return pbx;
		}

		/// <summary>
		/// CfgSystem constructor.
		/// </summary>
		public static CfgSystem* ConstructCfgSystem(CfgSystem* system)
		{
			return system;
		}

		/// <summary>
		/// Attaches the system configuration to the switch.
		/// </summary>
		public static void AttachCfgSystem(NetworkedPBX* pbx, CfgSystem* system)
		{
			pbx->System = system;
		}

		// C character classes, for the 7-bit characters; any other value is in none of them.
		public static int isalpha(sbyte c) { return (isupper(c) != 0 || islower(c) != 0) ? 1 : 0; }
		public static int isupper(sbyte c) { return (c >= 'A' && c <= 'Z') ? 1 : 0; }
		public static int islower(sbyte c) { return (c >= 'a' && c <= 'z') ? 1 : 0; }
		public static int isdigit(sbyte c) { return (c >= '0' && c <= '9') ? 1 : 0; }
		public static int isalnum(sbyte c) { return (isalpha(c) != 0 || isdigit(c) != 0) ? 1 : 0; }
		public static int isprint(sbyte c) { return (c >= 0x20 && c < 0x7F) ? 1 : 0; }
	}
}
