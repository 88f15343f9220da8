namespace CoreServices
{
	/// <summary>
	/// The SNMP settings of a system over their place in the system record.
	/// </summary>
	public partial class ManagedCfgSNMPSettings
	{
		public unsafe ManagedCfgSNMPSettings(ManagedRecord parent, CfgSNMPSettings* snmpSettings) : base(parent)
		{
			_parentRecord = parent;
			_snmpSettings = snmpSettings;
		}
	}
}
