namespace CoreServices
{
	/// <summary>
	/// Native functions of the short code records.
	/// </summary>
	public static unsafe partial class Module1
	{
		/// <summary>
		/// Authorization code short codes are offered only when the configuration holds
		/// authorization codes.
		/// </summary>
		public static bool AuthCodesAllowed(ManagedCfgShortCode shortCode)
		{
			return shortCode.ObjectsManagedSystem().AuthorizationCodes().Count > 0;
		}
	}
}
