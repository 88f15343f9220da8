namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two queue types: AGENT_ANSWER is 0, AGENT_ALERT is 1.
/// </summary>
public enum HGQueueType
{
	AGENT_ANSWER,
	AGENT_ALERT
}
