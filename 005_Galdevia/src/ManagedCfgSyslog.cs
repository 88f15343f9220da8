/*
 * Exposes a native syslog settings block, reached through a raw pointer, as typed properties that
 * each read or write a fixed byte offset in it. Every access dereferences the pointer again, so
 * nothing is cached on the managed side and writes land directly in the block. The pointer starts
 * null, so it must point at a valid block before any property is used. The validation hooks report
 * no linked properties and no errors, and never skip validation.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net;

public class ManagedCfgSysLog : ContainedValidatedRecord {

    int iSysLog_server_port;
    int iSysLog_trapDest1_port;
    int iSysLog_trapDest2_port;

    /// <summary>
    /// Base address for every accessor below: each one adds a byte offset to this pointer.
    /// </summary>
    unsafe CfgSyslog* _SysLogSettings = null;

    //============================================================

    public override ArrayList GetLinkedProperties(string prop) {
        // Returned empty for every prop value.
        ArrayList Result = new ArrayList();

        return Result;
    }

    public override bool SkipFieldValidation(string prop) {
        return false;
    }

    public override ArrayList Validate(string prop) {
        // Returned empty for every prop, so no field here reports a validation error.
        ArrayList Result = new ArrayList();

        return Result;
    }

    //============================================================
    // Cfg Sys Log
    //============================================================
    public unsafe uint Server1Options {
        get {
            // Reads the four bytes at offset 4 as a signed int and reinterprets the bits as uint,
            // so a stored -1 reads back as 4294967295.
            return (uint)(*(int*)((byte*)(_SysLogSettings) + 4));
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 4) = (int)value;
        }
    }

    public unsafe IPAddress Server1IPAddr {
        get {
            // The int at offset 28 goes through NetworkToHostOrder before reaching IPAddress. The
            // setter applies the inverse swap, so an IPv4 address written here reads back
            // unchanged.
            return new IPAddress((uint)(IPAddress.NetworkToHostOrder(*(Int32*)((byte*)(_SysLogSettings) + 28))));
        }
        set {
            // IPAddress.Address throws for an IPv6 value, so only IPv4 addresses can be stored.
            uint address = (uint)(IPAddress.HostToNetworkOrder((int)value.Address));
            (*(int*)((byte*)(_SysLogSettings) + 28)) = (int)(address);
        }
    }

    public unsafe ushort Server1Port {
        get {
            // Unlike the address, the port is read as two bytes with no byte-order swap.
            return *(ushort*)((byte*)(_SysLogSettings) + 32);
        }
        set {
            *(ushort*)((byte*)(_SysLogSettings) + 32) = value;
        }
    }

    public unsafe uint Server1Events {
        get {
            return (uint)(*(int*)((byte*)(_SysLogSettings) + 36));
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 36) = (int)value;
        }
    }

    public unsafe uint Server2Options {
        get {
            // Server 2 mirrors Server 1 at 36 bytes further on: offsets 40, 64, 68 and 72 match 4,
            // 28, 32 and 36.
            return (uint)(*(int*)((byte*)(_SysLogSettings) + 40));
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 40) = (int)value;
        }
    }

    public unsafe IPAddress Server2IPAddr {
        get {
            return new IPAddress((uint)(IPAddress.NetworkToHostOrder(*(Int32*)((byte*)(_SysLogSettings) + 64))));
        }
        set {
            uint address = (uint)(IPAddress.HostToNetworkOrder((int)value.Address));
            (*(int*)((byte*)(_SysLogSettings) + 64)) = (int)(address);
        }
    }

    public unsafe ushort Server2Port {
        get {
            return *(ushort*)((byte*)(_SysLogSettings) + 68);
        }
        set {
            *(ushort*)((byte*)(_SysLogSettings) + 68) = value;
        }
    }

    public unsafe uint Server2Events {
        get {
            return (uint)(*(int*)((byte*)(_SysLogSettings) + 72));
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 72) = (int)value;
        }
    }

    public unsafe uint relay_options {
        get {
            return (uint)(*(int*)((byte*)(_SysLogSettings) + 76));
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 76) = (int)value;
        }
    }

    public unsafe CfgSyslog* SysLogSettings {
        get {
            // Writes through this pointer bypass the typed accessors.
            return _SysLogSettings;
        }
    }

    public unsafe ManagedSysLogTransport Server1SysLogTransport {
        get {
            ManagedSysLogTransport value = new ManagedSysLogTransport();
            // The whole int at offset 80 is handed to SetValue.
            value.SetValue(*(int*)((byte*)(_SysLogSettings) + 80));
            return value;
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 80) = System.Convert.ToByte(value.Value);
        }
    }

    public unsafe ManagedSysLogTransport Server2SysLogTransport {
        get {
            ManagedSysLogTransport value = new ManagedSysLogTransport();
            value.SetValue(*(int*)((byte*)(_SysLogSettings) + 84));
            return value;
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 84) = System.Convert.ToByte(value.Value);
        }
    }

    public unsafe ManagedSysLogFormat Server1SysLogFormat {
        get {
            ManagedSysLogFormat value = new ManagedSysLogFormat();
            // The format fields follow the transport fields: 88 and 92 come after 80 and 84, and
            // their setters narrow the value the same way.
            value.SetValue(*(int*)((byte*)(_SysLogSettings) + 88));
            return value;
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 88) = System.Convert.ToByte(value.Value);
        }
    }

    public unsafe ManagedSysLogFormat Server2SysLogFormat {
        get {
            ManagedSysLogFormat value = new ManagedSysLogFormat();
            value.SetValue(*(int*)((byte*)(_SysLogSettings) + 92));
            return value;
        }
        set {
            *(int*)((byte*)(_SysLogSettings) + 92) = System.Convert.ToByte(value.Value);
        }
    }
    //============================================================
}
