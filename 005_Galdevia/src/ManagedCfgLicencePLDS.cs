/*
 * Exposes a native PLDS licence block, saved by the constructor, as a managed record. It reads the
 * same offsets as ManagedCfgLicence: GUID at 68, status at 104, type at 108, virtual flag at 116
 * and source at 120. The type byte gives a localised "PLDSLICENCE" name with no version rules. A
 * constant DummyLicenceForHeader property fills the key, mandatory and default display slots.
 * Unlike ManagedCfgLicence, source 1 is the only WebLM value and SoftwareUpgradeLic_LicenseVer is
 * always 0.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;

using TransWrapLib;

/// <summary> 
/// PLDS Licences
/// </summary> 
[TemplateConfigItem(TemplateType.ABGSystem)]
[RecordTypeAttribute(RecordType.LicencePLDS)]
public partial class ManagedCfgLicencePLDS : ManagedRecord
{
    // Licence specialised access
    private unsafe CfgLicencePLDS *_cfgLicencePlds;
    
    // Constructor
    public unsafe ManagedCfgLicencePLDS(ManagedCfgSystem A_0, CfgLicencePLDS *A_1) : base(A_0, ManagedRecordType.mRecordLicencePLDS, (ConfigObj *)A_1)
    {
        // Same pattern as ManagedCfgLicence: the base part is disposed if saving the pointer does
        // not finish.
        bool flag = false;
        try
        {
            // Save the licenced pointer
            this._cfgLicencePlds = A_1;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                base.Dispose(true);
            }
        }
    }
    
    public unsafe string ManagedGUID
    {
        get
        {
            return ManagedAssistant.GuidAsString((byte *)this._cfgLicencePlds + 68);
        }
        set
        {
            ManagedAssistant.CopyGuidFromString((byte *)this._cfgLicencePlds + 68, value);
        }
    }

    public unsafe string LicenceType
    {
        get
        {
            int num = (int)(*((byte *)this._cfgLicencePlds + 108));
            string result = "???";
            // The uint cast turns any negative value into a large one, so a single compare keeps
            // 0–126. For example, type 7 looks up "PLDSLICENCE7", while 127 and above stay "???".
            if ((uint)num <= 126u)
            {
                int num2 = num;
                result = ValidationHelpers.GetLocalisedString("PLDSLICENCE" + num2.ToString());
            }
            return result;
        }
    }

    /// <summary>
    /// A constant column used wherever a key, mandatory or header field is needed; GetDisplayName
    /// labels it as PLDSLicence.
    /// </summary>
    public string DummyLicenceForHeader 
    {
        get
        {
            return "Licence";
        }
    }

    public unsafe LicenceStatusInfo Status
    {
        get
        {
            LicenceStatusInfo licenceStatusInfo = new LicenceStatusInfo();
            licenceStatusInfo.SetValue(*(int *)((byte *)this._cfgLicencePlds + 104));
            return licenceStatusInfo;
        }
    }

    /// <summary>
    /// Always 0, and hidden by IsForDisplay.
    /// </summary>
    public int SoftwareUpgradeLic_LicenseVer
    {
        get
        {
            // Nothing defined for this.
            return 0;
        }
    }

    public unsafe int LicenceEnumType
    {
        get
        {
            return (int)(*((byte *)this._cfgLicencePlds + 108));
        }
    }

    public unsafe bool IsNodalLicence
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return *(int *)((byte *)this._cfgLicencePlds + 120) == 0;
        }
    }

    /// <summary>
    /// Source 1 means WebLM on every version here, so a source of 3 counts as mapped but not as
    /// WebLM.
    /// </summary>
    public unsafe bool IsFromWebLM
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return *(int *)((byte *)this._cfgLicencePlds + 120) == 1;
        }
    }

    public unsafe bool IsMappedLicence
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            int source = *(int *)((byte *)this._cfgLicencePlds + 120);
            switch (source)
            {
                case 2:
                case 3:
                case 4:
                    return true;
                default:
                    return false;
            }
        }
    }

    public unsafe bool IsMappedVirtualLicence
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return *(int *)((byte *)this._cfgLicencePlds + 120) == 4;
        }
    }

    public unsafe CfgLicencePLDS *ConfigObject
    {
        get
        {
            return (CfgLicencePLDS *)this._cfgLicencePlds;
        }
    }

    // PLDS function replicating the ADIDsp function
    public unsafe void DecodeLicences()
    {
        // The same Module1.aagb call on the owning system as ManagedCfgLicence.DecodeLicences.
        Module1.aagb(this._systemdata.GodSystem);
    }

    public override string ToString()
    {
        return this.LicenceType;
    }

    /// <summary>
    /// Must match the single entry returned by GetDefaultDisplayFields.
    /// </summary>
    public override int GetDefaultDisplayFieldCount()
    {
        return 1;
    }

    /// <summary>
    /// Returns LicenceKey, while GetKeyFields names DummyLicenceForHeader as the key field.
    /// </summary>
    public override string GetKeyFieldValue()
    {
        return this.LicenceKey;
    }

    // See overridden method in ManagedRecord.cs
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool IsForDisplay(string name)
    {
        if (name == "ConfigObject" || name == "SoftwareUpgradeLic_LicenseVer")
        {
            return false;
        }
        else
        {
            return base.IsForDisplay(name);
        }
    }

    public override ManagedFieldInfo[] GetKeyFields()
    {
        ManagedFieldInfo[] array = new ManagedFieldInfo[1];
        array[0] = new ManagedFieldInfo("DummyLicenceForHeader", GetDisplayName("DummyLicenceForHeader"));
        return array;
    }

    public override ManagedFieldInfo[] GetMandatoryFields()
    {
        ManagedFieldInfo[] array = new ManagedFieldInfo[1];
        array[0] = new ManagedFieldInfo("DummyLicenceForHeader", GetDisplayName("DummyLicenceForHeader"));
        return array;
    }

    public override string GetDisplayName(string name)
    {
        // Checked before notranslation, so this header is always resolved through the base under
        // the PLDSLicence name.
        if (name == "DummyLicenceForHeader")
            return base.GetDisplayName("PLDSLicence");

        if (GenericTranslationHelper.notranslation)
        {
            return name;
        }

        return base.GetDisplayName(name);
    }

    public override ManagedFieldInfo[] GetDefaultDisplayFields()
    {
        ManagedFieldInfo[] array = new ManagedFieldInfo[1];
        array[0] = new ManagedFieldInfo("DummyLicenceForHeader", GetDisplayName("DummyLicenceForHeader"));
        return array;
    }

    /// <summary>
    /// Copies only the licence key.
    /// </summary>
    public void CopyPartialData(ManagedCfgLicencePLDS lic)
    {
        LicenceKey = lic.LicenceKey;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsVirtual()
    {
        return *((byte *)this._cfgLicencePlds + 116) == 1;
    }
}
