// The record type numbers of the system settings records that [RecordType(...)] attributes name.

public static partial class RecordType
{
	public const int LicencePLDS = (int)ManagedRecord.ManagedRecordType.mRecordLicencePLDS;
	public const int E911System = (int)ManagedRecord.ManagedRecordType.mRecordE911System;
}
