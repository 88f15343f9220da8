/*
 * Exposes the fields of an unmanaged CfgSNMPSettings struct, reached through a raw pointer, as
 * managed properties: the server agent switch and port, communities, five trap destinations with
 * their SNMPv3 credentials, and three QOS values. Nearly every getter and setter dereferences
 * _snmpSettings directly, so SNMPSettings must be assigned a valid pointer before anything else is
 * touched. Strings go into fixed buffers through ManagedAssistant.CopyManagedString with an
 * explicit length, and enum-like values travel as managed wrapper objects that are stored as
 * bytes. GetLinkedProperties and SkipFieldValidation override ContainedValidatedRecord hooks and
 * read the live struct to decide which fields are validated. ParameterNames and
 * ToSingleBarString_v5onwards emit a matching header and value row for the QOS fields.
 */
using System;
using System.Net;
using System.Collections;
using System.Windows.Forms;

namespace CoreServices
{
	public partial class ManagedCfgSNMPSettings : ContainedValidatedRecord
	{
		/// <summary>
		/// One validator instance per field, created with each record; these fields are readonly,
		/// so each record keeps the same validator objects for its whole lifetime.
		/// </summary>
		private readonly SNMPServerPortValidator2v1 null_SNMPServerPort = new SNMPServerPortValidator2v1();
		private readonly SNMPServerROCommunityValidator2v1 null_SNMPServerROCommunity = new SNMPServerROCommunityValidator2v1();
		private readonly SNMPTrapDest1IPAddressValidator2v1 null_SNMPTrapDest1IPAddress = new SNMPTrapDest1IPAddressValidator2v1();
		private readonly SNMPTrapDest2IPAddressValidator2v1 null_SNMPTrapDest2IPAddress = new SNMPTrapDest2IPAddressValidator2v1();
		private readonly SNMPTrapDest1PortValidator2v1 null_SNMPTrapDest1Port = new SNMPTrapDest1PortValidator2v1();
		private readonly SNMPTrapDest2PortValidator2v1 null_SNMPTrapDest2Port = new SNMPTrapDest2PortValidator2v1();
		private readonly SNMPTrapDest1CommunityValidator2v1 null_SNMPTrapDest1Community = new SNMPTrapDest1CommunityValidator2v1();
		private readonly SNMPTrapDest2CommunityValidator2v1 null_SNMPTrapDest2Community = new SNMPTrapDest2CommunityValidator2v1();
		/// <summary>
		/// Int copies of the port values, written by the port setters before the value is narrowed
		/// to UInt16. They keep the value as given: setting 70000 stores 70000 here but 4464 (70000
		/// - 65536) in the struct.
		/// </summary>
		private int isnmp_server_port;
		private int isnmp_trapDest1_port;
		private int isnmp_trapDest2_port;
		private int isnmp_trapDest3_port;
		private int isnmp_trapDest4_port;
		private int isnmp_trapDest5_port;
		private ManagedTrapFormat isnmp_trapDest1_format;
		private ManagedTrapFormat isnmp_trapDest2_format;
		private ManagedTrapFormat isnmp_trapDest3_format;
		private ManagedTrapFormat isnmp_trapDest4_format;
		private ManagedTrapFormat isnmp_trapDest5_format;
		/// <summary>
		/// Points at the struct that every property reads and writes. It stays null until the
		/// SNMPSettings setter runs. Nothing in this class allocates or frees the memory, so the
		/// struct must outlive this record.
		/// </summary>
		private unsafe CfgSNMPSettings* _snmpSettings;
		private ManagedRecord _parentRecord;

		/// <summary>
		/// Returns the names of properties whose validation depends on prop. Only
		/// "SNMPServerEnable" yields entries (the server port and read-only community); any other
		/// name, including null, gets a new empty list. The list is built fresh on every call, so
		/// callers may modify it.
		/// </summary>
		public override ArrayList GetLinkedProperties(String prop)
		{
			ArrayList lp = new ArrayList();

			if (prop == "SNMPServerEnable")
			{
				lp.Add("SNMPServerPort");
				lp.Add("SNMPServerROCommunity");
			}
					
			return lp;
        }

