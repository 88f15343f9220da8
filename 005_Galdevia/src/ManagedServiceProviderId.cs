/// <summary>
/// Casts integers to the ServiceProvider enum, or places them through SetValue into a new
/// ManagedServiceProviderId wrapper.
/// </summary>
public class ManagedServiceProviderId : GenericEnumClass<ServiceProvider>
{
    public  override object Translate(int value)
    {
        return (ServiceProvider)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedServiceProviderId();
        x.SetValue(value);
        return x;
    }
}
