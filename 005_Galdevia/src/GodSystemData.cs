/*
 * Sets up a shared kernel configuration and OS memory once per process, then gives each instance
 * its own networked PBX with a newly built CfgSystem attached to it. The static new_cfg and mem
 * are created by the first constructor call and reused by every later instance. The PBX, its two
 * initial list pointers and the_system belong to the instance. Both Dispose() and the finalizer
 * end in ReleaseNativeResources.
 */
using System;
using System.Runtime.InteropServices;
using System.Timers;
using Microsoft.Win32;
using System.Runtime.ExceptionServices;

/// <summary>
/// A class that starts the kernel configuration and builds a local PBX holding the system configuration.
/// </summary>
public unsafe partial class GodSystemData : IDisposable
{
    /// <summary>
    /// Shared by every instance; it is built and tuned only while still null, so later constructors
    /// reuse the first configuration unchanged.
    /// </summary>
    static private KernelCfg* new_cfg = null; // static because the configuration is the same for all systems
    static private void* mem = null;
    private bool m_safePBX = false;
    private OSIndirectList* initialUserList;
    private OSIndirectList* initialGroupList;
    private NetworkedPBX* new_local_pbx = null;
    CfgSystem* the_system = null;

    public GodSystemData(bool safe)
    {
        m_safePBX = safe;

        if (new_cfg == null)
        {
            // Raw storage comes from @new and is constructed in place; if the constructor throws,
            // the catch deletes that storage and rethrows so it is not leaked. The PBX and
            // CfgSystem below use the same pattern.
            KernelCfg* ppl_cfg = (KernelCfg*)Module1.@new(84u);
            try
            {
                new_cfg = ppl_cfg != (void*)0 ? Module1.ConstructKernelCfg(ppl_cfg) : (KernelCfg*)null;
            }
            catch
            {
                Module1.delete(ppl_cfg);
                throw;
            }

            *((int*)new_cfg + 6) = 200;
            *((int*)new_cfg + 7) = 200;
            *((int*)new_cfg + 8) = 100;

            *((int*)new_cfg + 17) = 10000;
            *((int*)new_cfg + 18) = 15000;
        }

		if (mem == null)
		{
			mem = Module1.malloc(1024);
			// os_startup takes the 1024-byte block together with new_cfg, so the configuration
			// above must already exist when startup first runs.
			Module1.os_startup(mem, 1024, new_cfg);
		}

        NetworkedPBX *ppl_networkedPBX = (NetworkedPBX *)Module1.@new(212u);
        try
        {
            new_local_pbx = ppl_networkedPBX != (void*)0 ? Module1.ConstructNetworkedPBX(ppl_networkedPBX, null) : (NetworkedPBX*)null;
        }
        catch
        {
            Module1.delete(ppl_networkedPBX);
            throw;
        }

        // Both list pointers are read from pointer-sized slots 7 and 8 of the PBX just
        // constructed, so they depend on that construction having succeeded.
        initialUserList = *((OSIndirectList**)new_local_pbx + 7);
		initialGroupList = *((OSIndirectList**)new_local_pbx + 8);

		if (Module1.Console == null)
			Module1.InitConsole();

        CfgSystem *ppl = (CfgSystem *)Module1.@new(25684u);
        try
        {
            the_system = ppl != (void*)0 ? Module1.ConstructCfgSystem(ppl) : (CfgSystem *)null;
        }
        catch
        {
            Module1.delete(ppl);
            throw;
        }

        Module1.AttachCfgSystem(new_local_pbx, the_system);
    }

	~GodSystemData()
	{
		Dispose(false);
	}

    private void DestroyInstance()
    {
        ReleaseNativeResources();
    }

	public CfgSystem* GodSystem
	{
		get
		{
			_ = LocalPBX;
			return the_system;
		}
	}

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool isDisposing)
    {
        if (isDisposing)
            DestroyInstance();
        else
        {
            ReleaseNativeResources();
        }
    }
    
    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        // Suppressing finalization stops ~GodSystemData from running Dispose(false) after the
        // resources were already released here.
        GC.SuppressFinalize(this);
    }

    #endregion
}
