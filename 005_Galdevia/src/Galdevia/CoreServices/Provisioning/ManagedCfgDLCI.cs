/*
 * Presents one native CfgDLCI record to managed code by reading and writing its fields at fixed
 * byte offsets from the _cfgDLCI pointer. An instance either wraps a pointer handed in with its
 * parent WAN port, or allocates and constructs a fresh 132-byte record itself. Clone takes the
 * allocating path and then copies every field across. ParameterNames and WriteDelimitedText
 * produce a header row and a value row in the same column order. Dispose(true) and the finalizer
 * both end in OnFinalize.
 */
namespace Galdevia.CoreServices.Provisioning;

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;

public partial class ManagedCfgDLCI : ICloneable, IDisposable
{
	/// <summary>
	/// False when wrapping a caller-supplied record; true when the parent-only constructor
	/// allocated the record.
	/// </summary>
	private bool _cloned;

	/// <summary>
	/// Every property and method below reads or writes through this pointer, so it must point to a
	/// live record.
	/// </summary>
	private unsafe CfgDLCI* _cfgDLCI;

	private ManagedCfgWANPort _parent;

	/// <summary>
	/// Stored as a 32-bit integer at offset 64 and wrapped in a new FrameLinkTypeInfo on each read,
	/// so changing the returned object does not write back; assign the property instead.
	/// </summary>
	public unsafe FrameLinkTypeInfo FrameLinkType
	{
		get
		{
			FrameLinkTypeInfo result = new FrameLinkTypeInfo();
			result.SetValue(*(int*)((nint)_cfgDLCI + 64));
			return result;
		}
		set
		{
			*(int*)((nint)_cfgDLCI + 64) = (int)(mFrameLinkType)value.Value;
		}
	}

	/// <summary>
	/// DLCI, TC, CIR and EIR are stored as signed 32-bit ints and reinterpreted as uint, so a
	/// stored -1 reads back as 4294967295.
	/// </summary>
	public unsafe uint DLCI
	{
		get
		{
			return (uint)(*(int*)((nint)_cfgDLCI + 68));
		}
		set
		{
			*(int*)((nint)_cfgDLCI + 68) = (int)value;
		}
	}

	public unsafe uint TC
	{
		get
		{
			return (uint)(*(int*)((nint)_cfgDLCI + 104));
		}
		set
		{
			*(int*)((nint)_cfgDLCI + 104) = (int)value;
		}
	}

	public unsafe uint CIR
	{
		get
		{
			return (uint)(*(int*)((nint)_cfgDLCI + 108));
		}
		set
		{
			*(int*)((nint)_cfgDLCI + 108) = (int)value;
		}
	}

	public unsafe uint EIR
	{
		get
		{
			return (uint)(*(int*)((nint)_cfgDLCI + 112));
		}
		set
		{
			*(int*)((nint)_cfgDLCI + 112) = (int)value;
		}
	}

