using System.IO;

namespace Tests.Model
{
    /// <summary>
    /// Steps the model's tests share: a system of a given version, and a system saved to its
    /// configuration stream and loaded into a new one.
    /// </summary>
    internal static unsafe class ModelSteps
    {
        internal static ManagedCfgSystem NewSystem(int major, int minor)
        {
            ManagedCfgSystem system = new ManagedCfgSystem();
            system.GodSystem->MajorVersion = major;
            system.GodSystem->MinorVersion = minor;
            return system;
        }

        internal static ManagedCfgSystem SaveAndLoad(ManagedCfgSystem system)
        {
            MemoryStream stream = new MemoryStream();
            system.SaveConfigStream(stream);
            ManagedCfgSystem loaded = new ManagedCfgSystem();
            loaded.OpenConfigStream(stream);
            return loaded;
        }
    }
}
