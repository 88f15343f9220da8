/// <summary>
/// Exposes a native certificate entry through managed properties. It holds a raw pointer that it
/// neither allocates nor frees, and every getter and setter reads or writes the first pointed-to
/// element directly, so that block must outlive the wrapper. Encoding is cast between the enum and
/// the native int.
/// </summary>
public unsafe class ManagedCfgSecCertificateEntry
{
    private CfgSecCertificateEntry* m_CfgSecCertificateEntry;

    public ManagedCfgSecCertificateEntry(CfgSecCertificateEntry* msce)
    {
        this.m_CfgSecCertificateEntry = msce;
    }

    public CfgSecCertificateEntry* CfgSecCertificate
    {
        get
        {
            return this.m_CfgSecCertificateEntry;
        }
    }

    public ManagedX509CertificateEncoding CertificateEncoding
    {
        get
        {
            return (ManagedX509CertificateEncoding)((this.m_CfgSecCertificateEntry)[0].encoding);
        }
        set
        {
            this.m_CfgSecCertificateEntry[0].encoding = (int)value;
        }
    }

    public ushort CertificateSize
    {
        get
        {
            return this.m_CfgSecCertificateEntry[0].size;
        }
        set
        {
            this.m_CfgSecCertificateEntry[0].size = value;
        }
    }
}
