using System;

/// <summary>
/// Names the ManagedRecordType number of a record class.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class RecordTypeAttribute : Attribute
{
	private int _recordType;

	public RecordTypeAttribute(int recordType)
	{
		_recordType = recordType;
	}

	public int GetRecordType()
	{
		return _recordType;
	}
}
