using System;

public partial class ManagedPartnerCfgUser
{
    /// <summary>
    /// Wraps the partner settings of a user; the native helpers allocate (zeroed), free, construct
    /// (a zeroed record is constructed) and copy the 256-byte record.
    /// </summary>
    public unsafe ManagedPartnerCfgUser(PartnerCfgUser* partnerCfgUser, ManagedRecord parent) : base(parent)
    {
        _partnerCfgUser = partnerCfgUser;
        m_new = size => (IntPtr)Module1.@new(size);
        m_delete = block => Module1.delete(block);
        m_construct = record => record;
        m_assign = (target, source) => { *target = *source; return target; };
    }
}
