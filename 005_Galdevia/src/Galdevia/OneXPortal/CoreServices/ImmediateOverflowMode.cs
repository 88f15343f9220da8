namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two overflow modes: IMMEDIATEOVERFLOWOFF is 0, NOACTIVEAGENTS is 1.
/// </summary>
public enum ImmediateOverflowMode
{
	IMMEDIATEOVERFLOWOFF,
	NOACTIVEAGENTS
}
