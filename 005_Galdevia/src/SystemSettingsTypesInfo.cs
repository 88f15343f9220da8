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

/// <summary>
/// A ring sequence as the telephony settings hold it, numbered as mRingSeq so the two cast into
/// each other.
/// </summary>
public enum RingSeq
{
	DefaultRing = 0,
	RingNormal = 1,
	RingType1 = 2,
	RingType2 = 3,
	RingType3 = 4,
	RingType4 = 5,
	RingType5 = 6,
	RingType6 = 7,
	RingType7 = 8,
	RingType8 = 9,
	RingType9 = 10,
	RingType0 = 11
}

/// <summary>
/// Wraps a ring sequence, holding it as RingSeq and giving it as mRingSeq.
/// </summary>
public class RingSeqInfo
{
	private RingSeq _seq;

	public RingSeqInfo(RingSeq seq)
	{
		_seq = seq;
	}

	public RingSeqInfo(mRingSeq seq)
	{
		_seq = (RingSeq)seq;
	}

	public mRingSeq Seq
	{
		get { return (mRingSeq)_seq; }
	}
}

/// <summary>
/// The echo return loss of the telephony settings.
/// </summary>
public class ManagedERLTypeInfo : CoreServices.GenericEnumClass<ManagedERLType>
{
	public override object Translate2(int value)
	{
		ManagedERLTypeInfo info = new ManagedERLTypeInfo();
		info.SetValue(value);
		return info;
	}
}

/// <summary>
/// The non-linear processor mode of the telephony settings.
/// </summary>
public class ManagedNLPTypeInfo : CoreServices.GenericEnumClass<ManagedNLPType>
{
	public override object Translate2(int value)
	{
		ManagedNLPTypeInfo info = new ManagedNLPTypeInfo();
		info.SetValue(value);
		return info;
	}
}
