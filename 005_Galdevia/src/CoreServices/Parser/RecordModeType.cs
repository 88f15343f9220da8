/*
 * Names three recording modes; RecordNone is 0 and the default.
 */
namespace CoreServices.Parser
{
	public enum RecordModeType
	{
		RecordNone,
		RecordWholeCall,
		RecordWhenAgentActive
	}
}
