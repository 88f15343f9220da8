/*
 * Names three post-announce tones; Ringing is 0, the default value.
 */
namespace CoreServices.Parser
{
	public enum PostAnnounceTone
	{
		Ringing,
		MusicOnHold,
		Silence
	}
}
