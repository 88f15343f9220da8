// Native records of the time profiles and the partner settings, and records that the routing
// records name and no file of the tree holds (auto attendants, services). The time profile and
// the partner auto attendant are read by byte offset; their layouts put the fields there.
using System.Runtime.InteropServices;

/// <summary>
/// An auto attendant, by its name and its morning, afternoon and evening time profiles.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgAutoAttendant
{
	private fixed byte _header[84];
	public fixed char Name[16];
	public fixed char AMTimeProfile[16];
	public fixed char PMTimeProfile[16];
	public fixed char EVTimeProfile[16];
}

/// <summary>
/// A data service, by its name, the time profile it may be used in and the one it connects in.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgService
{
	private fixed byte _header[84];
	public fixed char Name[32];
	public fixed char TimeProfile[16];
	public fixed char AutoConnectTimeProfile[16];
}

/// <summary>
/// One entry of a time profile (60 bytes): its format (1 recurring on the chosen weekdays, 2 on
/// the chosen calendar dates), the calendar year (from 2000; top bit set for any year), the start
/// and end times, and the weekday flags or the calendar bitmap (4 bytes a month, a bit a day),
/// which share their bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 60)]
public unsafe struct CfgTimeEntry
{
	[FieldOffset(0)] public sbyte format;
	[FieldOffset(1)] public byte year;
	[FieldOffset(2)] public byte startHour;
	[FieldOffset(3)] public byte startMinute;
	[FieldOffset(4)] public byte endHour;
	[FieldOffset(5)] public byte endMinute;
	[FieldOffset(8)] public fixed byte daysInYear[48];
	[FieldOffset(8)] public fixed byte dayOfWeek[7];

	/// <summary>
	/// Constructor: an empty entry.
	/// </summary>
	public void object_init()
	{
		fixed (CfgTimeEntry* entry = &this)
		{
			byte* p = (byte*)entry;
			for (int i = 0; i < sizeof(CfgTimeEntry); i++)
				p[i] = 0;
		}
	}

	/// <summary>
	/// Starts the entry afresh in the format: no year, no weekdays or dates chosen.
	/// </summary>
	public void init_recurrenceBased(sbyte entryFormat)
	{
		format = entryFormat;
		year = 0;
		for (int i = 0; i < 48; i++)
			daysInYear[i] = 0;
	}
}

/// <summary>
/// A time profile, read by byte offset: GUID 68, name 104 (16 characters), partner settings index
/// 168, manual override state 180; its entries follow.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 188 + MaxEntries * 60)]
public unsafe struct CfgTimeProfile
{
	public const int MaxEntries = 16;

	[FieldOffset(104)] public fixed char Name[16];
	[FieldOffset(168)] public int PartnerIndex;
	[FieldOffset(180)] public int State;
	[FieldOffset(184)] public int EntryCount;
	[FieldOffset(188)] public fixed byte Entries[MaxEntries * 60];
}

/// <summary>
/// An action of an auto attendant key (384 bytes): the action (0 none to 7 fax) at 64 and what
/// it goes to.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 384)]
public unsafe partial struct CfgAutoAttAction
{
	[FieldOffset(64)] public int Action;
	[FieldOffset(68)] public fixed char Destination[34];
}

/// <summary>
/// The partner settings of a time profile: in use or not, and the actions of the twelve keys
/// (0-9, *, #) and of fax calls.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgPartnerTimeProfile
{
	public bool Valid;
	public CfgAutoAttAction KeyActions1;
	private fixed byte _keyActions2To12[11 * 384];
	public CfgAutoAttAction ResultActionFax;
}

/// <summary>
/// The partner settings of an auto attendant (5740 bytes), read by byte offset: valid flag 0,
/// the prompts and short codes from 2, the key actions from 748 and the fax action at 5356.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 5740)]
public unsafe struct CfgPartnerAutoAttendant
{
}

/// <summary>
/// The partner number lists and numbers; the code copies them whole.
/// </summary>
public struct CfgPartnerNumberList
{
}

public struct CfgPartnerNumber
{
}
