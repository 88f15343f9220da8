using System.Runtime.InteropServices;

namespace CoreServices
{
	/// <summary>
	/// The system record's list of incoming call routes, which new routes are made for, and its
	/// hosted operation flag.
	/// </summary>
	public unsafe partial struct CfgSystem
	{
		[FieldOffset(25604)] public byte HostedOperation;
		[FieldOffset(25608)] public OSIndirectList IncomingRoutes;
	}
}
