/*
 * Registers the E911 zone record type, its XML group and the writer and reader of the station and
 * trunk lists that follow each zone in the configuration stream. Both lists use one layout: a
 * four-byte entry count, then 128 bytes of text for each entry. ReadZoneLists must read the lists
 * in the same order that WriteZoneLists writes them, stations first and trunks second.
 */
using System;
using System.Collections;
using System.IO;

/// <summary>
/// The system settings family: the E911 zone records, saved with their station and trunk lists.
/// </summary>
public unsafe partial class ManagedCfgSystem
{
	static void RegisterE911ZoneRecords()
	{
		RegisterRecordType(ManagedRecordType.mRecordE911Zone, sizeof(CfgE911Zone),
			(system, obj) => new ManagedCfgE911Zone(system, (CfgE911Zone*)obj),
			system => new ManagedCfgE911Zone(system));
		RegisterContainedItems(ManagedRecordType.mRecordE911Zone, WriteZoneLists, ReadZoneLists);
		RegisterXmlGroup("E911Zones", system => system.CreateTemporary(ManagedRecordType.mRecordE911Zone));
	}

	public ArrayList E911Zones()
	{
		return RecordList(ManagedRecordType.mRecordE911Zone);
	}

	// The stations and then the trunks of a zone: each list's number of entries, then each
	// entry's text.
	private static void WriteZoneLists(Stream stream, ConfigObj* data)
	{
		CfgE911Zone* zone = (CfgE911Zone*)data;
		WriteStringList(stream, &zone->station_list);
		WriteStringList(stream, &zone->trunk_list);
	}

	private static void ReadZoneLists(Stream stream, ConfigObj* data)
	{
		CfgE911Zone* zone = (CfgE911Zone*)data;
		ReadStringList(stream, &zone->station_list);
		ReadStringList(stream, &zone->trunk_list);
	}

	private static void WriteStringList(Stream stream, CfgStringList* list)
	{
		stream.Write(BitConverter.GetBytes(list->count), 0, 4);
		for (CfgString* entry = list->first; entry != null; entry = entry->next)
		{
			// Each entry takes exactly 128 bytes whatever the length of its text, so the reader
			// can take every entry with one fixed-size read.
			byte[] text = new byte[128];
			System.Runtime.InteropServices.Marshal.Copy((IntPtr)entry->text, text, 0, 128);
			stream.Write(text, 0, 128);
		}
	}

	private static void ReadStringList(Stream stream, CfgStringList* list)
	{
		// The zone's list was read with the zone and still names the saved entries, so it is
		// emptied before the entries that follow in the stream are added.
		list->first = null;
		list->count = 0;
		int count;
		ReadRecord(stream, (byte*)&count, 4);
		for (int i = 0; i < count; i++)
		{
			CfgString* entry = (CfgString*)ManagedLibraryHelper.malloc(sizeof(CfgString));
			ReadRecord(stream, (byte*)entry->text, 128);
			entry->ctor(list, entry->text);
		}
	}
}
