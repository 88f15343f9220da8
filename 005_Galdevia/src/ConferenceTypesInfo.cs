/// <summary>
/// When a conference is recorded.
/// </summary>
public class RecordingTriggerInfo : GenericEnumClass<RecordingTrigger>
{
	public override object Translate2(int value)
	{
		RecordingTriggerInfo info = new RecordingTriggerInfo();
		info.SetValue(value);
		return info;
	}
}

/// <summary>
/// Where the recording of a conference goes.
/// </summary>
public class RecordingDestinationInfo : GenericEnumClass<RecordingDestinationEnum>
{
	public override object Translate2(int value)
	{
		RecordingDestinationInfo info = new RecordingDestinationInfo();
		info.SetValue(value);
		return info;
	}
}
