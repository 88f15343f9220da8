/// <summary>
/// Validates each inherited content item by calling ToString and testing it with Regex.IsMatch
/// against the stored pattern. Because IsMatch also accepts a match inside the text, the pattern
/// must be anchored to require a whole-string match. The first item that fails stops the loop with
/// a StringValidationException built from the null-terminated message name, and empty content
/// passes.
/// </summary>
public abstract class StringValidatorBase : ValidatorBase {
    private unsafe char* pExceptionMessageName;

    private string regularExpresion;

    protected unsafe StringValidatorBase(string regExpression, char* pMsgName, char* pVersion,
        ValidationErrorType givenClassification) : base(pVersion, givenClassification) {
        regularExpresion = regExpression;
        pExceptionMessageName = pMsgName;
    }

    public override unsafe void Validate(string propertyName) {
        for (var index = 0; index < content.Count; index++)
            if (!System.Text.RegularExpressions.Regex.IsMatch(content[index].ToString(), regularExpresion))
                throw new
                    StringValidationException(Classification,
                        propertyName,
                        ValidationException.ErrorMessage(new string(pExceptionMessageName)));
    }
}
