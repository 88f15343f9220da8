/// <summary>
/// A message about a record named by its system's key, its type and its own key (the tunnel
/// records report their checks so); the record itself is not held.
/// </summary>
public partial class ValidationErrorInfo
{
	public ValidationErrorInfo(string systemKey, CManagedRecordBase.ManagedRecordType recordType,
		ValidationErrorType errorType, string key, string field, string error)
		: this(null, errorType, field, error)
	{
	}
}
