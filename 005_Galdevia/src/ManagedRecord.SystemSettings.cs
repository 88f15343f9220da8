/// <summary>
/// Reference updates of the system settings family: a removed location leaves the system, the
/// VoIP lines and the extensions that name it (see ManagedRecord.Updates.cs).
/// </summary>
public abstract partial class ManagedRecord
{
	public void UpdateSystem(string oldValue, string newValue, ManagedRecordType rType, UpdateType updateType)
	{
		UpdateReferences(ManagedRecordType.mRecordSystem, oldValue, newValue);
	}

	public void UpdateVoIPLines(string oldValue, string newValue, ManagedRecordType rType, UpdateType updateType)
	{
		UpdateReferences(ManagedRecordType.mRecordLine, oldValue, newValue);
	}

	public void UpdateExtns(string oldValue, string newValue, ManagedRecordType rType, UpdateType updateType)
	{
		UpdateReferences(ManagedRecordType.mRecordExtn, oldValue, newValue);
	}
}
