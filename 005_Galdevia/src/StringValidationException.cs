/// <summary>
/// Exception type for string validation failures that adds nothing of its own, passing
/// classification, property name, message and an optional inner exception straight to
/// ValidationException.
/// </summary>
public class StringValidationException : ValidationException {
    public StringValidationException(ValidationErrorType givenClassification, string propertyName,
        string msg, System.Exception innerException) : base(givenClassification, propertyName, msg,
            innerException) { }


    public StringValidationException(ValidationErrorType givenClassification, string propertyName,
        string msg) : base(givenClassification, propertyName, msg) { }
}
