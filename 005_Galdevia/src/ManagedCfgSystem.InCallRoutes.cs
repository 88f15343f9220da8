/// <summary>
/// The incoming call routes and the auto attendants their destinations name.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static partial void RegisterInCallRouteRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordInCallRoute, sizeof(CfgInCallRoute),
			(system, obj) => new ManagedCfgInCallRoute(system, (CfgInCallRoute*)obj),
			system => new ManagedCfgInCallRoute(system));
		RegisterXmlGroup("IncomingCallRoutes", system => system.CreateTemporary(ManagedRecordType.mRecordInCallRoute));
		RegisterRecordType(ManagedRecordType.mRecordAutoAttendant, sizeof(CfgAutoAttendant),
			(system, obj) => new ManagedCfgAutoAttendant(system, (CfgAutoAttendant*)obj), null);
	}
}
