/// <summary>
/// Maps integers to MEDIASecurityVal: Translate casts and boxes the number, and Translate2 builds a
/// new wrapper around it.
/// </summary>
public class MEDIASecurityTypeId : GenericEnumClass<MEDIASecurityVal>
{
    public  override object Translate(int value)
    {
        return (MEDIASecurityVal)value;
    }

    public override object Translate2(int value)
    {
        var x = new MEDIASecurityTypeId();
        x.SetValue(value);
        return x;
    }
}
