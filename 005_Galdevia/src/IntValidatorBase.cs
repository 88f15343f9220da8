public abstract class IntValidatorBase : ValidatorBase {
    private int inclusiveMax;

    private int inclusiveMin;

    /// <summary>
    /// Stores min and max unchanged; version and classification go to ValidatorBase.
    /// </summary>
    protected unsafe IntValidatorBase(char* pVersion, ValidationErrorType givenClassification,
        int min, int max) : base(pVersion, givenClassification) {
        inclusiveMax = max;
        inclusiveMin = min;
    }

    /// <summary>
    /// Every item must lie between min and max inclusive; the first one outside throws, with the
    /// bounds in the message. Empty content passes.
    /// </summary>
    public override void Validate(string propertyName) {
        for (var index = 0; index < content.Count; index++) {
            var value = System.Convert.ToInt64(content[index]);
            if (value < inclusiveMin || value > inclusiveMax)
                throw new NumericalValidationException(Classification, propertyName,
                    string.Format(ValidationException.ErrorMessage("RestrictedIntExceptionMsg"), inclusiveMin, inclusiveMax));
        }
    }
}
