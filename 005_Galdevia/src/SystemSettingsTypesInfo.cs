// Enums and enum wrappers of the system settings records.

/// <summary>
/// How a LAN port keeps NAT mappings open (hosted NAT traversal): the native field holds 1 for
/// UDP and 3 for TCP.
/// </summary>
public enum HntEnableEnum
{
	HNT_ENABLE_DISABLED = 0,
	HNT_ENABLE_UDP = 1,
	HNT_ENABLE_TCP = 2
}

/// <summary>
/// The agent that answers for the system: SNMP when the SNMP server is enabled.
/// </summary>
public enum ClientAgentType
{
	None = 0,
	SNMP = 1
}

/// <summary>
/// The encryption of a wireless LAN.
/// </summary>
public class EncryptionInfo : CoreServices.GenericEnumClass<Encryption>
{
	public override object Translate2(int value)
	{
		EncryptionInfo info = new EncryptionInfo();
		info.SetValue(value);
		return info;
	}
}
