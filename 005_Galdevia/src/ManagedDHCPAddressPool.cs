/*
 * Wraps a native DHCP address-pool record, reached through a raw pointer, as managed properties
 * for start address, subnet mask, default router and pool size. The three addresses are stored
 * byte-swapped by HostToNetworkOrder, and the getters swap them back, so every reader and writer
 * must use the same conversion. The pool can be read from or written to delimited text and XML,
 * and tested for overlap with an address or a range. Clone copies into its own native block, while
 * the pointer constructor and PoolData share the given record.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Xml;

	public class ManagedDHCPAddressPool: ICloneable
	{
		private unsafe DHCPAddressPool* _pool;

		/// <summary>
		/// Stores the pointer as is, so later property writes change the caller's record.
		/// </summary>
		public unsafe ManagedDHCPAddressPool(DHCPAddressPool* pool)
		{
			_pool = pool;
		}

		public unsafe ManagedDHCPAddressPool()
		{
			// ConstructDHCPAddressPool builds the record in place; if it throws, the raw block is
			// freed before rethrowing, and a null allocation leaves _pool null.
			DHCPAddressPool* pPool = (DHCPAddressPool*) Module1.@new(20);
			unsafe
			{
				DHCPAddressPool* tempAssignOut0;
				try
				{
					if (pPool != null)
					{
						tempAssignOut0 = Module1.ConstructDHCPAddressPool(pPool);
					}
					else
					{
						tempAssignOut0 = null;
					}
				}
				catch
				{
					Module1.delete((void*) pPool);
					throw;
				}
				this._pool = tempAssignOut0;
			}
		}

		public unsafe DHCPAddressPool* PoolData
		{
			get
			{
				return this._pool;
			}
			set
			{
				this._pool = value;
			}
		}

		public unsafe IPAddress StartAddress
		{
			get
			{
				// The stored int is swapped back and widened through uint so the IPAddress
				// constructor gets a non-negative 32-bit value.
				return new IPAddress((long) (uint) IPAddress.NetworkToHostOrder(this._pool->iStartAddr));
			}

			set
			{
				// value.Address is narrowed to int and byte-swapped; the getter above reverses
				// both steps.
				this._pool->iStartAddr = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) value.Address);
			}
		}

		public unsafe IPAddress SubnetMask
		{
			get
			{
				return new IPAddress((long) (uint) IPAddress.NetworkToHostOrder(this._pool->iSubnet));
			}

			set
			{
				this._pool->iSubnet = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) value.Address);
			}
		}

		public unsafe IPAddress DefaultRouter
		{
			get
			{
				return new IPAddress((long) (uint) IPAddress.NetworkToHostOrder(this._pool->iRouter));
			}

			set
			{
				this._pool->iRouter = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) value.Address);
			}
		}

		public unsafe uint PoolSize
		{
			get
			{
				return (uint) this._pool->iPoolSize;
			}
			set
			{
				// Values above int.MaxValue are kept as their bit pattern and read back unchanged
				// by the uint cast in the getter.
				this._pool->iPoolSize = (int) value;
			}
		}

		public unsafe IPAddress LastAddress
		{
			get
			{
				uint ipAddr = ManagedAssistant.StringToIPOfficeIPAddress(StartAddress.ToString());
				// The last address is start plus size minus one, e.g. a size of 10 gives start+9;
				// a size of zero gives the value one below the converted start.
				ipAddr = (uint) this._pool->iPoolSize + ipAddr - 1;
				return new IPAddress((long) (uint) IPAddress.NetworkToHostOrder((int) ipAddr));
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Contains(IPAddress value)
		{
			uint ip = ManagedAssistant.StringToIPOfficeIPAddress(value.ToString());
			uint endIP = ManagedAssistant.StringToIPOfficeIPAddress(LastAddress.ToString());
			// Inclusive range test of the converted value against the raw stored start and the
			// converted last address.
			if (ip >= (uint) this._pool->iStartAddr && ip <= endIP)
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ContainsPoolAddress(IPAddress startAddr, int poolSize)
		{
			uint startIP = ManagedAssistant.StringToIPOfficeIPAddress(startAddr.ToString());
			uint endIP = ManagedAssistant.StringToIPOfficeIPAddress(LastAddress.ToString());
			uint ip1 = startIP;
			// Each address from startIP up to startIP+poolSize-1 is tested against this pool; e.g.
			// startIP 100 and size 3 checks 100, 101 and 102. If poolSize is zero or the sum
			// wraps, the loop is skipped and false is returned.
			uint UpperLimit = (uint) poolSize + startIP;
			if (startIP < UpperLimit)
			{
				uint num1 = (uint) this._pool->iStartAddr;
				do
				{
					if (ip1 >= num1 && ip1 <= endIP)
					{
						return true;
					}
					ip1++;
				}
				while (ip1 < UpperLimit);
			}
			return false;
		}

		public static string ParameterNames(string delimiter)
		{
			// Column order matches WriteDelimitedText and the field indexes in ReadDelimitedText.
			string header = string.Empty;
			header = header + "StartAddress" + delimiter;
			header = header + "SubnetMask" + delimiter;
			header = header + "DefaultRouter" + delimiter;
			return header + "PoolSize";
		}

		public unsafe string WriteDelimitedText(string delimiter)
		{
			string data = string.Empty;
			data = data + StartAddress.ToString() + delimiter;
			data = data + SubnetMask.ToString() + delimiter;
			data = data + DefaultRouter.ToString() + delimiter;
			return data + System.Convert.ToString((int ) (uint) this._pool->iPoolSize);
		}

		public unsafe void ReadDelimitedText(string value, string delimiter)
		{
			if (!string.IsNullOrEmpty(value))
			{
				char[] delimiters = new char[1];
				// Convert.ToChar needs a one-character string and throws otherwise, so the
				// delimiter must be a single character.
				delimiters[0] = Convert.ToChar(delimiter);
				string[] items = value.Split(delimiters);
				int i = 0;
				if (i < items.Length)
				{
					do
					{
						string strItem = items[i];
						// Empty fields leave the current value in place, so a partial line updates
						// only the fields it gives; fields after the fourth are ignored.
						if (!((strItem == null) || strItem.Length == 0))
						{
							switch (i)
							{
								case 0:
									this._pool->iStartAddr = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(strItem).Address);
									break;
								case 1:
									this._pool->iSubnet = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(strItem).Address);
									break;
								case 2:
									this._pool->iRouter = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(strItem).Address);
									break;
								case 3:
									this._pool->iPoolSize = (int) System.Convert.ToUInt32(strItem);
									break;
							}
						}
						i++;
					}
					while (i < items.Length);
				}
			}
		}

		public unsafe void ToXml(ManagedXMLWriter writer)
		{
			writer.WriteStartElement("DHCPPool");
			writer.WriteElement("StartAddress", StartAddress.ToString());
			writer.WriteElement("SubnetMask", SubnetMask.ToString());
			writer.WriteElement("DefaultRouter", DefaultRouter.ToString());
			writer.WriteElement("PoolSize", ((uint) this._pool->iPoolSize).ToString());
			writer.WriteEndElement();
		}

		public unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
		{
			// All four child elements must exist; a missing one makes SelectSingleNode return null
			// and InnerText throw, possibly after earlier fields were already written.
			this._pool->iStartAddr = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(node.SelectSingleNode("StartAddress").InnerText).Address);
			this._pool->iSubnet = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(node.SelectSingleNode("SubnetMask").InnerText).Address);
			this._pool->iRouter = (int) (uint) System.Net.IPAddress.HostToNetworkOrder((int) ManagedAssistant.StringToIPAddress(node.SelectSingleNode("DefaultRouter").InnerText).Address);
			this._pool->iPoolSize = (int) System.Convert.ToUInt32(node.SelectSingleNode("PoolSize").InnerText);
		}

		public virtual unsafe object Clone()
		{
			DHCPAddressPool* pData = (DHCPAddressPool*) Module1.@new(20);
			DHCPAddressPool* pPoolData;
			unsafe
			{
				try
				{
					if (pData != null)
					{
						pPoolData = Module1.ConstructDHCPAddressPool(pData);
					}
					else
					{
						pPoolData = null;
					}
				}
				catch
				{
					Module1.delete((void*) pData);
					throw;
				}
			}
			// Fields are copied raw, already in stored byte order, so no conversion is needed.
			pPoolData->iStartAddr = this._pool->iStartAddr;
			pPoolData->iSubnet = this._pool->iSubnet;
			pPoolData->iRouter = this._pool->iRouter;
			pPoolData->iPoolSize = this._pool->iPoolSize;
			return new ManagedDHCPAddressPool(pPoolData);
		}
	}
