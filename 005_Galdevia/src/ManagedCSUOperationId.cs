/// <summary>
/// Casts integers to CSUOperation, or creates a separate ManagedCSUOperationId and passes the
/// integer to its SetValue.
/// </summary>
public class ManagedCSUOperationId : GenericEnumClass<CSUOperation>
{
    public  override object Translate(int value)
    {
        return (CSUOperation)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedCSUOperationId();
        x.SetValue(value);
        return x;
    }

}
