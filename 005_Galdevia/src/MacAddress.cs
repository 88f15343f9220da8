/*
 * Holds a six-byte MAC address in a private array and converts it to and from a 12-character
 * lowercase hex string. The managed constructors fill that array through the Mac and AsString
 * setters, which copy byte by byte. The Mac getter hands out a copy, so callers never share the
 * internal array. Equals compares bytes, and static helpers check a hex string and format raw
 * unmanaged bytes.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public class MacAddress : ICloneable
{
    private Byte[] _mac;

    /// <summary>
    /// Copies len bytes one at a time from unmanaged memory into a fresh array.
    /// </summary>
    public unsafe MacAddress(Byte* mac, int len)
    {
        Trace.Assert(
            (len == 6),
            String.Format("The MAC length is {0} bytes and should be {1} bytes", len, 6)
            );
        Byte[] tmp = new Byte[len];
        _mac = tmp;
        for (int i = 0; i < len; i++)
        {
            tmp[i] = mac[i];
        }
    }

    public MacAddress(Byte[] mac)
    {
        _mac = new Byte[6];
        Mac = mac;
    }

    public MacAddress(String a)
    {
        _mac = new Byte[6];
        this.AsString = a;
    }

    public override bool Equals(object rhs)
    {
        // Only an exact MacAddress type can match, so a derived type or null gives false.
        if (rhs != null && rhs.GetType() == typeof(MacAddress))
        {
            MacAddress rhsAddr = rhs as MacAddress;
            if (rhsAddr.Mac.Length == _mac.Length)
            {
                int i;
                for (i = 0; i < rhsAddr.Mac.Length; i++)
                {
                    if (rhsAddr.Mac[i] != _mac[i])
                        break;
                }
                // The loop reaches the end only when every byte matched.
                if (i == rhsAddr.Mac.Length)
                    return true;
            }
        }
        return false;
    }

    public String AsString
    {
        get
        {
            StringBuilder mac = new StringBuilder();
            for (int i = 0; i < 6; i++)
            {
                mac.Append(String.Format(CultureInfo.CurrentCulture, "{0:x2}", _mac[i]));
            }
            return mac.ToString();
        }
        set
        {
            // Strings of any other length are ignored and the old bytes stay. For "001122aabbcc",
            // pair i starts at offset i << 1 and gives 0x00, 0x11, 0x22, 0xaa, 0xbb, 0xcc, while a
            // non-hex pair makes Convert.ToByte throw.
            if (value.Length == 12)
            {
                for (int i = 0; i < 6; i++)
                {
                    _mac[i] = Convert.ToByte(value.Substring(i << 1, 2), 16);
                }
            }
        }
    }

    public Byte[] Mac
    {
        get
        {
            Byte[] m = new Byte[6];
            for (int i = 0; i < 6; i++)
            {
                m[i] = _mac[i];
            }
            return m;
        }
        set
        {
            // Arrays of any other length are ignored, so the byte-array constructor then keeps
            // all-zero bytes.
            if (value.Length == 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    _mac[i] = value[i];
                }
            }
        }
    }

    public virtual object Clone()
    {
        // The byte-array constructor copies _mac, so the clone shares no storage with this
        // instance.
        return new MacAddress(_mac);
    }

    public static bool Validate(String a)
    {
        // A 12-character all-hex string yields exactly two matches: the whole string and the empty
        // match at its end. Any other character splits it into three or more matches.
        if ((a.Length == 12) && (Regex.Matches(a, "[0-9a-fA-F]*").Count == 2))
            return true;
        else
            return false;
    }

    public static unsafe String ToString(Byte* mac, int len)
    {
        Trace.Assert(
            (len == 6),
            String.Format("The MAC length is {0} bytes and should be {1} bytes", len, 6)
            );
        StringBuilder m = new StringBuilder();
        for (int i = 0; i < len; i++)
        {
            m.Append(String.Format(CultureInfo.CurrentCulture, "{0:x2}", mac[i]));
        }
        return m.ToString();
    }

    public override String ToString()
    {
        return this.AsString;
    }
}
