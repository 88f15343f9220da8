// Native functions of the lines and channels, under the names their callers use.
// What each does is read from its call sites: a constructor takes a block (from @new, or its own
// allocation) and sets up the record in it; a copy takes the fields of one record into another,
// and each keeps its own ConfigObj header, as the wrappers' op_Assign methods do.

namespace CoreServices
{
	public static unsafe partial class Module1
	{
		/// <summary>
		/// The item at Index of an indirect list, or null when the list has no such item. A zeroed
		/// head is an empty list.
		/// </summary>
		public static void* GetIndirectListItem(OSLink* list, int Index)
		{
			return NativeMethods.osindal_get_item(list, Index);
		}

		/// <summary>
		/// Constructs a line's channel list: no channels.
		/// </summary>
		public static CfgLineChannels* ConstructCfgLineChannels(CfgLineChannels* lineChannels)
		{
			NativeHeap.Clear(lineChannels, sizeof(CfgLineChannels));
			lineChannels->Channels.next = &lineChannels->Channels;
			lineChannels->Channels.prev = &lineChannels->Channels;
			return lineChannels;
		}

		/// <summary>
		/// Links a channel in at the end of a line's channel list and counts it; the list owns it.
		/// </summary>
		public static void AddChannel(CfgLineChannels* lineChannels, CfgChannel* channel)
		{
			OSLink* head = &lineChannels->Channels;
			OSIndirectLink* entry = (OSIndirectLink*)NativeHeap.New((uint)sizeof(OSIndirectLink));
			entry->item = channel;
			entry->link.next = head;
			entry->link.prev = head->prev;
			head->prev->next = &entry->link;
			head->prev = &entry->link;
			lineChannels->Count++;
		}

		/// <summary>
		/// Makes a line's channel list a copy of another: its own channels are freed and copies of
		/// the other's channels take their place, in the same order, with the other's count.
		/// </summary>
		public static CfgLineChannels* CopyCfgLineChannels(CfgLineChannels* to, CfgLineChannels* from)
		{
			if (to == from)
				return to;

			OSLink* head = &to->Channels;
			OSLink* link = head->next;
			while (link != head)
			{
				OSLink* next = link->next;
				NativeHeap.Delete(((OSIndirectLink*)link)->item);
				NativeHeap.Delete(link);
				link = next;
			}
			head->next = head;
			head->prev = head;

			for (link = from->Channels.next; link != &from->Channels; link = link->next)
			{
				CfgChannel* channel = ConstructCfgChannel((CfgChannel*)NativeHeap.New((uint)sizeof(CfgChannel)));
				CopyCfgChannel(channel, (CfgChannel*)((OSIndirectLink*)link)->item);

				OSIndirectLink* entry = (OSIndirectLink*)NativeHeap.New((uint)sizeof(OSIndirectLink));
				entry->item = channel;
				entry->link.next = head;
				entry->link.prev = head->prev;
				head->prev->next = &entry->link;
				head->prev = &entry->link;
			}
			to->Count = from->Count;
			return to;
		}

		/// <summary>
		/// Constructs a channel: every field zero.
		/// </summary>
		public static CfgChannel* ConstructCfgChannel(CfgChannel* channel)
		{
			NativeHeap.Clear(channel, sizeof(CfgChannel));
			return channel;
		}

		public static CfgChannel* CopyCfgChannel(CfgChannel* to, CfgChannel* from)
		{
			NativeHeap.CopyBytes(to, from, NativeHeap.RecordHeaderSize, sizeof(CfgChannel));
			return to;
		}

		/// <summary>
		/// Constructs a T1 channel: every field zero.
		/// </summary>
		public static CfgT1Chan* ConstructCfgT1Chan(CfgT1Chan* channel)
		{
			NativeHeap.Clear(channel, sizeof(CfgT1Chan));
			return channel;
		}

		public static CfgT1Chan* CopyCfgT1Chan(CfgT1Chan* to, CfgT1Chan* from)
		{
			NativeHeap.CopyBytes(to, from, NativeHeap.RecordHeaderSize, sizeof(CfgT1Chan));
			return to;
		}

		/// <summary>
		/// Constructs an E1 R2 channel: every field zero.
		/// </summary>
		public static CfgE1R2Chan* ConstructCfgE1R2Chan(CfgE1R2Chan* channel)
		{
			NativeHeap.Clear(channel, sizeof(CfgE1R2Chan));
			return channel;
		}

		public static CfgE1R2Chan* CopyCfgE1R2Chan(CfgE1R2Chan* to, CfgE1R2Chan* from)
		{
			NativeHeap.CopyBytes(to, from, NativeHeap.RecordHeaderSize, sizeof(CfgE1R2Chan));
			return to;
		}

		/// <summary>
		/// Constructs a special short-code entry from its values; a null text gives an empty one.
		/// </summary>
		public static CfgSSSEntry* ConstructCfgSSSEntry(CfgSSSEntry* entry, char* shortCode, char* number, Special special, CfgSSSEntry.Plan plan)
		{
			NativeHeap.Clear(entry, sizeof(CfgSSSEntry));
			wcscpy_s(entry->ShortCode, 34u, shortCode);
			wcscpy_s(entry->Number, 34u, number);
			entry->special = special;
			entry->plan = plan;
			return entry;
		}

		/// <summary>
		/// Constructs a CBC entry from its values; a null text gives an empty one.
		/// </summary>
		public static CfgCBCEntry* ConstructCfgCBCEntry(CfgCBCEntry* entry, char* shortCode, char* number, CBCBearer bearer, byte service)
		{
			NativeHeap.Clear(entry, sizeof(CfgCBCEntry));
			wcscpy_s(entry->ShortCode, 34u, shortCode);
			wcscpy_s(entry->Number, 34u, number);
			entry->Bearer = bearer;
			entry->Service = service;
			return entry;
		}

		/// <summary>
		/// Copies the text at source (null: none) into a buffer of size chars, cut to size - 1 chars
		/// and terminated. Returns 0.
		/// </summary>
		public static int wcscpy_s(char* destination, uint size, char* source)
		{
			uint i = 0;
			if (source != null)
			{
				for (; i + 1 < size && source[i] != '\0'; i++)
					destination[i] = source[i];
			}
			destination[i] = '\0';
			return 0;
		}
	}
}
