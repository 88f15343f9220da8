using System;

// The partner settings of a time profile over their native data, and their reading from the
// single bar text ToSingleBarString writes.
public partial class ManagedCfgPartnerTimeProfile
{
	/// <summary>
	/// The partner settings the time profile names by index.
	/// </summary>
	public unsafe ManagedCfgPartnerTimeProfile(int index, ManagedRecord parent) : base(parent)
	{
		_cfgPartnerTimeProfile = NativeMethods.GetPartnerTimeProfile(index);
	}

	public unsafe ManagedCfgPartnerTimeProfile(CfgPartnerTimeProfile* cfgPartnerTimeProfile, ManagedRecord parent) : base(parent)
	{
		_cfgPartnerTimeProfile = cfgPartnerTimeProfile;
	}

	/// <summary>
	/// Reads "Valid|" followed by the actions as WriteAAActions writes them.
	/// </summary>
	public void FromSingleBarString(string value)
	{
		int bar = value.IndexOf('|');
		if (bar < 0)
			return;
		Valid = Convert.ToBoolean(value.Substring(0, bar));
		ReadAAActions(value.Substring(bar + 1));
	}
}
