namespace AvailabiltyValidationVisability
{
	/// <summary>
	/// The length rule of a PIN or password.
	/// </summary>
	public enum PinType
	{
		ExtensionDefault = 0,
		PinFixedLength = 1,
		PinMinMaxLength = 2,
		PasswordValidationGeneral = PinMinMaxLength
	}
}
