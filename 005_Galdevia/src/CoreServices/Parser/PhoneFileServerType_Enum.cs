/*
 * Names three phone file server kinds; Custom is 0 and so the default.
 */
namespace CoreServices.Parser
{
	public enum PhoneFileServerType_Enum
	{
		PhoneFileServerType_Custom,
		PhoneFileServerType_MemoryCard,
		PhoneFileServerType_Manager
	}
}
