/// <summary>
/// One validation message: the record it is about, its classification, the field and the text.
/// </summary>
public partial class ValidationErrorInfo
{
	private ValidatedRecord _record;
	private ValidationErrorType _errorType;
	private string _field;
	private string _error;

	public ValidationErrorInfo(ValidatedRecord record, ValidationErrorType errorType, string field, string error)
	{
		_record = record;
		_errorType = errorType;
		_field = field;
		_error = error;
	}

	public ValidatedRecord Record
	{
		get { return _record; }
	}

	public ValidationErrorType ErrorType
	{
		get { return _errorType; }
	}

	public string Field
	{
		get { return _field; }
	}

	public string Error
	{
		get { return _error; }
	}
}
