// The record type numbers that [RecordType(...)] attributes name, as the ManagedRecordType number
// of the record (DeleteRecordManager compares them with it). Each family adds its own names in a
// partial part.

public static partial class RecordType
{
	public const int RT_GROUP = (int)ManagedRecord.ManagedRecordType.mRecordHuntGroup;
}

public static partial class RecordTypes
{
	public const int Dx_INFO_CONFERENCE = (int)ManagedRecord.ManagedRecordType.mRecordConference;
}

public static partial class mRecordType
{
	public const int mRecordAccountCode = (int)ManagedRecord.ManagedRecordType.mRecordAccountCode;
}