	public unsafe bool IPHCEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Only a byte equal to exactly 1 reads as true; any other nonzero byte reads as false.
			return (byte)((*(byte*)((nint)_cfgDLCI + 116) == 1) ? 1 : 0) != 0;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			*(bool*)((nint)_cfgDLCI + 116) = value;
		}
	}

	public unsafe int TCPContext
	{
		get
		{
			return *(int*)((nint)_cfgDLCI + 120);
		}
		set
		{
			*(int*)((nint)_cfgDLCI + 120) = value;
		}
	}

	public unsafe int NonTCPContext
	{
		get
		{
			return *(int*)((nint)_cfgDLCI + 124);
		}
		set
		{
			*(int*)((nint)_cfgDLCI + 124) = value;
		}
	}

	/// <summary>
	/// Inline UTF-16 buffer at offset 72, read up to the first null char. The setter passes a limit
	/// of 16 chars, which is 32 bytes and spans 72 to 103, ending where TC begins at 104.
	/// </summary>
	public unsafe string RasName
	{
		get
		{
			return new string((char*)((nint)_cfgDLCI + 72));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((nint)_cfgDLCI + 72), value, 16);
		}
	}

	public unsafe CfgDLCI* ConfigObj => _cfgDLCI;

	public unsafe ManagedCfgDLCI(CfgDLCI* cfgDLCI, ManagedCfgWANPort parent)
	{
		_cfgDLCI = cfgDLCI;
		_cloned = false;
		_parent = parent;
	}

	public unsafe ManagedCfgDLCI(ManagedCfgWANPort parent)
	{
		// 132 bytes covers the highest field used here, NonTCPContext at offsets 124 to 127.
		CfgDLCI* ptr = (CfgDLCI*)Module1.@new(132u);
		// flag stays false only if ConstructCfgDLCI throws; the finally block then frees the raw
		// allocation before the exception continues.
		bool flag = false;
		CfgDLCI* cfgDLCI;
		try
		{
			if (ptr != null)
			{
				cfgDLCI = Module1.ConstructCfgDLCI(ptr, 0);
			}
			else
			{
				cfgDLCI = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.delete((void*)ptr);
			}
		}
		_cfgDLCI = cfgDLCI;
		_cloned = true;
		_parent = parent;
	}

	private void OnDispose()
	{
		OnFinalize();
	}

	~ManagedCfgDLCI()
	{
		Dispose(disposing: false);
	}

	/// <summary>
	/// Column names in the same order WriteDelimitedText emits values, with no delimiter after the
	/// last name.
	/// </summary>
	public static string ParameterNames(string delimiter)
	{
		string text = string.Empty;
		text = text + "FrameLinkType" + delimiter;
		text = text + "DLCI" + delimiter;
		text = text + "RasName" + delimiter;
		text = text + "TC" + delimiter;
		text = text + "CIR" + delimiter;
		text = text + "EIR" + delimiter;
		text = text + "IPHCEnabled" + delimiter;
		text = text + "TCPContext" + delimiter;
		return text + "NonTCPContext";
	}

	/// <summary>
	/// Reads each field straight from its offset rather than through the properties. IPHCEnabled is
	/// written as True or False using the same exactly-1 rule as its getter.
	/// </summary>
	public virtual unsafe string WriteDelimitedText(string header, string delimiter)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(FrameLinkType.Native.ToString() + delimiter);
		stringBuilder.Append(Convert.ToString((uint)(*(int*)((nint)_cfgDLCI + 68))) + delimiter);
		stringBuilder.Append(new string((char*)((nint)_cfgDLCI + 72)) + delimiter);
		stringBuilder.Append(Convert.ToString((uint)(*(int*)((nint)_cfgDLCI + 104))) + delimiter);
		stringBuilder.Append(Convert.ToString((uint)(*(int*)((nint)_cfgDLCI + 108))) + delimiter);
		stringBuilder.Append(Convert.ToString((uint)(*(int*)((nint)_cfgDLCI + 112))) + delimiter);
		stringBuilder.Append(Convert.ToString((byte)((*(byte*)((nint)_cfgDLCI + 116) == 1) ? 1 : 0) != 0) + delimiter);
		stringBuilder.Append(Convert.ToString(*(int*)((nint)_cfgDLCI + 120)) + delimiter);
		stringBuilder.Append(Convert.ToString(*(int*)((nint)_cfgDLCI + 124)));
		return stringBuilder.ToString();
	}

	public virtual unsafe object Clone()
	{
		// The copy comes from the allocating constructor, so it has its own native record and
		// shares only the parent reference.
		ManagedCfgDLCI managedCfgDLCI = new ManagedCfgDLCI(_parent);
		*(int*)((nint)managedCfgDLCI._cfgDLCI + 108) = *(int*)((nint)_cfgDLCI + 108);
		*(int*)((nint)managedCfgDLCI._cfgDLCI + 68) = *(int*)((nint)_cfgDLCI + 68);
		*(int*)((nint)managedCfgDLCI._cfgDLCI + 112) = *(int*)((nint)_cfgDLCI + 112);
		*(int*)((nint)managedCfgDLCI._cfgDLCI + 104) = *(int*)((nint)_cfgDLCI + 104);
		// RasName is copied by reading it into a managed string and writing it back with the same
		// 16-char limit.
		ManagedAssistant.CopyManagedString((char*)((nint)managedCfgDLCI._cfgDLCI + 72), new string((char*)((nint)_cfgDLCI + 72)), 16);
		*(int*)((nint)managedCfgDLCI._cfgDLCI + 64) = (int)(mFrameLinkType)FrameLinkType.Value;
		*(sbyte*)((nint)managedCfgDLCI._cfgDLCI + 116) = (sbyte)((*(byte*)((nint)_cfgDLCI + 116) == 1) ? 1 : 0);
		*(int*)((nint)managedCfgDLCI._cfgDLCI + 120) = *(int*)((nint)_cfgDLCI + 120);
		*(int*)((nint)managedCfgDLCI._cfgDLCI + 124) = *(int*)((nint)_cfgDLCI + 124);
		return managedCfgDLCI;
	}

	/// <summary>
	/// Both branches reach OnFinalize: the disposing path goes through OnDispose, and the finalizer
	/// path goes directly.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		OnFinalize();
	}

	/// <summary>
	/// Suppressing the finalizer after disposal keeps the garbage collector from reaching
	/// OnFinalize a second time.
	/// </summary>
	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
