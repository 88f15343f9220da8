/*
 * Names five manual recording control options, valued 0 to 4, with RecordManualCtlNone at 0.
 */
namespace CoreServices.Parser
{
	public enum RecordManualControlsType
	{
		RecordManualCtlNone,
		RecordManualCtlPause,
		RecordManualCtlPause_On,
		RecordManualCtlPause_Off,
		RecordManualCtlPause_On_Off
	}
}
