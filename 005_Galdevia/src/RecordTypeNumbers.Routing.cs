// The record type numbers of the routing and data networking records that [RecordType(...)]
// attributes name.

public static partial class RecordTypes
{
	public const int Dx_INFO_IPROUTEV6 = (int)ManagedRecord.ManagedRecordType.mRecordIPRouteV6;
}

public static partial class mRecordType
{
	public const int mRecordIPRoute = (int)ManagedRecord.ManagedRecordType.mRecordIPRoute;
}

public static partial class RecordTypeEnum
{
	public const int mRecordRAS = (int)ManagedRecord.ManagedRecordType.mRecordRAS;
}
