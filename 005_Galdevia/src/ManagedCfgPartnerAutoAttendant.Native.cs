// The partner settings of an auto attendant over their native data, and the native memory,
// constructor and copies its Clone and KeyActions use.
public partial class ManagedCfgPartnerAutoAttendant
{
    public unsafe ManagedCfgPartnerAutoAttendant(CfgPartnerAutoAttendant* cfgPartnerAutoAttendant, ManagedRecord parent)
        : base(parent)
    {
        _cfgPartnerAutoAttendant = cfgPartnerAutoAttendant;
    }

    private static unsafe void* DLL_NEW(int size)
    {
        return CoreServices.Module1.@new((uint)size);
    }

    private static unsafe void DLL_DELETE(void* block)
    {
        CoreServices.Module1.delete(block);
    }

    /// <summary>
    /// Constructor: no partner settings (the block comes zeroed).
    /// </summary>
    private static unsafe CfgPartnerAutoAttendant* _cfgPartnerAutoAttendant_init(CfgPartnerAutoAttendant* partnerAutoAttendant)
    {
        return partnerAutoAttendant;
    }

    private static unsafe void _cfgPartnerAutoAttendant_assign(CfgPartnerAutoAttendant* destination, CfgPartnerAutoAttendant* source)
    {
        *destination = *source;
    }

    /// <summary>
    /// Copies the action from source to destination.
    /// </summary>
    private static unsafe void _cfgAutoAttAction_copy(CfgAutoAttAction* source, CfgAutoAttAction* destination, int merge)
    {
        Module.CfgAutoAttAction_clrCopy(source, destination, merge != 0);
    }
}
