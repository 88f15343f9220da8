namespace CoreServices.Parser
{
	/// <summary>
	/// Names four service kinds; ServiceNormal is 0 and the default.
	/// </summary>
	public enum ServiceType
	{
		ServiceNormal,
		ServiceWAN,
		ServiceIntranet,
		ServiceSSLVPN
	}
}
