using System.IO;
using System.Runtime.InteropServices;

namespace ManagerUtilities
{
    public partial class UtilCompatibilityChecker
    {
        /// <summary>
        /// A configuration loaded from the cfgsize bytes of a configuration stream at cfg.
        /// </summary>
        unsafe private SystemConfig SetConfig(sbyte* cfg, int cfgsize)
        {
            byte[] bytes = new byte[cfgsize];
            Marshal.Copy((System.IntPtr)cfg, bytes, 0, cfgsize);

            SystemConfig config = new SystemConfig();
            config.System.OpenConfigStream(new MemoryStream(bytes));
            return config;
        }
    }
}
