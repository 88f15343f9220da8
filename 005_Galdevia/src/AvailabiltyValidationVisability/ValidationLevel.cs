namespace AvailabiltyValidationVisability
{
	/// <summary>
	/// How strictly a password is checked; the levels are ordered, so a check can apply "from
	/// KeyValid upward".
	/// </summary>
	public enum ValidationLevel
	{
		ExtensionDefault = 0,
		KeyValid = 1,
		USER = 2
	}
}
