namespace CoreServices
{
	/// <summary>
	/// Companding law; the telephony settings store ULAW as 0 and ALAW as 1.
	/// </summary>
	public enum CompandingLaw
	{
		ULAW,
		ALAW
	}
}
