using System.Net;

namespace CoreServices
{
	// The two addresses of an IPv6 route, held as their 16 bytes in network order.
	public unsafe partial class ManagedCfgIPv6Route
	{
		/// <summary>
		/// The destination address of the route.
		/// </summary>
		public IPAddress IPAddrV6
		{
			get { return ReadAddress(_cfgIPRouteV6->ipAddr); }
			set { WriteAddress(_cfgIPRouteV6->ipAddr, value); }
		}

		/// <summary>
		/// The gateway of the route.
		/// </summary>
		public IPAddress GatewayV6
		{
			get { return ReadAddress(_cfgIPRouteV6->gateway); }
			set { WriteAddress(_cfgIPRouteV6->gateway, value); }
		}

		internal static IPAddress ReadAddress(byte* address)
		{
			byte[] bytes = new byte[16];
			for (int i = 0; i < 16; i++)
				bytes[i] = address[i];
			return new IPAddress(bytes);
		}

		/// <summary>
		/// An IPv4 address is kept in its IPv6-mapped form. ManagedDHCPv6AddressPool uses both.
		/// </summary>
		internal static void WriteAddress(byte* address, IPAddress value)
		{
			byte[] bytes = value.MapToIPv6().GetAddressBytes();
			for (int i = 0; i < 16; i++)
				address[i] = bytes[i];
		}
	}
}
