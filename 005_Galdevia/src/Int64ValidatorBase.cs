/// <summary>
/// Abstract validator that stores a lower and upper long bound from its constructor and, on
/// Validate, passes both with the property name to the base class's ValidateRange.
/// </summary>
public abstract class Int64ValidatorBase : ValidatorBase {
    private long inclusiveMax;

    private long inclusiveMin;

    protected unsafe Int64ValidatorBase(char* pVersion, ValidationErrorType givenClassification,
        long min, long max) : base(pVersion, givenClassification) {
        inclusiveMax = max;
        inclusiveMin = min;
    }

    public override void Validate(string propertyName) {
        ValidateRange(propertyName, inclusiveMin, inclusiveMax);
    }
}
