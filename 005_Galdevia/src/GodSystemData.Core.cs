/// <summary>
/// The switch this instance built, and the release of what it allocated.
/// </summary>
public unsafe partial class GodSystemData
{
	public NetworkedPBX* LocalPBX
	{
		get { return new_local_pbx; }
	}

	/// <summary>
	/// Frees the system configuration, the switch and its initial lists. The kernel configuration
	/// and startup block are shared by all instances and stay.
	/// </summary>
	private void ReleaseNativeResources()
	{
		Module1.delete(the_system);
		the_system = null;
		Module1.delete(initialUserList);
		initialUserList = null;
		Module1.delete(initialGroupList);
		initialGroupList = null;
		Module1.delete(new_local_pbx);
		new_local_pbx = null;
	}
}
