// Native functions of the user rights and short code records.
using System;

public static unsafe partial class NativeMethods
{
	/// <summary>
	/// Allocates zeroed native memory of the given size.
	/// </summary>
	public static void* @new(uint size)
	{
		return Module1.@new(size);
	}

	/// <summary>
	/// Constructs a user rights record in place: empty, with the default flags set.
	/// </summary>
	public static CfgUserRestrictions* ConstructUserRestrictions(CfgUserRestrictions* memory, int a, bool b, int c, int d)
	{
		*memory = default(CfgUserRestrictions);
		memory->SetDefaultFlags();
		return memory;
	}

	/// <summary>
	/// The kind of changes a user rights record allows: agent changes when agent mode is set.
	/// </summary>
	public static CfgUserRestrictions.UserRightType GetAllowedChanges(CfgUserRestrictions* rights)
	{
		return rights->AgentMode == 1 ? CfgUserRestrictions.UserRightType.RTAgent : CfgUserRestrictions.UserRightType.RTNone;
	}

	public static bool IsCallBarred(CfgUserRestrictions* rights)
	{
		return Module1.GetCallBar(rights);
	}

	public static void SetCallBar(CfgUserRestrictions* rights)
	{
		Module1.SetCallBar(rights);
	}

	public static void ClearCallBar(CfgUserRestrictions* rights)
	{
		Module1.ClearCallBar(rights);
	}

	/// <summary>
	/// The short code of the list whose code equals the given one, or null.
	/// </summary>
	public static CfgShortCode* FindShortCode(OSIndirectList* list, char* code, bool ignoreCase)
	{
		string wanted = new string(code);
		for (int i = 0; i < list->count; i++)
		{
			CfgShortCode* shortCode = (CfgShortCode*)osindal_get_item((OSLink*)list, i);
			if (string.Compare(new string(shortCode->code), wanted, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0)
				return shortCode;
		}
		return null;
	}

	/// <summary>
	/// The item at the index of an indirect list (passed as its head link), or null when the list
	/// has no such item.
	/// </summary>
	public static void* osindal_get_item(OSLink* list, int index)
	{
		if (list->next == null)
			return null;
		int i = 0;
		for (OSLink* link = list->next; link != list; link = link->next, i++)
		{
			if (i == index)
				return ((OSIndirectLink*)link)->item;
		}
		return null;
	}
}
