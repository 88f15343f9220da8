using System.Collections;

// The lists of a user rights template that its other parts read and write.
public unsafe partial class ManagedCfgUserRights
{
	private ArrayList _dssKeys = new ArrayList();

	/// <summary>
	/// The template's button programming (ManagedDSSKey), as a user's.
	/// </summary>
	public ArrayList DSSKeys
	{
		get { return _dssKeys; }
		set { _dssKeys = value; }
	}

	/// <summary>
	/// The GUIDs (as hex text) of the hunt groups whose missed calls the users log, held in the
	/// record's native list.
	/// </summary>
	public ArrayList LogMissedCallsForHGGuidList
	{
		get
		{
			ArrayList guids = new ArrayList();
			OSIndirectList* list = &_cfgUserRestrictions->LogMissedCallsForHG;
			for (int i = 0; i < list->count; i++)
				guids.Add(ManagedAssistant.GuidAsString((byte*)NativeMethods.osindal_get_item((OSLink*)list, i)));
			return guids;
		}
		set
		{
			_cfgUserRestrictions->LogMissedCallsForHG = default(OSIndirectList);
			foreach (string guid in value)
			{
				byte* item = (byte*)NativeMethods.@new(16u);
				ManagedAssistant.CopyGuidFromString(item, guid);
				_cfgUserRestrictions->LogMissedCallsForHG.Add(item);
			}
		}
	}

	/// <summary>
	/// The hunt groups of LogMissedCallsForHGGuidList.
	/// </summary>
	public ArrayList LogMissedCallsForHG
	{
		get
		{
			ArrayList guids = LogMissedCallsForHGGuidList;
			ArrayList groups = new ArrayList();
			foreach (ManagedCfgHuntGroup group in ObjectsManagedSystem().HuntGroups())
			{
				if (guids.Contains(group.GetGuidValueAsHexStr()))
					groups.Add(group);
			}
			return groups;
		}
	}
}
