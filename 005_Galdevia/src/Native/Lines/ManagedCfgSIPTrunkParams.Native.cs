// The native part of ManagedCfgSIPTrunkParams: the allocation and construction it calls.

public partial class ManagedCfgSIPTrunkParams
{
	private static unsafe void* DLL_NEW(int size)
	{
		return NativeHeap.New((uint)size);
	}

	private static unsafe void DLL_DELETE(void* block)
	{
		NativeHeap.Delete(block);
	}

	/// <summary>
	/// Constructs the settings in place: every field zero.
	/// </summary>
	private static unsafe CfgSIPTrunkParams* _cfgSIPTrunkParams_init(CfgSIPTrunkParams* trunk)
	{
		NativeHeap.Clear(trunk, sizeof(CfgSIPTrunkParams));
		return trunk;
	}
}
