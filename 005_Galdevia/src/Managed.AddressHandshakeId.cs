/// <summary>
/// Casts integers to AddressHandshake for Translate, and for Translate2 puts the same integer into
/// a freshly created wrapper instance.
/// </summary>
public class ManagedAddressHandshakeId : GenericEnumClass<AddressHandshake>
{
    public  override object Translate(int value)
    {
        return (AddressHandshake)value;
    }

    public override object Translate2(int value)
    {
        var x = new ManagedAddressHandshakeId();
        x.SetValue(value);
        return x;
    }
}
