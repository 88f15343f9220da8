/*
 * Names three sync choices as 0 through 2, with DISABLE at 0.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum EnableSettingsFileURLSyncTypes
{
	DISABLE,
	ENABLE_FOR_CURRENT_IP_OFFICE_NODE,
	ENABLE_FOR_ALL_IP_OFFICE_NODES
}
