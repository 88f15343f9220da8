// Native records that the routing records name and no file of the tree holds: the auto
// attendant, by its name and its morning, afternoon and evening time profiles.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CfgAutoAttendant
{
	private fixed byte _header[84];
	public fixed char Name[16];
	public fixed char AMTimeProfile[16];
	public fixed char PMTimeProfile[16];
	public fixed char EVTimeProfile[16];
}
