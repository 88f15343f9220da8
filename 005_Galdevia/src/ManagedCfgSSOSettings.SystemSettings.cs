// The accessors of the native single sign-on settings.
public partial class ManagedCfgSSOSettings
{
	private static unsafe bool CfgApplicationSSO_getEnableSSO(CfgApplicationSSO* sso)
	{
		// The native flag is a byte, so any nonzero value reads as enabled.
		return sso->EnableSSO != 0;
	}

	private static unsafe void CfgApplicationSSO_setEnableSSO(CfgApplicationSSO* sso, byte enable)
	{
		// The byte is stored as given; values other than 0 and 1 also read back as true through
		// the getter.
		sso->EnableSSO = enable;
	}

	private static unsafe uint CfgApplicationSSO_getTokenCacheTime(CfgApplicationSSO* sso)
	{
		return sso->TokenCacheTime;
	}

	private static unsafe void CfgApplicationSSO_setTokenCacheTime(CfgApplicationSSO* sso, uint time)
	{
		sso->TokenCacheTime = time;
	}
}
