using System.Runtime.InteropServices;

// The firewall entry's construction over its native rule and the release of a rule it owns, and
// the validators of its fields: match data and mask are 16 bytes of hex digits, notes hold neither
// list separator.
public partial class ManagedCfgFirewallEntry
{
	private static readonly unsafe char* Version21 = (char*)Marshal.StringToHGlobalUni("2.1");
	private static readonly unsafe char* InvalidNameCharacter = (char*)Marshal.StringToHGlobalUni("InvalidNameCharacter");
	private static readonly unsafe char* InvalidHexData = (char*)Marshal.StringToHGlobalUni("InvalidHexData");

	private class NotesInfoStrValidator2v1 : StringValidatorBase
	{
		public unsafe NotesInfoStrValidator2v1() : base(@"^[^|;]*$", InvalidNameCharacter, Version21, ValidationErrorType.Information) { }
	}

	private class MatchDataErrStrValidator2v1 : StringValidatorBase
	{
		public unsafe MatchDataErrStrValidator2v1() : base(@"^[0-9A-Fa-f]{32}$", InvalidHexData, Version21, ValidationErrorType.Error) { }
	}

	private class MatchMaskErrStrValidator2v1 : StringValidatorBase
	{
		public unsafe MatchMaskErrStrValidator2v1() : base(@"^[0-9A-Fa-f]{32}$", InvalidHexData, Version21, ValidationErrorType.Error) { }
	}

	/// <summary>
	/// Wraps a rule of the parent's firewall profile; with cloned true the entry owns the rule and
	/// frees it when disposed.
	/// </summary>
	public unsafe ManagedCfgFirewallEntry(CfgFirewallEntry* cfgFirewallEntry, ManagedRecord parent, bool cloned)
		: base(parent)
	{
		_cfgFirewallEntry = cfgFirewallEntry;
		_cloned = cloned;
		infoStr21_Notes = new NotesInfoStrValidator2v1();
		errStr21_MatchData = new MatchDataErrStrValidator2v1();
		errStr21_MatchMask = new MatchMaskErrStrValidator2v1();
	}

	~ManagedCfgFirewallEntry()
	{
		Dispose(false);
	}

	private unsafe void ReleaseNativeEntry()
	{
		if (_cloned && (_cfgFirewallEntry != null))
		{
			CoreServices.CfgModule.Delete(_cfgFirewallEntry);
			_cfgFirewallEntry = null;
		}
	}
}
