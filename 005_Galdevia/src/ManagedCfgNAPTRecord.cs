/*
 * Gives typed read and write access to a native NAPT record through byte offsets from one pointer:
 * application enum at 4, protocol enum at 8, external port at 12, internal IPv4 address at 36 and
 * internal port at 40. The record is either handed in by the caller with a system object, or
 * allocated and constructed natively by the parameterless constructor, which leaves the system
 * reference null. Every accessor dereferences the pointer directly, so it must be non-null and
 * valid at each call.
 */
using System;
using System.Net;

public class ManagedCfgNAPTRecord
{
    private ManagedCfgSystem _mSystem;
    private unsafe NAPTRecord* _mCfgNAPTRecord;

    public unsafe ManagedCfgNAPTRecord()
    {
        // Requests a 44-byte block, which covers the last field used, the two-byte port ending at
        // offset 42; a null result skips construction and leaves the record pointer null.
        NAPTRecord* ptr = (NAPTRecord*)Module1.@new(44u);
        bool constructed = false;
        NAPTRecord* ptr2;
        try
        {
            if (ptr != null)
            {
                ptr2 = Module1.ConstructNAPTRecord(ptr);
            }
            else
            {
                ptr2 = null;
            }
            constructed = true;
        }
        finally
        {
            // If the native constructor throws, constructed stays false and the raw block is freed
            // before the exception propagates.
            if (!constructed)
            {
                Module1.delete(ptr);
            }
        }
        _mCfgNAPTRecord = ptr2;
    }

    public unsafe ManagedCfgNAPTRecord(ManagedCfgSystem sys, NAPTRecord* mCfgNAPTRecord)
    {
        _mSystem = sys;
        _mCfgNAPTRecord = mCfgNAPTRecord;
    }

    public unsafe Enum Application
    {
        get
        {
            return (Enum)(SslVpnNAPTApplication)(*(int*)((byte*)_mCfgNAPTRecord + 4));
        }
        set
        {
            // Only the seven members tested below are stored; any other value falls through every
            // branch and the existing field is left as it was.
            if ((SslVpnNAPTApplication)value == SslVpnNAPTApplication.VMPro)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 4) = (int)SslVpnNAPTApplication.VMPro;
            }
            else if ((SslVpnNAPTApplication)value == SslVpnNAPTApplication.OneXPortal)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 4) = (int)SslVpnNAPTApplication.OneXPortal;
            }
            else if ((SslVpnNAPTApplication)value == SslVpnNAPTApplication.SSH)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 4) = (int)SslVpnNAPTApplication.SSH;
            }
            else if ((SslVpnNAPTApplication)value == SslVpnNAPTApplication.TELNET)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 4) = (int)SslVpnNAPTApplication.TELNET;
            }
            else if ((SslVpnNAPTApplication)value == SslVpnNAPTApplication.RDP)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 4) = (int)SslVpnNAPTApplication.RDP;
            }
            else if ((SslVpnNAPTApplication)value == SslVpnNAPTApplication.Custom)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 4) = (int)SslVpnNAPTApplication.Custom;
            }
            else if ((SslVpnNAPTApplication)value == SslVpnNAPTApplication.WebControl)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 4) = (int)SslVpnNAPTApplication.WebControl;
            }
        }
    }

    public unsafe Enum Protocol
    {
        get
        {
            return (Enum)(SslVpnTransportProtocol)(*(int*)((byte*)_mCfgNAPTRecord + 8));
        }
        set
        {
            // Likewise only UDP and TCP are written; any other value leaves offset 8 unchanged.
            if ((SslVpnTransportProtocol)value == SslVpnTransportProtocol.UDP)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 8) = (int)SslVpnTransportProtocol.UDP;
            }
            else if ((SslVpnTransportProtocol)value == SslVpnTransportProtocol.TCP)
            {
                *(int*)((byte*)_mCfgNAPTRecord + 8) = (int)SslVpnTransportProtocol.TCP;
            }
        }
    }

    public unsafe string InternalIPAddress
    {
        get
        {
            return new IPAddress((uint)IPAddress.NetworkToHostOrder(*(int*)((byte*)_mCfgNAPTRecord + 36))).ToString();
        }
        set
        {
            // A malformed string makes Parse throw FormatException here, before the field is
            // touched.
            IPAddress.Parse(value);
            uint num = (uint)IPAddress.HostToNetworkOrder((int)IPAddress.Parse(value).Address);
            *(int*)((byte*)_mCfgNAPTRecord + 36) = (int)num;
        }
    }

    public unsafe ushort ExternalPortNumber
    {
        get
        {
            // Ports are stored exactly as given, with no byte-order swap, unlike the address
            // field.
            return *(ushort*)((byte*)_mCfgNAPTRecord + 12);
        }
        set
        {
            *(ushort*)((byte*)_mCfgNAPTRecord + 12) = value;
        }
    }

    public unsafe ushort InternalPortNumber
    {
        get
        {
            return *(ushort*)((byte*)_mCfgNAPTRecord + 40);
        }
        set
        {
            *(ushort*)((byte*)_mCfgNAPTRecord + 40) = value;
        }
    }

    public unsafe NAPTRecord* CfgNAPTRecord
    {
        get
        {
            return _mCfgNAPTRecord;
        }
    }
}
