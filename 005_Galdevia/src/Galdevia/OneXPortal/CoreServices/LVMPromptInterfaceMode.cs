namespace Galdevia.OneXPortal.CoreServices;

/// <summary>
/// Names two prompt modes: IPOffice is 0, Intuity is 1.
/// </summary>
public enum LVMPromptInterfaceMode
{
	IPOffice,
	Intuity
}
