namespace CoreServices
{
	/// <summary>
	/// Phone type of a user, carried by number; ExtnDeviceType shares its numbers.
	/// </summary>
	public enum PhoneTypes
	{
	}

	/// <summary>
	/// Device type of an extension as the native configuration holds it, numbered as PhoneTypes.
	/// </summary>
	public enum ExtnDeviceType
	{
	}

	/// <summary>
	/// Peripheral attached to an extension as the native configuration holds it, numbered as
	/// PhoneTypeConnection.
	/// </summary>
	public enum ExtnPeripheralType
	{
	}
}
