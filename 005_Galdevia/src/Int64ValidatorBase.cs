public abstract class Int64ValidatorBase : ValidatorBase {
    private long inclusiveMax;

    private long inclusiveMin;

    /// <summary>
    /// Same as the int version but with 64-bit bounds, stored unchanged.
    /// </summary>
    protected unsafe Int64ValidatorBase(char* pVersion, ValidationErrorType givenClassification,
        long min, long max) : base(pVersion, givenClassification) {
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
