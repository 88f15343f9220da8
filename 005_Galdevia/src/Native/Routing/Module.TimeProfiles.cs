using System;
using System.Collections;

/// <summary>
/// Native memory of the time entries (zeroed).
/// </summary>
public static unsafe class CU
{
	public static void* new_(uint size)
	{
		return CoreServices.Module1.@new(size);
	}
}

/// <summary>
/// Native constructors and copies of the partner records. A copy copies the whole record.
/// </summary>
public static unsafe class Module
{
	public static CfgPartnerNumberList* new_CfgPartnerNumberList()
	{
		return (CfgPartnerNumberList*)CoreServices.Module1.@new((uint)sizeof(CfgPartnerNumberList));
	}

	public static void CfgPartnerNumberList_clrCopy(CfgPartnerNumberList* destination, CfgPartnerNumberList* source)
	{
		*destination = *source;
	}

	public static CfgPartnerTimeProfile* new_CfgPartnerTimeProfile()
	{
		return (CfgPartnerTimeProfile*)CoreServices.Module1.@new((uint)sizeof(CfgPartnerTimeProfile));
	}

	public static void CfgPartnerTimeProfile_clrCopy(CfgPartnerTimeProfile* destination, CfgPartnerTimeProfile* source)
	{
		*destination = *source;
	}

	/// <summary>
	/// Copies the action from source to destination.
	/// </summary>
	public static void CfgAutoAttAction_clrCopy(CfgAutoAttAction* source, CfgAutoAttAction* destination, bool merge)
	{
		*destination = *source;
	}
}

/// <summary>
/// The partner settings of the time profiles, which the profiles name by index (from 1; 0 is
/// none).
/// </summary>
public static unsafe partial class NativeMethods
{
	private static ArrayList _partnerTimeProfiles = new ArrayList();

	/// <summary>
	/// New empty partner settings; returns their index.
	/// </summary>
	public static int NewPartnerTimeProfile()
	{
		_partnerTimeProfiles.Add((IntPtr)Module.new_CfgPartnerTimeProfile());
		return _partnerTimeProfiles.Count;
	}

	public static CfgPartnerTimeProfile* GetPartnerTimeProfile(int index)
	{
		return (CfgPartnerTimeProfile*)(IntPtr)_partnerTimeProfiles[index - 1];
	}

	/// <summary>
	/// The partner settings at the index take a copy of the given ones.
	/// </summary>
	public static void SetPartnerTimeProfile(int index, CfgPartnerTimeProfile* partnerTimeProfile)
	{
		Module.CfgPartnerTimeProfile_clrCopy(GetPartnerTimeProfile(index), partnerTimeProfile);
	}
}