		// If the user cannot enter data for this field
		// then this method must return TRUE
		unsafe public override bool SkipFieldValidation(String prop)
		{
            // The server port and both communities skip validation whenever agenttype differs from
            // ClientAgentType.SNMP. Otherwise they fall through to the final return and are
            // validated.
            if (prop == "SNMPServerPort")
				{
                    // agenttype is a raw byte, so the enum is cast to byte for the comparison; any
                    // other stored value, not just zero, counts as server disabled.
                    if (_snmpSettings->agenttype != (byte)ClientAgentType.SNMP)
						return true;
				}

            if (prop == "SNMPServerROCommunity")
				{
                    if (_snmpSettings->agenttype != (byte)ClientAgentType.SNMP)
						return true;
				}

            if (prop == "SNMPServerRWCommunity")
				{
                    if (_snmpSettings->agenttype != (byte)ClientAgentType.SNMP)
						return true;
				}

			if (prop == "SNMPTrapDest1Port")
				{
					if (SNMPTrapDest1IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest1Community")
				{
					if (SNMPTrapDest1IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest1EventMask")
				{
					if (SNMPTrapDest1IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest2Port")
				{
					if (SNMPTrapDest2IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest2Community")
				{
					if (SNMPTrapDest2IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest2EventMask")
				{
					if (SNMPTrapDest2IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest3Port")
				{
					if (SNMPTrapDest3IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest3Community")
				{
					if (SNMPTrapDest3IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest3EventMask")
				{
					if (SNMPTrapDest3IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest4Port")
				{
					if (SNMPTrapDest4IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest4Community")
				{
					if (SNMPTrapDest4IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest4EventMask")
				{
					if (SNMPTrapDest4IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest5Port")
				{
					if (SNMPTrapDest5IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest5Community")
				{
					if (SNMPTrapDest5IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			if (prop == "SNMPTrapDest5EventMask")
				{
					if (SNMPTrapDest5IPAddress.Equals(IPAddress.Any))
						return true;
				}
			
			// Any property not matched above (IP addresses, FQDNs, formats, SNMPv3 fields, QOS
			// values) and any matched one whose condition is false is validated.
			return false;
		}


		/// <summary>
		/// True only when the stored byte equals ClientAgentType.SNMP. The setter stores
		/// Convert.ToByte(bool), which is 1 for true and 0 for false.
		/// </summary>
		unsafe public bool SNMPServerEnable
		{
			get { return _snmpSettings->agenttype == (byte)ClientAgentType.SNMP; }
			set { _snmpSettings->agenttype = Convert.ToByte(value); }
		}

		unsafe public uint SNMPServerPort
		{
			get { return _snmpSettings->snmpPort; }
			// The struct field is 16 bits, so the cast keeps only the low 16 bits: 65536 is stored
			// as 0 and 70000 as 4464. The getter then returns that truncated value widened to
			// uint, not the int copy kept in isnmp_server_port.
			set { isnmp_server_port = (int)value; _snmpSettings->snmpPort = (UInt16) value; }
		}

		unsafe public String SNMPServerROCommunity
		{
			get { return new String(_snmpSettings->similarcommunity); }
			// The getter builds a string from the buffer up to its first null character. The
			// setter passes a length of 33 for community buffers; FQDN buffers below use 256, and
			// user names and passwords use 32.
			set { ManagedAssistant.CopyManagedString(_snmpSettings->similarcommunity, value, 33); }
		}

		unsafe public String SNMPServerRWCommunity
		{
			get { return new string(_snmpSettings->diffcommunity); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->diffcommunity, value, 33); }
		}

		unsafe public String SNMPTrapDest1fqdn
		{
			get { return new string(_snmpSettings->trapDest1); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest1, value, 256); }
		}

		unsafe public String SNMPTrapDest2fqdn
		{
			get { return new string(_snmpSettings->trapDest2); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest2, value, 256); }
		}

		unsafe public String SNMPTrapDest3fqdn
		{
			get { return new string(_snmpSettings->trapDest3); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest3, value, 256); }
		}

		unsafe public String SNMPTrapDest4fqdn
		{
			get { return new string(_snmpSettings->trapDest4); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest4, value, 256); }
		}

		unsafe public String SNMPTrapDest5fqdn
		{
			get { return new string(_snmpSettings->trapDest5); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest5, value, 256); }
		}

		unsafe public IPAddress SNMPTrapDest1IPAddress
		{
			get { return new IPAddress((UInt32) IPAddress.NetworkToHostOrder((Int32) _snmpSettings->trapDest1ip)); }
			set { _snmpSettings->trapDest1ip = (UInt32) IPAddress.HostToNetworkOrder((Int32) value.Address); }
		}

		unsafe public uint SNMPTrapDest1Port
		{
			get { return _snmpSettings->trapDest1Port; }
			// Same narrowing as the server port: the struct keeps only the low 16 bits, while
			// isnmp_trapDest1_port keeps the full value.
			set { isnmp_trapDest1_port = (int)value; _snmpSettings->trapDest1Port = (UInt16) value; }
		}

		unsafe public String SNMPTrapDest1Community
		{
			get { return new string(_snmpSettings->trapDest1community); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest1community, value, 33); }
		}

		/// <summary>
		/// The event mask is copied through unchanged as a raw 32-bit value; the bits' meanings are
		/// defined by the struct's consumer.
		/// </summary>
		unsafe public uint SNMPTrapDest1EventMask
		{
			get { return _snmpSettings->SNMP_TrapDest1_EventMask; }
			set { _snmpSettings->SNMP_TrapDest1_EventMask = value; }
		}

		unsafe public IPAddress SNMPTrapDest2IPAddress
		{
			get { return new IPAddress((UInt32) IPAddress.NetworkToHostOrder((Int32) _snmpSettings->trapDest2ip)); }
			set { _snmpSettings->trapDest2ip = (UInt32) IPAddress.HostToNetworkOrder((Int32) value.Address); }
		}

		unsafe public uint SNMPTrapDest2Port
		{
			get { return _snmpSettings->trapDest2Port; }
			set { isnmp_trapDest2_port = (int)value; _snmpSettings->trapDest2Port = (UInt16) value; }
		}

		unsafe public String SNMPTrapDest2Community
		{
			get { return new string(_snmpSettings->trapDest2community); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest2community, value, 33); }
		}

		unsafe public uint SNMPTrapDest2EventMask
		{
			get { return _snmpSettings->SNMP_TrapDest2_EventMask; }
			set { _snmpSettings->SNMP_TrapDest2_EventMask = value; }
		}

		unsafe public IPAddress SNMPTrapDest3IPAddress
		{
			get { return new IPAddress((UInt32) IPAddress.NetworkToHostOrder((Int32) _snmpSettings->trapDest3ip)); }
			set { _snmpSettings->trapDest3ip = (UInt32) IPAddress.HostToNetworkOrder((Int32) value.Address); }
		}

		/// <summary>
		/// Destinations 3 to 5 expose port, community and event mask as write-only properties;
		/// their stored values cannot be read back through this class.
		/// </summary>
		unsafe public uint SNMPTrapDest3Port
		{
			set { isnmp_trapDest3_port = (int)value; _snmpSettings->trapDest3Port = (UInt16) value; }
		}

		unsafe public String SNMPTrapDest3Community
		{
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest3community, value, 33); }
		}

		unsafe public uint SNMPTrapDest3EventMask
		{
			set { _snmpSettings->SNMP_TrapDest3_EventMask = value; }
		}

		unsafe public IPAddress SNMPTrapDest4IPAddress
		{
			get { return new IPAddress((UInt32) IPAddress.NetworkToHostOrder((Int32) _snmpSettings->trapDest4ip)); }
			set { _snmpSettings->trapDest4ip = (UInt32) IPAddress.HostToNetworkOrder((Int32) value.Address); }
		}

		unsafe public uint SNMPTrapDest4Port
		{
			set { isnmp_trapDest4_port = (int)value; _snmpSettings->trapDest4Port = (UInt16) value; }
		}

		unsafe public String SNMPTrapDest4Community
		{
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest4community, value, 33); }
		}

		unsafe public uint SNMPTrapDest4EventMask
		{
			set { _snmpSettings->SNMP_TrapDest4_EventMask = value; }
		}

		unsafe public IPAddress SNMPTrapDest5IPAddress
		{
			get { return new IPAddress((UInt32) IPAddress.NetworkToHostOrder((Int32) _snmpSettings->trapDest5ip)); }
			set { _snmpSettings->trapDest5ip = (UInt32) IPAddress.HostToNetworkOrder((Int32) value.Address); }
		}

		unsafe public uint SNMPTrapDest5Port
		{
			set { isnmp_trapDest5_port = (int)value; _snmpSettings->trapDest5Port = (UInt16) value; }
		}

		unsafe public String SNMPTrapDest5Community
		{
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest5community, value, 33); }
		}

		unsafe public uint SNMPTrapDest5EventMask
		{
			set { _snmpSettings->SNMP_TrapDest5_EventMask = value; }
		}

		/// <summary>
		/// Gives access to the pointer every other member depends on. Assigning it retargets the
		/// whole record at another struct without copying any data.
		/// </summary>
		unsafe public CfgSNMPSettings* SNMPSettings
		{
			get { return _snmpSettings; }
			set { _snmpSettings = value; }
		}

		unsafe public UInt16 QOS_RoundTripDelay
		{
			get { return _snmpSettings->QOS_RoundTripDelay; }
			set { _snmpSettings->QOS_RoundTripDelay = value; }
		}

    unsafe public byte QOS_Jitter {
        get { return _snmpSettings->QOS_Jitter; }
      set { _snmpSettings->QOS_Jitter = value; }
    }
	
		/// <summary>
		/// Packet loss is stored as tenths in one byte, so 2.5 is written as 25 and read back as
		/// 2.5. The setter truncates toward zero: 2.57 becomes 25, and reads back as 2.5. Only 0.0
		/// to 25.5 fit; the mask wraps larger values, so 30.0 gives 300 &amp; 0xFF = 44, which
		/// reads back as 4.4.
		/// </summary>
		unsafe public double QOS_PacketLoss
		{
			get { return (double)_snmpSettings->QOS_PacketLoss / 10; }
			set { _snmpSettings->QOS_PacketLoss = (byte)((uint)(value * 10) & 0xFF); }
		}

		/// <summary>
		/// Each get builds a new wrapper from the stored byte. Changing the returned object does
		/// not touch the struct; the wrapper must be assigned back through the setter.
		/// Convert.ToByte throws on a Value outside 0 to 255 instead of truncating as the port
		/// setters do.
		/// </summary>
		unsafe public ManagedTrapFormat SNMPTrapDest1Format
		{
			get
			{
                ManagedTrapFormat val = new ManagedTrapFormat();
                val.SetValue((int)_snmpSettings->trapDest1Format);
                return val;
            }
            set { _snmpSettings->trapDest1Format = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapFormat SNMPTrapDest2Format
		{
			get
            {
                ManagedTrapFormat val = new ManagedTrapFormat();
                val.SetValue((int)_snmpSettings->trapDest2Format);
                return val;
            }
            set { _snmpSettings->trapDest2Format = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapFormat SNMPTrapDest3Format
		{
			get
            {
                ManagedTrapFormat val = new ManagedTrapFormat();
                val.SetValue((int)_snmpSettings->trapDest3Format);
                return val;
            }
            set { _snmpSettings->trapDest3Format = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapFormat SNMPTrapDest4Format
		{
			get
            {
                ManagedTrapFormat val = new ManagedTrapFormat();
                val.SetValue((int)_snmpSettings->trapDest4Format);
                return val;
            }
            set { _snmpSettings->trapDest4Format = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapFormat SNMPTrapDest5Format
		{
			get
            {
                ManagedTrapFormat val = new ManagedTrapFormat();
                val.SetValue((int)_snmpSettings->trapDest5Format);
                return val;
            }
            set { _snmpSettings->trapDest5Format = Convert.ToByte(value.Value); }
        }

		/// <summary>
		/// Same wrapper-and-byte pattern as the trap formats, applied to each destination's
		/// protocol byte.
		/// </summary>
		unsafe public ManagedTrapProtocol SNMPTrapDest1Protocol
		{
			get
            {
                ManagedTrapProtocol val = new ManagedTrapProtocol();
                val.SetValue((int)_snmpSettings->trapDest1Protocol);
                return val;
            }
            set { _snmpSettings->trapDest1Protocol = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapProtocol SNMPTrapDest2Protocol
		{
			get
            {
                ManagedTrapProtocol val = new ManagedTrapProtocol();
                val.SetValue((int)_snmpSettings->trapDest2Protocol);
                return val;
            }
            set { _snmpSettings->trapDest2Protocol = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapProtocol SNMPTrapDest3Protocol
		{
			get
            {
                ManagedTrapProtocol val = new ManagedTrapProtocol();
                val.SetValue((int)_snmpSettings->trapDest3Protocol);
                return val;
            }
            set { _snmpSettings->trapDest3Protocol = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapProtocol SNMPTrapDest4Protocol
		{
			get
            {
                ManagedTrapProtocol val = new ManagedTrapProtocol();
                val.SetValue((int)_snmpSettings->trapDest4Protocol);
                return val;
            }
            set { _snmpSettings->trapDest4Protocol = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedTrapProtocol SNMPTrapDest5Protocol
		{
			get
            {
                ManagedTrapProtocol val = new ManagedTrapProtocol();
                val.SetValue((int)_snmpSettings->trapDest5Protocol);
                return val;
            }
            set { _snmpSettings->trapDest5Protocol = Convert.ToByte(value.Value); }
        }

		/// <summary>
		/// Reads and writes the struct's Agenttype member. Because C# is case-sensitive, this is a
		/// different member from the agenttype that SNMPServerEnable and SkipFieldValidation test.
		/// </summary>
		unsafe public ManagedAgentConfProtocol SNMPAgentConfProtocol
		{
			get
            {
                ManagedAgentConfProtocol val = new ManagedAgentConfProtocol();
                val.SetValue((int)_snmpSettings->Agenttype);
                return val;
            }
            set { _snmpSettings->Agenttype = Convert.ToByte(value.Value); }
        }

		unsafe public String SNMPAgentConfServiceUserName
		{
			get { return new string(_snmpSettings->authName); }
			// The agent user name buffer is written with length 32; the engine ID below uses 33,
			// like the communities.
			set { ManagedAssistant.CopyManagedString(_snmpSettings->authName, value, 32); }
		}

		unsafe public String SNMPAgentConfLocalEngineID
		{
			get { return new string(_snmpSettings->localEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->localEngineID, value, 33); } 
		}

		/// <summary>
		/// Same wrapper pattern with the agent's SNMPv3 security level type. The trap destinations
		/// use a different wrapper type, ManagedSNMPv3SecurityLevel.
		/// </summary>
		unsafe public ManagedAgentConfSNMPv3SecurityLevel SNMPAgentConfSecurityLevel
		{
			get
            {
                ManagedAgentConfSNMPv3SecurityLevel val = new ManagedAgentConfSNMPv3SecurityLevel();
                val.SetValue((int)_snmpSettings->SecurityLevel);
                return val;
            }
            set { _snmpSettings->SecurityLevel = Convert.ToByte(value.Value); }
        }

		unsafe public String SNMPAgentConfAuthenticationPassword
		{
			get { return new string(_snmpSettings->authPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->authPassword, value, 32); }
		}

		unsafe public String SNMPAgentConfEncryptionPassword
		{
			get { return new string(_snmpSettings->privPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->privPassword, value, 32); }
		}
		
		/// <summary>
		/// Per-destination SNMPv3 user names, each written with buffer length 32.
		/// </summary>
		unsafe public String SNMPTrapDest1ServiceUserName
		{
			get { return new string(_snmpSettings->trapDest1ServiceUserName); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest1ServiceUserName, value, 32); }
		}

		unsafe public String SNMPTrapDest2ServiceUserName
		{
			get { return new string(_snmpSettings->trapDest2ServiceUserName); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest2ServiceUserName, value, 32); }
		}
		
		unsafe public String SNMPTrapDest3ServiceUserName
		{
			get { return new string(_snmpSettings->trapDest3ServiceUserName); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest3ServiceUserName, value, 32); }
		}

		unsafe public String SNMPTrapDest4ServiceUserName
		{
			get { return new string(_snmpSettings->trapDest4ServiceUserName); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest4ServiceUserName, value, 32); }
		}

		unsafe public String SNMPTrapDest5ServiceUserName
		{
			get { return new string(_snmpSettings->trapDest5ServiceUserName); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest5ServiceUserName, value, 32); }
		}
		
		/// <summary>
		/// Per-destination local engine IDs, each written with buffer length 33.
		/// </summary>
		unsafe public String SNMPTrapDest1LocalEngineID
		{
			get { return new string(_snmpSettings->trapDest1LocalEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest1LocalEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest2LocalEngineID
		{
			get { return new string(_snmpSettings->trapDest2LocalEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest2LocalEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest3LocalEngineID
		{
			get { return new string(_snmpSettings->trapDest3LocalEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest3LocalEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest4LocalEngineID
		{
			get { return new string(_snmpSettings->trapDest4LocalEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest4LocalEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest5LocalEngineID
		{
			get { return new string(_snmpSettings->trapDest5LocalEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest5LocalEngineID, value, 33); }
		}
		
		/// <summary>
		/// Each get returns a new wrapper, so edits must be assigned back to reach the struct.
		/// </summary>
		unsafe public ManagedSNMPv3SecurityLevel SNMPTrapDest1SecurityLevel
		{
			get
            {
                ManagedSNMPv3SecurityLevel val = new ManagedSNMPv3SecurityLevel();
                val.SetValue((int)_snmpSettings->trapDest1SecurityLevel);
                return val;
            }
            set { _snmpSettings->trapDest1SecurityLevel = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSNMPv3SecurityLevel SNMPTrapDest2SecurityLevel
		{
			get
            {
                ManagedSNMPv3SecurityLevel val = new ManagedSNMPv3SecurityLevel();
                val.SetValue((int)_snmpSettings->trapDest2SecurityLevel);
                return val;
            }
            set { _snmpSettings->trapDest2SecurityLevel = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSNMPv3SecurityLevel SNMPTrapDest3SecurityLevel
		{
			get
            {
                ManagedSNMPv3SecurityLevel val = new ManagedSNMPv3SecurityLevel();
                val.SetValue((int)_snmpSettings->trapDest3SecurityLevel);
                return val;
            }
            set { _snmpSettings->trapDest3SecurityLevel = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSNMPv3SecurityLevel SNMPTrapDest4SecurityLevel
		{
			get
            {
                ManagedSNMPv3SecurityLevel val = new ManagedSNMPv3SecurityLevel();
                val.SetValue((int)_snmpSettings->trapDest4SecurityLevel);
                return val;
            }
            set { _snmpSettings->trapDest4SecurityLevel = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSNMPv3SecurityLevel SNMPTrapDest5SecurityLevel
		{
			get
            {
                ManagedSNMPv3SecurityLevel val = new ManagedSNMPv3SecurityLevel();
                val.SetValue((int)_snmpSettings->trapDest5SecurityLevel);
                return val;
            }
            set { _snmpSettings->trapDest5SecurityLevel = Convert.ToByte(value.Value); }
        }

		/// <summary>
		/// Per-destination authentication passwords, each copied with buffer length 32 and read
		/// back as plain strings.
		/// </summary>
		unsafe public String SNMPTrapDest1AuthenticationPassword
		{
			get { return new string(_snmpSettings->trapDest1AuthPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest1AuthPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest2AuthenticationPassword
		{
			get { return new string(_snmpSettings->trapDest2AuthPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest2AuthPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest3AuthenticationPassword
		{
			get { return new string(_snmpSettings->trapDest3AuthPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest3AuthPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest4AuthenticationPassword
		{
			get { return new string(_snmpSettings->trapDest4AuthPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest4AuthPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest5AuthenticationPassword
		{
			get { return new string(_snmpSettings->trapDest5AuthPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest5AuthPassword, value, 32); }
		}

		/// <summary>
		/// Per-destination encryption passwords, each handled the same way as the authentication
		/// passwords, with buffer length 32.
		/// </summary>
		unsafe public String SNMPTrapDest1EncryptionPassword
		{
			get { return new string(_snmpSettings->trapDest1PrivPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest1PrivPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest2EncryptionPassword
		{
			get { return new string(_snmpSettings->trapDest2PrivPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest2PrivPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest3EncryptionPassword
		{
			get { return new string(_snmpSettings->trapDest3PrivPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest3PrivPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest4EncryptionPassword
		{
			get { return new string(_snmpSettings->trapDest4PrivPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest4PrivPassword, value, 32); }
		}

		unsafe public String SNMPTrapDest5EncryptionPassword
		{
			get { return new string(_snmpSettings->trapDest5PrivPassword); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest5PrivPassword, value, 32); }
		}

		/// <summary>
		/// Per-destination remote engine IDs, each written with buffer length 33.
		/// </summary>
		unsafe public String SNMPTrapDest1RemoteEngineID
		{
			get { return new string(_snmpSettings->trapDest1RemoteEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest1RemoteEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest2RemoteEngineID
		{
			get { return new string(_snmpSettings->trapDest2RemoteEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest2RemoteEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest3RemoteEngineID
		{
			get { return new string(_snmpSettings->trapDest3RemoteEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest3RemoteEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest4RemoteEngineID
		{
			get { return new string(_snmpSettings->trapDest4RemoteEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest4RemoteEngineID, value, 33); }
		}

		unsafe public String SNMPTrapDest5RemoteEngineID
		{
			get { return new string(_snmpSettings->trapDest5RemoteEngineID); }
			set { ManagedAssistant.CopyManagedString(_snmpSettings->trapDest5RemoteEngineID, value, 33); }
		}

		/// <summary>
		/// Minimum severity per destination, using the same wrapper-and-byte pattern with the same
		/// Convert.ToByte range check.
		/// </summary>
		unsafe public ManagedSysTrapSeverity SNMP_TrapDest1_Min_Severity
		{
			get
            {
                ManagedSysTrapSeverity val = new ManagedSysTrapSeverity();
                val.SetValue((int)_snmpSettings->SNMP_TrapDest1_Min_Severity);
                return val;
            }
            set { _snmpSettings->SNMP_TrapDest1_Min_Severity = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSysTrapSeverity SNMP_TrapDest2_Min_Severity
		{
			get
            {
                ManagedSysTrapSeverity val = new ManagedSysTrapSeverity();
                val.SetValue((int)_snmpSettings->SNMP_TrapDest2_Min_Severity);
                return val;
            }
            set { _snmpSettings->SNMP_TrapDest2_Min_Severity = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSysTrapSeverity SNMP_TrapDest3_Min_Severity
		{
			get
            {
                ManagedSysTrapSeverity val = new ManagedSysTrapSeverity();
                val.SetValue((int)_snmpSettings->SNMP_TrapDest3_Min_Severity);
                return val;
            }
            set { _snmpSettings->SNMP_TrapDest3_Min_Severity = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSysTrapSeverity SNMP_TrapDest4_Min_Severity
		{
			get
            {
                ManagedSysTrapSeverity val = new ManagedSysTrapSeverity();
                val.SetValue((int)_snmpSettings->SNMP_TrapDest4_Min_Severity);
                return val;
            }
            set { _snmpSettings->SNMP_TrapDest4_Min_Severity = Convert.ToByte(value.Value); }
        }

		unsafe public ManagedSysTrapSeverity SNMP_TrapDest5_Min_Severity
		{
			get
            {
                ManagedSysTrapSeverity val = new ManagedSysTrapSeverity();
                val.SetValue((int)_snmpSettings->SNMP_TrapDest5_Min_Severity); 
                return val;
            }
            set { _snmpSettings->SNMP_TrapDest5_Min_Severity = Convert.ToByte(value.Value); }
        }

		/// <summary>
		/// Builds the header matching ToSingleBarString_v5onwards, with names in the same order and
		/// no trailing delimiter. With "|" it returns
		/// "QOS_RoundTripDelay|QOS_Jitter|QOS_PacketLoss". It is static and needs no struct
		/// pointer.
		/// </summary>
		public static String ParameterNames(String delimiter)
		{
			String args = String.Empty;
			args = args + "QOS_RoundTripDelay" + delimiter;
			args = args + "QOS_Jitter" + delimiter;
			args = args + "QOS_PacketLoss";
			return args;
		}

		/// <summary>
		/// Serialises the three QOS values, in ParameterNames order, as one "|"-separated line with
		/// no trailing separator. For a delay of 150, a jitter of 20 and a stored loss byte of 25,
		/// it returns "150|20|2.5".
		/// </summary>
		unsafe public String ToSingleBarString_v5onwards()
		{
            String retVal;
            String sep = "|";
            retVal = String.Empty;

			UInt16 _QOS_RoundTripDelay			    = _snmpSettings->QOS_RoundTripDelay;
			retVal += Convert.ToString(_QOS_RoundTripDelay) + sep;

			byte _QOS_Jitter    			        = _snmpSettings->QOS_Jitter;
			retVal += Convert.ToString(_QOS_Jitter) + sep;

			// Uses the same tenths scaling as the QOS_PacketLoss getter. Convert.ToString(double)
			// follows the current culture, so a culture with a comma decimal separator writes
			// "2,5".
			double _QOS_PacketLoss			= (double)_snmpSettings->QOS_PacketLoss / 10;
			retVal += Convert.ToString(_QOS_PacketLoss);
			
			return retVal;
		}
	}
}
