/// <summary>
/// Casts integers to the IPEndPointLicence enum, or places them through SetValue into a new
/// ManagedIPEndPointLicence wrapper.
/// </summary>
public class ManagedIPEndPointLicence : GenericEnumClass<IPEndPointLicence>
{
    public  override object Translate(int value)
    {
        return (IPEndPointLicence)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedIPEndPointLicence();
        x.SetValue(value);
        return x;
    }
}
