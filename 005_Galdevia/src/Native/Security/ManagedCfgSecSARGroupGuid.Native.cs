namespace CoreServices
{
	// The allocation and constructor that ManagedCfgSecSARGroupGuid calls by their bare names: the
	// part of the partial class that its own file does not hold.
	public partial class ManagedCfgSecSARGroupGuid
	{
		private static unsafe void* xnew(int size)
		{
			return Module1.@new((uint)size);
		}

		private static unsafe CfgSecSARGroupGuid* ConstructCfgSecSARGroupGuid(CfgSecSARGroupGuid* group)
		{
			return Module1.ConstructCfgSecSARGroupGuid(group);
		}
	}
}
