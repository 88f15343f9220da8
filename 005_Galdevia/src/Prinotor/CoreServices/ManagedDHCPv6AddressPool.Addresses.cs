namespace Prinotor.CoreServices
{
    using System.Net;

    // The two addresses of an IPv6 pool, held as their 16 bytes in network order, and the copy of
    // a pool.
    public partial class ManagedDHCPv6AddressPool
    {
        public unsafe IPAddress StartAddress
        {
            get { return ReadAddress(this._pool->_startAddress); }
            set { WriteAddress(this._pool->_startAddress, value); }
        }

        public unsafe IPAddress DefaultRouter
        {
            get { return ReadAddress(this._pool->_defaultRouter); }
            set { WriteAddress(this._pool->_defaultRouter, value); }
        }

        /// <summary>
        /// A pool with its own native block holding the same values.
        /// </summary>
        public virtual unsafe object Clone()
        {
            ManagedDHCPv6AddressPool copy = new ManagedDHCPv6AddressPool();
            *copy._pool = *this._pool;
            return copy;
        }

        private static unsafe IPAddress ReadAddress(byte* address)
        {
            byte[] bytes = new byte[16];
            for (int i = 0; i < 16; i++)
                bytes[i] = address[i];
            return new IPAddress(bytes);
        }

        /// <summary>
        /// An IPv4 address is kept in its IPv6-mapped form.
        /// </summary>
        private static unsafe void WriteAddress(byte* address, IPAddress value)
        {
            byte[] bytes = value.MapToIPv6().GetAddressBytes();
            for (int i = 0; i < 16; i++)
                address[i] = bytes[i];
        }
    }
}
