namespace CoreServices.Parser
{
	/// <summary>
	/// Names four US service providers, valued 0 to 3 in declaration order.
	/// </summary>
	public enum ServiceProvider
	{
		USProviderATandT,
		USProviderSprint,
		USProviderWorldcom,
		USProviderLocalTelco
	}
}
