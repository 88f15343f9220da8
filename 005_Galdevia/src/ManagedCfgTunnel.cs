/// <summary>
/// Wraps a configuration record whose type and native object come from the caller and hands both
/// straight to the base class; its own behaviour is the default list display, three fields in fixed
/// order, Name, LocalAcctName and RemoteAcctName, each labelled through GetDisplayName, with the
/// reported count of 3 matching that array.
/// </summary>
[TemplateConfigItem(TemplateType.ABGSystem)]
[RecordTypeAttribute(33)]
public class ManagedCfgTunnel : ManagedRecord
{
    public unsafe ManagedCfgTunnel(ManagedCfgSystem sys, ManagedRecordType recordType, ConfigObj* configObj)
        : base(sys, recordType, configObj)
    {
    }

    public override int GetDefaultDisplayFieldCount()
    {
        return 3;
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        ManagedFieldInfo[] managedFieldInfoArray = new ManagedFieldInfo[3];
        managedFieldInfoArray[0] = new ManagedFieldInfo("Name", GetDisplayName("Name"));
        managedFieldInfoArray[1] = new ManagedFieldInfo("LocalAcctName", GetDisplayName("LocalAcctName"));
        managedFieldInfoArray[2] = new ManagedFieldInfo("RemoteAcctName", GetDisplayName("RemoteAcctName"));
        return managedFieldInfoArray;
    }
}
