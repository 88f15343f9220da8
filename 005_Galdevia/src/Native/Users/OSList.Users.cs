// Fields of the core's list and merge-destination records that the user rights and short code
// records read. An indirect list is a circular OSLink list of OSIndirectLink entries (the list
// head first), and ManagedShortCodeList reads its item count at byte 20, just after the head.
using System.Runtime.InteropServices;

namespace CoreServices
{
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	public unsafe partial struct OSIndirectList
	{
		// Offset 0
		[FieldOffset(0)] public OSLink head;
		// Offset 20
		[FieldOffset(20)] public int count;

		/// <summary>
		/// Appends an item at the end of the list. A zeroed head is an empty list.
		/// </summary>
		public void Add(void* item)
		{
			fixed (OSLink* h = &head)
			{
				if (h->next == null)
				{
					h->next = h;
					h->prev = h;
				}
				OSIndirectLink* entry = (OSIndirectLink*)NativeMethods.@new((uint)sizeof(OSIndirectLink));
				entry->item = item;
				entry->link.prev = h->prev;
				entry->link.next = h;
				h->prev->next = &entry->link;
				h->prev = &entry->link;
			}
			count++;
		}
	}

	/// <summary>
	/// A named record as a merge destination: its name at byte 112.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 144)]
	public unsafe partial struct CfgGUIDListObj
	{
		// Offset 112
		[FieldOffset(112)] public fixed char mName[16];
	}
}
