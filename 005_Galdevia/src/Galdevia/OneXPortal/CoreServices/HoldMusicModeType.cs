namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Pairs each source with a ForcePauseRecording variant, and the variants take the odd values 1 and
/// 3.
/// </summary>
public enum HoldMusicModeType
{
	HoldMusicFromSystem,
	HoldMusicFromSystem_ForcePauseRecording,
	HoldMusicFromVoicemail,
	HoldMusicFromVoicemail_ForcePauseRecording
}
