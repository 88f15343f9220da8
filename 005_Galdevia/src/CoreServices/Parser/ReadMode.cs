/*
 * Names two read modes, with FORWARD at 0 and DOC at 1.
 */
namespace CoreServices.Parser
{
	public enum ReadMode
	{
		FORWARD,
		DOC
	}
}
