using System.Collections;

// The short codes a record holds in its native short code list (pShortCodeList).
public abstract partial class ManagedRecord
{
	/// <summary>
	/// The record's short codes, each a new wrapper over its item of the native list, with this
	/// record as its parent; empty for a record without a list. Setting replaces the list with
	/// copies of the given short codes.
	/// </summary>
	public unsafe ArrayList ShortCodes
	{
		get
		{
			ArrayList list = new ArrayList();
			if (pShortCodeList == null)
				return list;
			for (int i = 0; i < pShortCodeList->count; i++)
			{
				CfgShortCode* sc = (CfgShortCode*)NativeMethods.osindal_get_item((OSLink*)pShortCodeList, i);
				list.Add(new ManagedCfgShortCode(_systemdata, this, sc));
			}
			return list;
		}
		set
		{
			*pShortCodeList = default(OSIndirectList);
			foreach (ManagedCfgShortCode shortCode in value)
			{
				CfgShortCode* copy = (CfgShortCode*)NativeMethods.@new((uint)sizeof(CfgShortCode));
				*copy = *shortCode.ConfigObject;
				pShortCodeList->Add(copy);
			}
		}
	}

	/// <summary>
	/// The platform of the record's system.
	/// </summary>
	public unsafe int PlatformType
	{
		get { return _systemdata.GodSystem->PlatformType; }
	}
}
