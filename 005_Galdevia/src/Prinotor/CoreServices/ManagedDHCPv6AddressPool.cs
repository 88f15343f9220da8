/*
 * Wraps a native DHCPv6 address pool held by pointer and moves its start address, default router
 * and pool size between that record, a delimited line and XML. The text and XML forms carry the
 * same three fields in the same order: StartAddress, DefaultRouter, PoolSize. A pool can be
 * adopted from an existing pointer or created by the parameterless constructor.
 */
namespace Prinotor.CoreServices
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml;

    public partial class ManagedDHCPv6AddressPool : System.ICloneable
    {
        private unsafe DHCPv6AddressPool* _pool;


        public unsafe ManagedDHCPv6AddressPool(DHCPv6AddressPool* pool)
        {
            this._pool = pool;
        }

        public unsafe ManagedDHCPv6AddressPool()
        {
            // Requests a block of 40 from DynamicClassTwo.New. When the block is non-null, Init
            // runs on it and Init's return becomes the pool pointer; otherwise the pointer stays
            // null and members that dereference it cannot be used. If Init throws, the block goes
            // back through DynamicClassTwo.Delete and the exception is rethrown.
            DHCPv6AddressPool* poolPtr = (DHCPv6AddressPool*)DynamicClassTwo.New(40);
            try
            {
                if (poolPtr != null)
                {
                    this._pool = poolPtr->Init();
                }
                else
                {
                    this._pool = null;
                }
            }
            catch
            {
                DynamicClassTwo.Delete((void*)poolPtr);
                throw;
            }
        }

        public unsafe DHCPv6AddressPool* PoolData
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

        public unsafe uint PoolSize
        {
            get
            {
                // The native size is a signed int and the casts are unchecked, so setting
                // 3000000000 stores -1294967296, which reads back as 3000000000.
                return (uint)this._pool->_poolSize;
            }
            set
            {
                this._pool->_poolSize = (int)value;
            }
        }

        public static string ParameterNames(string delimiter)
        {
            return (string.Empty + "StartAddress" + delimiter + "DefaultRouter" + delimiter + "PoolSize");
        }

        public unsafe string WriteDelimitedText(string delimiter)
        {
            string str = string.Empty;
            str = str + this.StartAddress.ToString() + delimiter;
            str = str + this.DefaultRouter.ToString() + delimiter;
            str = str + System.Convert.ToString((uint)_pool->_poolSize);
            return str;
        }

        public unsafe void ReadDelimitedText(string value, string delimiter)
        {
            if (!string.IsNullOrEmpty(value))
            {
                int num;
                // The delimiter must be exactly one character, because Convert.ToChar throws
                // FormatException for any other length.
                string[] strArray = value.Split(new char[] { System.Convert.ToChar(delimiter) });
                for (num = 0; num < strArray.Length; num++)
                {
                    string str = strArray[num];
                    if ((str != null) && (str.Length != 0))
                    {
                        // Fields are matched by position. Empty fields are skipped and keep their
                        // current value, and fields past the third are ignored. With ",", the line
                        // "2001:db8::10,,64" sets the start address and a pool size of 64 and
                        // leaves the router unchanged.
                        switch (num)
                        {
                            case 0:
                                this.StartAddress = ManagedAssistant.StringToIPAddress(str);
                                break;

                            case 1:
                                this.DefaultRouter = ManagedAssistant.StringToIPAddress(str);
                                break;

                            case 2:
                                {
                                    // Convert.ToUInt32 throws on text that is not a non-negative
                                    // integer within uint range; any earlier fields from the same
                                    // line have already been applied by then.
                                    this._pool->_poolSize = (int)System.Convert.ToUInt32(str);
                                    break;
                                }
                        }
                    }
                }
            }
        }

        public unsafe void ToXml(ManagedXMLWriter writer)
        {
            writer.WriteStartElement("DHCPPoolv6");
            writer.WriteElement("StartAddress", this.StartAddress.ToString());
            writer.WriteElement("DefaultRouter", this.DefaultRouter.ToString());
            writer.WriteElement("PoolSize", ((uint)_pool->_poolSize).ToString());
            writer.WriteEndElement();
        }

        public unsafe void FromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
        {
            // Expects the StartAddress, DefaultRouter and PoolSize children that ToXml writes
            // inside DHCPPoolv6, so node should be that element.
            this.StartAddress = ManagedAssistant.StringToIPAddress(node.SelectSingleNode("StartAddress").InnerText);
            this.DefaultRouter = ManagedAssistant.StringToIPAddress(node.SelectSingleNode("DefaultRouter").InnerText);
            this._pool->_poolSize = (int)System.Convert.ToUInt32(node.SelectSingleNode("PoolSize").InnerText);
        }
    }
}
