namespace Prinotor.CoreServices
{
    using System.Net;

    // The two addresses of an IPv6 pool, held as their 16 bytes in network order, and the copy of
    // a pool.
    public partial class ManagedDHCPv6AddressPool
    {
        public unsafe IPAddress StartAddress
        {
            get { return ManagedCfgIPv6Route.ReadAddress(this._pool->_startAddress); }
            set { ManagedCfgIPv6Route.WriteAddress(this._pool->_startAddress, value); }
        }

        public unsafe IPAddress DefaultRouter
        {
            get { return ManagedCfgIPv6Route.ReadAddress(this._pool->_defaultRouter); }
            set { ManagedCfgIPv6Route.WriteAddress(this._pool->_defaultRouter, value); }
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
    }
}
