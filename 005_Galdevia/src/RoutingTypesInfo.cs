// Enum wrappers of the routing and data networking records: each holds one value of its enum and
// shows it by its localised member name (GenericEnumClass).

public class IKEexchangeTypeInfo : CoreServices.GenericEnumClass<IKEexchangeType>
{
	/// <summary>
	/// Returns a new wrapper of this same class holding the value, rather than the bare enum value,
	/// so the caller gets an object it can show and translate again. The int goes to SetValue
	/// without any check here.
	/// </summary>
	public override object Translate2(int value)
	{
		IKEexchangeTypeInfo retType = new IKEexchangeTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

/// <summary>
/// Follows the same pattern as IKEexchangeTypeInfo for the cipher enum: Translate2 gives an
/// IKECipherTypeInfo.
/// </summary>
public class IKECipherTypeInfo : CoreServices.GenericEnumClass<IKECipherType>
{
	public override object Translate2(int value)
	{
		IKECipherTypeInfo retType = new IKECipherTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

public class IKEHashTypeInfo : CoreServices.GenericEnumClass<IKEHashType>
{
	public override object Translate2(int value)
	{
		IKEHashTypeInfo retType = new IKEHashTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

public class DHGroupTypeInfo : CoreServices.GenericEnumClass<DHGroupType>
{
	public override object Translate2(int value)
	{
		DHGroupTypeInfo retType = new DHGroupTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

/// <summary>
/// The wrapped enum is mLifeType, which is not named after the class. Translate2 still returns a
/// LifeTypeInfo.
/// </summary>
public class LifeTypeInfo : CoreServices.GenericEnumClass<mLifeType>
{
	public override object Translate2(int value)
	{
		LifeTypeInfo retType = new LifeTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

public class IPSecProtTypeInfo : CoreServices.GenericEnumClass<IPSecProtType>
{
	public override object Translate2(int value)
	{
		IPSecProtTypeInfo retType = new IPSecProtTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

public class IPSecCipherTypeInfo : CoreServices.GenericEnumClass<IPSecCipherType>
{
	public override object Translate2(int value)
	{
		IPSecCipherTypeInfo retType = new IPSecCipherTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

public class IPSecHashTypeInfo : CoreServices.GenericEnumClass<IPSecHashType>
{
	public override object Translate2(int value)
	{
		IPSecHashTypeInfo retType = new IPSecHashTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

public class FirewallDirectionInfo : CoreServices.GenericEnumClass<FirewallDirection>
{
	public override object Translate2(int value)
	{
		FirewallDirectionInfo retType = new FirewallDirectionInfo();
		retType.SetValue(value);
		return retType;
	}
}

/// <summary>
/// Wraps mFrameLinkType, and Translate2 returns a FrameLinkTypeInfo.
/// </summary>
public class FrameLinkTypeInfo : CoreServices.GenericEnumClass<mFrameLinkType>
{
	public override object Translate2(int value)
	{
		FrameLinkTypeInfo retType = new FrameLinkTypeInfo();
		retType.SetValue(value);
		return retType;
	}
}

/// <summary>
/// The class is named BearerCapabilityInfo but wraps BearerCap.
/// </summary>
public class BearerCapabilityInfo : CoreServices.GenericEnumClass<BearerCap>
{
	public override object Translate2(int value)
	{
		BearerCapabilityInfo retType = new BearerCapabilityInfo();
		retType.SetValue(value);
		return retType;
	}
}

/// <summary>
/// One RIP mode of a LAN or a RAS, shown by its localised name.
/// </summary>
public class RIPModeInfo
{
	/// <summary>
	/// Only the constructor sets this field, so a RIPModeInfo keeps one mode for its whole life.
	/// </summary>
	RIPModeEnum _mode;

	public RIPModeInfo(RIPModeEnum aMode)
	{
		_mode = aMode;
	}

	public RIPModeEnum Mode
	{
		get { return _mode; }
	}

	public override string ToString()
	{
		// The localisation key is the enum member name. For a value with no named member,
		// Enum.ToString gives its number as text, so the lookup uses those digits as the key.
		return ValidationHelpers.GetLocalisedString(_mode.ToString());
	}
}
