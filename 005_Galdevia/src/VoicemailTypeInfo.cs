/// <summary>
/// Binds mVoicemailType to the generic wrapper: Translate casts an integer, Translate2 wraps it.
/// </summary>
public class VoicemailTypeInfo : GenericEnumClass<mVoicemailType>
{
    public override object Translate(int value) =>
        ((mVoicemailType) value);

    public override object Translate2(int value)
    {
        VoicemailTypeInfo info = new VoicemailTypeInfo();
        info.SetValue(value);
        return info;
    }
}
