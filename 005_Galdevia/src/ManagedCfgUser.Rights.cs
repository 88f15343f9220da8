using System.Collections;

/// <summary>
/// The members of a user that the user rights records call: the user's park-and-page settings
/// and its hunt group lists as text.
/// </summary>
public unsafe partial class ManagedCfgUser
{
	public ManagedCfgParkAndPage ParkAndPage1
	{
		get { return new ManagedCfgParkAndPage(ObjectsManagedSystem(), &Settings->ParkAndPage1); }
	}

	public ManagedCfgParkAndPage ParkAndPage2
	{
		get { return new ManagedCfgParkAndPage(ObjectsManagedSystem(), &Settings->ParkAndPage2); }
	}

	public ManagedCfgParkAndPage ParkAndPage3
	{
		get { return new ManagedCfgParkAndPage(ObjectsManagedSystem(), &Settings->ParkAndPage3); }
	}

	/// <summary>
	/// The GUIDs (as hex text) of the hunt groups named in a text written by WriteHuntGroups;
	/// names of no hunt group are left out.
	/// </summary>
	public static ArrayList ReadHuntGroups(string value, ManagedCfgSystem system)
	{
		ArrayList guids = new ArrayList();
		foreach (string name in ReadSingleBarStringList(value))
		{
			ManagedCfgHuntGroup group = system.GetHuntGroupRecord(name);
			if (group != null)
				guids.Add(group.GetGuidValueAsHexStr());
		}
		return guids;
	}

	/// <summary>
	/// The names of the hunt groups, each followed by "|".
	/// </summary>
	public static string WriteHuntGroups(ArrayList groups)
	{
		ArrayList names = new ArrayList();
		foreach (ManagedCfgHuntGroup group in groups)
			names.Add(group.Name);
		return WriteSingleBarStringList(names);
	}
}
