namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names three choices: Auto is 0, No is 1, Yes is 2.
/// </summary>
public enum FallbackAsRemoteWorker
{
	FallbackAsRemoteWorker_Auto,
	FallbackAsRemoteWorker_No,
	FallbackAsRemoteWorker_Yes
}
