using System.Collections;

// The NTP servers and daylight saving periods of the time settings, held in the native records.
public partial class ManagedCfgTimeHandling
{
	public ArrayList NtpServers
	{
		get { unsafe { return ManagedRecord.ReadSingleBarStringList(new string(_cfgTimeHandling->NtpServers)); } }
		set { unsafe { ManagedAssistant.CopyManagedString(_cfgTimeHandling->NtpServers, ManagedRecord.WriteSingleBarStringList(value), 256); } }
	}

	/// <summary>
	/// The daylight saving periods, each over its slot in the native record. Setting copies up to
	/// 10 periods into the slots.
	/// </summary>
	public ArrayList TimeADSTDatePairList
	{
		get { unsafe { return ManagedCfgBasicTimeHandling.ReadPairs(&_cfgTimeHandling->adstDatePairs, _cfgTimeHandling->adstDatePairCount); } }
		set { unsafe { _cfgTimeHandling->adstDatePairCount = ManagedCfgBasicTimeHandling.WritePairs(&_cfgTimeHandling->adstDatePairs, value); } }
	}
}

public partial class ManagedCfgBasicTimeHandling
{
	private ManagedRecord _parent;

	public unsafe ManagedCfgBasicTimeHandling(CfgBasicTimeHandling* basicTimeHandling, ManagedRecord parent)
	{
		_cfgBasicTimeHandling = basicTimeHandling;
		_parent = parent;
	}

	public ArrayList TimeADSTDatePairList
	{
		get { unsafe { return ReadPairs(&_cfgBasicTimeHandling->adstDatePairs, _cfgBasicTimeHandling->adstDatePairCount); } }
		set { unsafe { _cfgBasicTimeHandling->adstDatePairCount = WritePairs(&_cfgBasicTimeHandling->adstDatePairs, value); } }
	}

	internal static unsafe ArrayList ReadPairs(CfgTimeADSTDatePairs* pairs, int count)
	{
		ArrayList list = new ArrayList();
		for (int i = 0; i < count && i < CfgTimeADSTDatePairs.Count; i++)
		{
			list.Add(new ManagedTimeADSTDatePair((*pairs)[i]));
		}
		return list;
	}

	internal static unsafe int WritePairs(CfgTimeADSTDatePairs* pairs, ArrayList list)
	{
		int count = 0;
		foreach (ManagedTimeADSTDatePair pair in list)
		{
			if (count == CfgTimeADSTDatePairs.Count)
				break;
			*(*pairs)[count] = *pair.TimeADSTDatePair;
			count++;
		}
		return count;
	}
}
