/// <summary>
/// Int counterpart of the long validator: it keeps the constructor's min and max and hands them,
/// with the property name, to ValidateRange whenever Validate runs.
/// </summary>
public abstract class IntValidatorBase : ValidatorBase {
    private int inclusiveMax;

    private int inclusiveMin;

    protected unsafe IntValidatorBase(char* pVersion, ValidationErrorType givenClassification,
        int min, int max) : base(pVersion, givenClassification) {
        inclusiveMax = max;
        inclusiveMin = min;
    }

    public override void Validate(string propertyName) {
        ValidateRange(propertyName, inclusiveMin, inclusiveMax);
    }
}
