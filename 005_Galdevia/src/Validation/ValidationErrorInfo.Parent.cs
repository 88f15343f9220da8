/// <summary>
/// The message of the record that holds the record a message is about (a short code's owner).
/// </summary>
public partial class ValidationErrorInfo
{
	private ValidationErrorInfo _parent;

	public ValidationErrorInfo Parent
	{
		get { return _parent; }
		set { _parent = value; }
	}
}
