using System;

// Parts of the lines family that its files use and no file holds: the IP Office line's account
// settings, the PPP settings' constructor, and the E1 R2 and PPP type wrappers.

namespace IPOfficeAPI2
{
	public partial class ManagedCfgIPOLine
	{
		public unsafe string AccountName
		{
			get { return new string(_cfgLine->AccountName); }
			set { ManagedAssistant.CopyManagedString(_cfgLine->AccountName, value, 32); }
		}

		public unsafe string Password
		{
			get { return new string(_cfgLine->Password); }
			set { ManagedAssistant.CopyManagedString(_cfgLine->Password, value, 32); }
		}

		public unsafe string RemoteSystemName
		{
			get { return new string(_cfgLine->RemoteSystemName); }
			set { ManagedAssistant.CopyManagedString(_cfgLine->RemoteSystemName, value, 32); }
		}
	}
}

public partial class ManagedCfgPPP
{
	/// <summary>
	/// The PPP settings held inside the parent's native record (a RAS or L2TP tunnel record).
	/// </summary>
	public unsafe ManagedCfgPPP(CfgPPP* ppp, ManagedRecord parent) : base(parent)
	{
		_cfgPPP = ppp;
	}
}

/// <summary>
/// The header compression of a PPP link, as bits: VJ, IPHC, or both.
/// </summary>
[Flags]
public enum PPPHeaderCompressionModeEnum
{
	mPPPNoHeaderCompression = 0,
	mPPPVJEnable = 1,
	mPPPIPHCEnable = 2,
	mPPPBothEnable = 3
}

public class ManagedE1R2SignallingTypeInfo : GenericEnumClass<ManagedE1R2SignallingType>
{
	public override object Translate2(int value)
	{
		ManagedE1R2SignallingTypeInfo info = new ManagedE1R2SignallingTypeInfo();
		info.SetValue(value);
		return info;
	}
}

public class ManagedE1R2DialTypeInfo : GenericEnumClass<ManagedE1R2DialType>
{
	public override object Translate2(int value)
	{
		ManagedE1R2DialTypeInfo info = new ManagedE1R2DialTypeInfo();
		info.SetValue(value);
		return info;
	}
}
