/// <summary>
/// The ring mode of a hunt group.
/// </summary>
public class RingModeInfo : GenericEnumClass<RingMode>
{
	public override object Translate2(int value)
	{
		RingModeInfo info = new RingModeInfo();
		info.SetValue(value);
		return info;
	}
}

/// <summary>
/// The ring mode of a hunt group as the combo-ring setting shows it.
/// </summary>
public class ComboRingModeInfo : GenericEnumClass<ComboRingMode>
{
	public override object Translate2(int value)
	{
		ComboRingModeInfo info = new ComboRingModeInfo();
		info.SetValue(value);
		return info;
	}
}

/// <summary>
/// The service mode of a hunt group.
/// </summary>
public class HGServiceModeInfo : GenericEnumClass<HGServiceMode>
{
	public override object Translate2(int value)
	{
		HGServiceModeInfo info = new HGServiceModeInfo();
		info.SetValue(value);
		return info;
	}
}

/// <summary>
/// How voicemail of a hunt group is sent by e-mail.
/// </summary>
public class VoiceMailEmailModeInfo : GenericEnumClass<mVoiceEmailMode>
{
	public override object Translate2(int value)
	{
		VoiceMailEmailModeInfo info = new VoiceMailEmailModeInfo();
		info.SetValue(value);
		return info;
	}
}
