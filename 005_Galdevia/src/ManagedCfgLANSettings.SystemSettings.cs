using System.Collections;

/// <summary>
/// The part of the LAN settings that the other parts use: the record over one LAN port of the
/// system record, its DHCP modes and its DHCP address pools.
/// </summary>
public partial class ManagedCfgLANSettings
{
	/// <summary>
	/// The DHCP mode of the port, as the native field holds it.
	/// </summary>
	public enum DHCPModeEnum
	{
		DHCP_Automatic,
		DHCP_Server,
		DHCP_Disabled,
		DHCP_DialIn,
		DHCP_Client
	}

	private unsafe class IPMaskValidator2v1 : ValidatorBase
	{
		public IPMaskValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
	}

	private unsafe class IPAddressValidator2v1 : ValidatorBase
	{
		public IPAddressValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
	}

	private unsafe class PrimaryTranslationIPAddrValidator2v1 : ValidatorBase
	{
		public PrimaryTranslationIPAddrValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
	}

	private unsafe class IsDHCPModeAutomaticValidator2v1 : ValidatorBase
	{
		public IsDHCPModeAutomaticValidator2v1() : base(SystemSettingsValidatorVersions.V21, ValidationErrorType.Error) { }
	}

	private unsafe class ConnectivityValidator4v0 : ValidatorBase
	{
		public ConnectivityValidator4v0() : base(SystemSettingsValidatorVersions.V40, ValidationErrorType.Error) { }
	}

	private unsafe class StunServerFqdnValidator9v0 : ValidatorBase
	{
		public StunServerFqdnValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
	}

	private unsafe class PublicIPAddrValidator9v0 : ValidatorBase
	{
		public PublicIPAddrValidator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
	}

	private unsafe class PublicIPAddrLAN2Validator9v0 : ValidatorBase
	{
		public PublicIPAddrLAN2Validator9v0() : base(SystemSettingsValidatorVersions.V90, ValidationErrorType.Error) { }
	}

	public unsafe ManagedCfgLANSettings(ManagedRecord parent, CfgLANSettings* lanSettings) : base(parent)
	{
		_lanSettings = lanSettings;
	}

	/// <summary>
	/// The port's DHCP address pools, each over its slot in the native record, so a change to a
	/// pool is a change to the record. Setting copies up to 8 pools into the slots.
	/// </summary>
	public unsafe ArrayList DHCPPools
	{
		get
		{
			ArrayList pools = new ArrayList();
			for (int i = 0; i < _lanSettings->DHCPPoolCount; i++)
			{
				pools.Add(new ManagedDHCPAddressPool((DHCPAddressPool*)(_lanSettings->DHCPPoolData + i * sizeof(DHCPAddressPool))));
			}
			return pools;
		}
		set
		{
			int count = 0;
			foreach (ManagedDHCPAddressPool pool in value)
			{
				if ((count + 1) * sizeof(DHCPAddressPool) > 160)
					break;
				*(DHCPAddressPool*)(_lanSettings->DHCPPoolData + count * sizeof(DHCPAddressPool)) = *pool.PoolData;
				count++;
			}
			_lanSettings->DHCPPoolCount = count;
		}
	}
}

/// <summary>
/// The DHCP mode of a LAN port.
/// </summary>
public class DHCPModeInfo : CoreServices.GenericEnumClass<ManagedCfgLANSettings.DHCPModeEnum>
{
	public override object Translate2(int value)
	{
		DHCPModeInfo info = new DHCPModeInfo();
		info.SetValue(value);
		return info;
	}
}
