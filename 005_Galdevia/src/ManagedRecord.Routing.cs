using System.Runtime.InteropServices;

// The release check and the reference update that the routing records call.
public abstract partial class ManagedRecord
{
	public bool Version41AndHigher
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get { return VersionAndHigher(4, 1); }
	}

	/// <summary>
	/// The IP routes that name the old value (as their destination) take the new one.
	/// </summary>
	public void UpdateIPRoutes(string oldValue, string newValue, ManagedRecordType rType)
	{
		UpdateReferences(ManagedRecordType.mRecordIPRoute, oldValue, newValue);
	}
}
